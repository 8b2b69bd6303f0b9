/*
 * While isGoalTimeCompleted is 0, this trigger destroys pickups and removes traffic and police
 * cars that enter it, counting police removals in ActivatePlayerCar.PoliceCarDestroyed. A collider
 * tagged BackCollider removes cars after 0.1 s, and it takes police cars only while
 * PoliceCar1FollowPlayer.isPoliceCarCollided is true.
 */
using UnityEngine;

public class destroyCars : MonoBehaviour
{
	public destroyCars ()
	{

	}
	public void OnTriggerEnter (Collider col)
	{
		if (PlayerPrefs.GetInt ("isGoalTimeCompleted") == 0) {
			if (col.gameObject.tag == "Coins" || col.gameObject.tag == "Turbo" || col.gameObject.tag == "Shield" || col.gameObject.tag == "BigCoins" || col.gameObject.tag == "Magnet") {

				Destroy (col.gameObject);
			}
			if (col.gameObject.tag == "TrafficCars" && this.gameObject.tag != "BackCollider") {
				// The car needs a first child. Random.Range(1, 3) on ints yields 1 or 2, which
				// sets planeRandom1 or planeRandom2, and the car stays for 1.5 s while that
				// animator runs.
				Animator planeAnimator = col.gameObject.transform.GetChild (0).gameObject.GetComponent<Animator> ();
				if (planeAnimator != null) {
					planeAnimator.enabled = true;
					planeAnimator.SetBool ("planeRandom" + Random.Range (1, 3), true);
				}

				Destroy (col.gameObject, 1.5f);
			}
			if (col.gameObject.tag == "PoliceCar" && this.gameObject.tag != "BackCollider") {
				Animator planeAnimator = col.gameObject.transform.GetChild (0).gameObject.GetComponent<Animator> ();
				if (planeAnimator != null) {
					planeAnimator.enabled = true;
					planeAnimator.SetBool ("planeRandom" + Random.Range (1, 3), true);
				}

				Destroy (col.gameObject, 1.5f);
				ActivatePlayerCar.PoliceCarDestroyed++;
			}
			if (col.gameObject.tag == "PoliceCar" && this.gameObject.tag == "BackCollider" && PoliceCar1FollowPlayer.isPoliceCarCollided == true) {

				Destroy (col.gameObject, 0.1f);
				ActivatePlayerCar.PoliceCarDestroyed++;
			}
			if (col.gameObject.tag == "TrafficCars" && this.gameObject.tag == "BackCollider") {

				Destroy (col.gameObject, 0.1f);




			}
		}
	}
}
