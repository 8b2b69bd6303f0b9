/*
 * Moves the object forward along its local z axis at 40 units per second, but only while play is
 * started, unpaused and not over.
 */
using UnityEngine;

public class MoveForwardBoosters : MonoBehaviour {


	void FixedUpdate () {
		if(StartingManager.isGameStarted && !GamePlayManager.isPaused && !ActivatePlayerCar.isGameOver)
		{
			this.transform.Translate(0f, 0f, 40f * Time.deltaTime);
		}

	}
}
