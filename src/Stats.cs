/*
 * Shows a statistics panel on demand. Every frame it converts FuelTimer.gameTime into minutes and
 * seconds and writes gameTime to PlayerPrefs under GameTime, whether or not the panel is open.
 * While the panel is open, Update refills eleven labels from PlayerPrefs counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class Stats : MonoBehaviour
{
    public GameObject StatsCanvas;
    public Text[] ValuesArray;
    bool isOpen;
    int min;
    int sec;
    public AudioSource buttonSound;
    public static int timesPlayed;
    void Start()
    {
        isOpen = false;
        StatsCanvas.SetActive(false);
    }
    public void StatClicked()
    {
        buttonSound.Play();
        StatsCanvas.SetActive(true);
        isOpen = true;
    }

    public void BackClicked()
    {
        buttonSound.Play();
        StatsCanvas.SetActive(false);
        isOpen = false;
    }
    // Update is called once per frame
    void Update()
    {
       
        
            // For example, a gameTime of 125 gives min 2 and sec 5, which the 00 format shows as
            // 02:05.
            min = Mathf.FloorToInt(FuelTimer.gameTime / 60);
            sec = Mathf.FloorToInt(FuelTimer.gameTime % 60);
            PlayerPrefs.SetFloat("GameTime", FuelTimer.gameTime);
     
        if (isOpen)
        {
            // ValuesArray needs eleven entries, filled in this fixed order from index 0 to 10.
            ValuesArray[0].text = PlayerPrefs.GetInt("nearMiss").ToString();
            ValuesArray[1].text = PlayerPrefs.GetInt("OnAir").ToString();
            ValuesArray[2].text = min.ToString("00") + ":"+ sec.ToString("00");
            ValuesArray[3].text = PlayerPrefs.GetInt("MonsterCarDestroyed").ToString();
            ValuesArray[4].text = PlayerPrefs.GetInt("tankCarDestroyed").ToString();
            ValuesArray[5].text = PlayerPrefs.GetInt("FireTruckCarDestroyed").ToString();
            ValuesArray[6].text = PlayerPrefs.GetInt("planeCarDestroyed").ToString();
            ValuesArray[7].text = PlayerPrefs.GetInt("UFOCarDestroyed").ToString();
            ValuesArray[8].text = PlayerPrefs.GetInt("jumps").ToString();
            ValuesArray[9].text = PlayerPrefs.GetInt("CoinsSpent").ToString();
            ValuesArray[10].text = PlayerPrefs.GetInt("totalTimesPlayed").ToString();
        }
    }
}
