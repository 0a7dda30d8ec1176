using UnityEngine;

public class TestingRigidbodyCS : MonoBehaviour {
	GameObject ball1;
	// Use this for initialization
	void Start () {
		// Find returns null unless an active object named "Sphere1" exists.
		ball1 = GameObject.Find("Sphere1");

		LeanTween.rotateAround (ball1, Vector3.forward, -90.0f, 1.0f);
		// The one-second delay lets the one-second rotation finish first; the move then repeats
		// without end.
		LeanTween.move (ball1, new Vector3(2,0,7), 1.0f).setDelay(1.0f).setRepeat(-1);

	}

	// Update is called once per frame
	void Update () {

	}
}
