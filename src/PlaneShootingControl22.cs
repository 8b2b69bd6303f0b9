/*
 * While special number 4 is active and the car is grounded, fires two copies of the first prefab
 * from spawn points 1 and 2, tilted 30 degrees on x, about every 0.1 s.
 */
using UnityEngine;

public class PlaneShootingControl22 : MonoBehaviour {

	public GameObject[] InstantiatePoint;

	public static PlaneShootingControl instance;
	void Start () {
	}
	
	 public void Shooting()
	 {

        Instantiate(InstantiatePoint[0], InstantiatePoint[1].gameObject.transform.position, Quaternion.Euler(30f, 0f, 0f));
      Instantiate(InstantiatePoint[0], InstantiatePoint[2].gameObject.transform.position, Quaternion.Euler(30f, 0f, 0f));
        
	 }

     void Update()
     {
         // The IsInvoking check keeps at most one Shooting call pending, which sets the fire rate.
         if (ActivatePlayerCar.specialNumber == 4 && !IsInvoking("Shooting") && CarControlNew.isGrounded)
         {
             Invoke("Shooting", 0.1f);
         }
     }
}
