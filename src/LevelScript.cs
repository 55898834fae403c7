using UnityEngine;

public class LevelScript : MonoBehaviour {

	public GameObject[] Bases;
	public bool allBasesDestroyed;
	public bool returnToBase;
	public bool hasReturnedtoBase;
	public bool isLevelCompleteCalled;

	void Update () {

		// As in TankLevelScript: true only when every base is destroyed; an empty array never completes.
		if (allBasesDestroyed == false) {
			for (int i = 0; i < Bases.Length; i++) {
				if (!Bases [i].GetComponent<BaseHealthScript> ().isBaseDestroyed) {
					break;
				} else if (i == Bases.Length - 1) {
					allBasesDestroyed = true;
				}
			}
		}
		// Where returnToBase is set, BaseScript records the helicopter's return before the level completes.
		if (allBasesDestroyed && (!returnToBase || hasReturnedtoBase) && isLevelCompleteCalled == false) {
			isLevelCompleteCalled = true;
			GameObject.Find ("SuccessObj").GetComponent<LevelCompleteScript> ().CompleteCall ();
		}
	}
}
