/*
 * Draws an object toward the player's car, at 80 units per second from within 80 units, but only
 * while the magnet or a special car is active.
 */
using UnityEngine;

public class MovemnetTowardPlayer : MonoBehaviour {
	public GameObject playerrrr;
	private float distance;


	void Start(){

		playerrrr = GameObject.FindGameObjectWithTag ("Player").transform.GetChild (0).gameObject;

	}
	public void PullTowardPlayer(){

		distance = Vector3.Distance (transform.position, playerrrr.transform.position);


		if (distance <=80) {

			transform.position = Vector3.MoveTowards (transform.position, playerrrr.transform.position, Time.deltaTime*80);

		}

	}

	// Update is called once per frame
	void Update () {
		if (ActivatePlayerCar.isMagnetEnabled ||ActivatePlayerCar.Instance.specialCarActivated ) {
		PullTowardPlayer ();
		}
	
	}
}
