/*
 * Counts a near miss when a Child-tagged collider enters this trigger, adds 5 to car speed, and
 * saves the running total in PlayerPrefs.
 */
using UnityEngine;

public class NearMiss22 : MonoBehaviour
{

    bool hasCounted;
    void Start()
    {
        hasCounted = false;
    }
    void ResetNearMiss()
    {
        // This rearms only above speed 50; if speed is 50 or less when it runs, it runs again 2 s
        // later.
        if (CarControlNew.carSpeed > 50f)
        {
            hasCounted = false;
        }
        else Invoke("ResetNearMiss", 2f);
    }
    public void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.tag == "Child" && hasCounted == false)
        {
            // hasCounted blocks further counts until ResetNearMiss rearms it, at least 2 s later.
            hasCounted = true;
            Invoke("ResetNearMiss", 2f);
            CarControlNew.carSpeed += 5f;
            print("nEARRRR MISSS " + CarControlNew.carSpeed);
            CarControlNew.Instance.nearMiss++;
            // The total grows by the current streak value, not by one: three misses in a row add
            // 1, 2 and 3, raising it by 6.
            CarControlNew.Instance.totalNearMiss = CarControlNew.Instance.totalNearMiss + CarControlNew.Instance.nearMiss;
            PlayerPrefs.SetInt("nearMiss", CarControlNew.Instance.totalNearMiss);
        }

    }
    void Update()
    {

    }
}
