/*
 * Runs one rescue scene. At start it plays the help sound and, about four seconds later, swaps the
 * intro camera and splash for the gameplay controls. When the helicopter's root enters the
 * trigger, the playable helicopter is hidden and OnRescue plays the ladder animation and lifts the
 * Drowner each frame while isMoveUpDrowner is set. It then brings TempHeli back and marks
 * RescueCheckScript as rescued, and Rescue_Once keeps the sequence to a single run.
 */
using UnityEngine;
using System.Collections;

public class DrowningScript : MonoBehaviour
{
    public GameObject GP_Controls;
    public GameObject DrowningCam;
    public GameObject Splash;
    public GameObject PointerArrow;
    public GameObject Drowner;
    public GameObject Camera2;
    public GameObject HelicopterAnim;
    public GameObject TempHeli;
    public GameObject Rotor1;
    public GameObject Rotor2;
    public bool Rescue_Once;
    public bool isRescued;
    public bool isMoveUpDrowner;
    public GameObject Drowner2Pos;
    public GameObject ChildObj;
    //For Init and calls PlayHelp Coroutine
    void Start()
    {
        StartCoroutine(PlayHelp());
    }
    //This Coroutine plays the Help Scream Sound and deactivates the initializing cams and panels
    IEnumerator PlayHelp()
    {
        yield return new WaitForSeconds(0.5f);
        gameObject.audio.Play();
        yield return new WaitForSeconds(3.5f);
        DrowningCam.SetActive(false);
        Splash.SetActive(false);
        GP_Controls.SetActive(true);
    }

    //For Update And Move Up the Drowner object for/to rescue
    void Update()
    {
        if (isMoveUpDrowner == true)
        {
            // The step is a fixed 0.002 units per frame and is not scaled by deltaTime; over the 5
            // s wait at 60 fps that is about 0.6 units.
            Drowner.transform.position = new Vector3(Drowner.transform.position.x, Drowner.transform.position.y + 0.002f, Drowner.transform.position.z);
        }
    }

    //This Coroutine Rescues the Drowning Person
    IEnumerator OnRescue()
    {
        // Turning the box collider off stops further trigger entries for the rest of the sequence,
        // on top of the Rescue_Once flag.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        Camera2.SetActive(true);
        PointerArrow.SetActive(false);
        HelicopterAnim.SetActive(true);
        Rotor1.SetActive(true);
        Rotor2.SetActive(true);
        // Waits for the full length of the "ladderdown" clip so the lift only starts once the
        // ladder is down.
        yield return new WaitForSeconds(HelicopterAnim.animation["ladderdown"].length);
        isMoveUpDrowner = true;
        Drowner.animation.Play("Take 001");
        yield return new WaitForSeconds(5f);
        GameObject.Find("ThankYou").audio.Play();
        isMoveUpDrowner = false;
        Drowner.SetActive(false);
        HelicopterAnim.animation.Play("ladderup");
        yield return new WaitForSeconds(HelicopterAnim.animation["ladderup"].length);
        HelicopterAnim.animation.Stop();
        // TempHeli was deactivated on entry, and these values are set before it is reactivated so
        // it returns airborne with an engine force of 20.
        TempHeli.GetComponent<HelicopterController>().EngineForce = 20;
        TempHeli.GetComponent<HelicopterController>().IsOnGround = false;
        TempHeli.SetActive(true);
        TempHeli.rigidbody.isKinematic = true;
        TempHeli.rigidbody.isKinematic = false;
        isRescued = true;
        gameObject.GetComponent<RescueCheckScript>().isRescued = true;
        Destroy(ChildObj);
    }

    void OnTriggerEnter(Collider other)
    {
        //Check if the player Enters in the Rescue Trigger
        if (other.collider.transform.root.tag == "Heli" && Rescue_Once==false )
        {
            // Hides the playable helicopter so the animated HelicopterAnim stands in for it during
            // the rescue.
            TempHeli.SetActive(false);
            Rescue_Once = true;
            StartCoroutine(OnRescue());
        }
    }
}
