/*
 * Lets an object tagged SpecialCars destroy the traffic it touches. When its trigger meets a
 * TrafficCars or BacCollider object, it spawns two effects at that object's position, increments
 * the shared tankCarDestroyed counter, saves it to PlayerPrefs and destroys the hit object after a
 * short delay.
 */
using UnityEngine;

public class TankShootDestroyCar33s : MonoBehaviour {

	public GameObject[] InstantiatedEffects;


	//collision detection
	public void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "TrafficCars" && gameObject.tag == "SpecialCars")
			{
			    Instantiate(InstantiatedEffects[0], col.gameObject.transform.position, col.transform.rotation);
				Instantiate(InstantiatedEffects[1], col.gameObject.transform.position, Quaternion.Euler(-90,0,0));
				// The counter is saved right after each increment, so the stored value keeps up
				// with the running total.
				CarControlNew.tankCarDestroyed += 1;
				PlayerPrefs.SetInt("tankCarDestroyed",CarControlNew.tankCarDestroyed);
				Destroy(col.gameObject, 0.051f);
    			}

				if (col.gameObject.tag == "BacCollider" && gameObject.tag == "SpecialCars")
						{
							Instantiate(InstantiatedEffects[0], col.gameObject.transform.position, col.transform.rotation);
							Instantiate(InstantiatedEffects[1], col.gameObject.transform.position, Quaternion.Euler(-90,0,0));
							CarControlNew.tankCarDestroyed += 1;
							PlayerPrefs.SetInt("tankCarDestroyed",CarControlNew.tankCarDestroyed);
							Destroy(col.gameObject, 0.051f);
			     	     }

	 }



}
