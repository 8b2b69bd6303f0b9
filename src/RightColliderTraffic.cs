/*
 * Knocks a traffic vehicle aside when a trigger on it touches the player, the ground or a police
 * car, then destroys the vehicle. On a player hit, the vehicle's root Rigidbody is unfrozen and
 * launched with random sideways, upward and spinning forces, an effect on the player plays, and
 * the root's BoxCollider is turned off. A player hit while the shield or booster is on also adds
 * to TrafficestroyManager.destroyedCarsLeftRight. The object destroyed is roots when it is tagged
 * TrafficCars, otherwise this object's grandparent. OnTriggerEnter and OnTriggerStay run the same
 * checks, each with its own force ranges and directions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RightColliderTraffic : MonoBehaviour
{

    /// <summary>
    /// The object that is pushed, has its collider turned off and is destroyed. When left unset in
    /// the Inspector, Start fills it with the hierarchy's root.
    /// </summary>
    public GameObject roots;

    void Start()
    {
        if (roots == null)
        {
            // transform.root is the topmost parent, or this object itself when it has no parent.
            roots = gameObject.transform.root.gameObject;
        }
    }
    public void OnTriggerEnter(Collider col)
    {


        // An object has only one tag, so at most one of the three tag blocks runs per call.
        if (col.gameObject.tag == "Child")
        {

            // The two inner blocks test opposite conditions, so exactly one of them runs per
            // player hit.
            if (!ActivatePlayerCar.isShieldEnabled && !ActivatePlayerCar.isBoosterEnabled)
            {
                if (gameObject.transform.parent.gameObject.GetComponent<Animator>() != null)
                {
                    Animator anim = gameObject.transform.parent.gameObject.GetComponent<Animator>(); anim.enabled = true;

                    // The int Random.Range(1, 3) yields 1 or 2, so either planeRandom1 or
                    // planeRandom2 is set.
                    anim.SetBool("planeRandom" + UnityEngine.Random.Range(1, 3), true);
                }

                if (roots.GetComponent<Rigidbody>() != null)
                {

                    // Constraints are cleared first so that the forces below can move and spin the
                    // body freely.
                    roots.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    // Forces push toward world left and along this object's up, with a large
                    // random torque about its up axis. Int ranges exclude the upper bound, so the
                    // left push here is 1000 to 5019.
                    roots.GetComponent<Rigidbody>().AddForce((Vector3.left) * UnityEngine.Random.Range(1000, 5020));
                    roots.GetComponent<Rigidbody>().AddForce((transform.up) * UnityEngine.Random.Range(1000, 5000));
                    roots.GetComponent<Rigidbody>().AddTorque((transform.up) * UnityEngine.Random.Range(500000, 10000000));
                }

                // Expects the colliding object to have a child at index 28 that carries both a
                // ParticleSystem and an AudioSource.
                if(col.gameObject.transform.GetChild(28)!=null)
                {
                    col.gameObject.transform.GetChild(28).GetComponent<ParticleSystem>().Play();
                    col.gameObject.transform.GetChild(28).GetComponent<AudioSource>().Play();
                }
                if (roots.GetComponent<BoxCollider>() != null)
                {
                    roots.GetComponent<BoxCollider>().enabled = false;
                }
            }

            if (ActivatePlayerCar.isBoosterEnabled || ActivatePlayerCar.isShieldEnabled)
            {
                if (roots.GetComponent<Rigidbody>() != null)
                {

                    roots.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    roots.GetComponent<Rigidbody>().AddForce((Vector3.left) * UnityEngine.Random.Range(1000, 4020));
                    roots.GetComponent<Rigidbody>().AddForce((transform.up) * UnityEngine.Random.Range(2000, 5500));
                    roots.GetComponent<Rigidbody>().AddTorque((transform.up) * UnityEngine.Random.Range(500000, 10000000));
                }

                if (roots.GetComponent<BoxCollider>() != null)
                {
                    roots.GetComponent<BoxCollider>().enabled = false;
                }

                if (col.gameObject.transform.GetChild(28) != null)
                {
                    col.gameObject.transform.GetChild(28).GetComponent<ParticleSystem>().Play();
                    col.gameObject.transform.GetChild(28).GetComponent<AudioSource>().Play();
                }

                // Only hits made with a shield or booster on are counted here.
                TrafficestroyManager.destroyedCarsLeftRight++;
            }

            // Destroy is delayed 0.9 s, so the launched vehicle stays in the scene meanwhile.
            if (roots.gameObject.tag == "TrafficCars")
            {
                Destroy(roots.gameObject, 0.9f);
            }

            else
            {
                Destroy(gameObject.transform.parent.parent.gameObject, 0.9f);
            }

        }

        if (col.gameObject.tag == "Ground")
        {
            // Ground contact sets the same random animation bool on the parent's Animator and
            // removes the vehicle after 0.2 s, with no force applied.
            gameObject.transform.parent.GetComponent<Animator>().SetBool("planeRandom" + UnityEngine.Random.Range(1, 3), true);
            if (roots.gameObject.tag == "TrafficCars")
            {
                Destroy(roots.gameObject, 0.2f);
            }

            else
            {
                Destroy(gameObject.transform.parent.parent.gameObject, 0.2f);
            }

        }

        if (col.gameObject.tag == "PoliceCar")
        {
            // Applies only when roots is tagged TrafficCars. Random.Range(2, 3) always gives 2, so
            // planeRandom2 is set. Constraints are left as they are, and nothing is destroyed
            // here.
            if (roots.gameObject.tag == "TrafficCars")
            {
                Animator anim = gameObject.transform.parent.gameObject.GetComponent<Animator>(); anim.enabled = true;

                anim.SetBool("planeRandom" + UnityEngine.Random.Range(2, 3), true);

                if (roots.GetComponent<Rigidbody>() != null)
                {
                    roots.GetComponent<Rigidbody>().AddForce((Vector3.left) * UnityEngine.Random.Range(1000, 1020));
                    roots.GetComponent<Rigidbody>().AddForce((transform.up) * UnityEngine.Random.Range(2000, 5500));
                    roots.GetComponent<Rigidbody>().AddTorque((transform.up) * UnityEngine.Random.Range(500000, 10000000));
                }
            }
        }


    }

    /// <summary>
    /// Repeats the launch each physics step while the player stays overlapped, the hit effects once
    /// their sound has ended. Destroy is called again each step, and only the first call takes
    /// effect. Here a shield or booster hit pushes the car right instead of left.
    /// </summary>
    public void OnTriggerStay(Collider col)
    {


        if (col.gameObject.tag == "Child")
        {

            if (!ActivatePlayerCar.isShieldEnabled && !ActivatePlayerCar.isBoosterEnabled)
            {
                if (gameObject.transform.parent.gameObject.GetComponent<Animator>() != null)
                {
                    Animator anim = gameObject.transform.parent.gameObject.GetComponent<Animator>(); anim.enabled = true;

                    anim.SetBool("planeRandom" + UnityEngine.Random.Range(1, 3), true);
                }

                if (roots.GetComponent<Rigidbody>() != null)
                {

                    roots.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    // Stay's player launch with no shield or booster uses a narrower left range
                    // (1000 to 4019) and up range (1000 to 2499) than Enter's.
                    roots.GetComponent<Rigidbody>().AddForce((Vector3.left) * UnityEngine.Random.Range(1000, 4020));
                    roots.GetComponent<Rigidbody>().AddForce((transform.up) * UnityEngine.Random.Range(1000, 2500));
                    roots.GetComponent<Rigidbody>().AddTorque((transform.up) * UnityEngine.Random.Range(500000, 10000000));
                }

                if (col.gameObject.transform.GetChild(28) != null && !col.gameObject.transform.GetChild(28).GetComponent<AudioSource>().isPlaying)
                {
                    col.gameObject.transform.GetChild(28).GetComponent<ParticleSystem>().Play();
                    col.gameObject.transform.GetChild(28).GetComponent<AudioSource>().Play();
                }
                if (roots.GetComponent<BoxCollider>() != null)
                {
                    roots.GetComponent<BoxCollider>().enabled = false;
                }
            }

            if (ActivatePlayerCar.isBoosterEnabled || ActivatePlayerCar.isShieldEnabled)
            {
                if (roots.GetComponent<Rigidbody>() != null)
                {

                    roots.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                    roots.GetComponent<Rigidbody>().AddForce((Vector3.right) * UnityEngine.Random.Range(1000, 3520));
                    roots.GetComponent<Rigidbody>().AddForce((transform.up) * UnityEngine.Random.Range(1000, 2000));
                    roots.GetComponent<Rigidbody>().AddTorque((transform.up) * UnityEngine.Random.Range(500000, 10000000));
                }

                if (roots.GetComponent<BoxCollider>() != null)
                {
                    roots.GetComponent<BoxCollider>().enabled = false;
                }

                if (col.gameObject.transform.GetChild(28) != null && !col.gameObject.transform.GetChild(28).GetComponent<AudioSource>().isPlaying)
                {
                    col.gameObject.transform.GetChild(28).GetComponent<ParticleSystem>().Play();
                    col.gameObject.transform.GetChild(28).GetComponent<AudioSource>().Play();
                }
            }

            if (roots.gameObject.tag == "TrafficCars")
            {
                Destroy(roots.gameObject, 0.9f);
            }

            else
            {
                Destroy(gameObject.transform.parent.parent.gameObject, 0.9f);
            }

        }

        if (col.gameObject.tag == "Ground")
        {
            gameObject.transform.parent.GetComponent<Animator>().SetBool("planeRandom" + UnityEngine.Random.Range(1, 3), true);
            if (roots.gameObject.tag == "TrafficCars")
            {
                Destroy(roots.gameObject, 0.2f);
            }

            else
            {
                Destroy(gameObject.transform.parent.parent.gameObject, 0.2f);
            }

        }

        if (col.gameObject.tag == "PoliceCar")
        {
            if (roots.gameObject.tag == "TrafficCars")
            {
                Animator anim = gameObject.transform.parent.gameObject.GetComponent<Animator>(); anim.enabled = true;

                anim.SetBool("planeRandom" + UnityEngine.Random.Range(2, 3), true);

                if (roots.GetComponent<Rigidbody>() != null)
                {
                    // In Stay, a police car contact pushes right with 1000 to 5019, while Enter
                    // pushes left with only 1000 to 1019.
                    roots.GetComponent<Rigidbody>().AddForce((Vector3.right) * UnityEngine.Random.Range(1000, 5020));
                    roots.GetComponent<Rigidbody>().AddForce((transform.up) * UnityEngine.Random.Range(1000, 4000));
                    roots.GetComponent<Rigidbody>().AddTorque((transform.up) * UnityEngine.Random.Range(500000, 10000000));
                }
            }
        }


    }

}
