/*
 * Drives a rescue scene with added effects. On start it shakes the intro camera, vibrates the
 * device, and starts a looping explosion routine and a staggered activation of L1 to L4 alongside
 * the help sound. When the helicopter enters the trigger, the controls are hidden, the helicopter
 * is frozen as kinematic, and the Drowner runs forward for five seconds before vanishing. The
 * helicopter is then set grounded with zero engine force, its physics is released two seconds
 * later, and RescueCheckScript is marked rescued.
 */
using UnityEngine;
using System.Collections;

public class EQ_Script : MonoBehaviour
{
    public GameObject GP_Controls;
    public GameObject DrowningCam;
    public GameObject PointerArrow;
    public GameObject Drowner;
    public GameObject Camera2;
    public GameObject HelicopterAnim;
    public bool Rescue_Once;
    public bool isRescued;
    public bool isMoveUpDrowner;
    public GameObject Drowner2Pos;
    public float MoveSpeed;
    public GameObject Expl;
    public GameObject L1;
    public GameObject L2;
    public GameObject L3;
    public GameObject L4;
    public GameObject ChildObj;
    //For Init and calls PlayHelp Coroutine
    void Start()
    {
        StartCoroutine(PlayHelp());
        // Explosions starts itself again at the end of each pass, so it keeps running until Unity
        // stops this object's coroutines.
        StartCoroutine(Explosions ());
        StartCoroutine(Thunders());
    }

    IEnumerator Explosions()
    { 
        Expl.SetActive (true);
        yield return new WaitForSeconds(5);
        Expl.SetActive(false);
        StartCoroutine(Explosions());
    }
    IEnumerator Thunders()
    {
        // Each object is activated 1.5 s after the previous one, so all four are on 4.5 s after
        // start; none are switched off here.
        L1.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        L2.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        L3.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        L4.SetActive(true);
    }
    //This Coroutine plays the Help Scream Sound and deactivates the initializing cams and panels
    IEnumerator PlayHelp()
    {
        DrowningCam.GetComponent<cameraShake>().Shake();
        Handheld.Vibrate();
        yield return new WaitForSeconds(0.5f);
        gameObject.audio.Play();
        yield return new WaitForSeconds(3.5f);
        DrowningCam.SetActive(false);
        GP_Controls.SetActive(true);
    }

    //For Update And Move Up the Drowner object for/to rescue
    void Update()
    {
        if (isMoveUpDrowner == true)
        {
            // The movement is scaled by deltaTime, so with a MoveSpeed of 2 the Drowner covers
            // about 10 units along its local forward axis during the 5 s wait.
            Drowner.transform.Translate(Vector3.forward * Time.deltaTime * MoveSpeed);
           
        }
    }

    //This Coroutine Rescues the Drowning Person
    IEnumerator OnRescue()
    {
        // Every "Heli" lookup in this coroutine fetches the first active object with that tag, so
        // the same helicopter must still be active and tagged at each step.
        GameObject.FindGameObjectWithTag("Heli").rigidbody.isKinematic = true;
        gameObject.GetComponent<BoxCollider>().enabled = false;
        Camera2.SetActive(true);
        PointerArrow.SetActive(false);
        isMoveUpDrowner = true;
        Drowner.animation.Play("run");
        yield return new WaitForSeconds(5f);
        Camera2.SetActive(false);
        GameObject.Find("ThankYou").audio.Play();
        isMoveUpDrowner = false;
        Drowner.SetActive(false);
        GameObject.FindGameObjectWithTag("Heli").GetComponent<HelicopterController>().EngineForce = 0;
        GameObject.FindGameObjectWithTag("Heli").GetComponent<HelicopterController>().IsOnGround = true;
        // The two-second pause keeps the helicopter kinematic after it is set grounded, before
        // physics takes over again.
        yield return new WaitForSeconds(2f);
        GameObject.FindGameObjectWithTag("Heli").rigidbody.isKinematic = false;
        isRescued = true;
        gameObject.GetComponent<RescueCheckScript>().isRescued = true;
        GP_Controls.SetActive(true);
        Destroy(ChildObj);
    }

    void OnTriggerEnter(Collider other)
    {
        //Check if the player Enters in the Rescue Trigger
        if (other.collider.transform.root.tag == "Heli" && Rescue_Once == false)
        {
            GP_Controls.SetActive(false);
            Rescue_Once = true;
            StartCoroutine(OnRescue());
        }
    }
}
