/*
 * Moves a police car that chases the player across five lane markers. FixedUpdate drives it
 * forward relative to CarControlNew.carSpeed and casts a 90-unit ray ahead to set iswayclear and
 * isTrafficOnWay. Update turns those flags into lane changes, clamps index to 0..4 and slides x
 * toward moveObjects[index]. Once PoliceCar1FollowPlayer.isPoliceCarCollided is set, the car drops
 * back, copies the player's lane and moves sideways more slowly.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class PoliceCarSpecial : MonoBehaviour {
	
	public GameObject headLight;
	public GameObject backLight;
	public GameObject[] signals;
	public int laneMovement;//-1 for left ,0 for center ,1 for right
	public float speed;
	public  Rigidbody rb;
	public BoxCollider boxCol;
	public bool iswayclear;
	public bool isTrafficOnWay;
	public GameObject RaycastShooter;
	public int index;
	
	public GameObject[] moveObjects;
	public float policeCarSpeed;


	bool isTurningRight;
	bool isTurningLeft;
	// Use this for initialization
	void Start () {
	
		speed = 1000;
		// The integer Random.Range excludes 1, so this is -1 or 0. ChangeLane turns 0 into 1, so
		// each lane step is -1 or +1.
		laneMovement = UnityEngine.Random.Range (-1, 1);
		headLight.SetActive (false);
		signals [0].SetActive (false);
		isTrafficOnWay = false;
		policeCarSpeed = 0;
		signals [1].SetActive (false);
		backLight.SetActive (false);
		isTurningRight = false;
		isTurningLeft = false;
		gameObject.transform.eulerAngles = Vector3.zero;
		// Clears the shared collided flag so each new police car starts in chase mode.
		PoliceCar1FollowPlayer.isPoliceCarCollided = false;
		// Starts on marker 2; moveObjects needs at least five entries because index is clamped up
		// to 4.
		index = 2;

	}
	void FixedUpdate(){


		if (StartingManager.isGameStarted && !GamePlayManager.isPaused && !ActivatePlayerCar.isGameOver && PlayerPrefs.GetInt ("isGoalTimeCompleted") == 0) {
			{
				
				if (PoliceCar1FollowPlayer.isPoliceCarCollided == false) {
					
					// At a player speed of 100 the car drives at 120 and closes in. After a
					// collision it drives at 85, or at 50 when back collider 2 reports a hit, and
					// falls behind.
					policeCarSpeed = CarControlNew.carSpeed + 20;
					transform.Translate (0, 0, policeCarSpeed * Time.deltaTime);
					
				}
				
				
				if (PoliceCar1FollowPlayer.isPoliceCarCollided == true) {
					if (PoliceCarBackColliders.Instance.isCollided [2] == false) {
						policeCarSpeed = CarControlNew.carSpeed - 15;
					}
					if (PoliceCarBackColliders.Instance.isCollided [2] == true) {
						policeCarSpeed = CarControlNew.carSpeed - 50;
					}
					transform.Translate (0, 0, policeCarSpeed * Time.deltaTime);
				}
				
				
				RaycastHit hit;
				
				Ray ray = new Ray (RaycastShooter.transform.position, RaycastShooter.transform.forward);
				
				// The ray reaches 90 units. Hitting the player sets iswayclear to false, which
				// makes Update schedule ChangeLane. When nothing is hit, both flags keep their
				// previous values.
				if (Physics.Raycast (RaycastShooter.transform.position, RaycastShooter.transform.forward, out hit, 90)) {
					if (hit.transform.tag == "Player") {
						iswayclear = false;
						
					}
					
					else if (hit.transform.tag != "Player") {
						iswayclear = true;
					}
					
					// Any hit other than traffic or a police car also clears both turning flags,
					// which ends a multi-lane turn in Update.
					if (hit.transform.tag == "TrafficCars" || hit.transform.tag == "PoliceCar") {
						isTrafficOnWay = true;
						
					}
					
					else if (hit.transform.tag != "TrafficCars") {
						isTrafficOnWay = false;
						isTurningRight = false;
						isTurningLeft = false;
						
					}
				}
				
			}
		}
	}

	/// <summary>
	/// SignalsRightOn and SignalsRightOff invoke each other every 0.2 s to blink signals[0]. The
	/// left pair does the same for signals[1], and SwitchOffBoth turns both lights off and cancels
	/// all four calls.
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
	/// Acts only when the player blocks the ray and no traffic does. Each branch applies the same
	/// step for player lanes 0 to 4, and any other player index leaves index unchanged. For
	/// example, index 2 with laneMovement -1 becomes 1, and Update's clamp keeps a step below 0 at
	/// 0.
	/// </summary>
	public void ChangeLane(){

		if (iswayclear == false && isTrafficOnWay == false) {

		

		if (CarControlNew.Instance.index == 0) {

				if(laneMovement==0){
					laneMovement=laneMovement+1;
				}
				index = index + laneMovement;
			}
			
			if (CarControlNew.Instance.index == 1) {

				if(laneMovement==0){
					laneMovement=laneMovement+1;
				}
				index = index + laneMovement;
			}

			if (CarControlNew.Instance.index == 2) {
				
				if(laneMovement==0){
					laneMovement=laneMovement+1;
				}
				index = index + laneMovement;
			}

			if (CarControlNew.Instance.index == 3) {

				if(laneMovement==0){
					laneMovement=laneMovement+1;
				}
				index = index + laneMovement;
			}

			if(CarControlNew.Instance.index == 4){

				if(laneMovement==0){
					laneMovement=laneMovement+1;
				}
				index = index + laneMovement;
			}
			

		
		
		}
	}
	
	/// <summary>
	/// Runs while traffic is ahead and sets a turning flag, which Update uses to keep stepping in
	/// the same direction.
	/// </summary>
	public void ChangeLaneForTraffic(){

		if(isTrafficOnWay){

			// Only the first matching check runs, so one call moves index one lane: 0 and 1 go
			// right, 2 to 4 go left.
			if(index >= 4){

				index --;
				isTurningLeft = true;
			}
			else if(index == 1){
				
				index ++;
				isTurningRight = true;
			}
			
			else if(index == 2){
				
				index --;
				isTurningLeft = true;
			}
			
			
			else if(index == 3){
				
				index --;
				isTurningLeft = true;
			}
			
			else if(index <= 0){

				index ++;
				isTurningRight = true;
			}

		}
	}




// Update is called once per frame
///Lane changing function is here

	void Update () {
	
		transform.position = new Vector3 (transform.position.x, 0, transform.position.z);

		if (PoliceCar1FollowPlayer.isPoliceCarCollided) {
			// After a collision the car mirrors the player's lane.
			index = CarControlNew.Instance.index;
		}

		if (index >= 4) {
			index = 4;
		}
		if(index <= 0){
			index = 0;
		}


		if (iswayclear == false && !IsInvoking ("ChangeLane")) {


			// This is scheduled only when no ChangeLane call is pending, so the lane changes once
			// per 0.43 s while the flag is set.
			Invoke ("ChangeLane", 0.43f);

		}

		if (isTrafficOnWay ) {
			
		
			Invoke ("ChangeLaneForTraffic",0f);

		}
		
		// During a turn, index advances one more lane once x is within 1 unit short of the target
		// marker or beyond it, bounded by moveObjects.Length. The turn ends when the raycast
		// clears the turning flags.
		if (transform.position.x >= moveObjects [index].transform.position.x - 1 && isTurningRight == true && index < moveObjects.Length - 1) {
			index = index + 1;
		} else if (transform.position.x <= moveObjects [index].transform.position.x + 1 && isTurningLeft == true && index > 0) {
			index = index - 1;
		}

		if (PoliceCar1FollowPlayer.isPoliceCarCollided == false) {
			// Only x moves, at 5.5 units per second in chase mode and 4.5 after a collision.
			transform.position = Vector3.MoveTowards (transform.position, new Vector3(moveObjects [index].transform.position.x, transform.position.y, transform.position.z), Time.deltaTime*5.5f);
		}

		if (PoliceCar1FollowPlayer.isPoliceCarCollided == true) {
			transform.position = Vector3.MoveTowards (transform.position, new Vector3(moveObjects [index].transform.position.x, transform.position.y, transform.position.z), Time.deltaTime*4.5f);
		}
		}
}
