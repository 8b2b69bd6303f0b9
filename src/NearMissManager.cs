/*
 * Runs the near-miss combo timer and its UI each frame while a round is in play. timerr uses 3 as
 * its idle value. A new near miss from NearMiss raises it to 5 and shows the combo visuals, and it
 * counts down while the combo is above zero. On reaching zero it clears the combo, restores the
 * idle animation and sets carSpeed back to maxSpeed. The same loop accumulates and saves
 * FuelTimer.gameTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class NearMissManager : MonoBehaviour {

	private bool isIdleShown;
	public Text comboText;
	public Animator comboTextAnimation;
	private bool isComboCleared;

	public Text comboAnimationText;
	public GameObject comboData;
	public Animator anim;
	public Image BarImage;
	public float timerr;
	public GameObject[] nearMiss;
	public AudioSource nearMissSound;
	// Use this for initialization
	void Start () {

		isIdleShown = false;
		isComboCleared = false;

		timerr = 3;
		comboTextAnimation.SetBool ("comboTextAnimation", false);
		comboAnimationText.gameObject.SetActive (false);
		anim.SetBool ("Ideal", true);
		NearMiss.isNewNearMiss = false;
		BarImage.fillAmount = 1f;
		// nearMiss holds one indicator per car, chosen by CarSelection.carcounter.
		nearMiss[CarSelection.carcounter].SetActive (false);
		comboText.text = " Combo 1 ".ToString();
	
	}
	
	// Update is called once per frame
	void Update () {
		if (StartingManager.isGameStarted && !GamePlayManager.isPaused && !ActivatePlayerCar.isGameOver && !LevelsRunGoals.isGoalCompleted) {

		if (CarControlNew.Instance.nearMiss > 0) {
			timerr -= Time.deltaTime;

			isIdleShown = false;
		}

		if (CarControlNew.Instance.nearMiss == 0 && isIdleShown == false) {
			timerr = 3;
			isComboCleared = true;
			comboAnimationText.gameObject.SetActive (false);
			nearMiss[CarSelection.carcounter].SetActive (false);

		}

		// Every new near miss restarts the window at 5 seconds and refills the bar.
		if (NearMiss.isNewNearMiss == true) {
			timerr = 5;
			BarImage.fillAmount = 1;
			nearMissSound.Play ();
			NearMiss.isNewNearMiss = false;
			comboAnimationText.gameObject.SetActive (true);
			nearMiss[CarSelection.carcounter].SetActive (true);
		}


		if (timerr > 0 && timerr != 3) {

			anim.SetBool ("Ideal", false);
			anim.SetBool ("Movement", true);



		}
		if (timerr == 3 && isIdleShown == false) {
			isIdleShown = true;
			anim.SetBool ("Movement", false);
			BarImage.fillAmount = 1;
			anim.SetBool ("Ideal", true);

		}

		if (timerr < 3) {
			anim.GetComponent<Animator> ().speed = 0.25f;
			// The drain is 0.486 a second (0.0081 a frame at 60 fps), so the bar empties in about
			// 2 s at any frame rate.
			BarImage.fillAmount -= 0.486f * Time.deltaTime;
		}

		if (CarControlNew.Instance.nearMiss == 0) {
			timerr = 3;
			comboAnimationText.gameObject.SetActive (false);
			
			nearMiss[CarSelection.carcounter].SetActive (false);
		}
		// Starting from 5, the timer takes 2 s to fall below 3 and 3 s more to reach 0. The bar
		// drains in about 2 s, so it is empty roughly a second before this reset.
		if (timerr <= 0) {
			timerr = 3;
			CarControlNew.Instance.nearMiss = 0;
			comboAnimationText.gameObject.SetActive (false);
			
			nearMiss[CarSelection.carcounter].SetActive (false);
			isIdleShown = false;
			anim.SetBool ("Movement", false);
			BarImage.fillAmount = 1;
			anim.SetBool ("Ideal", true);
			// Setting carSpeed back to maxSpeed drops the speed that each near miss added.
			CarControlNew.carSpeed = CarControlNew.Instance.maxSpeed;
		}

		comboText.text = (" Combo "+ CarControlNew.Instance.nearMiss).ToString();
		comboAnimationText.text = (" Combo "+ CarControlNew.Instance.nearMiss).ToString();
		FuelTimer.gameTime += Time.deltaTime;
		PlayerPrefs.SetFloat ("GameTime", FuelTimer.gameTime);

		}
	}
}
