/*
 * Trigger on a car's collider that reacts to the player according to which mode is active. A plain
 * hit shoves the car forward, drops player speed to 40 and ends the near-miss streak. Booster and
 * special-car hits fling or abduct the car, destroy it and bump kill counters. recentlyHit,
 * cleared by a 0.1 s Invoke, limits each destructive branch to one firing per contact.
 * NormalSpeed, then UnFreezeAll, later sets the root's police-car script to 20 above player speed.
 */
using UnityEngine;

public class PoliceCarBackColliders : MonoBehaviour {

	bool recentlyHit;
	public GameObject InstantiatedEffects;
	public GameObject roots;
 	public static PoliceCarBackColliders Instance;
	/// <summary>
	/// Needs at least three elements, since Start writes indices 0 to 2; 0 marks
	/// PoliceCarSpecialNumber1, 1 marks PoliceCarSpecialNumber2 and 2 marks PoliceCarSpecial.
	/// </summary>
	public bool[]  isCollided;

	void Start () 
	{
		recentlyHit = false;
		Instance = this;
		isCollided[0] = false;
		isCollided[1] = false;
		isCollided[2] = false;

	}

	void ClearRecentlyHit()
	{
		recentlyHit = false;
	}

	void DestroyRoot()
	{
		Destroy(roots);
	}

	/// <summary>
	/// Adds 0.1 s before UnFreezeAll, so a PoliceCar hit takes effect about 2.09 s later and a
	/// Child hit about 1.19 s later.
	/// </summary>
	void NormalSpeed()
	{
		Invoke("UnFreezeAll",0.1f);
	}
	void UnFreezeAll()
	{		

		if(roots.gameObject.GetComponent<PoliceCarSpecial>() != null){
			isCollided[2] = true;
			// Player speed is read when this runs, not at the hit: at speed 60 the car gets 80.
			roots.gameObject.GetComponent<PoliceCarSpecial>().policeCarSpeed = CarControlNew.carSpeed + 20f;
		}
		if(roots.gameObject.GetComponent<PoliceCarSpecialNumber1>() != null){
			isCollided[0] = true;
			roots.gameObject.GetComponent<PoliceCarSpecialNumber1>().policeCarSpeed = CarControlNew.carSpeed + 20f;
		}
		if(roots.gameObject.GetComponent<PoliceCarSpecialNumber2>() != null){
			isCollided[1] = true;
			roots.gameObject.GetComponent<PoliceCarSpecialNumber2>().policeCarSpeed = CarControlNew.carSpeed + 20f;
		}
	}

	public void OnTriggerEnter(Collider col)
	{

		if(col.gameObject.tag == "PoliceCar")
		{
			// A PoliceCar-tagged hit pushes the root forward by a random force from 1000 to 2499,
			// since the integer Range excludes its maximum.
			roots.gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * Random.Range(1000, 2500));
			if(roots.transform.GetChild(1).gameObject != null)
			{
				roots.transform.GetChild(1).gameObject.GetComponent<ParticleSystem>().Play();
			}

			Invoke("NormalSpeed", 1.99f);
		}



		// The collider's root carries CarControlNew, the player controller; special number 5 skips
		// this whole block.
		if(col.gameObject.tag == "Child" && ActivatePlayerCar.specialNumber != 5)
        {
			// Plain hit with no shield, special car or booster: the push scales with player speed,
			// for example 200 × 60 = 12000 at speed 60.
			if(!ActivatePlayerCar.isShieldEnabled && !ActivatePlayerCar.Instance.specialCarActivated && !ActivatePlayerCar.isBoosterEnabled)
			{
				Invoke("NormalSpeed", 1.09f);
				if(roots.GetComponent<Rigidbody>() != null)
				{
					roots.GetComponent<Rigidbody>().AddForce(Vector3.forward * (Random.Range(150, 300) * CarControlNew.carSpeed));
				}

				// Switching the shake component off and on runs its OnDisable and OnEnable again
				// for each hit.
				GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RFX4_CameraShake>().enabled = false;
				GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RFX4_CameraShake>().enabled = true;

				// Cancels a pending RaiseSpeed so it cannot fire after the speed reset below.
				if((col.gameObject.transform.root).GetComponent<CarControlNew>().IsInvoking("RaiseSpeed"))
				{
					(col.gameObject.transform.root).GetComponent<CarControlNew>().CancelInvoke("RaiseSpeed");
				}

				roots.transform.GetChild(2).gameObject.GetComponent<ParticleSystem>().Play();
				// Both branches set speed to 40; only a hit at or above max speed also vibrates
				// the device.
				if(CarControlNew.carSpeed >= CarControlNew.Instance.maxSpeed)
				{				
					Handheld.Vibrate();
					CarControlNew.carSpeed = 40f;
				}

				if(CarControlNew.carSpeed < CarControlNew.Instance.maxSpeed)
				{
					CarControlNew.carSpeed = 40f;
				}
				// The streak count returns to 0, so NearMiss22's next miss adds 1 to the total
				// again.
				NearMiss.isNewNearMiss = false;
				CarControlNew.Instance.nearMiss = 0;
			}

            // recentlyHit blocks a second smash until ClearRecentlyHit clears it 0.1 s later.
            if (ActivatePlayerCar.isBoosterEnabled && recentlyHit == false)
            {

				// Booster smash: enables the parent's Animator and sets one of planeRandom1 to
				// planeRandom3, since Range excludes 4.
				Animator animator = (gameObject.transform.parent).gameObject.GetComponent<Animator>();
				animator.enabled = true;
				recentlyHit = true;
				Invoke("ClearRecentlyHit", 0.1f);

				animator.SetBool("planeRandom" + Random.Range(1, 4), true);
				// The root is flung left and up and spun, with its collider off so it hits nothing
				// else, then destroyed after 0.89 s.
				roots.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.left * Random.Range(3000, 10020));
                roots.gameObject.GetComponent<BoxCollider>().enabled = false;
                roots.GetComponent<Rigidbody>().AddForce(transform.up * Random.Range(4000, 10500));
                roots.GetComponent<Rigidbody>().AddTorque(transform.up * Random.Range(500000, 10000000));
                roots.gameObject.GetComponent<BoxCollider>().enabled = false;
                // Player speed jumps to 25 above max, for example 125 when max is 100.
                CarControlNew.carSpeed = CarControlNew.Instance.maxSpeed + 25f;
                TrafficestroyManager.destroyedCarsBooster++;
                ActivatePlayerCar.PoliceCarDestroyed++;
                Destroy(roots.gameObject, 0.89f);

                    if (roots.transform.GetChild(2) != null)
                    {
                        roots.transform.GetChild(2).GetComponent<ParticleSystem>().Play();
                    }
                  
                    

            }

			// Special number 1 smash: the same fling as the booster, but destroyed after 1 s, with
			// no speed change and an effect spawned 7 units ahead on z, parented to the player's
			// collider.
			if(ActivatePlayerCar.Instance.specialCarActivated && ActivatePlayerCar.specialNumber == 1 && recentlyHit == false)
			{
				Animator animator = (gameObject.transform.parent).gameObject.GetComponent<Animator>();
				animator.enabled = true;
				recentlyHit = true;
				Invoke("ClearRecentlyHit", 0.1f);

				animator.SetBool("planeRandom" + Random.Range(1, 4), true);
				roots.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.left * Random.Range(3000, 10020));
                roots.gameObject.GetComponent<BoxCollider>().enabled = false;
                roots.GetComponent<Rigidbody>().AddForce(transform.up * Random.Range(4000, 10500));
                roots.GetComponent<Rigidbody>().AddTorque(transform.up * Random.Range(500000, 10000000));
                Destroy(roots.gameObject,1f);
				ActivatePlayerCar.PoliceCarDestroyed++;
                
				if(roots.transform.GetChild(2) != null)
                {
                    roots.transform.GetChild(2).GetComponent<ParticleSystem>().Play();
                }

                GameObject effects = Instantiate(InstantiatedEffects, col.transform.position + new Vector3(0f, 0f, 7f), Quaternion.Euler(-90f, 0f, 0f));
				effects.transform.SetParent(col.gameObject.transform);
				CarControlNew.MonsterCarDestroyed++;
				CarControlNew.currentMonsterCarDestroyed++;
				PlayerPrefs.SetInt("MonsterCarDestroyed",CarControlNew.MonsterCarDestroyed);
			}


		}

		// For SpecialCars-tagged colliders, specialNumber 2, 4 or 5 picks the branch; other values
		// do nothing here.
		if(col.gameObject.tag == "SpecialCars" && recentlyHit == false)
		{
            // True only when specialNumber is 2: the collider goes off, one of planeRandom1 to
            // planeRandom4 plays and the root is destroyed after 1 s.
            if(ActivatePlayerCar.specialNumber != 3 && ActivatePlayerCar.specialNumber != 4  && ActivatePlayerCar.specialNumber != 5 && ActivatePlayerCar.specialNumber == 2)
            {
				Invoke("ClearRecentlyHit", 0.1f);
				recentlyHit = true;
				Animator animator = (gameObject.transform.parent).gameObject.GetComponent<Animator>();
				animator.enabled = true;
				CarControlNew.currenttankCarDestroyed++;
				animator.SetBool("planeRandom" + Random.Range(1, 5), true);
				roots.GetComponent<BoxCollider>().enabled = false;
				Destroy(roots.gameObject,1f);
				ActivatePlayerCar.PoliceCarDestroyed++;

            }

            // This branch only animates and counts; the root is neither disabled nor destroyed,
            // and the particles are on child 1 of this object's transform root.
            if (ActivatePlayerCar.specialNumber == 4)
            {
                Animator animator = (gameObject.transform.parent).gameObject.GetComponent<Animator>();
				Invoke("ClearRecentlyHit", 0.1f);
				recentlyHit = true;
				CarControlNew.currentplaneCarDestroyed++;
				print("Destroy");
				ActivatePlayerCar.PoliceCarDestroyed++;
                animator.enabled = true;
                animator.SetBool("planeRandom" + Random.Range(1, 3), true);
                (gameObject.transform.root.GetChild(1)).GetComponent<ParticleSystem>().Play();
            }

			// Disables the root's movement, collider and Rigidbody, plays UfoAbduct and parents
			// the root under the first child of the collider's root, so it moves with the player
			// until DestroyRoot runs 1.2 s later.
			if(ActivatePlayerCar.specialNumber == 5)
			{
				recentlyHit = true;
				Invoke("ClearRecentlyHit", 0.1f);
					if(roots.GetComponent<TrafficCarMovement>() != null)
					{
						roots.GetComponent<TrafficCarMovement>().enabled = false;
					}
				roots.GetComponent<BoxCollider>().enabled = false;
				Destroy(roots.GetComponent<Rigidbody>());
				Invoke("DestroyRoot", 1.2f);
				ActivatePlayerCar.PoliceCarDestroyed++;
				CarControlNew.currentUFOCarDestroyed++;
				Animator animator = (gameObject.transform.parent).gameObject.GetComponent<Animator>();
				animator.enabled = true;
				animator.SetBool("UfoAbduct", true);
				if(roots.GetComponent<TrafficCarMovement>() != null)
				{
					roots.GetComponent<TrafficCarMovement>().speed = CarControlNew.carSpeed + 100f;
				}
				roots.transform.SetParent(col.gameObject.transform.root.GetChild(0));
			}
		}

	}

}
