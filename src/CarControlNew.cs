/*
 * Moves the player car forward and between five lanes at x -11, -5.8, 0, 5.8 and 11, and tracks
 * its air, landing and booster state. FixedUpdate moves the body by the shared static carSpeed and
 * slides FirstChildern sideways from the isLeft, isRight and isLastPressedRight flags. The
 * IsFucntionLeft and IsFucntionRightt methods, called from swipes in Update, set those flags. Left
 * and Right set a separate pressed pair that LateUpdate uses to step index. When specialNumber is
 * 2 or 3, the same inputs fire animator triggers instead, and ResetLeftTriggers or
 * ResetRightTriggers clear them 0.1 s later. Timing relies on Invoke and short coroutines, and
 * state is shared through static fields with ActivatePlayerCar, StartingManager, GamePlayManager
 * and Triggerrr.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarControlNew : MonoBehaviour
{
	/// <summary>
	/// Speed tiers in units per second, chosen by the saved "CarSpeed" value for the selected car.
	/// A missing key reads as 0 and gives 70, and any saved value outside 0..6 makes the lookup
	/// throw.
	/// </summary>
	public float[] carSppedLimits = new float[]
	{
		70f,
		75f,
		80f,
		83f,
		85f,
		92f,
		95f
	};

	public GameObject[] moveObjects;

	/// <summary>
	/// Lane slot. Update overwrites it with 0..4 from the child's x (2 is the centre lane), and
	/// LateUpdate steps it through moveObjects on touch input, keeping it within that array.
	/// </summary>
	public int index;

	public Animator anim;

	public bool leftMovementRotation;

	public bool rightMovementRotation;

	[SerializeField]
	public static bool isGrounded;

	public GameObject[] LandingEffect;

	public bool isLanding;

	public bool isOnce;

	public bool isOnceStart;

	/// <summary>
	/// Shared forward speed. It is read by FixedUpdate and changed by RaiseSpeed, SppedAdjustmennt
	/// and the goal branch of LateUpdate.
	/// </summary>
	public static float carSpeed;

	/// <summary>
	/// Cap used by RaiseSpeed. Start copies it from the starting tier.
	/// </summary>
	public float maxSpeed;

	private bool isSpeedAdjusted;

	private bool isOnAir;

	private bool isCollidingTruck;

	public int nearMiss;

	public int totalNearMiss;

	public int totalOnAir;

	public int onAirCounter;

	public Rigidbody rb;

	public GameObject Cameraaa;

	[Space]
	public BoxCollider boxCol;

	public PhysicMaterial[] PlayerDifferentMaterials;

	public GameObject ParticleFly;

	public GameObject plane;

	public GameObject child;

	private float layerWeightOne;

	private float layerWeightZero;

	[Space]
	public static int tankCarDestroyed;

	public static int MonsterCarDestroyed;

	public static int currentMonsterCarDestroyed;

	public static int currenttankCarDestroyed;

	public static int currentplaneCarDestroyed;

	public static int currentUFOCarDestroyed;

	public static int currentFireTruckCarDestroyed;

	public static int FireTruckCarDestroyed;

	public static int planeCarDestroyed;

	public static int UFOCarDestroyed;

	public int boosterDestroysCar;

	public GameObject[] SpecialCars;

	public GameObject instsaaa;

	public BoxCollider tankBoxCollLeft;

	public BoxCollider tankBoxCollRight;

	public AudioSource landSound;

	public GameObject[] carsss;

	private bool isRunComplete;

	public AudioSource tankCannon;

	[Space]
	public bool isLeft;

	/// <summary>
	/// Once no direction is held, this decides which neighbouring lane FixedUpdate settles the car
	/// into.
	/// </summary>
	public bool isLastPressedRight;

	public bool isRight;

	/// <summary>
	/// Indexed by CarSelection.carcounter for the selected model. Element 16 is turned together
	/// with it on every steer, so the array needs at least 17 entries.
	/// </summary>
	public GameObject[] childd;

	/// <summary>
	/// The world x of this object is the car's lateral position, and the settle logic in
	/// FixedUpdate uses it.
	/// </summary>
	public GameObject FirstChildern;

	/// <summary>
	/// Per-second Lerp rate that pulls x into a lane after release. Awake sets it to 10.
	/// </summary>
	private float settleSpeed;

	private bool rightBoolean;

	/// <summary>
	/// Per-second rate for held steering. Awake sets it to 15, and FixedUpdate doubles it.
	/// </summary>
	private float steerSpeed;

	private bool isRecentring;

	private bool isRightPressed;

	private bool isLeftPressed;

	private bool isSidePressed;

	/// <summary>
	/// Set in Awake, so it points at the most recently awakened car.
	/// </summary>
	public static CarControlNew Instance = null;

	private void Awake()
	{
		CarControlNew.Instance = this;
		this.isRunComplete = false;
		// This drops any CompleteRun still pending, so isRunComplete does not flip on right after a
		// restart.
		CancelInvoke("CompleteRun");
		this.boosterDestroysCar = 0;
		this.isRecentring = false;
		this.isRight = false;
		this.isLeft = false;
		this.isLastPressedRight = false;
		this.settleSpeed = 10f;
		this.steerSpeed = 15f;
		this.rightBoolean = false;
	}

	private void Start()
	{
		this.isOnAir = false;
		this.onAirCounter = 0;
		this.rb = gameObject.GetComponent<Rigidbody>();
		this.isCollidingTruck = false;
		// Starts in the centre lane, matching x 0 and the band that Update maps to 2.
		this.index = 2;
		this.tankBoxCollLeft.enabled = false;
		this.tankBoxCollRight.enabled = false;
		this.instsaaa.SetActive(false);
		this.isSpeedAdjusted = false;
		ActivatePlayerCar.boostersCount = 0;
		ActivatePlayerCar.isBoosterEnabled = false;
		CarControlNew.currentMonsterCarDestroyed = 0;
		CarControlNew.currenttankCarDestroyed = 0;
		CarControlNew.currentplaneCarDestroyed = 0;
		CarControlNew.currentFireTruckCarDestroyed = 0;
		CarControlNew.currentUFOCarDestroyed = 0;
		// Each persisted total follows the same pattern: a missing key gives 0 and is written
		// back, otherwise the saved value is loaded. The per-run "current" counters above are
		// always zeroed.
		if (!PlayerPrefs.HasKey("tankCarDestroyed"))
		{
			CarControlNew.tankCarDestroyed = 0;
			PlayerPrefs.SetInt("tankCarDestroyed", CarControlNew.tankCarDestroyed);
		}
		else
		{
			CarControlNew.tankCarDestroyed = PlayerPrefs.GetInt("tankCarDestroyed");
		}
		this.nearMiss = 0;
		if (!PlayerPrefs.HasKey("nearMiss"))
		{
			this.totalNearMiss = 0;
			PlayerPrefs.SetInt("nearMiss", this.totalNearMiss);
		}
		else
		{
			this.totalNearMiss = PlayerPrefs.GetInt("nearMiss");
		}
		if (!PlayerPrefs.HasKey("OnAir"))
		{
			this.totalOnAir = 0;
			PlayerPrefs.SetInt("OnAir", this.totalOnAir);
		}
		else
		{
			this.totalOnAir = PlayerPrefs.GetInt("OnAir");
		}
		if (!PlayerPrefs.HasKey("MonsterCarDestroyed"))
		{
			CarControlNew.MonsterCarDestroyed = 0;
			PlayerPrefs.SetInt("MonsterCarDestroyed", CarControlNew.MonsterCarDestroyed);
		}
		else
		{
			CarControlNew.MonsterCarDestroyed = PlayerPrefs.GetInt("MonsterCarDestroyed");
		}
		if (!PlayerPrefs.HasKey("FireTruckCarDestroyed"))
		{
			CarControlNew.FireTruckCarDestroyed = 0;
			PlayerPrefs.SetInt("FireTruckCarDestroyed", CarControlNew.FireTruckCarDestroyed);
		}
		else
		{
			CarControlNew.FireTruckCarDestroyed = PlayerPrefs.GetInt("FireTruckCarDestroyed");
		}
		if (!PlayerPrefs.HasKey("planeCarDestroyed"))
		{
			CarControlNew.planeCarDestroyed = 0;
			PlayerPrefs.SetInt("planeCarDestroyed", CarControlNew.planeCarDestroyed);
		}
		else
		{
			CarControlNew.planeCarDestroyed = PlayerPrefs.GetInt("planeCarDestroyed");
		}
		if (!PlayerPrefs.HasKey("UFOCarDestroyed"))
		{
			CarControlNew.UFOCarDestroyed = 0;
			PlayerPrefs.SetInt("UFOCarDestroyed", CarControlNew.UFOCarDestroyed);
		}
		else
		{
			CarControlNew.UFOCarDestroyed = PlayerPrefs.GetInt("UFOCarDestroyed");
		}
		this.isOnceStart = true;
		this.leftMovementRotation = false;
		this.rightMovementRotation = false;
		this.isLanding = false;
		this.isOnce = true;
		this.Cameraaa.GetComponent<RFX4_CameraShake>().enabled = false;
		// The starting speed and the cap come from the same tier, so RaiseSpeed has nothing to add
		// until something lowers carSpeed.
		CarControlNew.carSpeed = this.carSppedLimits[PlayerPrefs.GetInt("CarSpeed" + CarSelection.carcounter)];
		this.maxSpeed = CarControlNew.carSpeed;
		gameObject.transform.eulerAngles = Vector3.zero;
		this.anim.SetBool("jump", false);
		this.anim.SetBool("Falling", false);
		this.anim.SetBool("isNormalState", false);
		this.anim.enabled = false;
		// This replaces whatever boxCol held with the first child's BoxCollider, and later
		// material swaps act on that collider.
		this.boxCol = transform.GetChild(0).GetComponent<BoxCollider>();
		this.ParticleFly.GetComponent<Animator>().enabled = false;
		this.ParticleFly.SetActive(false);
		CarControlNew.isGrounded = true;
		this.layerWeightOne = 1f;
		this.layerWeightZero = 0f;
		this.LandingEffect[0].SetActive(false);
		this.boxCol.material = this.PlayerDifferentMaterials[0];
	}

	public void SppedAdjustmennt()
	{
		// Setting isSpeedAdjusted makes the booster stop adding the extra +23 in FixedUpdate.
		this.isSpeedAdjusted = true;
		// Restores the tier speed, dropping any increase from RaiseSpeed or the goal branch.
		CarControlNew.carSpeed = this.carSppedLimits[PlayerPrefs.GetInt("CarSpeed" + CarSelection.carcounter)];
	}

	public void RaiseSpeed()
	{
		// The check comes before the add, so the result can pass maxSpeed by under 0.4. At 94.8
		// against a cap of 95 it gives 95.2, and later calls do nothing.
		if (CarControlNew.carSpeed < this.maxSpeed)
		{
			CarControlNew.carSpeed += 0.4f;
		}
	}

	private void CompleteRun()
	{
		this.isRunComplete = true;
	}

	public void IsFucntionLeft(bool pressed)
	{
		// In modes other than 2 through 5, with the car moving, a press sets isLeft and records
		// left as the last direction. A release clears isLeft 0.03 s later through leftFalse.
		if (CarControlNew.carSpeed > 0f && ActivatePlayerCar.specialNumber != 2 && ActivatePlayerCar.specialNumber != 4 && ActivatePlayerCar.specialNumber != 5 && ActivatePlayerCar.specialNumber != 3)
		{
			this.anim.enabled = false;
			if (!pressed)
			{
				StartCoroutine(this.leftFalse());
			}
			else
			{
				this.isLastPressedRight = false;
				this.isLeft = pressed;
			}
		}
		// The tank fires instead of changing lanes. The left collider and instsaaa stay on for 0.1
		// s, until ResetLeftTriggers turns them off and clears the trigger.
		if (ActivatePlayerCar.specialNumber == 2)
		{
			this.anim.enabled = true;
			this.tankCannon.Play();
			this.anim.SetTrigger("TankLeft");
			this.instsaaa.SetActive(true);
			Invoke("ResetLeftTriggers", 0.1f);
			this.tankBoxCollLeft.enabled = true;
		}
		if (ActivatePlayerCar.specialNumber == 3)
		{
			this.anim.enabled = true;
			this.anim.SetTrigger("FireTruckLeft");
			Invoke("ResetLeftTriggers", 0.1f);
		}
		// Modes 4 and 5 drive the animator's _left bool and the isLeftPressed/isSidePressed pair
		// used by LateUpdate. isLeft stays untouched, and FixedUpdate steers only when
		// specialNumber is below 2.
		if (ActivatePlayerCar.specialNumber == 4 || ActivatePlayerCar.specialNumber == 5)
		{
			this.anim.enabled = true;
			this.isLeftPressed = pressed;
			this.isSidePressed = pressed;
			this.anim.SetBool("_left", pressed);
			this.leftMovementRotation = true;
		}
	}

	public void ResetValueForJump()
	{
		StartCoroutine(this.JumpPosition());
	}

	/// <summary>
	/// Each pass moves the selected model's x toward -15 by a factor of 4·deltaTime. The loop has
	/// no exit, so it runs until the coroutine is stopped. The tiny waits resume about once per
	/// frame.
	/// </summary>
	public IEnumerator JumpPosition()
	{
		yield return new WaitForSeconds(0.001f);
		while (true)
		{
			yield return new WaitForSeconds(0.0001f);
			this.childd[CarSelection.carcounter].transform.position = new Vector3(Mathf.Lerp(this.childd[CarSelection.carcounter].transform.position.x, -15f, 4f * Time.deltaTime), this.childd[CarSelection.carcounter].transform.position.y, this.childd[CarSelection.carcounter].transform.position.z);
		}
	}

	public void ResetValueForSecondLane()
	{
		StartCoroutine(this.coRoutineResetValue());
	}

	public IEnumerator coRoutineResetValue()
	{
		// isRecentring pauses normal lane steering until recentring finishes.
		this.isRecentring = true;
		yield return new WaitForSeconds(0.001f);
		while (true)
		{
			// Each pass keeps 1 − 4·deltaTime of the distance. At 60 fps, starting from 5.8, x
			// goes to about 5.41, then 5.05. Once x rounds to 0.00 at two decimals it is snapped
			// to exactly 0 and steering resumes.
			if (Math.Round((double)this.FirstChildern.transform.position.x, 2) != 0.0)
			{
				yield return new WaitForSeconds(2E-05f);
				this.FirstChildern.transform.position = new Vector3(Mathf.Lerp(this.FirstChildern.transform.position.x, 0f, 4f * Time.deltaTime), this.FirstChildern.transform.position.y, this.FirstChildern.transform.position.z);
			}
			else
			{
				this.isRecentring = false;
				this.FirstChildern.transform.position = new Vector3(0f, this.FirstChildern.transform.position.y, this.FirstChildern.transform.position.z);
				break;
			}
		}
		yield break;
	}

	public void IsFucntionRightt(bool pressed)
	{
		// Mirrors IsFucntionLeft. A press sets isRight and records right as the last direction,
		// and a release clears isRight after 0.03 s.
		if (CarControlNew.carSpeed > 0f && ActivatePlayerCar.specialNumber != 2 && ActivatePlayerCar.specialNumber != 4 && ActivatePlayerCar.specialNumber != 5 && ActivatePlayerCar.specialNumber != 3)
		{
			this.anim.enabled = false;
			if (!pressed)
			{
				StartCoroutine(this.rightFalse());
			}
			else
			{
				this.isRight = pressed;
				this.isLastPressedRight = true;
			}
		}
		if (ActivatePlayerCar.specialNumber == 2)
		{
			this.tankCannon.Play();
			this.anim.enabled = true;
			this.anim.SetTrigger("TankRight");
			Invoke("ResetRightTriggers", 0.1f);
			this.instsaaa.SetActive(true);
			this.tankBoxCollRight.enabled = true;
		}
		if (ActivatePlayerCar.specialNumber == 3)
		{
			this.anim.enabled = true;
			this.anim.SetTrigger("FireTruckRight");
			Invoke("ResetRightTriggers", 0.1f);
		}
		// Modes 4 and 5 use the _right bool and the isRightPressed/isSidePressed pair instead of
		// isRight.
		if (ActivatePlayerCar.specialNumber == 4 || ActivatePlayerCar.specialNumber == 5)
		{
			this.anim.enabled = true;
			this.isRightPressed = pressed;
			this.isSidePressed = this.isRightPressed;
			this.anim.SetBool("_right", pressed);
			this.rightMovementRotation = true;
		}
	}

	private IEnumerator leftFalse()
	{
		// The 0.03 s delay turns a swipe into a short steer pulse. With a 0.02 s fixed step,
		// FixedUpdate sees it for one or two steps.
		yield return new WaitForSeconds(0.03f);
		this.isLeft = false;
		yield break;
	}

	private IEnumerator rightFalse()
	{
		yield return new WaitForSeconds(0.03f);
		this.isRight = false;
		yield break;
	}

	private void FixedUpdate()
	{
		// A constant downward force scaled by the step. With a 0.02 s fixed step it comes to 4000
		// units per step.
		this.rb.AddForce(Vector3.down * Time.deltaTime * 200000f);
		// Before the game starts the car still rolls forward at carSpeed, with no pause, game-over
		// or run-complete check.
		if (!StartingManager.isGameStarted)
		{
			transform.Translate(0f, 0f, CarControlNew.carSpeed * Time.deltaTime);
		}
		if (StartingManager.isGameStarted && !GamePlayManager.isPaused && !ActivatePlayerCar.isGameOver && !this.isRunComplete)
		{
			// While a booster is on, the car gets +23 until SppedAdjustmennt sets isSpeedAdjusted.
			// For example, tier 80 then moves at 103 units per second.
			if (ActivatePlayerCar.isBoosterEnabled && !this.isSpeedAdjusted)
			{
				transform.Translate(0f, 0f, (CarControlNew.carSpeed + 23f) * Time.deltaTime);
			}
			if (ActivatePlayerCar.isBoosterEnabled && this.isSpeedAdjusted)
			{
				transform.Translate(0f, 0f, CarControlNew.carSpeed * Time.deltaTime);
			}
			if (!ActivatePlayerCar.isBoosterEnabled)
			{
				transform.Translate(0f, 0f, CarControlNew.carSpeed * Time.deltaTime);
			}
			// Lane steering runs only outside recentring and only when specialNumber is 0 or 1.
			if (!this.isRecentring && ActivatePlayerCar.specialNumber < 2)
			{
				if (this.isLeft)
				{
					// While held, each step moves x toward x − 0.8 by a factor of
					// 2·steerSpeed·deltaTime, which is 0.48 units at a 0.02 s step. The edge test
					// comes before the move, so x can end just past the edge, at about -11.48.
					if (this.FirstChildern.transform.position.x >= -11f)
					{
						this.FirstChildern.transform.position = new Vector3(Mathf.Lerp(this.FirstChildern.transform.position.x, this.FirstChildern.transform.position.x - 0.8f, 2f * this.steerSpeed * Time.deltaTime), this.FirstChildern.transform.position.y, this.FirstChildern.transform.position.z);
						// A Lerp t of 10 or 40 clamps to 1, so these assignments set the yaw
						// straight to the target angle.
						this.childd[CarSelection.carcounter].transform.eulerAngles = new Vector3(0f, Mathf.Lerp(this.childd[CarSelection.carcounter].transform.rotation.y, -10f, 40f), 0f);
						this.childd[16].transform.eulerAngles = new Vector3(0f, Mathf.Lerp(this.childd[16].transform.rotation.y, -10f, 40f), 0f);
					}
					else
					{
						this.childd[CarSelection.carcounter].transform.eulerAngles = new Vector3(0f, Mathf.Lerp(this.childd[CarSelection.carcounter].transform.rotation.y, 0f, 10f), 0f);
						this.childd[16].transform.eulerAngles = new Vector3(0f, Mathf.Lerp(0f, 10f, 40f), 0f);
					}
				}
				else if (this.isRight)
				{
					if (this.FirstChildern.transform.position.x <= 11f)
					{
						this.FirstChildern.transform.position = new Vector3(Mathf.Lerp(this.FirstChildern.transform.position.x, this.FirstChildern.transform.position.x + 0.8f, 2f * this.steerSpeed * Time.deltaTime), this.FirstChildern.transform.position.y, this.FirstChildern.transform.position.z);
						this.childd[CarSelection.carcounter].transform.eulerAngles = new Vector3(0f, Mathf.Lerp(0f, 10f, 40f), 0f);
						this.childd[16].transform.eulerAngles = new Vector3(0f, Mathf.Lerp(0f, 10f, 40f), 0f);
					}
					else
					{
						this.childd[CarSelection.carcounter].transform.eulerAngles = new Vector3(0f, Mathf.Lerp(this.childd[CarSelection.carcounter].transform.rotation.y, 0f, 10f), 0f);
						this.childd[16].transform.eulerAngles = new Vector3(0f, Mathf.Lerp(0f, 10f, 40f), 0f);
					}
				}
				else if (!this.isLeft && !this.isRight)
				{
					this.childd[CarSelection.carcounter].transform.eulerAngles = new Vector3(0f, Mathf.Lerp(this.childd[CarSelection.carcounter].transform.rotation.y, 0f, 10f), 0f);
					this.childd[16].transform.eulerAngles = new Vector3(0f, Mathf.Lerp(this.childd[CarSelection.carcounter].transform.rotation.y, 0f, 10f), 0f);
					// With nothing held, an x between lanes drifts toward the neighbouring lane on
					// the side last pressed. For example, two left steps leave x at -0.96, and
					// this branch then pulls it toward -5.8 by 20 percent of the gap per 0.02 s
					// step, reaching about -1.93 after the first step. An x exactly on 0 or ±5.8,
					// or beyond ±11, matches no branch and stays put.
					if (this.FirstChildern.transform.position.x < 0f && this.FirstChildern.transform.position.x > -5.8f)
					{
						if (!this.isLastPressedRight)
						{
							this.FirstChildern.transform.position = new Vector3(Mathf.Lerp(this.FirstChildern.transform.position.x, -5.8f, this.settleSpeed * Time.deltaTime), this.FirstChildern.transform.position.y, this.FirstChildern.transform.position.z);
						}
						else
						{
							this.FirstChildern.transform.position = new Vector3(Mathf.Lerp(this.FirstChildern.transform.position.x, 0f, this.settleSpeed * Time.deltaTime), this.FirstChildern.transform.position.y, this.FirstChildern.transform.position.z);
						}
					}
					else if (this.FirstChildern.transform.position.x < -5.8f && this.FirstChildern.transform.position.x >= -11f)
					{
						if (!this.isLastPressedRight)
						{
							this.FirstChildern.transform.position = new Vector3(Mathf.Lerp(this.FirstChildern.transform.position.x, -11f, this.settleSpeed * Time.deltaTime), this.FirstChildern.transform.position.y, this.FirstChildern.transform.position.z);
						}
						else
						{
							this.FirstChildern.transform.position = new Vector3(Mathf.Lerp(this.FirstChildern.transform.position.x, -5.8f, this.settleSpeed * Time.deltaTime), this.FirstChildern.transform.position.y, this.FirstChildern.transform.position.z);
						}
					}
					else if (this.FirstChildern.transform.position.x > 0f && this.FirstChildern.transform.position.x < 5.8f)
					{
						if (!this.isLastPressedRight)
						{
							this.FirstChildern.transform.position = new Vector3(Mathf.Lerp(this.FirstChildern.transform.position.x, 0f, this.settleSpeed * Time.deltaTime), this.FirstChildern.transform.position.y, this.FirstChildern.transform.position.z);
						}
						else
						{
							this.FirstChildern.transform.position = new Vector3(Mathf.Lerp(this.FirstChildern.transform.position.x, 5.8f, this.settleSpeed * Time.deltaTime), this.FirstChildern.transform.position.y, this.FirstChildern.transform.position.z);
						}
					}
					else if (this.FirstChildern.transform.position.x > 5.8f && this.FirstChildern.transform.position.x <= 11f)
					{
						if (!this.isLastPressedRight)
						{
							this.FirstChildern.transform.position = new Vector3(Mathf.Lerp(this.FirstChildern.transform.position.x, 5.8f, this.settleSpeed * Time.deltaTime), this.FirstChildern.transform.position.y, this.FirstChildern.transform.position.z);
						}
						else
						{
							this.FirstChildern.transform.position = new Vector3(Mathf.Lerp(this.FirstChildern.transform.position.x, 11f, this.settleSpeed * Time.deltaTime), this.FirstChildern.transform.position.y, this.FirstChildern.transform.position.z);
						}
					}
				}
			}
		}
	}

	public void Right(bool pressed)
	{
		// This is the touch path. It sets the isRightPressed/isSidePressed pair that LateUpdate
		// reads, not isRight, and unlike IsFucntionRightt it does not enable the animator first.
		if (CarControlNew.carSpeed > 0f && ActivatePlayerCar.specialNumber != 2 && ActivatePlayerCar.specialNumber != 3)
		{
			this.isRightPressed = pressed;
			this.isSidePressed = this.isRightPressed;
			this.rightMovementRotation = true;
		}
		// In mode 2 the cannon fires, and the right collider and instsaaa stay on until
		// ResetRightTriggers runs 0.1 s later.
		if (ActivatePlayerCar.specialNumber == 2)
		{
			this.tankCannon.Play();
			this.anim.SetTrigger("TankRight");
			Invoke("ResetRightTriggers", 0.1f);
			this.instsaaa.SetActive(true);
			this.tankBoxCollRight.enabled = true;
		}
		if (ActivatePlayerCar.specialNumber == 3)
		{
			this.anim.SetTrigger("FireTruckRight");
			Invoke("ResetRightTriggers", 0.1f);
		}
	}

	/// <summary>
	/// These are the right-side counterparts of ResetLeftTriggers, undoing what a right tank shot
	/// enabled.
	/// </summary>
	public void ResetRightTriggers()
	{
		this.instsaaa.SetActive(false);
		this.tankBoxCollRight.enabled = false;
		this.anim.ResetTrigger("TankRight");
		this.anim.ResetTrigger("FireTruckRight");
	}

	public void ResetLeftTriggers()
	{
		this.instsaaa.SetActive(false);
		this.tankBoxCollLeft.enabled = false;
		this.anim.ResetTrigger("FireTruckLeft");
		this.anim.ResetTrigger("TankLeft");
	}

	public void Left(bool pressed)
	{
		// Mirrors Right for the left side. A release also clears isSidePressed, which stops
		// LateUpdate stepping in either direction.
		if (CarControlNew.carSpeed > 0f && ActivatePlayerCar.specialNumber != 2 && ActivatePlayerCar.specialNumber != 3)
		{
			this.isLeftPressed = pressed;
			this.isSidePressed = pressed;
			this.leftMovementRotation = true;
		}
		if (ActivatePlayerCar.specialNumber == 2)
		{
			this.tankCannon.Play();
			this.anim.SetTrigger("TankLeft");
			this.instsaaa.SetActive(true);
			Invoke("ResetLeftTriggers", 0.1f);
			this.tankBoxCollLeft.enabled = true;
		}
		if (ActivatePlayerCar.specialNumber == 3)
		{
			this.anim.SetTrigger("FireTruckLeft");
			Invoke("ResetLeftTriggers", 0.1f);
		}
	}

	public void TankLeft()
	{
		// Each call turns SpecialCars[0] only a deltaTime fraction of the way toward yaw -15,
		// keeping its x and z angles, so reaching -15 takes repeated calls.
		this.SpecialCars[0].transform.rotation = Quaternion.Lerp(this.SpecialCars[0].transform.rotation, Quaternion.Euler(this.SpecialCars[0].transform.eulerAngles.x, -15f, this.SpecialCars[0].transform.eulerAngles.z), Time.deltaTime);
	}

	public void TankRight()
	{
		// Same as TankLeft, but toward yaw 15.
		this.SpecialCars[0].transform.rotation = Quaternion.Lerp(this.SpecialCars[0].transform.rotation, Quaternion.Euler(this.SpecialCars[0].transform.eulerAngles.x, 15f, this.SpecialCars[0].transform.eulerAngles.z), Time.deltaTime);
	}

	/// <summary>
	/// Landing fades animator layer 1 and then runs the chain HideZeroAnimator, then after 0.9 s
	/// EnableAnimator, then after 0.2 s it restores the weight to 1 and clears Triggerrr.isLanding.
	/// </summary>
	public void HideAnimator()
	{
		// Each call keeps 93.9 percent of the weight, so 1 becomes 0.939 and then about 0.882.
		// LateUpdate can call this many times before EnableAnimator sets it back to 1.
		this.layerWeightOne = Mathf.Lerp(this.layerWeightOne, 0f, 0.061f);
		this.anim.SetLayerWeight(1, this.layerWeightOne);
		Invoke("HideZeroAnimator", 0.9f);
		this.anim.SetBool("isNormalState", false);
	}

	public void HideZeroAnimator()
	{
		Invoke("EnableAnimator", 0.2f);
		Triggerrr.isLanding = false;
		this.anim.SetBool("isNormalState", true);
	}

	public void EnableAnimator()
	{
		this.anim.SetBool("isNormalState", false);
		this.layerWeightOne = 1f;
		this.anim.SetLayerWeight(1, 1f);
		Triggerrr.isLanding = false;
	}

	private void LateUpdate()
	{
		// While isLanding stays true, a new HideAnimator is queued each frame. The chain ends when
		// a later step clears the flag.
		if (Triggerrr.isLanding)
		{
			Invoke("HideAnimator", 0.1f);
		}
		// This runs every frame while the flag is 1. Each frame restarts the booster state and
		// queues another CompleteRun. After the first one fires, isRunComplete stops forward movement
		// in FixedUpdate.
		if (PlayerPrefs.GetInt("isGoalTimeCompleted") == 1)
		{
			Invoke("CompleteRun", 4f);
			CarControlNew.carSpeed = this.maxSpeed + 3f;
			ActivatePlayerCar.boostersCount = 3;
			ActivatePlayerCar.isBoosterEnabled = true;
		}
		// Touch stepping moves index one slot right when the car is within 1 unit left of the
		// current target or past it and right is held. Left works the same way in the other
		// direction. For example, with index 2, the target at x 0, the car at -0.5 and right held,
		// index becomes 3. It moves at most one slot per frame.
		if (StartingManager.isTouchActivated)
		{
			if (transform.position.x >= this.moveObjects[this.index].transform.position.x - 1f && this.isRightPressed && this.isSidePressed && this.index < this.moveObjects.Length - 1)
			{
				this.index++;
			}
			else if (transform.position.x <= this.moveObjects[this.index].transform.position.x + 1f && this.isLeftPressed && this.isSidePressed && this.index > 0)
			{
				this.index--;
			}
		}
	}

	public void HideLandingEffects()
	{
		// Runs 0.9 s after a landing. Clearing isOnAir and isCollidingTruck lets AirFeature start
		// a jump again on the next airtime.
		this.LandingEffect[0].SetActive(false);
		this.anim.SetBool("jump", false);
		this.anim.SetBool("Falling", false);
		this.anim.SetBool("isNormalState", false);
		this.Cameraaa.GetComponent<RFX4_CameraShake>().enabled = false;
		this.ParticleFly.GetComponent<Animator>().enabled = false;
		this.ParticleFly.SetActive(false);
		this.isOnAir = false;
		this.isCollidingTruck = false;
	}

	private void AirFeature()
	{
		// Update invokes this on every airborne frame. Setting isCollidingTruck here makes the
		// jump animation start only once per airtime, and the falling phase follows 0.05 s later.
		if (!this.isOnAir && !this.isCollidingTruck && StartingManager.isGameStarted)
		{
			this.isCollidingTruck = true;
			this.anim.SetBool("jump", true);
			this.anim.SetBool("Falling", false);
			Invoke("AirFeatureBalancedOnAir", 0.05f);
		}
	}

	private void AirFeatureBalancedOnAir()
	{
		// The isOnAir guard starts the Falling bool and the sound only once per airtime, and the
		// sound does not restart while it is still playing.
		if (!this.isOnAir)
		{
			this.isOnAir = true;
			this.anim.SetBool("Falling", true);
			if (!this.landSound.isPlaying)
			{
				this.landSound.Play();
			}
		}
	}

	private void Update()
	{
		if (StartingManager.isGameStarted && !GamePlayManager.isPaused && !ActivatePlayerCar.isGameOver)
		{
			// Every airborne frame sets isLanding, chooses the collider material for the mode
			// (element 2 for any specialNumber of 2 or more) and queues AirFeature.
			if (!CarControlNew.isGrounded)
			{
				this.isLanding = true;
				this.Cameraaa.GetComponent<RFX4_CameraShake>().enabled = false;
				if (ActivatePlayerCar.specialNumber == 0)
				{
					this.boxCol.material = this.PlayerDifferentMaterials[0];
				}
				if (ActivatePlayerCar.specialNumber == 1)
				{
					this.boxCol.material = this.PlayerDifferentMaterials[1];
				}
				if (ActivatePlayerCar.specialNumber >= 2)
				{
					this.boxCol.material = this.PlayerDifferentMaterials[2];
				}
				Invoke("AirFeature", 0f);
			}
			// Runs on the first grounded frame after Start and clears isOnce. Start is where this
			// class sets isOnce, so the landing branch below is the one that handles later
			// touchdowns.
			if (CarControlNew.isGrounded && StartingManager.isGameStarted && this.isOnce)
			{
				this.isLanding = false;
				this.isOnce = false;
				this.LandingEffect[0].SetActive(false);
				this.ParticleFly.GetComponent<Animator>().enabled = false;
				this.ParticleFly.SetActive(false);
				this.anim.SetBool("jump", false);
				this.anim.SetBool("Falling", false);
				this.isOnAir = false;
				this.isCollidingTruck = false;
			}
			// While below the cap, one RaiseSpeed is queued per frame, and each runs 2.5 s later.
			if (CarControlNew.carSpeed < this.maxSpeed)
			{
				Invoke("RaiseSpeed", 2.5f);
			}
			if (!StartingManager.isGameStarted)
			{
				this.anim.SetBool("jump", false);
				this.anim.SetBool("Falling", false);
			}
			// Touchdown after airtime: isLanding was set while airborne and isOnce is already
			// false. It recentres index, shows the effects, spawns plane 15 units ahead at a fixed
			// x and y, and keeps the camera shake on until HideLandingEffects. A specialNumber
			// above 2 keeps the material chosen in the air.
			if (CarControlNew.isGrounded && this.isLanding && StartingManager.isGameStarted && !this.isOnce)
			{
				this.anim.SetBool("jump", false);
				this.anim.SetBool("Falling", false);
				this.isLanding = false;
				this.index = 2;
				this.LandingEffect[0].SetActive(true);
				this.ParticleFly.SetActive(true);
				UnityEngine.Object.Instantiate(this.plane, new Vector3(-1.49f, 0.06f, gameObject.transform.position.z + 15f), Quaternion.identity);
				this.ParticleFly.GetComponent<Animator>().enabled = true;
				Invoke("HideLandingEffects", 0.9f);
				this.Cameraaa.GetComponent<RFX4_CameraShake>().enabled = true;
				if (ActivatePlayerCar.specialNumber == 0)
				{
					this.boxCol.material = this.PlayerDifferentMaterials[0];
				}
				if (ActivatePlayerCar.specialNumber == 1)
				{
					this.boxCol.material = this.PlayerDifferentMaterials[1];
				}
				if (ActivatePlayerCar.specialNumber == 2)
				{
					this.boxCol.material = this.PlayerDifferentMaterials[2];
				}
			}
			// Maps the child's x to a lane slot when it sits within a band around a lane centre.
			// The bands do not overlap, and between them index keeps its last value. For example,
			// x -5.8 gives 1 and x 0.4 gives 2.
			if (this.child.transform.position.x >= -6f && this.child.transform.position.x <= -5.6f)
			{
				this.index = 1;
			}
			if (this.child.transform.position.x >= -12f && this.child.transform.position.x <= -10.6f)
			{
				this.index = 0;
			}
			if (this.child.transform.position.x <= 12f && this.child.transform.position.x >= 10.6f)
			{
				this.index = 4;
			}
			if (this.child.transform.position.x <= 6f && this.child.transform.position.x >= 5f)
			{
				this.index = 3;
			}
			if (this.child.transform.position.x <= 1f && this.child.transform.position.x >= -1f)
			{
				this.index = 2;
			}
			// In swipe mode the side bools are cleared at the start of every frame, so a value set
			// by the calls below lasts only until the next frame.
			if (StartingManager.isSwipeActivated)
			{
				this.anim.SetBool("_right", false);
				this.anim.SetBool("_left", false);
			}
			if (StartingManager.isSwipeActivated)
			{
				// A left swipe releases right, then presses left. leftFalse clears isLeft 0.03 s
				// later, giving the short pulse that FixedUpdate turns into a lane change.
				if (MobileInputScript.instance.SwipeLeft)
				{
					this.IsFucntionRightt(false);
					this.IsFucntionLeft(true);
					StartCoroutine(this.leftFalse());
				}
				// A right swipe presses right and releases left. rightFalse ends the pulse after
				// 0.03 s.
				if (MobileInputScript.instance.SwipeRight)
				{
					this.IsFucntionRightt(true);
					StartCoroutine(this.rightFalse());
					this.IsFucntionLeft(false);
				}
			}
		}
	}
}
