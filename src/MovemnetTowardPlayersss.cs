/*
 * While the magnet flag is set, pulls this object toward the player car (the first child of the
 * Player-tagged object) at 50 units per second once it is within 70 units.
 */
using UnityEngine;

public class MovemnetTowardPlayersss : MonoBehaviour
{

    public GameObject playerrrr;
    float distance;

    void Start()
    {

        playerrrr = GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).gameObject;

    }
    public void PullTowardPlayer()
    {
        distance = Vector3.Distance(this.transform.position, playerrrr.transform.position);
        // Beyond 70 units nothing moves, so distant items stay put until the car comes closer.
        if (ActivatePlayerCar.isMagnetEnabled && distance <= 70f)
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, playerrrr.transform.position, Time.deltaTime * 50f);
        }
    }
    void Update()
    {
        if (ActivatePlayerCar.isMagnetEnabled)
        {
            PullTowardPlayer();
        }


    }

}
