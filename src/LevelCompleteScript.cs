using UnityEngine;

public class LevelCompleteScript : MonoBehaviour
{
	public GameObject GP_Controls;
	public GameObject CompleteDialog;
	public bool isCompleted;

	// Shows the complete dialog the way FailScript shows the fail dialog; later calls change nothing.
	public void CompleteCall ()
	{
		if (isCompleted)
			return;
		isCompleted = true;
		Debug.Log ("Level Complete");
		Time.timeScale = 0.0001f;
		GP_Controls.SetActive (false);
		CompleteDialog.SetActive (true);
	}
}
