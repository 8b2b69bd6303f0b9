/*
 * When this object is tagged "SpecialCars" and it touches a traffic or police car, it knocks that
 * car aside. It plays a sound and turns on the Animator on the hit car's first child. It then sets
 * an animation bool chosen by the car's TrafficCarMovement.index, spawns InstantiatedEffects[0] at
 * the car, and adds to the destroyed counters. The total counter is written to PlayerPrefs.
 */
using UnityEngine;

public class FireTruckSpecialCars : MonoBehaviour
{
    /// <summary>
    /// Only element 0 is spawned, so the array needs at least one entry.
    /// </summary>
    public GameObject[] InstantiatedEffects;
    public AudioSource fireCollisionSound;

    public void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "TrafficCars" || col.gameObject.tag == "PoliceCar")
        {
            if (gameObject.tag == "SpecialCars")
            {
                fireCollisionSound.Play();

                // The hit car's first child must have an Animator, and the car itself must have
                // TrafficCarMovement, since its index is read for both tags.
                Animator anim = col.transform.GetChild(0).gameObject.GetComponent<Animator>();

                // Index 0 and 1 set the left-lane bools, 3 and 4 the right-lane bools, and 2 a
                // random one; any other index sets no bool and spawns no effect.
                if (col.gameObject.GetComponent<TrafficCarMovement>().index == 0)
                {
                    anim.enabled = true;
                    anim.SetBool("isLeft1stLane", true);
                    Instantiate(InstantiatedEffects[0], col.gameObject.transform.position, Quaternion.Euler(0f, 0f, 0f));
                }

                if (col.gameObject.GetComponent<TrafficCarMovement>().index == 1)
                {
                    anim.enabled = true;
                    anim.SetBool("isLeft2ndLane", true);
                    Instantiate(InstantiatedEffects[0], col.gameObject.transform.position, Quaternion.Euler(0f, 0f, 0f));
                }

                if (col.gameObject.GetComponent<TrafficCarMovement>().index == 3)
                {
                    anim.enabled = true;
                    anim.SetBool("isRight2ndLane", true);
                    Instantiate(InstantiatedEffects[0], col.gameObject.transform.position, Quaternion.Euler(0f, 0f, 0f));
                }

                if (col.gameObject.GetComponent<TrafficCarMovement>().index == 4)
                {
                    anim.enabled = true;
                    anim.SetBool("isRight1stLane", true);
                    Instantiate(InstantiatedEffects[0], col.gameObject.transform.position, Quaternion.Euler(0f, 0f, 0f));
                }

                if (col.gameObject.GetComponent<TrafficCarMovement>().index == 2)
                {
                    anim.enabled = true;
                    // The int overload excludes 3, so this sets "planeRandom1" or "planeRandom2".
                    anim.SetBool("planeRandom" + UnityEngine.Random.Range(1, 3), true);
                    Instantiate(InstantiatedEffects[0], col.gameObject.transform.position, Quaternion.Euler(0f, 0f, 0f));
                }

                // This runs in addition to the lane check, so a police car whose index also
                // matches gets two bools set and two effects spawned.
                if (col.gameObject.tag == "PoliceCar")
                {
                    anim.enabled = true;
                    anim.SetBool("planeRandom" + UnityEngine.Random.Range(1, 3), true);
                    Instantiate(InstantiatedEffects[0], col.gameObject.transform.position, Quaternion.Euler(0f, 0f, 0f));
                }

                // Both counters go up by one per hit, but only FireTruckCarDestroyed is saved
                // under the "FireTruckCarDestroyed" key.
                CarControlNew.FireTruckCarDestroyed++;
                CarControlNew.currentFireTruckCarDestroyed++;
                PlayerPrefs.SetInt("FireTruckCarDestroyed", CarControlNew.FireTruckCarDestroyed);
            }
        }
    }
}
