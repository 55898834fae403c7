/*
 * Each frame it checks the Tanks array until every slot reads null, which is how Unity reports
 * destroyed objects. It then calls CompleteCall on the LevelCompleteScript of SuccessObj once.
 */
using UnityEngine;

public class TankLevelScript : MonoBehaviour {

	public GameObject[] Tanks;
	public bool allTanksDestroyed;
	public bool isLevelCompleteCalled;


	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		if (allTanksDestroyed == false) {
				
				// The loop stops at the first surviving tank, so the flag is set true only when
				// the last index is null and every earlier slot was null too; an empty array never
				// sets it.
				for (int i = 0; i < Tanks.Length; i++) {
						if (Tanks [i] != null) {
								allTanksDestroyed = false;
								break;
			
						} else if (Tanks [i] == null && i == Tanks.Length - 1) {
								allTanksDestroyed = true;
						}	
				}
		}
		if (allTanksDestroyed && isLevelCompleteCalled == false) {
				// The flag is set before the call so that later frames skip it.
				isLevelCompleteCalled = true;
				GameObject.Find ("SuccessObj").GetComponent<LevelCompleteScript> ().CompleteCall ();
		}
	}
}
