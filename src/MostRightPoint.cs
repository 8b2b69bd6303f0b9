using UnityEngine;
using UnityEngine.SceneManagement;

public class MostRightPoint : MonoBehaviour {


	// Update is called once per frame
	void Update () {

		// Moves forward 1000 units per second whatever the frame rate.
		transform.Translate (0, 0, 1000*Time.deltaTime);
		Screen.sleepTimeout = (SleepTimeout.NeverSleep);

	}
}
