/*
 * Moves one traffic car down a five-lane road with lane centres at x = −11, −5.8, 0, 5.8 and 11,
 * numbered 0 to 4 in index. FixedUpdate pushes it forward along z. Update counts down a random
 * timer and, once it runs out, eases the car each frame toward the next lane in the chosen
 * direction with a blinking signal, until it lands in that lane's window and a new timer and
 * direction are drawn. Driving and lane changes run only while static flags of StartingManager,
 * GamePlayManager and ActivatePlayerCar show live play.
 */
using UnityEngine;

public class TrafficCarMovement : MonoBehaviour
{
	public GameObject headLight,backLight;
	public GameObject[] signals;
	/// <summary>
	/// 1 steers toward larger x with signals[0], 2 toward smaller x with signals[1]; integer
	/// Random.Range(1, 3) excludes 3, so only these two values are drawn.
	/// </summary>
	public int laneMovement;
	private bool isLaneChanged;
	public float speed;
	public Rigidbody rb;
	public BoxCollider boxCol;
	/// <summary>
	/// Seconds left before the next lane change; it is redrawn only when the car reaches a target
	/// lane window, so it stays at or below zero during a move.
	/// </summary>
	public float timer;
	public bool iswayclear;
	public GameObject RaycastShooter;

	public GameObject[] moveObjects;
	/// <summary>
	/// Lane number from 0 (x ≈ −11) to 4 (x ≈ 11), set from the spawn position and after each
	/// finished lane change.
	/// </summary>
	public int index;
	public Animator TrafficAnim;

	bool tunnelLightsOn;
	// Use this for initialization
	void Start ()
	{
		speed = 45;
		laneMovement = Random.Range (1, 3);
		if (headLight != null)
			headLight.SetActive (false);
		// signals must hold at least two entries, because both slots are indexed here and during
		// every lane change.
		if (signals [0] != null)
			signals [0].SetActive (false);
		if (signals [1] != null)
			signals [1].SetActive (false);
		if (backLight != null)
			backLight.SetActive (false);
		isLaneChanged = false;
		tunnelLightsOn = false;
		timer = Random.Range(3,12);
			
		TrafficAnim = this.gameObject.transform.GetChild (0).gameObject.GetComponent<Animator> ();
		if (TrafficAnim != null) {
			TrafficAnim.enabled = false;
		}
		// With zero rotation, the local z used by Translate in FixedUpdate matches world z.
		this.gameObject.transform.eulerAngles = Vector3.zero;
		// A name missing from the scene leaves that slot null; moveObjects needs five slots.
		moveObjects [0] = GameObject.Find ("MostLeft");
		moveObjects [1] = GameObject.Find ("LeastLeft");
		moveObjects [2] = GameObject.Find ("MiddleObject");
		moveObjects [3] = GameObject.Find ("LeastRight");
		moveObjects [4] = GameObject.Find ("MostRight");
	
		// Each pair of checks tests a narrow window around one lane centre. Example: a car spawned
		// at x = −5.9 falls in [−6, −5.7] and gets index 1; a car at x = 3 matches no window and
		// keeps its inspector index.
		if (this.gameObject.transform.position.x >= -0.1f) {
			if (this.gameObject.transform.position.x <= 0.1f) {
				index = 2;
			}
		}
		if (this.gameObject.transform.position.x >= 5.7f) {
			if (this.gameObject.transform.position.x <= 5.9f) {
				index = 3;
			}
		}

		if (this.gameObject.transform.position.x >= 10.8f) {
			if (this.gameObject.transform.position.x <= 11.1f) {
				index = 4;
			}
		}

		if (this.gameObject.transform.position.x <= -5.7f) {
			if (this.gameObject.transform.position.x >=-6f ) {
				index = 1;
			}
		}
		if (this.gameObject.transform.position.x <= -10.8f) {
			if (this.gameObject.transform.position.x >=-11.1f ) {
				index = 0;
			}
		}

	}


	void FixedUpdate ()
	{
		if (StartingManager.isGameStarted && !GamePlayManager.isPaused && !ActivatePlayerCar.isGameOver) {
			// Time.deltaTime inside FixedUpdate equals the fixed step, so with a 0.02 s step the
			// car advances 0.9 units per step.
			transform.Translate (0, 0, speed * Time.deltaTime);
		}
		// Runs even when paused, so any rotation picked up from contacts is undone every physics
		// step.
		transform.rotation = Quaternion.Euler (0, 0, 0);
	}

	/// <summary>
	/// The On and Off methods of each side queue each other 0.2 s apart, so a started blink loops
	/// until SwitchOffBoth cancels it.
	/// </summary>
	void SignalsRightOn(){
		Invoke ("SignalsRightOff", 0.2f);
		signals [0].SetActive (true);
	}
	void SignalsRightOff(){
		Invoke ("SignalsRightOn", 0.2f);
		signals [0].SetActive (false);
	}

	void SignalsLeftOn(){
		Invoke ("SignalsLeftOff", 0.2f);
		signals [1].SetActive (true);
	}
	void SignalsLeftOff(){
		Invoke ("SignalsLeftOn", 0.2f);
		signals [1].SetActive (false);
	}

	void SwitchOffBoth(){
		signals [0].SetActive (false);
		signals [1].SetActive (false);
		CancelInvoke ("SignalsLeftOn");
		CancelInvoke ("SignalsLeftOff");
		CancelInvoke ("SignalsRightOn");
		CancelInvoke ("SignalsRightOff");
	}

	/// <summary>
	/// Eases y toward 0 by a fraction of the gap. Example: at 60 fps the factor is about 0.17, so a
	/// car at y = 3 drops to about 2.5 in one frame.
	/// </summary>
	public void SettingHeight(){
		transform.position = new Vector3 (transform.position.x, Mathf.Lerp (transform.position.y, 0f, Time.deltaTime * 10), transform.position.z);
	}

	// Update is called once per frame
	void Update ()
	{
		// Counts down even before start or while paused, so a car may begin changing lanes on its
		// first playing frame.
		timer -= Time.deltaTime;
		if (StartingManager.isGameStarted && !GamePlayManager.isPaused && !ActivatePlayerCar.isGameOver) {
			if (!ActivatePlayerCar.isShieldEnabled) {
				// Scheduled every frame while no shield is active; enabling the shield cancels any
				// pending call, leaving the car's height as it is.
				Invoke ("SettingHeight", 0f);
			}

			if (ActivatePlayerCar.isShieldEnabled) {
				CancelInvoke ("SettingHeight");
			}

			// Once the timer expires the car keeps easing each frame until it enters a target
			// window. Example at 60 fps: each frame closes about 3.3% of the remaining gap, so
			// going from 0 to 5.8 takes roughly 100 frames to come within 0.2.
			if (timer <= 0) {
				if (laneMovement == 1) {
				if (gameObject.transform.position.x >= -0.1f) {
					if (gameObject.transform.position.x <= 6) {
						transform.position = new Vector3 (Mathf.Lerp (transform.position.x, 5.8f, Time.deltaTime * 2), transform.position.y, transform.position.z);
						// The signal is switched on and a new Off step and SwitchOffBoth are
						// queued every frame, so blinking lasts until about 0.8 s after the car's
						// last moving frame.
						signals [0].SetActive (true);
						Invoke ("SignalsRightOff", 0.2f);
						Invoke ("SwitchOffBoth", 0.8f);
						// Entering the window around 5.8 sets a 4–11 s timer, index 3 and a fresh
						// direction.
						if (gameObject.transform.position.x >= 5.6f) {
							if (gameObject.transform.position.x <= 6) {
								timer = Random.Range(4,12);
								index = 3;
								laneMovement = Random.Range (1, 3);
							}
						}
					}
				}
				if (gameObject.transform.position.x >= 5.6f) {
					if (gameObject.transform.position.x <= 11f) {
						transform.position = new Vector3 (Mathf.Lerp (transform.position.x, 11f, Time.deltaTime * 2), transform.position.y, transform.position.z);
						signals [0].SetActive (true);
						Invoke ("SignalsRightOff", 0.2f);
						Invoke ("SwitchOffBoth", 0.8f);
						if (gameObject.transform.position.x >= 10.8f) {
							if (gameObject.transform.position.x <= 11.2f) {
								timer = Random.Range(4,12);
								index = 4;
								laneMovement = Random.Range (1, 3);
							}
						}
					}
				}
				// A car already in the rightmost window is eased toward its own centre, so it
				// stays in lane, and the arrival check passes at once, drawing a new timer and
				// direction.
				if (gameObject.transform.position.x >= 10.8f) {
					if (gameObject.transform.position.x <= 11.2f) {
						transform.position = new Vector3 (Mathf.Lerp (transform.position.x, 11f, Time.deltaTime * 2), transform.position.y, transform.position.z);
						signals [0].SetActive (true);
						Invoke ("SignalsRightOff", 0.2f);
						Invoke ("SwitchOffBoth", 0.8f);
						if (gameObject.transform.position.x >= 10.8f) {
							if (gameObject.transform.position.x <= 11.2f) {
								timer = Random.Range(4,12);
								index = 4;
								laneMovement = Random.Range (1, 3);
							}
						}
					}
				}
				if (gameObject.transform.position.x >= -6f) {
					// Second-left lane (-5.8) to the centre.
					if (gameObject.transform.position.x <= 0.1f) {
						transform.position = new Vector3 (Mathf.Lerp (transform.position.x, 0f, Time.deltaTime * 2), transform.position.y, transform.position.z);
						signals [0].SetActive (true);
						Invoke ("SignalsRightOff", 0.2f);
						Invoke ("SwitchOffBoth", 0.8f);
						if (gameObject.transform.position.x >= -0.1f) {
							if (gameObject.transform.position.x <= 0.1f) {
								timer = Random.Range(4,12);
								index = 2;
								laneMovement = Random.Range (1, 3);
							}
						}
					}
				}
				// Approaching −5.8 from below, the car meets the window [−6, −5.8] before it could
				// cross the centre.
				if (gameObject.transform.position.x <= -5.6f) {
					if (gameObject.transform.position.x >= -11.2f) {
						transform.position = new Vector3 (Mathf.Lerp (transform.position.x, -5.8f, Time.deltaTime * 2), transform.position.y, transform.position.z);
						signals [0].SetActive (true);
						Invoke ("SignalsRightOff", 0.2f);
						Invoke ("SwitchOffBoth", 0.8f);
						if (gameObject.transform.position.x <= -5.8f) {
							if (gameObject.transform.position.x >= -6f) {
								timer = Random.Range(4,12);
								index = 1;
								laneMovement = Random.Range (1, 3);
							}
						}
					}
				}
				}
				// Left move mirrors the right one. The last two bands pull cars right of centre
				// back toward 0 and 5.8 while showing the left signal.
				if (laneMovement == 2) {
					if (gameObject.transform.position.x <= 0.1f) {
						if (gameObject.transform.position.x >= -6f) {
							transform.position = new Vector3 (Mathf.Lerp (transform.position.x, -5.8f, Time.deltaTime * 2), transform.position.y, transform.position.z);
							signals [1].SetActive (true);
							Invoke ("SignalsLeftOff", 0.2f);
							Invoke ("SwitchOffBoth", 0.8f);
							if (gameObject.transform.position.x <= -5.6f ) {
								if (gameObject.transform.position.x >= -6f) {
									timer = Random.Range(5,12);
									index = 1;
									laneMovement = Random.Range (1, 3);
								}
							}
						}
					}
					if (gameObject.transform.position.x <= -5.6f) {
						if (gameObject.transform.position.x >= -11f) {
							transform.position = new Vector3 (Mathf.Lerp (transform.position.x, -11f, Time.deltaTime * 2), transform.position.y, transform.position.z);
							signals [1].SetActive (true);
							Invoke ("SignalsLeftOff", 0.2f);
							Invoke ("SwitchOffBoth", 0.8f);
							if (gameObject.transform.position.x <= -10.8f ) {
								if (gameObject.transform.position.x >= -11.2f) {
									timer = Random.Range(4,12);
									index = 0;
									laneMovement = Random.Range (1, 3);
								}
							}
						}
					}
					if (gameObject.transform.position.x <= -10.8f) {
						if (gameObject.transform.position.x >= -11.2f) {
							transform.position = new Vector3 (Mathf.Lerp (transform.position.x, -11f, Time.deltaTime * 2), transform.position.y, transform.position.z);
							signals [1].SetActive (true);
							Invoke ("SignalsLeftOff", 0.2f);
							Invoke ("SwitchOffBoth", 0.8f);
							if (gameObject.transform.position.x <= -10.8f ) {
								if (gameObject.transform.position.x >= -11.2f) {
									timer = Random.Range(5,12);
									index = 0;
									laneMovement = Random.Range (1, 3);
								}
							}
						}
					}
					if (gameObject.transform.position.x >= -0.1f) {
						if (gameObject.transform.position.x <= 6f) {
							transform.position = new Vector3 (Mathf.Lerp (transform.position.x, 0f, Time.deltaTime * 2), transform.position.y, transform.position.z);
							signals [1].SetActive (true);
							Invoke ("SignalsLeftOff", 0.2f);
							Invoke ("SwitchOffBoth", 0.8f);
							if (gameObject.transform.position.x >= -0.1f ) {
								if (gameObject.transform.position.x <= 0.1f) {
									timer = Random.Range(3,12);
									index = 2;
									laneMovement = Random.Range (1, 3);
								}
							}
						}
					}
					// Coming from 11 the car approaches 5.8 from above, so the window [5.8, 6] is
					// met before it passes the centre.
					if (gameObject.transform.position.x >= 5.6f) {
						if (gameObject.transform.position.x <= 11.2f) {
							transform.position = new Vector3 (Mathf.Lerp (transform.position.x, 5.8f, Time.deltaTime * 2), transform.position.y, transform.position.z);
							signals [1].SetActive (true);
							Invoke ("SignalsLeftOff", 0.2f);
							Invoke ("SwitchOffBoth", 0.8f);
							if (gameObject.transform.position.x >= 5.8f ) {
								if (gameObject.transform.position.x <= 6f) {
									timer = Random.Range(4,12);
									index = 3;
									laneMovement = Random.Range (1, 3);
								}
							}
						}
					}
				}
			}
			// Reads the player's shared tunnel flag. tunnelLightsOn ensures the lights are switched off
			// only once after leaving the tunnel.
			if (Triggerrr.isTunnel && headLight != null && backLight != null) {
				headLight.SetActive (true);
				backLight.SetActive (true);
				tunnelLightsOn = true;
			}
			if (!Triggerrr.isTunnel && tunnelLightsOn) {
				if (headLight != null && backLight != null) {
					headLight.SetActive (false);
					tunnelLightsOn = false;
					backLight.SetActive (false);
				}
			}

		}
	}
}
