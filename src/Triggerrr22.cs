/*
 * Handles pickups for an object tagged Child. Start resets the static coin, booster, magnet and
 * shield state held in ActivatePlayerCar. Each trigger entry with a Coins, BigCoins, Turbo, Magnet
 * or Shield object spawns that pickup's effect, parents it to this object, updates the shared
 * state and destroys the pickup shortly after. InstantiatedEffects needs at least five entries,
 * since BigCoins uses index 4.
 */
using UnityEngine;

public class Triggerrr22 : MonoBehaviour {


	public GameObject[] InstantiatedEffects;

	// Use this for initialization
	void Start () {
	

		// Static fields outlive scene loads, so they are cleared here to keep earlier runs from
		// carrying over.
		ActivatePlayerCar.coinCounter = 0;
		ActivatePlayerCar.boostersCount = 0;
		ActivatePlayerCar.isMagnetEnabled = false;
		ActivatePlayerCar.isShieldEnabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}



	//collision detection
	public void OnTriggerEnter(Collider col)
	{	

		if (col.gameObject.tag == "Coins" && gameObject.tag == "Child")
		{
		   
		    GameObject childCoin                      = Instantiate(InstantiatedEffects[0], col.gameObject.transform.position, col.transform.rotation);
		    // Parenting the effect makes it move with the car instead of staying where the coin
		    // was.
		    childCoin.gameObject.transform.SetParent(gameObject.transform);

		    // Purchased coins double the reward, so a normal coin gives 2 instead of 1.
		    if (StartingManager.isCoinsPurchased)
		    {
       		     ActivatePlayerCar.coinCounter                  += 2;
			}
			else if (StartingManager.isCoinsPurchased == false)
			{
			     ActivatePlayerCar.coinCounter                  += 1;
			}

		    Destroy(col.gameObject, 0.05f);
	     }


		 if (col.gameObject.tag == "BigCoins" && gameObject.tag == "Child")
		{
		  
		    GameObject childBigCoin                   = Instantiate(InstantiatedEffects[4], col.gameObject.transform.position, col.transform.rotation);
		    childBigCoin.gameObject.transform.SetParent(gameObject.transform);
		    Destroy(col.gameObject, 0.051f);

		    // A big coin counts as three normal coins: 6 with the purchase, 3 without.
		    if (StartingManager.isCoinsPurchased)
		    {
       		     ActivatePlayerCar.coinCounter                  += 6;
			}
			else if (StartingManager.isCoinsPurchased == false)
			{
			     ActivatePlayerCar.coinCounter                  += 3;
			}
	     }


		 if (col.gameObject.tag == "Turbo" && gameObject.tag == "Child")
		{
		  
		    GameObject childTurbo                   = Instantiate(InstantiatedEffects[1], col.gameObject.transform.position, col.transform.rotation);
		    ActivatePlayerCar.boostersCount         += 1;
		    childTurbo.gameObject.transform.SetParent(gameObject.transform);
		    Destroy(col.gameObject, 0.051f);
	     }


		 if (col.gameObject.tag == "Magnet" && gameObject.tag == "Child")
		{
		    
		    GameObject childMagnet                  = Instantiate(InstantiatedEffects[2], col.gameObject.transform.position, col.transform.rotation);
		    childMagnet.gameObject.transform.SetParent(gameObject.transform);
		    // Magnet and shield are plain flags, so picking them up again leaves them true.
		    ActivatePlayerCar.isMagnetEnabled       = true;
		    Destroy(col.gameObject, 0.05f);
	     }



		 if (col.gameObject.tag == "Shield" && gameObject.tag == "Child")
		{
		   
		    GameObject childShield                  = Instantiate(InstantiatedEffects[3], col.gameObject.transform.position, col.transform.rotation);
		    childShield.gameObject.transform.SetParent(gameObject.transform);
		    ActivatePlayerCar.isShieldEnabled       = true;
		    Destroy(col.gameObject, 0.05f);
	     }




	}


}
