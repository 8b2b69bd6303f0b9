/*
 * Lays road segments end to end along z for the environment chosen in EnvironmentSelection. Start
 * turns on the matching starting segment and picks a random prefab index. Each trigger with an
 * EnvironmentCollider spawns the next segment from that index 1196 units further on, then picks
 * the index for the one after. A one-second justSpawned lock stops one crossing from spawning
 * twice.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InstantiateEnvironment : MonoBehaviour {

	public GameObject[] beachEnvrionments;
	public GameObject[] highEnvrionments;
	public GameObject[] cityEnvrionments;
	public GameObject[] desertEnvrionments;
	public GameObject[]environmentStart;
	public int InstanTimesss;

	public int randonNumberrr;
	bool justSpawned;

	// Use this for initialization
	void Start () {
		justSpawned = false;
		InstanTimesss = 0;
		// Integer Random.Range excludes its upper bound, so this gives 0 to 3 and each segment
		// array needs at least four prefabs.
		randonNumberrr = Random.Range (0, 4);  //// make changes for number of environments


		// environmentNumber 1 to 4 selects environmentStart 0 to 3; any other value leaves all
		// four as they were in the scene.
		if (EnvironmentSelection.environmentNumber == 1) {                  /// beach
			environmentStart [0].SetActive(true);
			environmentStart [1].SetActive(false);
			environmentStart [2].SetActive(false);
			environmentStart [3].SetActive(false);
		} 
		if (EnvironmentSelection.environmentNumber == 2) {               /// city
			environmentStart [0].SetActive(false);
			environmentStart [1].SetActive(true);
			environmentStart [2].SetActive(false);
			environmentStart [3].SetActive(false);
		}
		if (EnvironmentSelection.environmentNumber == 3) {            //// high
			environmentStart [0].SetActive(false);
			environmentStart [1].SetActive(false);
			environmentStart [2].SetActive(true);
			environmentStart [3].SetActive(false);
		}
		if (EnvironmentSelection.environmentNumber == 4) {          /// desert
			environmentStart [0].SetActive(false);
			environmentStart [1].SetActive(false);
			environmentStart [2].SetActive(false);
			environmentStart [3].SetActive(true);
		}
	}

	void ClearJustSpawned() {
		justSpawned = false;
		CancelInvoke ("ClearJustSpawned");
	}
	void OnTriggerEnter(Collider col) {
		// Triggers within 1 s of a spawn are ignored; ClearJustSpawned lifts the lock.
		if (col.gameObject.tag == "EnvironmentCollider" && !justSpawned) {
			InstanTimesss += 1;
			justSpawned = true;
			Invoke ("ClearJustSpawned", 1f);


			if (EnvironmentSelection.environmentNumber == 1) {
				// Segment n goes at z = 1196 × n, so the first trigger places one at 1196 and the
				// third at 3588; the count rises even when no environment number matches.
				Instantiate (beachEnvrionments [randonNumberrr], new Vector3 (0, 0,  1196 * InstanTimesss), Quaternion.Euler (new Vector3 (0, 0, 0)));

			}
			if (EnvironmentSelection.environmentNumber == 2) {
				Instantiate (cityEnvrionments [randonNumberrr], new Vector3 (0, 0,  1196 * InstanTimesss), Quaternion.Euler (new Vector3 (0, 0, 0)));

			}
			if (EnvironmentSelection.environmentNumber == 3) {
				Instantiate (highEnvrionments [randonNumberrr], new Vector3 (0, 0, 1196 * InstanTimesss), Quaternion.Euler (new Vector3 (0, 0, 0)));

			}
			if (EnvironmentSelection.environmentNumber == 4) {
				Instantiate (desertEnvrionments [randonNumberrr], new Vector3 (0, 0,  1196 * InstanTimesss), Quaternion.Euler (new Vector3 (0, 0, 0)));

			}

			randonNumberrr = Random.Range (0, 4);  ////// make changes for number of environments

		}


	}



	// Update is called once per frame
	void Update () {
		
	}
}
