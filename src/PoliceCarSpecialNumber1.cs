/*
 * Moves one chasing police car. FixedUpdate sets its forward speed from CarControlNew.carSpeed and
 * the shared collision flags, and casts a ray ahead to set iswayclear and isTrafficOnWay. Update
 * turns those flags into a lane index and slides the car sideways toward moveObjects[index]. The
 * lane changes and the blinker run as delayed Invoke calls.
 */
using UnityEngine;

public class PoliceCarSpecialNumber1 : MonoBehaviour
{
	public GameObject policeCar2;

	public GameObject policeCar1;
	[Space]
	public GameObject headLight;

	public GameObject backLight;

	/// <summary>
	/// Element 0 is the right blinker and element 1 the left one.
	/// </summary>
	public GameObject[] signals;

	public int laneMovement;

	public Rigidbody rb;

	public BoxCollider boxCol;

	public bool iswayclear;

	public bool isTrafficOnWay;

	public GameObject RaycastShooter;

	/// <summary>
	/// Target lane and index into moveObjects; Update clamps it to 0 to 4, so moveObjects needs at
	/// least five entries.
	/// </summary>
	public int index;
	
	
	public GameObject[] moveObjects;
	public float policeCarSpeed;
	bool isTurningRight;
	
	bool isTurningLeft;
	
	// Use this for initialization
	void Start ()
	{
		policeCarSpeed = 0;
		
		// The integer Random.Range excludes its upper bound, so this gives -1 or 0; ChangeLane
		// turns 0 into 1 before use.
		laneMovement = Random.Range(-1,1);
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
				
				// Unity's == treats destroyed objects as null. Before any collision the car runs
				// 20 faster than the player.
				if (policeCar2.gameObject != null && PoliceCar1FollowPlayer.isPoliceCar1Collided == false) {
					policeCarSpeed = CarControlNew.carSpeed + 20f;
					transform.Translate (0f, 0f, policeCarSpeed * Time.deltaTime);
				}
				
				if (policeCar2.gameObject != null && policeCar1.gameObject != null && PoliceCar1FollowPlayer.isPoliceCar1Collided == true) {
					policeCarSpeed = CarControlNew.carSpeed;
					transform.Translate (0f, 0f, policeCarSpeed * Time.deltaTime);
				}
			
				// Once a partner car is gone, a collided car drops back: 15 slower than the
				// player, or 50 slower while back collider slot 0 reports a hit.
				if (policeCar2.gameObject == null || policeCar1.gameObject == null) {
					if (PoliceCar1FollowPlayer.isPoliceCar1Collided == true) {
						if (PoliceCarBackColliders.Instance.isCollided [0] == false) {
							policeCarSpeed = CarControlNew.carSpeed - 15f;
						}
						
						if (PoliceCarBackColliders.Instance.isCollided [0] == true) {
							policeCarSpeed = CarControlNew.carSpeed - 50f;
						}
						transform.Translate (0f, 0f, policeCarSpeed * Time.deltaTime);
					}
				}
				
				RaycastHit hit;
				Ray ray = new Ray (RaycastShooter.transform.position, RaycastShooter.transform.forward);
				
				// Ray of length 60 along RaycastShooter's forward axis; when nothing is hit, both
				// flags keep their last values.
				if (Physics.Raycast (RaycastShooter.transform.position, RaycastShooter.transform.forward, out hit, 60)) {
					
					if (hit.transform.tag == "Player") {
						iswayclear = false;
					
					} else if (hit.transform.tag != "Player") {
						iswayclear = true;
					}
					
					// Any hit other than traffic or police clears the turn flags, which ends a
					// traffic dodge.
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
	/// The On and Off methods schedule each other every 0.2 seconds until SwitchOffBoth cancels
	/// them.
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
	/// When the player is ahead and no traffic is seen, each branch for player lanes 0 to 4 shifts
	/// index by laneMovement. Example: laneMovement -1 and index 2 gives 1, then 0, and Update's
	/// clamp holds it at 0.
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
		
		// With a partner car gone, the car copies the player's lane.
		if (policeCar2.gameObject == null || policeCar1.gameObject == null) {
			index = CarControlNew.Instance.index;
		}
		
		if (index >= 4) {
			index = 4;
		}
		
		if (index <= 0) {
			index = 0;
		}
		
		if (iswayclear == false && !IsInvoking ("ChangeLane")) {
			// Only one delayed ChangeLane call is pending at a time while the way is blocked, so
			// the index moves one lane per delay.
			Invoke ("ChangeLane", 0.33f);
		}
		
		if (isTrafficOnWay == true) {
			Invoke ("ChangeLaneForTraffic", 0f);
		}
		
		// While turning, getting within 1 unit of the lane's x pushes index one more lane the same
		// way. Example: turning right toward x 3, the car at x 2.1 steps on.
		if (transform.position.x >= moveObjects [index].transform.position.x - 1 && isTurningRight == true && index < moveObjects.Length - 1) {
			index++;
		} else if (transform.position.x <= moveObjects [index].transform.position.x + 1 && isTurningLeft == true && index > 0) {

			index--;
		}
		
		
		// Only x changes, at 5.5 units per second, or 4.5 once policeCar2 is gone.
		if (policeCar2.gameObject != null) {
			transform.position = Vector3.MoveTowards (transform.position,
			                                         new Vector3 (moveObjects [index].transform.position.x, transform.position.y, transform.position.z),
			                                         Time.deltaTime * 5.5f);
		}
		
		if (policeCar2.gameObject == null) {
			transform.position = Vector3.MoveTowards (transform.position,
			                                         new Vector3 (moveObjects [index].transform.position.x, transform.position.y, transform.position.z),
			                                         Time.deltaTime * 4.5f);
		}
	}
}
