/*
 * Pulls coin pickups toward the player's car, and removes turbo and shield pickups while special
 * car 2, 3, 4 or 5 is active.
 */
using UnityEngine;

public class MoveWhenSpecialCarActivated : MonoBehaviour {

	public GameObject playerrrr;
	private float distance;


	void Start(){

		// Targets the first child of the object tagged Player, so Start needs that object and its
		// child to exist.
		playerrrr = GameObject.FindGameObjectWithTag ("Player").transform.GetChild (0).gameObject;

	}

	public void MoveTowardPlayer(){

		distance = Vector3.Distance (transform.position, playerrrr.transform.position);


		// Within 100 units the coin moves toward the car at 90 units per second; coins farther
		// away stay where they are.
		if (distance <=100) {

			transform.position = Vector3.MoveTowards (transform.position, playerrrr.transform.position, Time.deltaTime*90);

		}

	}


	// Update is called once per frame
	void Update () {

		if (gameObject.tag == "Coins" || gameObject.tag == "BigCoins") {

			MoveTowardPlayer ();
		}

		if(gameObject.tag == "Turbo"|| gameObject.tag == "Shield" ){

			if (ActivatePlayerCar.specialNumber == 3 || ActivatePlayerCar.specialNumber ==2 || ActivatePlayerCar.specialNumber ==4 || ActivatePlayerCar.specialNumber ==5 ) {

				Destroy (gameObject);
			}

		}

	}
}
