/*
 * Start fills colliders with box colliders. Slot 0 takes the root's child 4, or child 6 when child
 * 4 has none. Slot 1 takes child 5 and slot 2 this object. The array needs at least three slots.
 */
using UnityEngine;

public class TruckSideCollision : MonoBehaviour {

	public BoxCollider[] colliders;




	// Use this for initialization
	void Start () {

		
		if (gameObject.transform.root.GetChild(4).GetComponent<BoxCollider>() != null)
		{
		colliders[0] 						= gameObject.transform.root.GetChild(4).GetComponent<BoxCollider>();
		}

		else
		{ 
		colliders[0] 						= gameObject.transform.root.GetChild(6).GetComponent<BoxCollider>();
		}

		colliders[1]						= gameObject.transform.root.GetChild(5).GetComponent<BoxCollider>();
		colliders[2] 						= gameObject.GetComponent<BoxCollider>();



	
	}
	
	// Update is called once per frame
	void Update () {
	






	}




}
