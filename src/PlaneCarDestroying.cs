/*
 * Lets an object tagged SpecialCars wreck the traffic, police or BacCollider objects it touches.
 * It spawns two effect prefabs at each victim, raises the saved planeCarDestroyed total and
 * currentplaneCarDestroyed, and removes the victim.
 */
using UnityEngine;

public class PlaneCarDestroying : MonoBehaviour {
	public GameObject[] InstantiatePoint;
	
	public void OnTriggerEnter(Collider col){
		
		
		if (col.gameObject.tag == "TrafficCars" || col.gameObject.tag == "BacCollider"|| col.gameObject.tag == "PoliceCar") {
			
			if (gameObject.tag == "SpecialCars") {
				Instantiate (InstantiatePoint [0], col.gameObject.transform.position, Quaternion.Euler (90, 0, 0));
				Instantiate (InstantiatePoint [1], col.gameObject.transform.position, Quaternion.Euler (0, 0, 0));
				
				CarControlNew.planeCarDestroyed = CarControlNew.planeCarDestroyed + 1;
				// The collider is disabled and the Rigidbody removed at once, while the object
				// itself is destroyed 1 s later.
				col.gameObject.GetComponent<BoxCollider> ().enabled = false;
				Destroy (col.gameObject, 1f);
				CarControlNew.currentplaneCarDestroyed = CarControlNew.currentplaneCarDestroyed + 1;
				Destroy (col.gameObject.GetComponent<Rigidbody> ());
				
				PlayerPrefs.SetInt ("planeCarDestroyed", CarControlNew.planeCarDestroyed);
			}
		}
		
		
	}
}
