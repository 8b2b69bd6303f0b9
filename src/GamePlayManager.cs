/*
 * Runs the in-game pause, resume, restart and home buttons, along with an energy meter of at most
 * four units that gates restarting after a failure. The energy count and its refill countdown live
 * in static RefillEnergy fields. Start loads them from PlayerPrefs, Update ticks, refills and
 * redraws them on the four fillGreen markers, FailRestart spends one, and OnDisable and
 * OnApplicationQuit write them back. The static isPaused flag is read by InstantiateTrafficCars to
 * freeze spawning.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour {

	public GameObject pausePanal;
	/// <summary>
	/// Static, so it keeps its value across a scene reload; Start clears it, and it stays true
	/// through the resume animation until FinishResume runs.
	/// </summary>
	public static bool isPaused;
	public Text gamePlayMissionInfo;
	public Text boosterMissionInfo;
	public Text pauseMissionInfo;
	public GameObject pauseButton;

	public AudioSource buttonSound;
	public Animator anim;
	public Text totalEnergyTxt;
	public Animator helicopterOnAir;
	public GameObject refillsss;
	/// <summary>
	/// Energy markers; Update lights the first TotalEnergy of them and indexes 0 to 3, so the array
	/// needs at least four entries.
	/// </summary>
	public GameObject[] fillGreen;

	// Use this for initialization
	void Start () {
		// Cleared here because the static would otherwise carry over, for example when Restart
		// reloads scene 2 from the pause panel.
		isPaused = false;
		refillsss.SetActive (false);
		pausePanal.SetActive (false);
		anim.SetBool ("OnPause", false);
		anim.SetBool ("OnResume", false);

		pauseMissionInfo.text = LevelsRunGoalMainMenu.goalsValues;
		gamePlayMissionInfo.text = LevelsRunGoalMainMenu.goalsValues;
		boosterMissionInfo.text = LevelsRunGoalMainMenu.goalsValues;

		// Restores what OnDisable or OnApplicationQuit saved; with no saved keys both read as 0,
		// an empty meter whose countdown is already due.
		RefillEnergy.TotalEnergy = PlayerPrefs.GetInt ("TotalEnergy");
		RefillEnergy.refillCountdown = PlayerPrefs.GetFloat ("LastTime");

		AdsManager.Instance.ShowBannerAtBottom( );

	}

	public void Pause() {
		pausePanal.SetActive (true);
		buttonSound.Play ();

		isPaused = true;
		helicopterOnAir.speed = 0;
		anim.SetBool ("OnPause", true);
		anim.SetBool ("OnResume", false);
		AdsManager.Instance.native_admob( );
		AdsManager.Instance.ShowBannerAtBottom(  );
		if (PlayerPrefs.GetInt("StaticLevels") >= 3) {
			AdsManager.Instance.ShowInterstitial( );
			AdsManager.Instance.native_admob( );
			AdsManager.Instance.ShowBannerAtBottom(  );
		}
	}

	/// <summary>
	/// The pause flag and the helicopter animation speed are restored only by FinishResume, 1.2 s
	/// later, so spawning stays frozen while the resume animation plays.
	/// </summary>
	public void Resume() {
		buttonSound.Play ();

		Invoke ("FinishResume", 1.2f);
		anim.SetBool ("OnPause", false);
		anim.SetBool ("OnResume", true);
		AdsManager.Instance.HideBanner_native( );
		AdsManager.Instance.ShowBannerAtBottom(  );
	}

	void FinishResume() {
		pausePanal.SetActive (false);
		isPaused = false;
		helicopterOnAir.speed = 1;
		AdsManager.Instance.HideBanner_native( );
	}

	/// <summary>
	/// Restarts without spending energy, unlike FailRestart, and adds the play to Stats.timesPlayed
	/// and the totalTimesPlayed key.
	/// </summary>
	public void Restart() {
		helicopterOnAir.speed = 1;
		buttonSound.Play ();
		Stats.timesPlayed++;
		PlayerPrefs.SetInt ("totalTimesPlayed", Stats.timesPlayed);
		SceneManager.LoadSceneAsync (2);
		anim.SetBool ("OnPause", false);
		anim.SetBool ("OnResume", false);
		AdsManager.Instance.HideBanner_native( );
	}

	/// <summary>
	/// Spends one unit and reloads scene 2 only when energy remains; at 0 it just opens the refill
	/// panel, which HideRefil closes.
	/// </summary>
	public void FailRestart() {
		if (RefillEnergy.TotalEnergy > 0) {
			RefillEnergy.TotalEnergy--;  
			helicopterOnAir.speed = 1;
			buttonSound.Play ();
			Stats.timesPlayed++;
			PlayerPrefs.SetInt ("totalTimesPlayed", Stats.timesPlayed);
			SceneManager.LoadSceneAsync (2);
			anim.SetBool ("OnPause", false);
			anim.SetBool ("OnResume", false);

		} else {
			refillsss.SetActive (true);
		}
	}

	public void HideRefil() {
		refillsss.SetActive (false);
	}
	void onhome() {
		SceneManager.LoadSceneAsync (3);
		AdsManager.Instance.native_admob( );
	}

	/// <summary>
	/// Invoke calls onhome by name after 0.1 s, so renaming that method breaks this button.
	/// </summary>
	public void Home() {
		anim.SetBool ("OnPause", false);
		buttonSound.Play ();
		anim.SetBool ("OnResume", false);
		Invoke ("onhome", 0.1f);
	}

	/// <summary>
	/// Saving on disable as well as on quit keeps the count and countdown when Restart, FailRestart
	/// or Home unload the scene.
	/// </summary>
	public void OnDisable() {
		PlayerPrefs.SetFloat ("LastTime", RefillEnergy.refillCountdown);
		PlayerPrefs.SetInt ("TotalEnergy", RefillEnergy.TotalEnergy);

	}

	public void OnApplicationQuit() {
		PlayerPrefs.SetFloat ("LastTime", RefillEnergy.refillCountdown);
		PlayerPrefs.SetInt ("TotalEnergy", RefillEnergy.TotalEnergy);

	}
	// Update is called once per frame
	void Update () {

		// Below full energy the countdown runs each frame; at 4 the block further down pins it at
		// 179, so it starts from the full interval once a unit is spent.
		if (RefillEnergy.TotalEnergy < 4) {
			RefillEnergy.refillCountdown -= Time.deltaTime;
			// Formats the remaining seconds, rounded to whole ones, as m:ss, e.g. 125.4 gives "2:05"
			// from Floor(125/60)=2 and 125%60=5, and 119.7 gives "2:00".
			string minutes = string.Format ("{0:0}:{1:00}", Mathf.Floor (Mathf.RoundToInt (RefillEnergy.refillCountdown) / 60f), (Mathf.RoundToInt (RefillEnergy.refillCountdown) % 60));
			totalEnergyTxt.GetComponent<Text> ().enabled = true;
			totalEnergyTxt.text = minutes.ToString ();
			if (RefillEnergy.refillCountdown <= 0) {
				RefillEnergy.currentTimer = System.DateTime.Now;
				// A unit is only granted when the wall clock is past lastTimer; otherwise refillCountdown
				// stays at or below zero and this check repeats every frame.
				if (RefillEnergy.currentTimer > RefillEnergy.lastTimer) {

					if (RefillEnergy.TotalEnergy < 4) {
						RefillEnergy.TotalEnergy += 1;
						PlayerPrefs.SetInt ("TotalEnergy", RefillEnergy.TotalEnergy);
					}
					// Restarts the interval after a grant; the inner check keeps TotalEnergy from
					// passing 4.
					RefillEnergy.refillCountdown = 179f;

				}
			}
		}
		// Example: TotalEnergy 2 lights markers 0 and 1 and hides 2 and 3.
		if (RefillEnergy.TotalEnergy == 1) {
			fillGreen [0].SetActive (true);
			fillGreen [1].SetActive (false);
			fillGreen [2].SetActive (false);
			fillGreen [3].SetActive (false);
		}
		if (RefillEnergy.TotalEnergy == 2) {
			fillGreen [0].SetActive (true);
			fillGreen [1].SetActive (true);
			fillGreen [3].SetActive (false);
			fillGreen [2].SetActive (false);
		}
		if (RefillEnergy.TotalEnergy == 3) {
			fillGreen [0].SetActive (true);
			fillGreen [1].SetActive (true);
			fillGreen [3].SetActive (false);
			fillGreen [2].SetActive (true);
		}

		// Values above 4 are clamped and values below 0 are raised to 0, so the meter and the
		// saved value stay within 0 to 4; a full meter also hides the timer text.
		if (RefillEnergy.TotalEnergy >= 4) {
			RefillEnergy.TotalEnergy = 4;
			RefillEnergy.refillCountdown = 179f;
			totalEnergyTxt.GetComponent<Text> ().enabled = false;
			fillGreen [0].SetActive (true);
			fillGreen [1].SetActive (true);
			fillGreen [2].SetActive (true);
			fillGreen [3].SetActive (true);
		} else if (RefillEnergy.TotalEnergy <= 0) {
			RefillEnergy.TotalEnergy = 0;
			fillGreen [0].SetActive (false);
			fillGreen [1].SetActive (false);
			fillGreen [2].SetActive (false);
			fillGreen [3].SetActive (false);
		}

		// Checked every frame, so while the flag is set the mission text is replaced and the pause
		// button kept hidden.
		if (LevelsRunGoals.isGoalCompleted) {
			pauseMissionInfo.text = (" Goal Completed ").ToString ();
			gamePlayMissionInfo.text = (" Goal Completed ").ToString ();
			pauseButton.SetActive (false);
		}
	}
}
