/*
 * Carries this object forward at CarControlNew.carSpeed divided by 1.041 whenever the assigned
 * police car exists but is inactive.
 */
using UnityEngine;

public class MovementWithPlayerrrr : MonoBehaviour {

	public GameObject policeCar;

	void Start () {
	}

	void Update () {

			if (policeCar != null &&  policeCar.activeSelf == false) {

				transform.Translate (0, 0, CarControlNew.carSpeed * Time.deltaTime/1.041f);

			}

	}
}
