/*
 * Moves a checkpoint trigger 3000 units ahead of the player along z, and each time the player
 * crosses it, resets the game timer and plays a two-stage UI message. Update places it the first
 * time StartingManager.isGameStarted is true. After that, OnTriggerExit handles each crossing: it
 * counts the pass, stores the old time and draws a new time, then queues follow-ups with Invoke.
 * ClearJustPassed runs at 0.5 s, timerSaved at 1.2 s and MoveAhead at 2.5 s. timerSaved swaps the
 * checkpoint text for "Time Saved" text, and CheckPoint hides both 2.5 s later.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Advertisements;

public class CheckPointGenerator : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every instance; Start sets it back to 0 and each counted crossing
    /// adds one.
    /// </summary>
    public static int passedCheckPoints = 0;
    Vector3 lastPosition;
    public GameObject player;

    /// <summary>
    /// isMovePending is set on each crossing and cleared by MoveAhead, so one crossing moves the
    /// checkpoint once; firstPlacementPending lets Update do the first placement only once.
    /// </summary>
    bool isMovePending, justPassed, firstPlacementPending;
    float previousTime;
    public static int passedWithBooster;
    public Text checkPointTextAnimation, TimeExtendedBy;
    public Animator gamePlayTextAnim;
    /// <summary>
    /// Holds the Gametime left at the moment of crossing, which timerSaved shows as the time saved.
    /// </summary>
    public float timercounter;

    public AudioSource checkPointReached;

    // Use this for initialization
    void Start()
    {
        isMovePending = true;
        justPassed = false;
        timercounter = 0;
        passedCheckPoints = 0;
        firstPlacementPending = true;

        gamePlayTextAnim.SetBool("TimeExtend", false);
        gamePlayTextAnim.SetBool("CheckPointReach", false);

        passedWithBooster = 0;
        checkPointTextAnimation.gameObject.SetActive(false);
        TimeExtendedBy.gameObject.SetActive(false);
        // Found by tag, which replaces any value set in the inspector; MoveAhead and Update read
        // its z position.
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void ClearJustPassed()
    {
        justPassed = false;
    }

    /// <summary>
    /// Counts a pass when a "Child" collider leaves the trigger. justPassed blocks repeat exits until
    /// ClearJustPassed clears it 0.5 s later, so one crossing is counted once.
    /// </summary>
    public void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Child" && !justPassed)
        {
            isMovePending = true;
            justPassed = true;
            checkPointReached.Play();
            Invoke("MoveAhead", 2.5f);

            Invoke("ClearJustPassed", 0.5f);
            Invoke("timerSaved", 1.2f);
            // Must run before Gametime is overwritten below; for example, 12.3 s left is kept here
            // and later shown as " Time Saved : 12.3".
            timercounter = ActivatePlayerCar.Instance.Gametime;

            checkPointTextAnimation.gameObject.SetActive(true);

            gamePlayTextAnim.SetBool("TimeExtend", false);
            gamePlayTextAnim.SetBool("CheckPointReach", true);

            int minTime, maxTime;

            minTime = 32;
            maxTime = 50;

            // The int overload excludes the maximum, so the new time is 32 to 49. The slider's max
            // and value are then both set to it, so the bar starts full.
            ActivatePlayerCar.Instance.Gametime = UnityEngine.Random.Range(minTime, maxTime);

            ActivatePlayerCar.Instance.timerSlider.maxValue = ActivatePlayerCar.Instance.Gametime;
            ActivatePlayerCar.Instance.timerSlider.value = ActivatePlayerCar.Instance.Gametime;

            passedCheckPoints++;
            // On the third counted crossing this reads " Reach CheckPoint # 3".
            checkPointTextAnimation.text = " Reach CheckPoint # " + passedCheckPoints.ToString();

            // Counts only the crossings made while ActivatePlayerCar.isBoosterEnabled is true.
            if (ActivatePlayerCar.isBoosterEnabled)
            {
                passedWithBooster++;
            }
        }
    }

    void timerSaved()
    {
        TimeExtendedBy.gameObject.SetActive(true);
        gamePlayTextAnim.SetBool("TimeExtend", true);
        TimeExtendedBy.text = " Time Saved : " + timercounter.ToString();

        checkPointTextAnimation.gameObject.SetActive(false);
        gamePlayTextAnim.SetBool("CheckPointReach", false);
        // Both texts are hidden 2.5 s after this, which is 3.7 s after the crossing.
        Invoke("CheckPoint", 2.5f);
    }

    void CheckPoint()
    {
        gamePlayTextAnim.SetBool("TimeExtend", false);
        gamePlayTextAnim.SetBool("CheckPointReach", false);
        checkPointTextAnimation.gameObject.SetActive(false);
        TimeExtendedBy.gameObject.SetActive(false);
    }

    public void MoveAhead()
    {
        if (StartingManager.isGameStarted)
        {
            if (isMovePending == true)
            {
                isMovePending = false;
                lastPosition = player.transform.position;
                // x and y go to 0 and z goes to the player's z plus 3000; a player at z 1200 puts
                // the checkpoint at 4200.
                transform.position = new Vector3(0, 0, player.transform.position.z + 3000);
            }
        }


    }

    // Update is called once per frame
    void Update()
    {
        if (StartingManager.isGameStarted)
        {
            if (firstPlacementPending == true)
            {
                firstPlacementPending = false;
                lastPosition = player.transform.position;
                transform.position = new Vector3(0, 0, player.transform.position.z + 3000);
            }
        }

        if (isMovePending == false)
            previousTime += Time.deltaTime;

    }
}
