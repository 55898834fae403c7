/*
 * Each frame it checks whether every rescue point reports isRescued and then latches
 * allPeopleRescued. Completion depends only on hasReturnedtoBase: the first frame it is set, the
 * script finds the active "SuccessObj" and calls its CompleteCall once.
 */
using UnityEngine;

public class RescueLevelScript : MonoBehaviour {

	public RescueCheckScript[] RescuePoints;
	public bool allPeopleRescued;
	public bool hasReturnedtoBase;
	public bool isLevelCompleteCalled;

	void Update () {

		// An empty RescuePoints array never sets allPeopleRescued.
		if (allPeopleRescued == false) {
			for (int i = 0; i < RescuePoints.Length; i++) {
				if (!RescuePoints [i].isRescued) {
					break;
				} else if (i == RescuePoints.Length - 1) {
					allPeopleRescued = true;
				}
			}
		}
		// BaseReturnScript sets hasReturnedtoBase only after everyone is rescued.
		if (hasReturnedtoBase && isLevelCompleteCalled == false) {
			isLevelCompleteCalled = true;
			GameObject.Find ("SuccessObj").GetComponent<LevelCompleteScript> ().CompleteCall ();
		}
	}
}
