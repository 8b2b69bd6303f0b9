/*
 * Pins the camera each frame to x 0 and height 11.770023 with a 32-degree tilt, keeping its z. The
 * saved isGoalTimeCompleted flag picks the mode: 0 fades the light between road and tunnel, and 1
 * sets AutoCam's move speed to 2.
 */
using UnityEngine;
using UnityStandardAssets.Cameras;

public class CameraScript : MonoBehaviour
{

    public GameObject lights;

    public void Update()
    {
        // A missing key reads as 0, so the light-fading mode is the default.
        if (PlayerPrefs.GetInt("isGoalTimeCompleted") == 0)
        {
            if (!Triggerrr.isTunnel)
            {

                transform.position = new Vector3(0, 11.770023f, transform.position.z);
                // Intensity climbs 0.01 per frame up to 0.7 outside a tunnel and falls to 0.3
                // inside, so a full swing takes about 40 frames.
                if (lights.gameObject.GetComponent<Light>().intensity < 0.7f)
                {
                    lights.gameObject.GetComponent<Light>().intensity += 0.01f;
                }
                lights.gameObject.GetComponent<Light>().type = LightType.Directional;
                transform.rotation = Quaternion.Euler(32, 0, 0);
            }
            if (Triggerrr.isTunnel)
            {
                if(lights.gameObject.GetComponent<Light>().intensity > 0.3f)
                {
                    lights.gameObject.GetComponent<Light>().intensity -= 0.01f;
                }
                transform.position = new Vector3(0, 11.770023f, transform.position.z);
                transform.rotation = Quaternion.Euler(32, 0, 0);
            }

        }
        else if (PlayerPrefs.GetInt("isGoalTimeCompleted") == 1)
        {
            transform.position = new Vector3(0, 11.770023f, transform.position.z);
            transform.rotation = Quaternion.Euler(32, 0, 0);
            gameObject.GetComponent<AutoCam>().m_MoveSpeed = 2;
        }
    }
}
