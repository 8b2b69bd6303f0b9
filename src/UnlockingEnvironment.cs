/*
 * Sells three environments for the diamonds held in CarSelection.diamonds, and stores the balance
 * and each environment's unlock flag in PlayerPrefs. Start hides the result objects and schedules
 * Unlocks, which sets each lock/unlock button pair from the saved flags. A button handler charges
 * its price if the balance covers it and the flag is not yet 1. It then saves, plays the attached
 * AudioSource and shows the celebration objects; otherwise it shows notenoughCash. Each handler
 * reschedules Unlocks so that the buttons match the new flags.
 */
using UnityEngine;
using UnityEngine.UI;

public class UnlockingEnvironment : MonoBehaviour
{
	/// <summary>
	/// Indexes 0, 1 and 2 pair with the City, HighWay and Desert flags, so both arrays need at
	/// least three elements.
	/// </summary>
	public GameObject[] lockButtons;
	public GameObject[] unlockButtons;
	public GameObject notenoughCash;

	[Space (20.0f)]
	public GameObject fireWork;
	public Text unLockText;
	public Text unLockMainText;
	public GameObject achievementUnlockedPanal;
	// Use this for initialization
	void Start ()
	{
		notenoughCash.SetActive (false);
		achievementUnlockedPanal.SetActive (false);

		fireWork.SetActive (false);
		Invoke ("Unlocks", 0);
	}
	void Unlocks ()
	{
		// A missing key reads as 0, so an environment that was never bought shows its lock button.
		if (PlayerPrefs.GetInt ("CityEnvironmentUnlocked") == 1) {
			lockButtons [0].SetActive (false);
			unlockButtons [0].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("HighWayEnvironmentUnlocked") == 1) {
			lockButtons [1].SetActive (false);
			unlockButtons [1].SetActive (true);
		}
		if (PlayerPrefs.GetInt ("DesertEnvironmentUnlocked") == 1) {
			lockButtons [2].SetActive (false);
			unlockButtons [2].SetActive (true);
		}

		if (PlayerPrefs.GetInt ("CityEnvironmentUnlocked") != 1) {
			lockButtons [0].SetActive (true);
			unlockButtons [0].SetActive (false);
		}
		if (PlayerPrefs.GetInt ("HighWayEnvironmentUnlocked") != 1) {
			lockButtons [1].SetActive (true);
			unlockButtons [1].SetActive (false);
		}

		if (PlayerPrefs.GetInt ("DesertEnvironmentUnlocked") != 1) {
			lockButtons [2].SetActive (true);
			unlockButtons [2].SetActive (false);
		}

	}
	public void Environment1ButtonClicked(){

		// The price is 50. A City that is already unlocked also falls to the else branch and shows
		// notenoughCash. Example: 70 diamonds leave 20, which is written to the Diamonds key.
		if (50 <= CarSelection.diamonds && (PlayerPrefs.GetInt ("CityEnvironmentUnlocked") != 1)) {
			CarSelection.diamonds = CarSelection.diamonds - 50;
			PlayerPrefs.SetInt ("Diamonds", CarSelection.diamonds);		
			PlayerPrefs.SetInt ("CityEnvironmentUnlocked",1);

			this.gameObject.GetComponent<AudioSource> ().Play ();
			fireWork.SetActive (true);
			unLockText.text = " City Unlocked "+"".ToString();
			unLockMainText.text = " You have UnLocked a New Environment. Share it with your Friends, and Have Fun.!"+"".ToString();
			Invoke ("Unlocks", 0);

			achievementUnlockedPanal.SetActive (true);



		} else {

			notenoughCash.SetActive (true);
			this.gameObject.GetComponent<AudioSource> ().Play ();

			Invoke ("Unlocks", 0);
		}

		// This runs on both branches, so Unlocks can be scheduled twice; it only sets active
		// states, so a repeat changes nothing.
		Invoke ("Unlocks", 0);
	}
	public void Environment2ButtonClicked(){

		// The price is 100; with 120 diamonds the balance drops to 20 before
		// HighWayEnvironmentUnlocked is set.
		if (100 <= CarSelection.diamonds && (PlayerPrefs.GetInt ("HighWayEnvironmentUnlocked") != 1)) {
			CarSelection.diamonds = CarSelection.diamonds - 100;
			PlayerPrefs.SetInt ("Diamonds", CarSelection.diamonds);		
			PlayerPrefs.SetInt ("HighWayEnvironmentUnlocked",1);

			this.gameObject.GetComponent<AudioSource> ().Play ();

			fireWork.SetActive (true);
			achievementUnlockedPanal.SetActive (true);
			Invoke ("Unlocks", 0);
			unLockText.text = " HighWay Unlocked "+"".ToString();
			unLockMainText.text = " You have UnLocked a New Environment. Share it with your Friends, and Have Fun.!"+"".ToString();

		} else {
			notenoughCash.SetActive (true);
			this.gameObject.GetComponent<AudioSource> ().Play ();

			Invoke ("Unlocks", 0);
		}

		Invoke ("Unlocks", 0);
	}
	public void Environment3ButtonClicked(){

		// The price is 200, with the same flow as the other two handlers.
		if (200 <= CarSelection.diamonds && (PlayerPrefs.GetInt ("DesertEnvironmentUnlocked") != 1)) {
			CarSelection.diamonds = CarSelection.diamonds - 200;
			PlayerPrefs.SetInt ("Diamonds", CarSelection.diamonds);		
			PlayerPrefs.SetInt ("DesertEnvironmentUnlocked",1);

			this.gameObject.GetComponent<AudioSource> ().Play ();
			fireWork.SetActive (true);
			achievementUnlockedPanal.SetActive (true);
			Invoke ("Unlocks", 0);

			unLockText.text = " Desert Unlocked "+"".ToString();
			unLockMainText.text = " You have UnLocked a New Environment. Share it with your Friends, and Have Fun.!"+"".ToString();
		} else {
			notenoughCash.SetActive (true);
			this.gameObject.GetComponent<AudioSource> ().Play ();

			Invoke ("Unlocks", 0);
		}
		Invoke ("Unlocks", 0);
	}


}
