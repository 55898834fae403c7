using UnityEngine;

public class DontDestroyMMScript : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so this object lives through the menu scenes and is destroyed on
        // the first frame a scene whose name contains "Level" is loaded.
        if (Application.loadedLevelName.Contains("Level"))
        {
            Destroy(gameObject);
        }
    }
}
