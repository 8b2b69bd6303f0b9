/*
 * Drives the second chasing police car with the same steps as the first one. It uses its own
 * collision flag, isPoliceCar2Collided, and slot 1 of the back colliders. FixedUpdate picks the
 * forward speed and reads the ray ahead. Update picks and follows a lane among moveObjects.
 */
using UnityEngine;

public class PoliceCarSpecialNumber2 : MonoBehaviour
{


	public GameObject policeCar1;

	public GameObject policeCar3;
	[Space]
	public GameObject headLight;

	public GameObject backLight;

	/// <summary>
	/// Index 0 blinks as the right signal and index 1 as the left.
	/// </summary>
	public GameObject[] signals;

	/// <summary>
	/// Lane step for ChangeLane: -1 or 0 from Start, and a 0 becomes 1 on first use.
	/// </summary>
	public int laneMovement;

	public float speed;

	public Rigidbody rb;

	public BoxCollider boxCol;

	public bool iswayclear;

	public bool isTrafficOnWay;

	public GameObject RaycastShooter;

	/// <summary>
	/// Lane being steered to, kept between 0 and 4 by Update before it indexes moveObjects.
	/// </summary>
	public int index;


	public GameObject[] moveObjects;
	public float policeCarSpeed;
	bool isTurningRight;

	bool isTurningLeft;
	// Use this for initialization
	void Start ()
	{
		speed = 1000f;
		laneMovement = Random.Range(-1,1);
		policeCarSpeed = 0;
		headLight.SetActive(false);
		signals[0].SetActive(false);
		isTrafficOnWay = false;
		signals[1].SetActive(false);
		backLight.SetActive(false);
		isTurningRight = false;
		isTurningLeft = false;
		gameObject.transform.eulerAngles = Vector3.zero;
		index = 2;
	}

	void FixedUpdate ()
	{
		if (StartingManager.isGameStarted == true && GamePlayManager.isPaused == false &&
			ActivatePlayerCar.isGameOver == false)
		{
			if (PlayerPrefs.GetInt ("isGoalTimeCompleted") == 0) {
				
				// Destroyed partners compare equal to null under Unity's ==. Until this car
				// collides it goes 20 faster than the player.
				if (policeCar3.gameObject != null && PoliceCar1FollowPlayer.isPoliceCar2Collided == false) {
					policeCarSpeed = CarControlNew.carSpeed + 20f;
					transform.Translate (0f, 0f, policeCarSpeed * Time.deltaTime);
				}
		
				// After a collision, with both partners present, it keeps the player's speed.
				if (PoliceCar1FollowPlayer.isPoliceCar2Collided == true && policeCar3.gameObject != null && policeCar1.gameObject != null) {
					policeCarSpeed = CarControlNew.carSpeed;
					transform.Translate (0f, 0f, policeCarSpeed * Time.deltaTime);
				}

				// With a partner destroyed and this car collided, it slows to 15 below the
				// player's speed, or 50 below while back collider 1 is hit.
				if (policeCar3.gameObject == null || policeCar1.gameObject == null) {
				
					if (PoliceCar1FollowPlayer.isPoliceCar2Collided == true) {
						if (PoliceCarBackColliders.Instance.isCollided [1] == false) {
							policeCarSpeed = CarControlNew.carSpeed - 15f;
						}
						
						if (PoliceCarBackColliders.Instance.isCollided [1] == true) {
							policeCarSpeed = CarControlNew.carSpeed - 50f;
						}
						transform.Translate (0f, 0f, policeCarSpeed * Time.deltaTime);
					}
				}
			
			
				RaycastHit hit;
				Ray ray = new Ray (RaycastShooter.transform.position, RaycastShooter.transform.forward);
			
				// Looks 60 units ahead. A miss leaves iswayclear and isTrafficOnWay as they were.
				if (Physics.Raycast (RaycastShooter.transform.position, RaycastShooter.transform.forward, out hit, 60)) {
				
					// Seeing the player ahead marks the way as not clear, which makes Update
					// schedule ChangeLane.
					if (hit.transform.tag == "Player") {
						iswayclear = false;
					
					} else if (hit.transform.tag != "Player") {
						iswayclear = true;
					}
				
					// A hit that is neither traffic nor police also resets both turn flags.
					if (hit.transform.tag == "TrafficCars" || hit.transform.tag == "PoliceCar") {
					
						isTrafficOnWay = true;
					
					} else if (hit.transform.tag != "TrafficCars") {
						isTrafficOnWay = false;
						isTurningRight = false;
						isTurningLeft = false;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Blinker: the paired methods reschedule each other at 0.2 second steps until SwitchOffBoth
	/// cancels every pending call.
	/// </summary>
	void SignalsRightOn ()
	{
		Invoke ("SignalsRightOff", 0.2f);
		signals [0].SetActive (true);
	}

	void SignalsRightOff ()
	{
		Invoke ("SignalsRightOn", 0.2f);
		signals [0].SetActive (false);
	}

	void SignalsLeftOn ()
	{
		
		Invoke ("SignalsLeftOff", 0.2f);
		signals [1].SetActive (true);
	}

	void SignalsLeftOff ()
	{
		
		Invoke ("SignalsLeftOn", 0.2f);
		signals [1].SetActive (false);
	}

	void SwitchOffBoth ()
	{
		signals [0].SetActive (false);
		signals [1].SetActive (false);
		CancelInvoke ("SignalsLeftOn");
		CancelInvoke ("SignalsLeftOff");
		CancelInvoke ("SignalsRightOn");
		CancelInvoke ("SignalsRightOff");
	}

	/// <summary>
	/// Applies laneMovement once per call when the player blocks the way and no traffic does; the
	/// five player-lane branches are identical. Example: index 3 with laneMovement 1 becomes 4 and
	/// then stays clamped at 4.
	/// </summary>
	public void ChangeLane () {
		if (iswayclear == false && isTrafficOnWay == false) {
			if (CarControlNew.Instance.index == 0) {
				if (laneMovement == 0) {
					laneMovement = 1;
				}
				index = index + laneMovement;
			}
		
			if (CarControlNew.Instance.index == 1) {
			
				if (laneMovement == 0) {
					laneMovement = 1;
				}
				index = index + laneMovement;
			}
		
			if (CarControlNew.Instance.index == 2) {
			
				if (laneMovement == 0) {
					laneMovement = 1;
				}
				index = index + laneMovement;
			}
		
		
			if (CarControlNew.Instance.index == 3) {
			
				if (laneMovement == 0) {
					laneMovement = 1;
				}
				index = index + laneMovement;
			}
		
		
			if (CarControlNew.Instance.index == 4) {
				if (laneMovement == 0) {
					laneMovement = 1;
				}
				index = index + laneMovement;
			}
		}
	}
	/// <summary>
	/// Example: at index 1 the car steps to 2 and sets isTurningRight, so Update may keep stepping
	/// right.
	/// </summary>
	public void ChangeLaneForTraffic ()
	{
		if (isTrafficOnWay == true) {
			
			// One lane per call, away from the traffic: 0 and 1 go right, 2 to 4 go left.
			if (index >= 4) {
				index--;
				isTurningLeft = true;
			}
			else if (index == 1) {
				index++;
				isTurningRight = true;
			}
			else if (index == 2) {
				index--;
				isTurningLeft = true;
			}
			else if (index == 3) {
				index--;
				isTurningLeft = true;
			}
			else if (index <= 0) {
			
				index++;
				isTurningRight = true;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		gameObject.transform.position = new Vector3(gameObject.transform.position.x,0,gameObject.transform.position.z);
		
		// If either partner is gone, the index simply follows the player's lane.
		if (policeCar3.gameObject == null || policeCar1.gameObject == null) {
			index = CarControlNew.Instance.index;
		}
		
		if (index >= 4) {
			index = 4;
		}
		
		if (index <= 0) {
			index = 0;
		}
		
		if (iswayclear == false && !IsInvoking ("ChangeLane")) {
			// One delayed call at a time while the way is blocked, so the car moves one lane per
			// delay.
			Invoke ("ChangeLane", 0.33f);
		}
		
		if (isTrafficOnWay == true) {
			Invoke ("ChangeLaneForTraffic", 0f);
		}
		
		// A set turn flag carries index one lane further once the car is within 1 unit of the
		// current lane's x, bounded by the array ends.
		if (transform.position.x >= moveObjects [index].transform.position.x - 1 && isTurningRight == true && index < moveObjects.Length - 1) {
			index++;
		} else if (transform.position.x <= moveObjects [index].transform.position.x + 1 && isTurningLeft == true && index > 0) {
			
			index--;
		}
		
		
		// Sideways speed is 5.5 units per second while policeCar3 exists and 4.5 after.
		if (policeCar3.gameObject != null) {
			transform.position = Vector3.MoveTowards (transform.position,
			                                         new Vector3 (moveObjects [index].transform.position.x, transform.position.y, transform.position.z),
			                                         Time.deltaTime * 5.5f);
		}
		
		if (policeCar3.gameObject == null) {
			transform.position = Vector3.MoveTowards (transform.position,
			                                         new Vector3 (moveObjects [index].transform.position.x, transform.position.y, transform.position.z),
			                                         Time.deltaTime * 4.5f);
		}
	}
}
