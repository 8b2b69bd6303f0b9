/*
 * Spawns traffic cars, booster pickups, bolts and special cars at InstantiatePoint's z position,
 * each on its own timer. Update runs these timers only while the game has started, is not over or
 * paused, and the isGoalTimeCompleted key is not 1. It also snaps the random x positions to five
 * lanes. Special cars come from availableSpcialCars, which Start fills from PlayerPrefs unlock
 * keys, and bolts come from an InvokeRepeating schedule set in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstantiateTrafficCars : MonoBehaviour {

	public float timerrr;  // 0.2f
	public float timerrr2;
	public GameObject[] TrafficCars;
	public GameObject[] SpcialCars;
	/// <summary>
	/// Filled from the front; the first null marks the end of the usable entries for
	/// SpawnSpecialCar and UnlockSpecialCar.
	/// </summary>
	public GameObject[] availableSpcialCars;
	public GameObject[] boosters;
	public int randomTimerCoins;
	public float boosterTimer;
	public int random;
	public float random1;
	public float random3;
	public int random2;
	public static int availableSlots;
	public GameObject InstantiatePoint;
	public GameObject boltObject;
	bool scheduleBooster;
	public GameObject[] BoosterImage;

	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes the max, giving traffic index 0 to 20, x from -11 to 10,
		// the first timed booster after 8 to 14 s and the first special car after 6 to 14 s.
		random = Random.Range (0, 21);
		random1 = Random.Range (-11, 11);
		boosterTimer = Random.Range (8, 15);

		timerrr = 0.2f;
		scheduleBooster = true;
		randomTimerCoins = Random.Range (0, 5);
		timerrr2 = Random.Range (6, 15);
		ActivatePlayerCar.isBoosterEnabled = false;
		random3 = Random.Range (-15, -8);
		random2 = Random.Range (0, availableSlots);

		// Missing keys get the defaults 0, 1, 1, 1; car n unlocks only when key n equals n, so
		// none of the four checks below passes on those defaults.
		if (!PlayerPrefs.HasKey ("availableSlots1")) {
			PlayerPrefs.SetInt ("availableSlots1", 0);
		}
		if (!PlayerPrefs.HasKey ("availableSlots2")) {
			PlayerPrefs.SetInt ("availableSlots2", 1);
		}
		if (!PlayerPrefs.HasKey ("availableSlots3")) {
			PlayerPrefs.SetInt ("availableSlots3", 1);
		}
		if (!PlayerPrefs.HasKey ("availableSlots4")) {
			PlayerPrefs.SetInt ("availableSlots4", 1);
		}

		if (PlayerPrefs.GetInt ("availableSlots1") == 1) {
			UnlockSpecialCar (SpcialCars [1]);
		}
		if (PlayerPrefs.GetInt ("availableSlots2") == 2) {
			UnlockSpecialCar (SpcialCars [2]);
		}
		if (PlayerPrefs.GetInt ("availableSlots3") == 3) {
			UnlockSpecialCar (SpcialCars [3]);
		}
		if (PlayerPrefs.GetInt ("availableSlots4") == 4) {
			UnlockSpecialCar (SpcialCars [4]);
		}

		int j = 0;
		for (int i = 0; i <= availableSpcialCars.Length - 1; i++) {
 			if (availableSpcialCars.Length == 5) {
 				if (availableSpcialCars [i] == null) {
 					break;
 				}

 				if (availableSpcialCars [i] != null)
 					j++;
 			}
		}
		// j counts entries up to the first null, and only when availableSpcialCars has exactly
		// five slots; Random.Range(0, 0) returns 0, so when j is 0 image 0 is shown.
		BoosterImage[Random.Range(0, j)].SetActive(true);
	

		// Delay and interval are drawn once: the first bolt comes after 7 to 12 s, then one every
		// 5 to 9 s.
		InvokeRepeating ("SpawnBolt", Random.Range (7, 13), Random.Range (5, 10));
	}

	/// <summary>
	/// Driven by InvokeRepeating rather than Update, so it tests game start, booster state and the
	/// goal key itself.
	/// </summary>
	public void SpawnBolt() {
		if (!ActivatePlayerCar.isBoosterEnabled && StartingManager.isGameStarted && PlayerPrefs.GetInt("isGoalTimeCompleted") != 1) {
			Instantiate (boltObject, new Vector3 (random1, 0, InstantiatePoint.transform.position.z), Quaternion.identity);
		}
	}

	/// <summary>
	/// j ends as the index of the last entry before the first null, and Random.Range(0, j+1) picks
	/// from 0 to j; for [A, B, null, ...] it picks A or B.
	/// </summary>
	public void SpawnSpecialCar() {
		int j = 0;
		for (int i = 0; i < availableSpcialCars.Length; i++) {
			if (availableSpcialCars [i] == null) {
				break;
			}

			j = i;
		}
		Instantiate (availableSpcialCars [Random.Range (0, j+1)], new Vector3 (random3, 1, InstantiatePoint.transform.position.z), Quaternion.identity);
	}

	/// <summary>
	/// Puts car into the first empty slot; when every slot is filled the call does nothing.
	/// </summary>
	public void UnlockSpecialCar(GameObject car) {
		for (int i = 0; i < availableSpcialCars.Length; i++) {
			if (availableSpcialCars [i] == null) {  /// only enter when available spot is empty
				availableSpcialCars [i] = car;
				break;
			}
		}

	}

		/// <summary>
		/// Spawns booster 6 or 7, since the int range excludes 8, so boosters needs at least eight
		/// entries; then it re-arms scheduleBooster so Update schedules the next one.
		/// </summary>
		public void BoostersFunction() {
		Instantiate (boosters [Random.Range (6, 8)], new Vector3 (random1, 0, InstantiatePoint.transform.position.z), Quaternion.identity);
		scheduleBooster = true;
	}

	// Update is called once per frame
	void Update () {

		if (StartingManager.isGameStarted && ActivatePlayerCar.isGameOver == false && GamePlayManager.isPaused == false && PlayerPrefs.GetInt("isGoalTimeCompleted") != 1) {

			boosterTimer -= Time.deltaTime;

			// The flag keeps only one BoostersFunction call pending; the next is scheduled only
			// after it fires, 15 to 39 s later.
			if (scheduleBooster) {
				scheduleBooster = false;
				Invoke ("BoostersFunction", Random.Range (15, 40));
			}

			if (boosterTimer <= 0) {
				boosterTimer = Random.Range (5, 14);
				// Timed spawns use booster index 0 to 4; the next position and index are drawn
				// after spawning.
				Instantiate (boosters [randomTimerCoins], new Vector3 (random1, 0, InstantiatePoint.transform.position.z), Quaternion.identity);
				random1 = Random.Range (-11, 11);
				randomTimerCoins = Random.Range (0, 5);
			}
			// Snaps x to five lanes at -11, -5.8, 0, 5.8 and 11: -4 becomes -5.8, 1 becomes 0 and
			// 7 becomes 11. Each result lies outside the later ranges, so only one branch applies
			// per value.
			if (random1 <= -6) {
				random1 = -11;
			}
			if (random1 > -6 && random1 <= -2) {
				random1 = -5.8f;
			}
			if (random1 <= 1 && random1 > -2) {
				random1 = 0;
			}
			if (random1 > 1 && random1 <= 6) {
				random1 = 5.8f;
			}
			if (random1 > 6) {
				random1 = 11;
			}

			 if (random3 <= -6) {
				random3 = -11;
			}
			if (random3 > -6 && random3 <= -2) {
				random3 = -5.8f;
			}
			if (random3 <= 1 && random3 > -2) {
				random3 = 0;
			}
			if (random3 > 1 && random3 <= 6) {
				random3 = 5.8f;
			}
			if (random3 > 6) {
				random3 = 11;
			}


			timerrr2 -= Time.deltaTime;
			// While boosted the timer drops 0.05 per frame instead of per second; a 1.1 gap then
			// lasts 22 frames, about 0.37 s at 60 fps.
			if (ActivatePlayerCar.isBoosterEnabled)
				timerrr -= 0.05f;
			else
 			 timerrr -= Time.deltaTime;
			if (timerrr <= 0) {
				// Faster driving gives shorter gaps between traffic; below 60, a stopped car too,
				// they are 3 to 4.3 s.
				if (CarControlNew.carSpeed > 80) {
					timerrr = Random.Range (0.25f, 1.1f);

				}if (CarControlNew.carSpeed >= 60 && CarControlNew.carSpeed <= 80) {
					timerrr = Random.Range (0.8f, 2.3f);

				}if (CarControlNew.carSpeed < 60) {
					timerrr = Random.Range (3f, 4.3f);

				}

				// TrafficCars needs at least 21 entries for index 0 to 20.
				Instantiate (TrafficCars [random], new Vector3 (random1, 1, InstantiatePoint.transform.position.z), Quaternion.identity);
				random = Random.Range (0, 21);
				random1 = Random.Range (-11, 11);

			}
			// After the first special car, later ones come every 30 to 59 s.
			if (timerrr2 <= 0) {
				timerrr2 = Random.Range (30, 60);
				SpawnSpecialCar ();
				random3 = Random.Range (-11, 11);
			}
		}
	}
}
