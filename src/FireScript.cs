/*
 * Runs a rescue scene. After the help sound plays, the intro camera gives way to the gameplay
 * controls. When the helicopter enters the trigger, the controls are hidden, the helicopter is
 * frozen as kinematic, and the Drowner runs forward for five seconds. The Drowner is then hidden
 * and the helicopter set grounded with zero engine force; physics resumes two seconds later,
 * RescueCheckScript is marked rescued and the controls return.
 */
using UnityEngine;
using System.Collections;

public class FireScript : MonoBehaviour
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
        GP_Controls.SetActive(true);
    }

    //For Update And Move Up the Drowner object for/to rescue
    void Update()
    {
        if (isMoveUpDrowner == true)
        {
            // The movement is scaled by deltaTime: with a MoveSpeed of 1.5 the Drowner moves about
            // 7.5 units forward over the 5 s wait.
            Drowner.transform.Translate(Vector3.forward * Time.deltaTime * MoveSpeed);

        }
    }

    //This Coroutine Rescues the Drowning Person
    IEnumerator OnRescue()
    {
        GameObject.FindGameObjectWithTag("Heli").rigidbody.isKinematic = true;
        // Turning the collider off blocks further trigger entries while the sequence runs.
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
        // Zero engine force plus the grounded flag leave the helicopter settled before its
        // rigidbody stops being kinematic.
        GameObject.FindGameObjectWithTag("Heli").GetComponent<HelicopterController>().EngineForce = 0;
        GameObject.FindGameObjectWithTag("Heli").GetComponent<HelicopterController>().IsOnGround = true;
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
            // The controls stay hidden for the whole coroutine and are only shown again at its
            // end.
            GP_Controls.SetActive(false);
            Rescue_Once = true;
            StartCoroutine(OnRescue());
        }
    }
}
