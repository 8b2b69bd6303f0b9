/*
 * Makes a helicopter carrying the bullseye appear at random intervals and stay for a random
 * window. SendHelicopter activates it and sets isOnAirActivated. Update then counts randomTimer
 * down and starts the Blink/BlinkOff loop in the last 2 seconds. At zero it cancels blinking,
 * hides the helicopter and resets the timer. Once the round time runs out or the goal-time flag is
 * set, the helicopter is hidden every frame.
 */
using UnityEngine;

public class OnAirManager : MonoBehaviour {

	public GameObject helicopter;
	public MeshRenderer bullsEye;
	public float randomTimer;
	public Animator anim;
	bool isBlinking;
	bool crowdSoundScheduled;
	public static bool isOnAirActivated = false;

	public AudioSource cominSound;
	public AudioSource blinkingSound;
    public AudioSource[] ONAirFolks;
	// Use this for initialization
	void Start () {
	
		isBlinking = false;
		crowdSoundScheduled = false;
		isOnAirActivated = false;
		bullsEye.enabled = true;
		anim.SetBool ("OnAirPositionSetting1", false);
		anim.SetBool ("OnAirPositionSetting2", false);
		// With integer arguments Random.Range excludes the upper bound. The first appearance
		// therefore comes after 30 to 59 seconds, and the first window lasts 7 to 10 seconds.
		Invoke ("SendHelicopter",  Random.Range (30, 60));
		randomTimer = Random.Range (7, 11);
		helicopter.SetActive (false);
	
	}
	void PlayCrowdSound(){
        // Picks index 0, 1 or 2, so ONAirFolks needs at least three sources.
        ONAirFolks[Random.Range(0, 3)].Play();
	}

	void SendHelicopter(){

		if (!GamePlayManager.isPaused && !ActivatePlayerCar.isGameOver && PlayerPrefs.GetInt ("isGoalTimeCompleted") == 0){

			isOnAirActivated = true;
			if (!cominSound.isPlaying) {

				cominSound.Play ();
			
			}

		helicopter.SetActive (true);
		
		// Sets OnAirPositionSetting1 or OnAirPositionSetting2 at random; both are cleared when the
		// window ends.
		anim.SetBool ("OnAirPositionSetting"+(Random.Range(1, 3)), true);
	
		// Each call that passes the check schedules the next one 40 to 79 seconds later.
		Invoke ("SendHelicopter", (Random.Range (40, 80)));

		// crowdSoundScheduled limits the crowd sound to one play per activation. It is cleared when the
		// helicopter leaves.
		if (crowdSoundScheduled == false) {
			crowdSoundScheduled = true;
			Invoke ("PlayCrowdSound", Random.Range(1.0f, 2.5f));
		}
		}
		if (PlayerPrefs.GetInt ("isGoalTimeCompleted") == 1) {
			helicopter.SetActive (false);
		}
	
	}

	public void Blink(){
		
		helicopter.transform.GetChild (0).gameObject.SetActive (false);
		bullsEye.enabled = false;
		if (! blinkingSound.isPlaying) {
		
			blinkingSound.Play ();
		}
		// Blink and BlinkOff invoke each other every 0.2 s, giving a 0.4 s on/off cycle that runs
		// until CancelBlinkOff cancels both.
		Invoke ("BlinkOff", 0.2f);
		
	}
	public void BlinkOff(){
		
		helicopter.transform.GetChild (0).gameObject.SetActive (true);
		bullsEye.enabled = true;
		Invoke ("Blink", 0.2f);
		
		if (!blinkingSound.isPlaying) {
			
			blinkingSound.Play ();
		}
		
	}
	public void CancelBlinkOff(){
		CancelInvoke ("Blink");
		CancelInvoke ("BlinkOff");
		isBlinking = false;
		
		if (blinkingSound.isPlaying) {
			
			blinkingSound.Stop ();
		}
	}
	// Update is called once per frame
	void Update () {

		if (!GamePlayManager.isPaused && !ActivatePlayerCar.isGameOver && PlayerPrefs.GetInt ("isGoalTimeCompleted") == 0) {
			


		// Blinking starts in the last 2 seconds of the active window. isBlinking stops it from
		// restarting each frame.
		if ( randomTimer <= 2 && randomTimer > 0 && isBlinking == false) {
		
			Invoke ("Blink", 0.00f);
			isBlinking = true;
		}

		if ( randomTimer <= 0) {
			Invoke ("CancelBlinkOff", 0.00f);
			
			isOnAirActivated = false;
			randomTimer = Random.Range (7, 10);
			anim.SetBool ("OnAirPositionSetting1", false);
			anim.SetBool ("OnAirPositionSetting2", false);
			anim.SetBool ("OnAirPositionSetting1", false);
			anim.SetBool ("OnAirPositionSetting2", false);
		
			helicopter.SetActive (false);
			crowdSoundScheduled = false;
		

	} else if (randomTimer > 0 && isOnAirActivated == true) {
		
		// The countdown runs only while the helicopter is active, so each window is timed from the
		// helicopter's appearance.
		randomTimer -= Time.deltaTime;
	
	}
		}
		if (ActivatePlayerCar.Instance.Gametime <= 0 || PlayerPrefs.GetInt ("isGoalTimeCompleted") == 1) {
			helicopter.SetActive (false);
			if (cominSound.isPlaying) {
				cominSound.Stop ();
			}
		
			
		}
	}
}
