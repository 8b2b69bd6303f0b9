/*
 * Raises one of three static flags when a PoliceCar-tagged object enters this trigger, choosing
 * the flag by that object's name; Start clears all three.
 */
using UnityEngine;

public class PoliceCar1FollowPlayer : MonoBehaviour {

	public static bool isPoliceCarCollided , isPoliceCar2Collided , isPoliceCar1Collided;

	void Start () 
	{
		isPoliceCarCollided = false;
		isPoliceCar1Collided = false;
		isPoliceCar2Collided = false;
	}

    public void OnTriggerEnter(Collider col)
    {
		// The flags are static, so once raised they stay set until the next Start on any instance
		// clears them.
		if(col.gameObject.tag == "PoliceCar" && (col.gameObject).name == "TrafficAs3")
		{
			isPoliceCarCollided = true;
		}

		if(col.gameObject.tag == "PoliceCar" && (col.gameObject).name == "TrafficAs2")
		{
			isPoliceCar2Collided= true;
		}

		if(col.gameObject.tag == "PoliceCar" && (col.gameObject).name == "TrafficAs1")
		{
			isPoliceCar1Collided= true;
		}
    }
}
