/*
 * Puts the character's Animator into its running state at start. After that, each frame while
 * running, it turns left and right swipes from MobileInputScript.instance into changes of a lane
 * index.
 */
using UnityEngine;

public class SpiderManPlayerController : MonoBehaviour
{
    /// <summary>
    /// Spacing between lanes. It is not read anywhere.
    /// </summary>
    private const float Lane_Distance = 15f;
    float verticalVelocity;
    private bool isRunning;
    float jumpForce = 52f;
    float gravity = 12f;
    float speed = 100f;
    /// <summary>
    /// Lane index, starting at 1. MoveLane keeps it within 0 to 2.
    /// </summary>
    int DesiredLane = 1;
    float turnSpeed = 0.01f;

    void Start()
    {


        this.gameObject.GetComponent<Animator>().SetBool("isRunning", true);
        this.gameObject.GetComponent<Animator>().SetBool("isJump", false);
        this.gameObject.GetComponent<Animator>().SetBool("isSlide", false);

            isRunning = true;
        
       

    }

    /// <summary>
    /// Steps one lane and clamps at the edges: from 0 a left swipe stays at 0, and from 2 a right
    /// swipe stays at 2.
    /// </summary>
    void MoveLane(bool goingRight)
    {
        if (!goingRight)
        {
            DesiredLane--;
            if (DesiredLane == -1)
                DesiredLane = 0;
        }
        else
        {
            DesiredLane++;
            if (DesiredLane == 3)
                DesiredLane = 2;
        }

    }
    void Update()
    {
      
            if (isRunning)
            {


                // The two swipes are checked independently, so if both are set in one frame the
                // index moves left and then back right.
                if (MobileInputScript.instance.SwipeLeft)
                    MoveLane(false);
                if (MobileInputScript.instance.SwipeRight)
                    MoveLane(true);

               
            }
       
    }

}
