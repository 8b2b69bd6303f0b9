/*
 * Reacts to trigger contacts on a traffic car. It picks the outcome from the other collider's tag
 * and from static player state in ActivatePlayerCar and CarControlNew. An ordinary hit by the
 * player's car (tag Child) slows the player, shakes the camera, ends the near-miss streak and
 * blinks the traffic car's lights. Shield, booster, ground-destroy and special-car states instead
 * fling the car's root with random forces, play a sound and destroy it after a short delay.
 * Destroy branches set isHitHandled and schedule ClearHitHandled to debounce the repeated trigger
 * callbacks, and the light blinking is an Invoke chain that StopLightsBlink ends.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using System.Runtime.CompilerServices;
public class BackColliderTraffic : MonoBehaviour
{
    /// <summary>
    /// Prefab spawned at the player's collider and parented to it when a monster or tank special
    /// car destroys this traffic car.
    /// </summary>
    public GameObject InstantiatedEffects;

    /// <summary>
    /// The object every branch pushes, disables and destroys; Start falls back to the transform
    /// root when nothing is assigned, so by default the whole car goes.
    /// </summary>
    public GameObject roots;
    /// <summary>
    /// Set when a destroy branch runs and cleared by ClearHitHandled, so repeated trigger calls inside
    /// that window cannot replay sounds, forces or counters for the same car.
    /// </summary>
    bool isHitHandled;

    /// <summary>
    /// The audio fields are public, but Start overwrites each one with a scene lookup, so values
    /// set in the Inspector are replaced.
    /// </summary>
    public AudioSource highSpeedCollision;
    public AudioSource lowSpeedCollision;

    public AudioSource boosterCollisionSound;
    public AudioSource tankCollisionSound;
    public AudioSource planeCollisionSound;
    public AudioSource monsterCollisionSound;
    public AudioSource UfoCollisionSound;
    /// <summary>
    /// Animator on the parent object; most branches fetch it again before enabling it, while the
    /// UFO branch uses the one cached in Start.
    /// </summary>
    Animator anim;
    public AudioSource trafficCollisionSound;

    void Start()
    {
        // The parent must carry an Animator and every tagged sound object must exist in the scene,
        // since each lookup chains GetComponent directly onto the search result.
        anim = transform.parent.gameObject.GetComponent<Animator>();

        highSpeedCollision = GameObject.FindGameObjectWithTag("HighSound").GetComponent<AudioSource>();
        lowSpeedCollision = GameObject.FindGameObjectWithTag("SmallSound").GetComponent<AudioSource>();

        boosterCollisionSound = GameObject.FindGameObjectWithTag("BoosterTrafficDestroy").GetComponent<AudioSource>();
        monsterCollisionSound= GameObject.FindGameObjectWithTag("MonsterTrafficDestroy").GetComponent<AudioSource>();
        tankCollisionSound = GameObject.FindGameObjectWithTag("TankTrafficDestroy").GetComponent<AudioSource>();
        planeCollisionSound = GameObject.FindGameObjectWithTag("PlaneTrafficDestroy").GetComponent<AudioSource>();
        UfoCollisionSound = GameObject.FindGameObjectWithTag("UFOTrafficDestroy").GetComponent<AudioSource>();
        // This one is found by object name rather than by tag, so the scene object must keep
        // exactly this name.
        trafficCollisionSound = GameObject.Find("TrafficCollisionSound").GetComponent<AudioSource>();

        isHitHandled = false;
        if (roots == null)
        {
            roots = gameObject.transform.root.gameObject;
        }


    }

    /// <summary>
    /// Scheduled by the UFO branch 1.2 s after the abduction starts; it destroys the whole root,
    /// and with it this component when the root contains it.
    /// </summary>
    void DestroyRoot()
    {

        Destroy(roots);

    }

    /// <summary>
    /// Invoked 0.1 s after a destroy branch (1.3 s for the UFO branch) to lift the isHitHandled guard.
    /// </summary>
    void ClearHitHandled()
    {

        isHitHandled = false;
    }

    /// <summary>
    /// Pins the root to its parent's origin and shrinks it by 0.01 per axis every 0.02 s.
    /// Mathf.Lerp clamps t to 1, so each Lerp(..., 0, 10) returns 0 whatever its first argument.
    /// The loop has no exit, so it runs until the coroutine is stopped or the object destroyed;
    /// from a scale of 1 the axes reach 0 after 100 steps, about 2 s.
    /// </summary>
    IEnumerator ShrinkRoot()
    {

        yield return new WaitForSeconds(0.02f);

        while (true)
        {

            yield return new WaitForSeconds(.02f);

            roots.transform.localPosition = new Vector3(Mathf.Lerp(transform.localPosition.x, 0, 10), Mathf.Lerp(transform.localPosition.y, 0, 10), Mathf.Lerp(transform.localPosition.x, 0, 10));
            roots.transform.localScale = new Vector3(roots.transform.localScale.x - 0.01f, roots.transform.localScale.y - 0.01f, roots.transform.localScale.z - 0.01f);
        }

    }
    public void OnTriggerEnter(Collider col)
    {
        // Player-car contacts; during a UFO run (specialNumber 5) Child contacts are ignored here,
        // and the SpecialCars branch below handles that number instead.
        if (col.gameObject.tag == "Child" && ActivatePlayerCar.specialNumber != 5)
        {
            // Ordinary crash: it applies only when no shield, special car, booster or
            // ground-destroy mode is active, so the traffic car survives and the player's speed is
            // cut.
            if (!ActivatePlayerCar.isShieldEnabled && !ActivatePlayerCar.Instance.specialCarActivated && !ActivatePlayerCar.isBoosterEnabled && !ActivatePlayerCar.isGroundDestroyCars)
            {
                if (roots.GetComponent<Rigidbody>() != null)
                {
                    // The push scales with player speed. Random.Range on ints excludes the
                    // maximum, so the factor is 4 to 19; at carSpeed 100 the force is 400 to 1900.
                    roots.GetComponent<Rigidbody>().AddForce(Vector3.forward * (Random.Range(4, 20) * CarControlNew.carSpeed));
                }
                // Turning the shake component off and then on makes Unity run its OnEnable again
                // on every hit.
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RFX4_CameraShake>().enabled = false;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RFX4_CameraShake>().enabled = true;

                // Cancels a pending RaiseSpeed on the player's car so it cannot overwrite the
                // speed set below.
                if (col.gameObject.transform.root.GetComponent<CarControlNew>().IsInvoking("RaiseSpeed"))
                {
                    col.gameObject.transform.root.GetComponent<CarControlNew>().CancelInvoke("RaiseSpeed");
                }
                // Child index 3 of the root must hold the hit particle system; the other branches
                // use the same index.
                roots.transform.GetChild(3).gameObject.GetComponent<ParticleSystem>().Play();

                // Only the first of these three checks that holds runs, so a reset to 40 in the
                // first one plays the high-speed sound alone.
                if (CarControlNew.carSpeed >= CarControlNew.Instance.maxSpeed && !ActivatePlayerCar.isShieldEnabled && CarControlNew.isGrounded)
                {
                    Handheld.Vibrate();
                    CarControlNew.carSpeed = 40;
                    highSpeedCollision.Play();
                }
                else if (CarControlNew.carSpeed >= CarControlNew.Instance.maxSpeed && !ActivatePlayerCar.isShieldEnabled && !CarControlNew.isGrounded)
                {
                    Handheld.Vibrate();
                    // Airborne at or above maxSpeed, the self-assignment keeps the speed, so only
                    // the vibration and the sound mark the hit.
                    CarControlNew.carSpeed = CarControlNew.carSpeed;
                    highSpeedCollision.Play();
                }
                else if (CarControlNew.carSpeed < CarControlNew.Instance.maxSpeed && !ActivatePlayerCar.isShieldEnabled && CarControlNew.isGrounded)
                {

                    // Grounded below maxSpeed also drops to 40, but with the soft sound and no
                    // vibration; an airborne hit below maxSpeed matches none of the three cases
                    // and leaves speed and sound alone.
                    CarControlNew.carSpeed = 40;
                    lowSpeedCollision.Play();
                }
                // A crash ends the current near-miss streak by clearing both the flag and the
                // player's counter.
                NearMiss.isNewNearMiss = false;
                CarControlNew.Instance.nearMiss = 0;
                if (roots.GetComponent<TrafficCarMovement>() != null)
                {
                    // Both lights are forced on before the blink loop starts, so the first visible
                    // state is lights on.
                    roots.GetComponent<TrafficCarMovement>().headLight.SetActive(true);
                    roots.GetComponent<TrafficCarMovement>().backLight.SetActive(true);
                    // Starts the flashing loop at once; StopLightsBlink below stops it
                    // after 1.2 s.
                    Invoke("LightsBlinkOn", 0);
                    Invoke("StopLightsBlink", 1.2f);
                }



            }
            // Booster or ground-destroy mode turns a hit into a launch; unlike the ordinary crash,
            // it raises the player's speed and counts the kill.
            if (ActivatePlayerCar.isBoosterEnabled || ActivatePlayerCar.isGroundDestroyCars)
            {
                if (!isHitHandled)
                {
                    boosterCollisionSound.Play();
                    anim = transform.parent.gameObject.GetComponent<Animator>();
                    anim.enabled = true;
                    // The guard lifts after 0.1 s; by then the root's BoxCollider is already off,
                    // and the root is destroyed at 0.89 s.
                    isHitHandled = true;
                    Invoke("ClearHitHandled", .1f);

                    // Random.Range(2, 3) on ints always returns 2, so this always sets
                    // planeRandom2.
                    anim.SetBool("planeRandom" + Random.Range(2, 3), true);
                    // Sideways shove of 3000 to 10019, then upward 5000 to 15499 along this
                    // collider's up axis, plus a large spin; turning off the root's BoxCollider
                    // stops the flying car from colliding again.
                    roots.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.left * Random.Range(3000, 10020));
                    roots.gameObject.GetComponent<BoxCollider>().enabled = false;
                    roots.GetComponent<Rigidbody>().AddForce(transform.up * Random.Range(5000, 15500));
                    roots.GetComponent<Rigidbody>().AddTorque(transform.up * Random.Range(500000, 10000000));

                    roots.gameObject.GetComponent<BoxCollider>().enabled = false;
                    // Each booster kill sets the player 25 above maxSpeed; with a maxSpeed of 120
                    // that gives 145.
                    CarControlNew.carSpeed = CarControlNew.Instance.maxSpeed + 25;
                    // Both the static booster tally and the player's per-instance booster count
                    // rise by one for each launched car.
                    TrafficestroyManager.destroyedCarsBooster = TrafficestroyManager.destroyedCarsBooster + 1;
                    CarControlNew.Instance.boosterDestroysCar++;
                    // Destroy with a delay leaves the object alive this frame, so the particle
                    // call below still reaches it and the launch stays visible for 0.89 s.
                    Destroy(roots.gameObject, 0.89f);

                    if (roots.transform.GetChild(3) != null)
                    {
                        roots.transform.GetChild(3).GetComponent<ParticleSystem>().Play();

                    }



                }
            }
            // Shield hit: launches and destroys the car like the booster branch, but with a
            // smaller upward force and no sound, speed change or counters.
            if (ActivatePlayerCar.isShieldEnabled && !isHitHandled)
            {
                anim = transform.parent.gameObject.GetComponent<Animator>();
                anim.enabled = true;
                isHitHandled = true;
                Invoke("ClearHitHandled", .1f);

                roots.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.left * Random.Range(3000, 10020));
                roots.gameObject.GetComponent<BoxCollider>().enabled = false;
                roots.GetComponent<Rigidbody>().AddForce(transform.up * Random.Range(4000, 10500));
                roots.GetComponent<Rigidbody>().AddTorque(transform.up * Random.Range(500000, 10000000));
                roots.gameObject.GetComponent<BoxCollider>().enabled = false;
                Destroy(roots.gameObject, 0.89f);

                if (roots.transform.GetChild(3) != null)
                {
                    roots.transform.GetChild(3).GetComponent<ParticleSystem>().Play();

                }




            }
            // Monster truck hit. The booster variant after it needs isHitHandled to be false as well, so
            // when both apply only this branch runs.
            if(ActivatePlayerCar.Instance.specialCarActivated && ActivatePlayerCar.specialNumber == 1 && !isHitHandled)
            {
                monsterCollisionSound.Play();
                isHitHandled = true;
                Invoke("ClearHitHandled", .1f);
                // Monster hits use stronger ranges than the other branches: sideways 4000 to
                // 14019, upward 5000 to 19499, torque up to about 1e8, and a 1 s delay before
                // destruction.
                roots.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.left * Random.Range(4000, 14020));
                roots.gameObject.GetComponent<BoxCollider>().enabled = false;
                roots.GetComponent<Rigidbody>().AddForce(transform.up * Random.Range(5000, 19500));
                roots.GetComponent<Rigidbody>().AddTorque(transform.up * Random.Range(5000000, 100000000));

                Destroy(roots.gameObject, 1f);

                
                if (roots.transform.GetChild(3) != null)
                {
                    roots.transform.GetChild(3).GetComponent<ParticleSystem>().Play();

                }



                // The effect is placed 7 units ahead on z of the player's collider, rotated -90 on
                // x, and parented to it so it travels with the player.
                GameObject effect = Instantiate(InstantiatedEffects, col.transform.position + new Vector3(0, 0, 7), Quaternion.Euler(-90,0,0));
                effect.transform.SetParent(col.gameObject.transform);
                // Only the lifetime monster tally is written to PlayerPrefs under
                // MonsterCarDestroyed; the current counter stays in memory.
                CarControlNew.MonsterCarDestroyed++;
                CarControlNew.currentMonsterCarDestroyed++;
                PlayerPrefs.SetInt("MonsterCarDestroyed",CarControlNew.MonsterCarDestroyed);
            }
            if (ActivatePlayerCar.Instance.specialCarActivated && ActivatePlayerCar.specialNumber == 1 && ActivatePlayerCar.isBoosterEnabled && !isHitHandled)
            {
                monsterCollisionSound.Play();
                isHitHandled = true;
                Invoke("ClearHitHandled", .1f);
                roots.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.left * Random.Range(4000, 14020));
                roots.gameObject.GetComponent<BoxCollider>().enabled = false;
                roots.GetComponent<Rigidbody>().AddForce(transform.up * Random.Range(4000, 15500));
                roots.GetComponent<Rigidbody>().AddTorque(transform.up * Random.Range(5000000, 100000000));

                Destroy(roots.gameObject, 1f);
                if (roots.transform.GetChild(3) != null)
                {
                    roots.transform.GetChild(3).GetComponent<ParticleSystem>().Play();

                }



                GameObject effect = Instantiate(InstantiatedEffects, col.transform.position + new Vector3(0, 0, 7), Quaternion.Euler(-90, 0, 0));
                effect.transform.SetParent(col.gameObject.transform);
                CarControlNew.MonsterCarDestroyed++;
                CarControlNew.currentMonsterCarDestroyed++;
                PlayerPrefs.SetInt("MonsterCarDestroyed", CarControlNew.MonsterCarDestroyed);


            }
            // Tank hit (specialNumber 2): the same launch as the shield branch with the tank
            // sound, then the tank counters, including the persisted tankCarDestroyed.
            if (ActivatePlayerCar.Instance.specialCarActivated && ActivatePlayerCar.specialNumber == 2 && !isHitHandled)
            {
                tankCollisionSound.Play();
                isHitHandled = true;
                Invoke("ClearHitHandled", .1f);
                roots.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.left * Random.Range(3000, 10020));
                roots.gameObject.GetComponent<BoxCollider>().enabled = false;
                roots.GetComponent<Rigidbody>().AddForce(transform.up * Random.Range(4000, 10500));
                roots.GetComponent<Rigidbody>().AddTorque(transform.up * Random.Range(500000, 10000000));

                Destroy(roots.gameObject, 1f);

                if (roots.transform.GetChild(3) != null)
                {
                    roots.transform.GetChild(3).GetComponent<ParticleSystem>().Play();

                }



                GameObject effect = Instantiate(InstantiatedEffects, col.transform.position + new Vector3(0, 0, 7), Quaternion.Euler(-90, 0, 0));
                effect.transform.SetParent(col.gameObject.transform);
                CarControlNew.tankCarDestroyed++;
                CarControlNew.currenttankCarDestroyed++;
                PlayerPrefs.SetInt("tankCarDestroyed", CarControlNew.tankCarDestroyed);


            }

        }
        else if (col.gameObject.tag == "SpecialCars" && !isHitHandled)
        {
            // The last test implies the first three, so this runs only for specialNumber 2; it
            // plays the tank sound and an animation instead of applying forces.
            if (ActivatePlayerCar.specialNumber != 3 && ActivatePlayerCar.specialNumber != 4 && ActivatePlayerCar.specialNumber != 5 && ActivatePlayerCar.specialNumber == 2)
            {
                tankCollisionSound.Play();
                
                // Scheduling ClearHitHandled before setting the flag is harmless, because Invoke
                // runs it only 0.1 s later.
                Invoke("ClearHitHandled", .1f);
                isHitHandled = true;

                anim = transform.parent.gameObject.GetComponent<Animator>();
                anim.enabled = true;
                CarControlNew.currenttankCarDestroyed++;
                // Int Random.Range(1, 5) picks one of planeRandom1 to planeRandom4.
                anim.SetBool("planeRandom" + Random.Range(1, 5), true);
                



                roots.GetComponent<BoxCollider>().enabled = false;
                Destroy(roots.gameObject, 1f);

            }

            // specialNumber 4 plays the plane sound, and int Random.Range(1, 3) picks planeRandom1
            // or planeRandom2.
            if (ActivatePlayerCar.specialNumber == 4)
            {
                planeCollisionSound.Play();
                anim = transform.parent.gameObject.GetComponent<Animator>();
                anim.enabled = true;
                anim.SetBool("planeRandom" + Random.Range(1, 3), true);
                Invoke("ClearHitHandled", .1f);
                isHitHandled = true;
                CarControlNew.currentplaneCarDestroyed++;
                // Plays child 1 of this transform's own root, which is roots unless roots was
                // assigned to something else.
                transform.root.GetChild(1).GetComponent<ParticleSystem>().Play();


                roots.GetComponent<BoxCollider>().enabled = false;
                Destroy(roots.gameObject, 1f);
            }

            // UFO abduction (specialNumber 5): colliders and the Rigidbody are removed and the car
            // is parented under child 0 of the player's root, so it moves with the player while
            // UfoAbduct plays, until DestroyRoot runs at 1.2 s.
            if (ActivatePlayerCar.specialNumber == 5)
            {
                UfoCollisionSound.Play();
                isHitHandled = true;
                // The guard lasts 1.3 s, longer than the 1.2 s DestroyRoot delay, so no second
                // abduction can start on the same car.
                Invoke("ClearHitHandled", 1.3f);
                roots.GetComponent<BoxCollider>().enabled = false;
                gameObject.GetComponent<BoxCollider>().enabled = false;
                // Without the Rigidbody, physics no longer moves the car away from its new parent.
                Destroy(roots.GetComponent<Rigidbody>());
                Invoke("DestroyRoot", 1.2f);

                CarControlNew.currentUFOCarDestroyed++;
                anim.enabled = true;
                anim.SetBool("UfoAbduct", true);
                roots.GetComponent<TrafficCarMovement>().speed = 0;

                roots.transform.SetParent(col.gameObject.transform.root.GetChild(0));


                if (roots.GetComponent<TrafficCarMovement>() != null)
                {
                    roots.GetComponent<TrafficCarMovement>().enabled = false;
                }

            }
        }


        else if (col.gameObject.tag == "TrafficCars") 
        {
            // Car-on-car bump: the clip restarts only when it is not already playing, so several
            // bumps at once do not cut each other off.
            if(!trafficCollisionSound.isPlaying)
            {
                trafficCollisionSound.Play();
            }
            // Pushes this car forward along its own axis by 1500 to 2999 and slows the other
            // traffic car to 25.
            roots.gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * Random.Range(1500, 3000));
            if (col.gameObject.GetComponent<TrafficCarMovement>() != null)
            {
                col.gameObject.GetComponent<TrafficCarMovement>().speed = 25;

            }
            if (roots.transform.GetChild(3).gameObject != null)
            {
                roots.transform.GetChild(3).gameObject.GetComponent<ParticleSystem>().Play();

            }
            // The other car's root must hold its particle system at child index 2, unlike index 3
            // on this root.
            if (col.gameObject.transform.root.transform.GetChild(2).gameObject != null)
            {
                col.gameObject.transform.root.transform.GetChild(2).gameObject.GetComponent<ParticleSystem>().Play();
            }
            
            roots.GetComponent<TrafficCarMovement>().headLight.SetActive(true);
            roots.GetComponent<TrafficCarMovement>().backLight.SetActive(true);
            Invoke("LightsBlinkOn", 0);
            Invoke("StopLightsBlink", 1.2f);

        }

        // This police test sits outside the else-if chain and ignores both isHitHandled and the
        // player's modes, so any police contact launches and destroys this car.
        if (col.gameObject.tag == "PoliceCar")
        {


            anim = transform.parent.gameObject.GetComponent<Animator>();
            anim.enabled = true;
            if(!trafficCollisionSound.isPlaying)
            {
                trafficCollisionSound.Play();
            }
            isHitHandled = true;
            Invoke("ClearHitHandled", .1f);
         
            // Random.Range(2, 3) always yields 2 here, as in the booster branch.
            anim.SetBool("planeRandom" + Random.Range(2, 3), true);
            roots.transform.GetChild(3).gameObject.GetComponent<ParticleSystem>().Play();
            roots.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.left * Random.Range(3000, 10020));
            roots.gameObject.GetComponent<BoxCollider>().enabled = false;
            roots.GetComponent<Rigidbody>().AddForce(transform.up * Random.Range(6000, 20500));
            roots.GetComponent<Rigidbody>().AddTorque(transform.up * Random.Range(500000, 10000000));
            roots.gameObject.GetComponent<BoxCollider>().enabled = false;
            Destroy(roots.gameObject, 0.89f);

            if (roots.transform.GetChild(3) != null)
            {
                roots.transform.GetChild(3).GetComponent<ParticleSystem>().Play();

            }

        }


    }




    /// <summary>
    /// Runs on each physics step while the overlap lasts, repeating the ordinary-crash effects with
    /// a weaker push of 1 to 4 times carSpeed.
    /// </summary>
    public void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Child" && ActivatePlayerCar.specialNumber != 5)
        {
            if (!ActivatePlayerCar.isShieldEnabled && !ActivatePlayerCar.Instance.specialCarActivated && !ActivatePlayerCar.isBoosterEnabled && !ActivatePlayerCar.isGroundDestroyCars)
            {
                if (roots.GetComponent<Rigidbody>() != null)
                {
                    roots.GetComponent<Rigidbody>().AddForce(Vector3.forward * (Random.Range(1, 5) * CarControlNew.carSpeed));
                }
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RFX4_CameraShake>().enabled = false;
                GameObject.FindGameObjectWithTag("MainCamera").GetComponent<RFX4_CameraShake>().enabled = true;

                if (col.gameObject.transform.root.GetComponent<CarControlNew>().IsInvoking("RaiseSpeed"))
                {
                    col.gameObject.transform.root.GetComponent<CarControlNew>().CancelInvoke("RaiseSpeed");
                }
                roots.transform.GetChild(3).gameObject.GetComponent<ParticleSystem>().Play();

                // Both checks leave carSpeed at 40: at or above maxSpeed it is set to 40 with
                // vibration, and the second check then sees 40 and, when maxSpeed is above 40,
                // sets 40 again.
                if (CarControlNew.carSpeed >= CarControlNew.Instance.maxSpeed)
                {
                    Handheld.Vibrate();
                    CarControlNew.carSpeed = 40;
                }
                if (CarControlNew.carSpeed < CarControlNew.Instance.maxSpeed)
                {

                    CarControlNew.carSpeed = 40;
                }
                NearMiss.isNewNearMiss = false;
                CarControlNew.Instance.nearMiss = 0;
                // Blinking starts only when no blink step is pending, so a lasting contact does
                // not restart the loop on every physics step.
                if (roots.GetComponent<TrafficCarMovement>() != null && !IsInvoking("LightsBlinkOff") && !IsInvoking("LightsBlinkOn"))
                {
                    roots.GetComponent<TrafficCarMovement>().headLight.SetActive(true);
                    roots.GetComponent<TrafficCarMovement>().backLight.SetActive(true);
                    Invoke("LightsBlinkOn", 0);
                    Invoke("StopLightsBlink", 1.2f);
                }



            }
        


        }


        // Checked apart from the Child test; contact with another traffic car gives a gentler push
        // of 250 to 399 on each stay step.
        if (col.gameObject.tag == "TrafficCars") 
        {
            if (!trafficCollisionSound.isPlaying)
            {
                trafficCollisionSound.Play();
            }

            roots.gameObject.GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * Random.Range(250, 400));
            if (col.gameObject.GetComponent<TrafficCarMovement>() != null)
            {
                col.gameObject.GetComponent<TrafficCarMovement>().speed = 25;

            }





        }

    }

    /// <summary>
    /// LightsBlinkOff and LightsBlinkOn schedule each other every 0.28 s, so the lights blink until
    /// StopLightsBlink stops the loop.
    /// </summary>
    void LightsBlinkOff()
    {
        roots.GetComponent<TrafficCarMovement>().headLight.SetActive(false);
        roots.GetComponent<TrafficCarMovement>().backLight.SetActive(false);
        Invoke("LightsBlinkOn", 0.28f);

    }
    void LightsBlinkOn()
    {
        roots.GetComponent<TrafficCarMovement>().headLight.SetActive(true);
        roots.GetComponent<TrafficCarMovement>().backLight.SetActive(true);
        Invoke("LightsBlinkOff", 0.28f);

    }
    /// <summary>
    /// Inside a tunnel (Triggerrr.isTunnel) the loop keeps running and the lights go on blinking;
    /// outside it, both pending steps are cancelled and the lights end switched off.
    /// </summary>
    void StopLightsBlink()
    {
        if(!Triggerrr.isTunnel)
        {
            CancelInvoke("LightsBlinkOn");
            CancelInvoke("LightsBlinkOff");
            roots.GetComponent<TrafficCarMovement>().headLight.SetActive(false);
            roots.GetComponent<TrafficCarMovement>().backLight.SetActive(false);
        }

    }
}
