/*
 * Drives the menu flow between the main menu, the garage and the environment picker by turning
 * panel objects on and off. The four environment buttons store a choice from 1 to 4 in the static
 * environmentNumber, and Update redraws the selectTxt labels each frame so that only the chosen
 * entry reads "Selected". Start hides the garage unless the PlayerPrefs key "IsNextClicked" is
 * nonzero.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnvironmentSelection : MonoBehaviour
{
    public GameObject mainmenu;
    public GameObject garage, garageCanvas, environment, players;
    public GameObject specialCars, specialCarsCanvas;
    /// <summary>
    /// Values are 1 Beach, 2 City, 3 HighWay and 4 Desert. Start resets it to 1, and being static
    /// it is held by the class rather than by this object.
    /// </summary>
    public static int environmentNumber;
    /// <summary>
    /// Needs at least four entries; the entry at environmentNumber minus 1 gets "Selected".
    /// </summary>
    public Text[] selectTxt;
    public AudioSource buttonSound;

    void Start()
    {
        // GetInt returns 0 when the key is absent, so the garage is also hidden when the key was
        // never stored.
        if(PlayerPrefs.GetInt("IsNextClicked")==0)
        {
            garage.SetActive(false);
            garageCanvas.SetActive(false);
        }
        players.SetActive(false);
        environmentNumber = 1;
        specialCarsCanvas.SetActive(false);
        specialCars.SetActive(false);
    }

    public void Play()
    {
        buttonSound.Play();
        garage.SetActive(true);
        garageCanvas.SetActive(true);
        mainmenu.SetActive(false);
        players.SetActive(true);
        environment.SetActive(false);
    }

    public void Beach()
    {
        buttonSound.Play();
        environmentNumber = 1;
    }

    public void City()
    {
        buttonSound.Play();
        environmentNumber = 2;
    }

    public void HighWay()
    {
        buttonSound.Play();
        environmentNumber = 3;
    }

    public void Desert()
    {
        buttonSound.Play();
        environmentNumber = 4;
    }

    public void Back()
    {
        buttonSound.Play();
        garage.SetActive(false);
        garageCanvas.SetActive(false);
        mainmenu.SetActive(true);
        // Back also turns off the object this script sits on, not just the other panels.
        gameObject.SetActive(false);
        players.SetActive(false);
        environment.SetActive(false);
    }

    void Update()
    {
        // Runs every frame; a value outside 1 to 4 leaves the labels as they were.
        if (environmentNumber == 1)
        {
            selectTxt[0].text = "Selected";
            selectTxt[1].text = "Select";
            selectTxt[2].text = "Select";
            selectTxt[3].text = "Select";
        }

        if (environmentNumber == 2)
        {
            selectTxt[0].text = "Select";
            selectTxt[1].text = "Selected";
            selectTxt[2].text = "Select";
            selectTxt[3].text = "Select";
        }

        if (environmentNumber == 3)
        {
            selectTxt[0].text = "Select";
            selectTxt[1].text = "Select";
            selectTxt[2].text = "Selected";
            selectTxt[3].text = "Select";
        }
        if (environmentNumber == 4)
        {
            selectTxt[0].text = "Select";
            selectTxt[1].text = "Select";
            selectTxt[2].text = "Select";
            selectTxt[3].text = "Selected";
        }
    }
}
