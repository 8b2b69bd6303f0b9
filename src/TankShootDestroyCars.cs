/*
 * When an object tagged SpecialCars hits a trigger with a traffic car, a police car or a
 * BacCollider, it spawns two effects on that object, counts and saves a kill, and destroys the
 * object 0.91 seconds later.
 */
using UnityEngine;

public class TankShootDestroyCars : MonoBehaviour
{
    public GameObject[] InstantiatedEffects;


    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "TrafficCars" || col.gameObject.tag == "PoliceCar" || col.gameObject.tag == "BacCollider")
        {
            if (this.gameObject.tag == "SpecialCars")
            {
                // InstantiatedEffects needs two entries. The first is turned 90 degrees about x,
                // and the second takes the hit object's rotation.
                Instantiate(InstantiatedEffects[0], col.gameObject.transform.position, Quaternion.Euler(90f,0f,0f));
                Instantiate(InstantiatedEffects[1], col.gameObject.transform.position, col.transform.rotation);
				 CarControlNew.tankCarDestroyed++;
                       PlayerPrefs.SetInt("tankCarDestroyed", CarControlNew.tankCarDestroyed);
                Destroy(col.gameObject, 0.91f);

            }
        }
    }
 
}
