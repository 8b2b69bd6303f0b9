/*
 * Handles what the player car's trigger touches. Coins add to ActivatePlayerCar.coinCounter, and
 * tunnel markers toggle the shared isTunnel flag and the player's lights. A traffic hit either
 * flings the other car away under a shield or plays crash sounds and blinks the lights. Turbo,
 * magnet and shield pickups update ActivatePlayerCar's static counters and flags and show a short
 * text animation. These branches act only when this object is tagged "Child", and Start resets the
 * shared statics for a new run.
 */
using UnityEngine;
using UnityEngine.UI;

public class Triggerrr : MonoBehaviour
{
	public GameObject[] InstantiatedEffects;
	public ParticleSystem carCollideParticle;
	/// <summary>
	/// Indexed by the integer stored under "Shield" plus the car number, so that stored value must
	/// stay within 0–6. Example: a stored 2 makes each small coin worth 3.
	/// </summary>
	public int[] coinValue = new int[] {1,2,3,4,5,6,7};
	public int coinsWorth;
	public static bool isLanding;
	public GameObject[] headLights,backLights;
	public static int bigCoinsCounter;

	/// <summary>
	/// Static and read by TrafficCarMovement, so every traffic car follows the player's tunnel
	/// state with its lights.
	/// </summary>
	public static bool isTunnel = false;
	public Text BoosterPickUpTextAnimation,TurboAnimation;
	public Animator gamePlayTextAnim;

	public AudioSource highSpeedCollision;
	public AudioSource ShieldSoundCollision;
	public AudioSource lowSpeedCollision;
	public AudioSource boosterPickUpSound;
	public AudioSource smallCoinSound;
	public AudioSource BigCoinSound;
	public AudioSource[] impressiveSound;
	public AudioSource[] collisionSound;
	/// <summary>
	/// Gate for PlayCollisionSound: cleared when the sound plays, set again in
	/// CancelBlinkingFunctionFalse.
	/// </summary>
	bool isCollisionSoundReady;

	// Use this for initialization
	void Start ()
	{
		gamePlayTextAnim.SetBool ("TurboAnimation", false);
		gamePlayTextAnim.SetBool ("BoosterPickUp", false);


		isCollisionSoundReady = true;
		BoosterPickUpTextAnimation.gameObject.SetActive (false);
		TurboAnimation.gameObject.SetActive (false);
		ActivatePlayerCar.coinCounter = 0;
		isTunnel = false;
		ActivatePlayerCar.boostersCount = 0;
		ActivatePlayerCar.currentlevelboostersCount = 0;
		ActivatePlayerCar.isMagnetEnabled = false;
		ActivatePlayerCar.isShieldEnabled = false;
		isLanding = false;
		bigCoinsCounter = 0;
		// headLights and backLights need an entry at CarSelection.carcounter; every light access
		// in this class uses that index.
		headLights [CarSelection.carcounter].SetActive (false);
		backLights [CarSelection.carcounter].SetActive (false);
	}

	public void BreaksAppllied(){
		// Both speeds drop by the same 20 so the camera keeps pace; no lower limit is applied
		// here.
		CarControlNew.carSpeed -= 20f;
		CameraController.CameraSpeed -= 20f;
	}

	/// <summary>
	/// Flashes the player's lights every 0.2 s. StopLightsBlinker ends the loop after 1.4 s, and neither
	/// step switches the lights off inside a tunnel.
	/// </summary>
	void LightsBlinker(){
		headLights [CarSelection.carcounter].SetActive (true);
		backLights [CarSelection.carcounter].SetActive (true);
		Invoke ("LightsOff", 0.2f);
		// Each flash queues its own StopLightsBlinker, so the first to fire ends the loop and
		// later ones only switch the lights off again outside a tunnel.
		Invoke ("StopLightsBlinker", 1.4f);
	}

	void LightsOff(){    
		// Inside a tunnel the next flash is not queued, so the loop stops and the lights stay on.
		if (!isTunnel) {
			headLights [CarSelection.carcounter].SetActive (false);
			backLights [CarSelection.carcounter].SetActive (false);
			Invoke ("LightsBlinker", 0.2f);
		}
	}

	void StopLightsBlinker(){
		CancelInvoke ("LightsBlinker");
		CancelInvoke ("LightsOff");
		if (!isTunnel) {
			headLights [CarSelection.carcounter].SetActive (false);
			backLights [CarSelection.carcounter].SetActive (false);
		}
	}

	public void BlinkingFunction()
	{
		
		// Hides and shows the parent of the player's headlight object 0.2 s apart, each half
		// queueing the other; the IsInvoking checks keep one pending call per half. Each hide also
		// queues CancelBlinkingFunctionFalse 1.2 s ahead.
		if(!IsInvoking("BlinkingFunctionFalse"))
			Invoke("BlinkingFunctionFalse",0.2f);
		
		headLights [CarSelection.carcounter].transform.parent.gameObject.SetActive(false);
		Invoke("CancelBlinkingFunctionFalse",1.2f);
	}

	public void BlinkingFunctionFalse()
	{
		if(!IsInvoking("BlinkingFunction"))
			Invoke("BlinkingFunction",0.2f);
		
		headLights [CarSelection.carcounter].transform.parent.gameObject.SetActive(true);
	}

	public void CancelBlinkingFunctionFalse()
	{
		headLights [CarSelection.carcounter].transform.parent.gameObject.SetActive(true);
		CancelInvoke ("BlinkingFunction");
		CancelInvoke ("BlinkingFunctionFalse");
		// Re-arms the one-shot collision sound played by PlayCollisionSound.
		isCollisionSoundReady = true;
	}

	void TurboPickUpFalse(){
		gamePlayTextAnim.SetBool ("TurboAnimation", false);
		gamePlayTextAnim.SetBool ("BoosterPickUp", false);
		BoosterPickUpTextAnimation.gameObject.SetActive (false);
		TurboAnimation.gameObject.SetActive (false);
	}

	void BoosterPickUpFalse(){
		gamePlayTextAnim.SetBool ("TurboAnimation", false);
		gamePlayTextAnim.SetBool ("BoosterPickUp", false);
		BoosterPickUpTextAnimation.gameObject.SetActive (false);
		TurboAnimation.gameObject.SetActive (false);
	}

	public void OnTriggerStay(Collider col){
		if (col.gameObject.tag == "BigCoins") {
			if (gameObject.tag == "Child") {
				// Repeats the big-coin removal for as long as the coin overlaps, with the same
				// delay as OnTriggerEnter but without adding coins.
				Destroy (col.gameObject,0.051f);
			}
		}
	}

	void PlayCollisionSound(){
		if (isCollisionSoundReady) {
			isCollisionSoundReady = false;
			// Integer Random.Range(0, 3) picks entry 0, 1 or 2, so collisionSound needs at least
			// three.
			collisionSound [Random.Range (0, 3)].Play ();
		}
	}

	public void OnTriggerEnter(Collider col){
		if (col.gameObject.tag == "Coins") {
			if (gameObject.tag == "Child") {
				smallCoinSound.Play ();
				GameObject effect = Instantiate (InstantiatedEffects [0], col.gameObject.transform.position + new Vector3 (0f, 1.2f, 0f), col.transform.rotation);
				effect.gameObject.transform.SetParent (this.gameObject.transform);
				// Bought coins give a flat 2 per small coin; otherwise the worth comes from
				// coinValue.
				if (StartingManager.isCoinsPurchased) {
					ActivatePlayerCar.coinCounter += 2;
				} else if (!StartingManager.isCoinsPurchased) {
					coinsWorth = coinValue [PlayerPrefs.GetInt ("Shield" + CarSelection.carcounter)];
					ActivatePlayerCar.coinCounter += coinsWorth;
				}
				Destroy (col.gameObject,0.05f);
			}
		}

		if(col.gameObject.tag  == "TunnelEnter"){
			isTunnel = true;
			headLights [CarSelection.carcounter].SetActive (true);
			backLights [CarSelection.carcounter].SetActive (true);
		}

		if(col.gameObject.tag  == "NormalPosition"){
			isLanding = true;
		}
		if(col.gameObject.tag  == "TunnelExit"){
			isTunnel = false;
			headLights [CarSelection.carcounter].SetActive (false);
			backLights [CarSelection.carcounter].SetActive (false);
		}

		if (col.gameObject.tag == "BigCoins") {
			if (gameObject.tag == "Child") {
				BigCoinSound.Play ();
				GameObject effect = Instantiate (InstantiatedEffects [4], col.gameObject.transform.position + new Vector3 (0f, 1.2f, 0f), col.transform.rotation);
				effect.gameObject.transform.SetParent (this.gameObject.transform);
				bigCoinsCounter += 1;
				Destroy (col.gameObject,0.051f);
				// Big coins are worth 6 with bought coins and 3 without, and each also counts
				// toward bigCoinsCounter.
				if (StartingManager.isCoinsPurchased) {
					ActivatePlayerCar.coinCounter += 6;
				} else if (!StartingManager.isCoinsPurchased) {
					ActivatePlayerCar.coinCounter += 3;
				}
			}
		}

		if (col.gameObject.tag == "BacCollider") {
			if (gameObject.tag == "Child") {
				carCollideParticle.Play ();

				// Shield hit: the struck collider's Rigidbody is pushed left and up and spun, and
				// its BoxCollider is disabled so the hit cannot repeat. The object is destroyed
				// after 0.89 s, and its root needs at least three children, the third carrying a
				// ParticleSystem.
				if (ActivatePlayerCar.isShieldEnabled) {
					if (!ShieldSoundCollision.isPlaying) {
						ShieldSoundCollision.Play ();
					}
					col.gameObject.GetComponent<Rigidbody> ().AddForce (Vector3.left * Random.Range (3000, 10020));
					col.gameObject.GetComponent<BoxCollider> ().enabled = false;
					col.GetComponent<Rigidbody> ().AddForce (transform.up * Random.Range (4000, 10500));
					col.GetComponent<Rigidbody> ().AddTorque (transform.up * Random.Range (500000, 10000000));
					col.gameObject.GetComponent<BoxCollider> ().enabled = false;
					Destroy (col.gameObject, 0.89f);
					if (col.gameObject.transform.root.gameObject.transform.GetChild (2) != null) {
						col.gameObject.transform.root.gameObject.transform.GetChild (2).GetComponent<ParticleSystem> ().Play ();
					}
					// Asks the ActivatePlayerCar on this car's root to run ShieldFadeOut 0.2 s
					// later.
					gameObject.transform.root.gameObject.GetComponent<ActivatePlayerCar> ().Invoke ("ShieldFadeOut", 0.2f);
					// When the root itself has a Rigidbody it is also pushed right and up, and its
					// BoxCollider disabled.
					if (col.gameObject.transform.root.gameObject.GetComponent<Rigidbody> () != null) {
						col.gameObject.transform.root.gameObject.GetComponent<Rigidbody> ().AddForce (Vector3.right * Random.Range (8000, 12020));
						col.gameObject.transform.root.gameObject.GetComponent<BoxCollider> ().enabled = false;
						col.gameObject.transform.root.gameObject.GetComponent<Rigidbody> ().AddForce (transform.up * Random.Range (3600, 15500));
					}
				} else if (!ActivatePlayerCar.isBoosterEnabled && !ActivatePlayerCar.isShieldEnabled && !ActivatePlayerCar.Instance.specialCarActivated) {
					if (CarControlNew.carSpeed >= CarControlNew.Instance.maxSpeed) {
						highSpeedCollision.Play ();
					} else if (CarControlNew.carSpeed < CarControlNew.Instance.maxSpeed) {
						lowSpeedCollision.Play ();
					}


					Invoke ("LightsBlinker", 0f);

					Invoke ("PlayCollisionSound", 0.34f);
				}
			}
		}

		if (col.gameObject.tag == "Turbo") {
			if (gameObject.tag == "Child") {
				boosterPickUpSound.Play ();
				GameObject effect = Instantiate (InstantiatedEffects [1], col.gameObject.transform.position + new Vector3 (0f, 1.5f, 0f), col.transform.rotation);
				ActivatePlayerCar.boostersCount += 1;
				ActivatePlayerCar.currentlevelboostersCount += 1;
				effect.gameObject.transform.SetParent (this.gameObject.transform);
				Destroy (col.gameObject,0.051f);
				Invoke ("TurboPickUpFalse",1.5f);
				Invoke ("PlayImpressiveSound",0.5f);
				BoosterPickUpTextAnimation.gameObject.SetActive (false);
				TurboAnimation.gameObject.SetActive (true);
				gamePlayTextAnim.SetBool ("TurboAnimation", true);
				gamePlayTextAnim.SetBool ("BoosterPickUp", false);
				// Shows the turbos still needed: the first pickup gives "Two More" and the third
				// "Booster Activated"; above three the text keeps its last value.
				if (ActivatePlayerCar.boostersCount == 1) {
					TurboAnimation.text = " Two More ".ToString ();
				}
				if (ActivatePlayerCar.boostersCount == 2) {
					TurboAnimation.text = " One More ".ToString ();
				}
				if (ActivatePlayerCar.boostersCount == 3) {
					TurboAnimation.text = " Booster Activated ".ToString ();
				}

			}
		}
		if (col.gameObject.tag == "Magnet") {
			if (gameObject.tag == "Child") {
				boosterPickUpSound.Play ();
				GameObject effect = Instantiate (InstantiatedEffects [2], col.gameObject.transform.position, col.transform.rotation);
				effect.gameObject.transform.SetParent (this.gameObject.transform);
				ActivatePlayerCar.isMagnetEnabled = true;
				ActivatePlayerCar.magnetCount += 1;
				Destroy (col.gameObject,0.05f);
				BoosterPickUpTextAnimation.gameObject.SetActive (true);
				TurboAnimation.gameObject.SetActive (false);
				Invoke ("BoosterPickUpFalse",1.5f);
				Invoke ("PlayImpressiveSound",0.5f);
				gamePlayTextAnim.SetBool ("TurboAnimation", false);
				gamePlayTextAnim.SetBool ("BoosterPickUp", true);
				BoosterPickUpTextAnimation.text = " Magnatism is Activated ".ToString ();
			}
		}

		if (col.gameObject.tag == "Shield") {
			if (gameObject.tag == "Child") {
				boosterPickUpSound.Play ();
				GameObject effect = Instantiate (InstantiatedEffects [3], col.gameObject.transform.position, col.transform.rotation);
				effect.gameObject.transform.SetParent (this.gameObject.transform);
				ActivatePlayerCar.shieldCount += 1;
				// Also read by the BacCollider branch and by TrafficCarMovement, which stops
				// settling traffic cars' height while it is set.
				ActivatePlayerCar.isShieldEnabled = true;
				Destroy (col.gameObject, 0.05f);
				BoosterPickUpTextAnimation.gameObject.SetActive (true);
				TurboAnimation.gameObject.SetActive (false);
				Invoke ("BoosterPickUpFalse", 1.5f);
				Invoke ("PlayImpressiveSound", 0.5f);
				BoosterPickUpTextAnimation.text = " Shield Activated ".ToString ();
				gamePlayTextAnim.SetBool ("TurboAnimation", false);
				gamePlayTextAnim.SetBool ("BoosterPickUp", true);
			}
		}

	}

	void PlayImpressiveSound(){
			// Integer range 0–3, so impressiveSound needs at least four entries.
			impressiveSound [Random.Range (0, 4)].Play ();
	}
}
