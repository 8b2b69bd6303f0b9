/*
 * Pickups react to the player car, which is the first child of the Player-tagged object found at
 * Start. Coins and big coins glide toward it once within 100 units. Turbo and shield pickups
 * remove themselves while special number 2, 3, 4 or 5 is active.
 */
using UnityEngine;

public class MoveWhenSpecialCarActivated22 : MonoBehaviour
{

    public GameObject playerrrr;
    float distance;

    void Start()
    {
        playerrrr = GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).gameObject;
    }
    public void MoveTowardPlayer()
    {
        distance = Vector3.Distance(this.transform.position, playerrrr.transform.position);
        if (distance <= 100f)
        {
            // The step is 90 units per second, and MoveTowards stops at the target instead of
            // overshooting it.
            this.transform.position = Vector3.MoveTowards(this.transform.position, playerrrr.transform.position, Time.deltaTime * 90f);
        }
    }
    void Update()
    {

        if (this.gameObject.tag == "Coins" || this.gameObject.tag == "BigCoins")
        {
            MoveTowardPlayer();
        }
            if (this.gameObject.tag == "Turbo" || this.gameObject.tag == "Shield")
            {
                if (ActivatePlayerCar.specialNumber == 3 || ActivatePlayerCar.specialNumber == 2 || ActivatePlayerCar.specialNumber == 4 || ActivatePlayerCar.specialNumber == 5)
                {
                    Destroy(this.gameObject);
                }
            }
        
    }

}
