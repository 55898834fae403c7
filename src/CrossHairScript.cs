using UnityEngine;

public class CrossHairScript : MonoBehaviour
{
    public GameObject Helicopter;
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Copies only the helicopter's roll (z angle), so the crosshair tilts with it but never
        // takes its pitch or yaw.
        gameObject.transform.eulerAngles = new Vector3(0, 0, Helicopter.transform.eulerAngles.z);
    }
}
