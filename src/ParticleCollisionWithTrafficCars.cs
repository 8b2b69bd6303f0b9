/*
 * When a traffic car touches this trigger, plays a planeRandom1 or planeRandom2 animation on its
 * first child. It then disables the car's box collider so the car is not hit again, and destroys
 * it after 0.89 s.
 */
using UnityEngine;

public class ParticleCollisionWithTrafficCars : MonoBehaviour {
	
	public  void OnTriggerEnter(Collider col){
		
		
		if (col.gameObject.tag == "TrafficCars"   ) {
			
			
			Animator anim = col.gameObject.transform.GetChild (0).GetComponent<Animator> ();
			anim.enabled = true;
			anim.SetBool ("planeRandom" + (Random.Range(1,3)), true);
			
			col.gameObject.GetComponent<BoxCollider> ().enabled = false;
			Destroy (col.gameObject, 0.89f);
			
			
		}
		
		
	}
}
