/*
 * When a traffic or police car enters this special car's trigger, plays the abduct animation and
 * saves the raised UFO count to PlayerPrefs.
 */
using UnityEngine;

public class UFOAbduct : MonoBehaviour
{

	public Animator anim;

	public void OnTriggerEnter (Collider col)
	{
		if (col.gameObject.tag == "TrafficCars" || col.gameObject.tag == "PoliceCar") {
			if (gameObject.tag == "SpecialCars") {
				anim.enabled = true;
				anim.SetTrigger ("UfoAbduct");
				CarControlNew.UFOCarDestroyed += 1;
				PlayerPrefs.SetInt ("UFOCarDestroyed", CarControlNew.UFOCarDestroyed);
			}
		}
	}
}
