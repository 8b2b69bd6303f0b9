/*
 * During active play, resumes this object's AudioSource within 80 units of the Player-tagged
 * object and pauses it farther away.
 */
using UnityEngine;

public class PoliceCarDistanceFromPlayer : MonoBehaviour {

    float distance;
    GameObject player;
    AudioSource source;

    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        source = gameObject.GetComponent<AudioSource>();
    }
	
	void Update ()
    {
		if(StartingManager.isGameStarted && !GamePlayManager.isPaused && !ActivatePlayerCar.isGameOver)
		{
	        // Distance is measured to the Player root itself, not to its first child as the pickup
	        // scripts do.
	        distance = Vector3.Distance(transform.position, player.transform.position);
	        if (distance <= 80f)
	        {
	            source.UnPause();
	        }
	        else
	        {
	            source.Pause();
	        }
		}
	}
}
