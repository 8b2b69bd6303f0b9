/*
 * Spins the tyre 30 degrees about local x every 0.01 s while the player car moves and play
 * continues.
 */
using UnityEngine;

public class TyreMovenemt : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		InvokeRepeating ("RotateTyre", 0.01f, 0.01f);
	}

	void RotateTyre(){
		if (CarControlNew.carSpeed > 0 && !GamePlayManager.isPaused && !ActivatePlayerCar.isGameOver) {
			gameObject.transform.Rotate (30, 0, 0);
		}
	}
}
