using UnityEngine;

public class FuelTimer : MonoBehaviour
{
    public static float gameTime;
    // Use this for initialization
    void Start()
    {
        // Resumes the total saved under "GameTime", otherwise starts from zero.
        if(!PlayerPrefs.HasKey("GameTime"))
        {
            gameTime = 0;
        }
        else
        {
            gameTime = PlayerPrefs.GetFloat("GameTime");
        }

    }

    // Update is called once per frame
    void Update()
    {
        // deltaTime is scaled, so the total stops growing while Time.timeScale is 0.
        gameTime += Time.deltaTime;
    }
}
