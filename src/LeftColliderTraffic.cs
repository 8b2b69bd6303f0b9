/*
 * Reacts to trigger contacts on one of a vehicle's colliders by throwing the vehicle aside and
 * removing it. A Child-tagged contact unlocks the root Rigidbody, pushes it sideways and upward
 * with spin, turns off its BoxCollider, plays the effect on the contact's child 29 and destroys
 * the vehicle 0.9 s later. When a shield or booster is on, the hit also counts in
 * TrafficestroyManager.destroyedCarsLeftRight. Ground contacts start a fall animation and destroy
 * the vehicle after 0.2 s, and PoliceCar contacts knock traffic aside. OnTriggerStay repeats the
 * same handling with its own force ranges.
 */
using UnityEngine;

public class LeftColliderTraffic : MonoBehaviour {

	/// <summary>
	/// The object that is thrown and, for traffic cars, destroyed; Start falls back to the top of
	/// the hierarchy when the inspector leaves it empty.
	/// </summary>
	public GameObject roots;

	// Use this for initialization
	void Start () {
		if (roots == null) {
			roots = transform.root.gameObject;
		}
	}

	public void OnTriggerEnter(Collider col) {
		if (col.gameObject.tag == "Child") {
			// This test and the next are complements, so exactly one of the two blocks runs for
			// each Child contact; only the shielded or boosted one counts the hit.
			if (ActivatePlayerCar.isShieldEnabled == false && ActivatePlayerCar.isBoosterEnabled == false) {
				if (transform.parent.gameObject.GetComponent<Animator> () != null) {
					Animator anim = transform.parent.gameObject.GetComponent<Animator> ();
					anim.enabled = true;   ///// helicopter
					// Integer Random.Range(1, 3) gives 1 or 2, so this sets planeRandom1 or
					// planeRandom2.
					anim.SetBool ("planeRandom" + Random.Range (1, 3), true);
				}

				if (roots.GetComponent<Rigidbody> () != null) {
					// Clearing constraints lets the forces below move and spin the body freely:
					// sideways 1000 to 4019 and upward 1000 to 3999.
					roots.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					roots.GetComponent<Rigidbody> ().AddForce (Vector3.right * Random.Range (1000, 4020));
					roots.GetComponent<Rigidbody> ().AddForce (transform.up * Random.Range (1000, 4000));
					roots.GetComponent<Rigidbody> ().AddTorque (transform.up * Random.Range (500000, 10000000));

				}
				if (roots.GetComponent<BoxCollider> () != null) {
					// Turning off the BoxCollider stops the thrown vehicle from colliding again as
					// it flies off.
					roots.GetComponent<BoxCollider> ().enabled = false;
				}

				// The effect comes from the contacted object's child at index 29, which must hold
				// both a ParticleSystem and an AudioSource.
				if (col.gameObject.transform.GetChild (29) != null) {

					col.gameObject.transform.GetChild (29).GetComponent<ParticleSystem> ().Play ();
					col.gameObject.transform.GetChild (29).GetComponent<AudioSource> ().Play ();
				}
			}
			if (ActivatePlayerCar.isBoosterEnabled || ActivatePlayerCar.isShieldEnabled) {
				if (roots.GetComponent<Rigidbody> () != null) {
					roots.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					roots.GetComponent<Rigidbody> ().AddForce (Vector3.right * Random.Range (1000, 4020));
					roots.GetComponent<Rigidbody> ().AddForce (transform.up * Random.Range (1000, 5000));
					roots.GetComponent<Rigidbody> ().AddTorque (transform.up * Random.Range (500000, 10000000));

				}
				if (roots.GetComponent<BoxCollider> () != null) {
					roots.GetComponent<BoxCollider> ().enabled = false;
				}

				if (col.gameObject.transform.GetChild (29) != null) {

					col.gameObject.transform.GetChild (29).GetComponent<ParticleSystem> ().Play ();
					col.gameObject.transform.GetChild (29).GetComponent<AudioSource> ().Play ();
				}
				TrafficestroyManager.destroyedCarsLeftRight++;
			}
			
			// Traffic cars are destroyed at roots; for anything else this object's grandparent is
			// removed instead.
			if (roots.gameObject.tag == "TrafficCars") {
				Destroy (roots.gameObject, 0.9f);
			} else {
				Destroy (transform.parent.parent.gameObject, 0.9f);
			}
		}

		// Sets a fall animation on the parent's Animator and removes the vehicle after 0.2 s.
		if (col.gameObject.tag == "Ground") {                              ////////////plane
			transform.parent.GetComponent<Animator>().SetBool ("planeRandom"+Random.Range(1,3), true);   /////// both  helicopters and plane
			if (roots.gameObject.tag == "TrafficCars") {
 				Destroy (roots.gameObject, 0.2f);
			} else {
				Destroy (transform.parent.parent.gameObject, 0.2f);
			}
		}

		// Random.Range(2, 3) always returns 2, so this sets planeRandom2. Enter tests
		// transform.root's tag here, while Stay tests roots; they differ only when roots was set
		// in the inspector.
		if (col.gameObject.tag == "PoliceCar" && transform.root.gameObject.tag == "TrafficCars") {             ////////////helicopter
			Animator anim = transform.parent.gameObject.GetComponent<Animator> ();
			anim.enabled = true;
			anim.SetBool ("planeRandom"+Random.Range(2,3), true);            ///// plane
			// Constraints are left unchanged here, so any locked axes stay locked while these
			// forces apply.
			if (roots.GetComponent<Rigidbody> () != null) {
				roots.GetComponent<Rigidbody> ().AddForce (Vector3.right * Random.Range (2000, 6020));
				roots.GetComponent<Rigidbody> ().AddForce (transform.up * Random.Range (1000, 5500));
				roots.GetComponent<Rigidbody> ().AddTorque (transform.up * Random.Range (500000, 10000000));

			}
		}
	}

	/// <summary>
	/// Repeats the Enter handling every physics step while overlapping (the crash effects once their
	/// sound has ended), so a vehicle spawned already touching the player is still knocked away.
	/// </summary>
	public void OnTriggerStay(Collider col) {

		// Runs on each physics step the overlap lasts, so the forces are applied again every step;
		// unlike Enter, it never increments destroyedCarsLeftRight.
		if (col.gameObject.tag == "Child") {
			if (ActivatePlayerCar.isShieldEnabled == false && ActivatePlayerCar.isBoosterEnabled == false) {
				if (transform.parent.gameObject.GetComponent<Animator> () != null) {
					Animator anim = transform.parent.gameObject.GetComponent<Animator> ();
					anim.enabled = true;
					anim.SetBool ("planeRandom" + Random.Range (1, 3), true);
				}

				if (roots.GetComponent<Rigidbody> () != null) {                   ////// conditions for falling of cars ////tippingplane
				
					roots.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
					roots.GetComponent<Rigidbody> ().AddForce (Vector3.right * Random.Range (1000, 5020));
					roots.GetComponent<Rigidbody> ().AddForce (transform.up * Random.Range (1000, 2500));
					roots.GetComponent<Rigidbody> ().AddTorque (transform.up * Random.Range (500000, 10000000));
				}
				if (roots.GetComponent<BoxCollider> () != null) {
					roots.GetComponent<BoxCollider> ().enabled = false;
				}

				// The isPlaying check stops the effect from restarting on every step while its
				// sound is still playing.
				if (col.gameObject.transform.GetChild (29) != null && !col.gameObject.transform.GetChild (29).GetComponent<AudioSource> ().isPlaying) {

					col.gameObject.transform.GetChild (29).GetComponent<ParticleSystem> ().Play ();
					col.gameObject.transform.GetChild (29).GetComponent<AudioSource> ().Play ();
				}
			}

			if (ActivatePlayerCar.isBoosterEnabled == true || ActivatePlayerCar.isShieldEnabled) {
				if (roots.GetComponent<Rigidbody> () != null) {                   ////// conditions for falling of cars ////tippingplane
					roots.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

					// Shielded or boosted hits push harder sideways here, 1000 to 7019, than
					// unshielded ones at 1000 to 5019.
					roots.GetComponent<Rigidbody> ().AddForce (Vector3.right * Random.Range (1000, 7020));
					roots.GetComponent<Rigidbody> ().AddForce (transform.up * Random.Range (1000, 2500));
					roots.GetComponent<Rigidbody> ().AddTorque (transform.up * Random.Range (500000, 10000000));
				}
				if (roots.GetComponent<BoxCollider> () != null) {
					roots.GetComponent<BoxCollider> ().enabled = false;
				}

				if (col.gameObject.transform.GetChild (29) != null && !col.gameObject.transform.GetChild (29).GetComponent<AudioSource> ().isPlaying) {

					col.gameObject.transform.GetChild (29).GetComponent<ParticleSystem> ().Play ();
					col.gameObject.transform.GetChild (29).GetComponent<AudioSource> ().Play ();
				}

			}
			if (roots.gameObject.tag == "TrafficCars") {
				Destroy (roots.gameObject, 0.9f);
			} else {
				Destroy (transform.parent.parent.gameObject, 0.9f);
			}

		}

		if (col.gameObject.tag == "Ground") {                              ////////////plane
			transform.parent.GetComponent<Animator>().SetBool ("planeRandom"+Random.Range(1,3), true);   /////// both  helicopters and plane
			if (roots.gameObject.tag == "TrafficCars") {
 				Destroy (roots.gameObject, 0.2f);
			} else {

				Destroy (transform.parent.parent.gameObject, 0.2f);
			}
		}
		if (col.gameObject.tag == "PoliceCar" && roots.gameObject.tag == "TrafficCars") {             ////////////helicopter
			Animator anim = transform.parent.gameObject.GetComponent<Animator> ();
			anim.enabled = true;
			anim.SetBool ("planeRandom"+Random.Range(2,3), true);            ///// plane
			if (roots.GetComponent<Rigidbody> () != null) {
				roots.GetComponent<Rigidbody> ().AddForce (Vector3.right * Random.Range (1000, 5020));
				roots.GetComponent<Rigidbody> ().AddForce (transform.up * Random.Range (1000, 3000));
				roots.GetComponent<Rigidbody> ().AddTorque (transform.up * Random.Range (500000, 10000000));

			}
		}
	}
}
