using UnityEngine;

public class fuselarge : MonoBehaviour {
	int heli;
	public  Texture[] myTextures=new Texture[3];
	// Use this for initialization
	void Start () {

		// Read once here; PlayerPrefs returns 0 when the key is missing.
		heli = PlayerPrefs.GetInt("HeliSelect");
	}
	
	// Update is called once per frame
	void Update () {

		// Values other than 0 to 2 leave the texture unchanged.
		if (heli == 0) {
			renderer.material.mainTexture = myTextures [0];
				}


		if (heli == 1) {
			renderer.material.mainTexture = myTextures [1];
				}
		if (heli == 2) {
			renderer.material.mainTexture = myTextures [2];
				} 
	}
}
