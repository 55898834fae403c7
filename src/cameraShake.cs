using UnityEngine;

public class cameraShake : MonoBehaviour {

	public float ShakeDuration = 0.5f;
	public float ShakeAmount = 0.3f;
	float shakeTime;
	Vector3 originalPos;

	// A shake that starts while one runs only lengthens it, so the camera still returns to where it was.
	public void Shake () {
		if (shakeTime <= 0)
			originalPos = transform.position;
		shakeTime = ShakeDuration;
	}

	void Update () {
		if (shakeTime > 0) {
			shakeTime -= Time.deltaTime;
			transform.position = shakeTime > 0 ? originalPos + Random.insideUnitSphere * ShakeAmount : originalPos;
		}
	}
}
