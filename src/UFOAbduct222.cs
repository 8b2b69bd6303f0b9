/*
 * When this SpecialCars object touches a TrafficCars collider, it fires the UfoAbduct animation
 * and increments and saves UFOCarDestroyed.
 */
using UnityEngine;

public class UFOAbduct222 : MonoBehaviour {


	public Animator anim;



	//collision detection
	public void OnTriggerEnter(Collider col)
	{

		if (col.gameObject.tag == "TrafficCars" && gameObject.tag == "SpecialCars")
			{
				anim.SetTrigger("UfoAbduct");
				CarControlNew.UFOCarDestroyed += 1;
				PlayerPrefs.SetInt("UFOCarDestroyed",CarControlNew.UFOCarDestroyed);
			}





	}





}
