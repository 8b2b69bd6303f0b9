/*
 * Starts the police chase after a random delay. Update counts timerrr down only while the game
 * runs unpaused and the goal time is not completed. At zero it activates the three police cars
 * 0.2, 0.3 and 0.5 seconds later. The last activation destroys this manager.
 */
using UnityEngine;

public class PoliceCarsManager : MonoBehaviour {

	public float timerrr;

	public GameObject[] policeCars;

	public AudioSource[] randomPoliceSounds;
	bool chaseNotScheduled;
	// Use this for initialization
	void Start () {
		// Integer Random.Range, so 40 to 99 whole seconds.
		timerrr = Random.Range (40, 100);
		policeCars [2].SetActive (false);
		policeCars [1].SetActive (false);
		policeCars [0].SetActive (false);
		chaseNotScheduled = true;
	}
	public void ActivatePoliceCar1(){
		// One random siren sound plays with the first car.
		randomPoliceSounds [Random.Range (0, randomPoliceSounds.Length)].Play ();
		policeCars [0].SetActive (true);
	}
	public void ActivatePoliceCar2(){
		policeCars [1].SetActive (true);
	}
	public void ActivatePoliceCar3(){
		policeCars [2].SetActive (true);
		// The manager object is destroyed 0.21 seconds after the third car appears.
		Destroy (this.gameObject, 0.21f);
	}
	// Update is called once per frame
	void Update () {
		if (StartingManager.isGameStarted == true && GamePlayManager.isPaused == false &&
			ActivatePlayerCar.isGameOver == false) {
			if (PlayerPrefs.GetInt ("isGoalTimeCompleted") == 0) {
				timerrr -= 1f * Time.deltaTime;
			
				// chaseNotScheduled stops the three Invokes from being queued again on later frames.
				if (timerrr <= 0 && chaseNotScheduled == true) {
					chaseNotScheduled = false;
					Invoke ("ActivatePoliceCar1", 0.2f);
					Invoke ("ActivatePoliceCar2", 0.3f);
					Invoke ("ActivatePoliceCar3", 0.5f);
				}
			}
		}
	}
}
