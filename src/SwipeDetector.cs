/*
 * Detects swipes from the first touch. It stores the start position when the touch begins; when
 * the touch ends, it checks vertical and horizontal travel separately against their minimum
 * distances, so one gesture can pass both checks. Vertical swipes are recognised but do nothing.
 * Horizontal swipes push the helicopter's rigidbody sideways, but only while its
 * HelicopterController reports it is off the ground.
 */
using UnityEngine;

public class SwipeDetector : MonoBehaviour {
	public float minSwipeDistY;  
	public float minSwipeDistX; 
	
	private Vector2 startPos;
	public GameObject HelicopterModel;
	public float DodgeFactor;
	void Update () {
		if (Input.touchCount > 0){
			Touch touch = Input.touches[0];
			switch (touch.phase) {
			case TouchPhase.Began:
				startPos = touch.position;
				break;

			case TouchPhase.Ended:
				
				// Only the y coordinates differ between the two vectors, so this is the absolute
				// vertical travel in screen pixels.
				float swipeDistVertical = (new Vector3(0, touch.position.y, 0) - new Vector3(0, startPos.y, 0)).magnitude;
				
				if (swipeDistVertical > minSwipeDistY){  
					float swipeValue = Mathf.Sign(touch.position.y - startPos.y);
					if (swipeValue > 0) //up swipe
						{}
					else if (swipeValue < 0) //down swipe
						{}
				}
				   
				float swipeDistHorizontal = (new Vector3(touch.position.x, 0, 0) - new Vector3(startPos.x, 0, 0)).magnitude;
				
				if (swipeDistHorizontal > minSwipeDistX){ 
					float swipeValue = Mathf.Sign(touch.position.x - startPos.x);
					// The force along the helicopter's local right axis is 5000 times DodgeFactor;
					// with DodgeFactor 2, a right swipe pushes with 10000 and a left swipe with
					// -10000.
					if (swipeValue > 0 && !HelicopterModel.GetComponent<HelicopterController>().IsOnGround)//right swipe
					{	
						HelicopterModel.transform.rigidbody.AddRelativeForce(Vector3.right * 5000 * DodgeFactor);
					}
					else if (swipeValue < 0 && !HelicopterModel.GetComponent<HelicopterController>().IsOnGround)//left swipe
					{
						HelicopterModel.transform.rigidbody.AddRelativeForce(Vector3.right * -5000 * DodgeFactor);
					}
				}
				break;
			}
		}
	}
}
