/*
 * When this SpecialCars-tagged object touches a TrafficCars object, it spawns two effect prefabs
 * at that car, counts and saves the kill, and removes the car.
 */
using UnityEngine;

public class PlaneCarDestroying22 : MonoBehaviour {

	public GameObject[] InstantiatePoint;





    public void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "TrafficCars" && this.gameObject.tag == "SpecialCars")
        {

            Instantiate(InstantiatePoint[0], col.gameObject.transform.position, Quaternion.Euler(0f, 0f, 0f));
            Instantiate(InstantiatePoint[1], col.gameObject.transform.position, Quaternion.Euler(0f, 0f, 0f));
            CarControlNew.planeCarDestroyed++;
            // The collider and Rigidbody go at once, so the car stops interacting, while the
            // object itself stays for 1 s more.
            col.gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(col.gameObject,1f);
            Destroy(col.gameObject.GetComponent<Rigidbody>());
            PlayerPrefs.SetInt("planeCarDestroyed", CarControlNew.planeCarDestroyed);
        }

    }


}
