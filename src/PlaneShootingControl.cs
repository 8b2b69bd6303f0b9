/*
 * While special car 4 is active, on the ground and not paused, fires a pair of projectiles from
 * InstantiatePoint[1] and InstantiatePoint[2], tilted 30 degrees on X, roughly every 0.1 s.
 * IsInvoking keeps at most one Shooting call pending.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlaneShootingControl : MonoBehaviour {

	public GameObject[] InstantiatePoint;
	public static PlaneShootingControl instance;
	public AudioSource bulletSound;
	// Use this for initialization
	void Start () {
	
		instance = this;
	
	}

	public void Shooting(){

		Instantiate (InstantiatePoint [0], InstantiatePoint [1].gameObject.transform.position, Quaternion.Euler (30, 0, 0));
		Instantiate (InstantiatePoint [0], InstantiatePoint [2].gameObject.transform.position, Quaternion.Euler (30, 0, 0));
		bulletSound.Play ();

	}

	// Update is called once per frame
	void Update () {

		if (ActivatePlayerCar.specialNumber == 4 ) {
			if (!IsInvoking ("Shooting") && CarControlNew.isGrounded == true && GamePlayManager.isPaused == false) {
				Invoke ("Shooting", 0.1f);
			}

		}
	
	}
}
