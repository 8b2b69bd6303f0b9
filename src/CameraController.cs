using UnityEngine;

public class CameraController : MonoBehaviour
{
    public static float CameraSpeed;
    void Start()
    {
        CameraSpeed = 70;


    }

    /// <summary>
    /// Restores the normal camera speed after a slowdown; it is called by name through Invoke.
    /// </summary>
    public void RestoreSpeed()
    {
        CameraSpeed = 70;
    }
    public void FixedUpdate()
    {
        if (StartingManager.isGameStarted && GamePlayManager.isPaused == false)
        {
            if (ActivatePlayerCar.isBoosterEnabled)
            {
                // With the booster on, the camera moves 17 units per second faster so it keeps up
                // with the boosted car.
                transform.Translate(0, 0, (CameraSpeed + 17) * Time.deltaTime);
            }
            if (ActivatePlayerCar.isBoosterEnabled == false)
            {
                transform.Translate(0, 0, (CameraSpeed) * Time.deltaTime);
            }


        }
        // Before the game starts, the camera keeps moving even though it is never paused.
        if (StartingManager.isGameStarted == false)
        {
            transform.Translate(0, 0, (CameraSpeed) * Time.deltaTime);
        }
    }

    // Update is called once per frame
    public void Update()
    {
        // A carSpeed of exactly 50 slows the camera to 52, and RestoreSpeed restores 70 one second
        // later; this repeats every frame while the speed stays at 50.
        if (CarControlNew.carSpeed == 50)
        {
            Invoke("RestoreSpeed", 1);

            CameraSpeed = 52;
        }

    }
}
