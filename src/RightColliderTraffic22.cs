/*
 * When a Child-tagged collider enters, spins the parent Rigidbody about this object's up axis
 * unless a shield is active; with a booster it also knocks it.
 */
using UnityEngine;

public class RightColliderTraffic22 : MonoBehaviour
{
	public void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Child")
		{
			if (!ActivatePlayerCar.isShieldEnabled)
			{
				gameObject.transform.parent.gameObject.GetComponent<Rigidbody>().AddTorque(transform.up * UnityEngine.Random.Range(5e9f, 1e+12f));

			}
			if (ActivatePlayerCar.isBoosterEnabled)
			{
				// Int bounds, so this force lies between 2000 and 3199.
				gameObject.transform.parent.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.right * UnityEngine.Random.Range(2000, 3200));
				gameObject.transform.parent.gameObject.GetComponent<Rigidbody>().AddForce(transform.up * UnityEngine.Random.Range(800, 1500));
				gameObject.transform.parent.gameObject.GetComponent<Rigidbody>().AddTorque(transform.up * UnityEngine.Random.Range(5e9f, 1e+12f));
			}
		}
	}
}
