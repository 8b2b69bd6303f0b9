/*
 * Counts a near miss when a collider tagged Child enters this trigger while the car is at or above
 * its maximum speed. hasCounted and ResetNearMiss then block further counts for at least 2
 * seconds. Each count raises the combo and the saved total, flags isNewNearMiss for
 * NearMissManager to react to, and adds speed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NearMiss : MonoBehaviour {

	bool hasCounted;

	public static bool isNewNearMiss;

	// Use this for initialization
	void Start () {
	
		hasCounted = false;
		isNewNearMiss = false;
	}

	void ResetNearMiss(){
	
		// hasCounted is cleared only if speed is still above 50. Otherwise it is checked again 2 s later.
		if (CarControlNew.carSpeed > 50) {
			hasCounted = false;
		}
		else Invoke ("ResetNearMiss", 2);

	}

	public void OnTriggerEnter(Collider col){
	
		if (col.gameObject.tag == "Child" && hasCounted == false&&CarControlNew.carSpeed >= CarControlNew.Instance.maxSpeed) {

			hasCounted = true;
			Invoke ("ResetNearMiss", 2);
			CarControlNew.Instance.nearMiss = CarControlNew.Instance.nearMiss + 1;

			isNewNearMiss = true;
			CarControlNew.Instance.totalNearMiss = CarControlNew.Instance.totalNearMiss + 1;
			PlayerPrefs.SetInt ("nearMiss", CarControlNew.Instance.totalNearMiss);
			
			// The listed vehicle roots gain 40 speed per near miss and all others gain 4; for
			// example, a normal car at 120 goes to 124.
			if (gameObject.transform.root.name == ("Player_bigfoot(Clone)") || gameObject.transform.root.name == ("Player_firetruck(Clone)")
				|| gameObject.transform.root.name == ("Player_Plane(Clone)") || gameObject.transform.root.name == ("Player_tank(Clone)") || gameObject.transform.root.name == ("Player_UFO(Clone)")
				|| gameObject.transform.root.name == ("truck_turbo(Clone)")) {
				CarControlNew.carSpeed = CarControlNew.carSpeed + 40;
			}
			else {

				CarControlNew.carSpeed = CarControlNew.carSpeed + 4;
			}

		}

	}

}
