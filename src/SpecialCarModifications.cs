/*
 * Runs the duration upgrade shop for the special car chosen in CarSelection.specialCarNumber. Each
 * car's level, from 0 to 10, is stored in PlayerPrefs under keys suffixed with that number, so
 * every car keeps its own level. Start creates the level key with 0 when it is absent. Shield,
 * called from a button, charges CarSelection.cash, saves the new cash and level, and opens the
 * achievement panel with fireworks. Update rereads the saved level every frame and redraws the
 * price label and one progress image per level, so the screen follows the stored value rather than
 * the field.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialCarModifications : MonoBehaviour
{
    /// <summary>
    /// Working copy of the level. Shield and Update overwrite it from PlayerPrefs before each use,
    /// so the stored value is what counts.
    /// </summary>
    private int upgradeCount;
    /// <summary>
    /// Cost of buying the next level, indexed by the current level. Update indexes it with the
    /// saved level every frame while that level is below 10.
    /// </summary>
    public int[] price;
    public Text priceText;
    public GameObject  notenoght;
       
    /// <summary>
    /// Ten progress images in order. Update shows the first N of them for level N, so the array
    /// needs at least ten entries.
    /// </summary>
    public GameObject[] UpdarationImagesSpecialCars;
    public	AudioSource buttonSound;
	public AudioSource buttonSound1;
	public Text unLockText;
	public Text unLockMainText;
	public GameObject fireWork;
	public GameObject achievementUnlockedPanal;
	public Animator animss;
	
	
	
	
   
    // Use this for initialization
    void Start ()
	{

        // Only the specialCarUpgrations key is seeded here. The NumberUpgradation key that Shield
        // and Update read is left alone, and PlayerPrefs.GetInt returns 0 for it while it is
        // absent.
        if (!PlayerPrefs.HasKey("specialCarUpgrations" + CarSelection.specialCarNumber))
		{
            upgradeCount = 0;
            PlayerPrefs.SetInt("specialCarUpgrations" + CarSelection.specialCarNumber, upgradeCount);
        }
        else if (PlayerPrefs.HasKey("specialCarUpgrations" + CarSelection.specialCarNumber))
        {
            upgradeCount = PlayerPrefs.GetInt("specialCarUpgrations" + CarSelection.specialCarNumber);

        }
	}
   
    public void Shield()
    {
        // The level-10 cap is checked on the specialCarUpgrations key, but the price level below
        // is read from NumberUpgradation. A purchase writes both keys with the same value, which
        // keeps them equal.
        if(PlayerPrefs.GetInt("specialCarUpgrations" + CarSelection.specialCarNumber) != 10)
        { 
            buttonSound.Play();
            // For example, at saved level 3 with price[3] set to 400 and 1000 cash, a purchase
            // leaves 600 cash and level 4, and the label shows price[4].
            upgradeCount = PlayerPrefs.GetInt("NumberUpgradation" + CarSelection.specialCarNumber);
            // price needs an entry for each level 0 to 9. After the tenth purchase no next price is
            // read; the label turns to " Maxed " below.
            if (CarSelection.cash >= price[upgradeCount])
            {
                // Cash is deducted and saved before the level rises.
                CarSelection.cash -= price[upgradeCount];
               
                PlayerPrefs.SetInt("Cash", CarSelection.cash);
                upgradeCount++;
                // A purchase that reaches 10 skips the price lookup. The check after this block
                // then shows Maxed in the same call.
                if (upgradeCount < 10)
                {
                    priceText.text = price[upgradeCount].ToString();
                }
                // Both keys are written, so the cap check above and the level read by Update both
                // see the new level from the next frame on.
                PlayerPrefs.SetInt("specialCarUpgrations" + CarSelection.specialCarNumber, upgradeCount);
                PlayerPrefs.SetInt("NumberUpgradation" + CarSelection.specialCarNumber, upgradeCount);
                // ClosedUnlocked is switched off before the panel is activated, and Unlocked is
                // set only after the panel's texts are filled.
                animss.SetBool("ClosedUnlocked", false);
                achievementUnlockedPanal.SetActive(true);
                unLockText.text = " Duration Increased ".ToString();
                unLockMainText.text = " You have Upgraded the Special Car Duration in the Game, It'll help you to Last Long. Share it with your Friends and Enjoy.!".ToString();
                animss.SetBool("Unlocked", true);
                fireWork.SetActive(true);

            }
            else if (CarSelection.cash < price[upgradeCount])
            {
                // On a failed purchase nothing is saved. Only the second sound and the
                // not-enough-cash object respond.
                buttonSound1.Play();
                notenoght.SetActive(true);
                
            }
        }
        // This check runs after the purchase branch, so it catches both a car already at 10 on
        // entry and one that reached 10 during this call. In either case the label reads Maxed and
        // the second sound plays.
        if(PlayerPrefs.GetInt("specialCarUpgrations" + CarSelection.specialCarNumber) == 10)
        {
            priceText.text = " Maxed ".ToString();
            buttonSound1.Play();
            
        }
    }

    // Update is called once per frame
    void Update ()
	{
		// Reads the NumberUpgradation key, the same key Shield raises, so a purchase shows on the
		// next frame.
		upgradeCount = PlayerPrefs.GetInt("NumberUpgradation" + CarSelection.specialCarNumber);

        if (upgradeCount == 10)
        {
            priceText.text = " Maxed ".ToString();
        }
        else
        {
            // Shows the cost of the next level. Shield also sets this label, but this per-frame
            // assignment replaces it on the following frame.
            priceText.text = price[upgradeCount].ToString();
        }


        // The branches below draw a filled bar: level N turns on images 0 to N-1 and turns off the
        // rest. Level 3, for example, shows images 0, 1 and 2 and hides 3 to 9. A level outside 0
        // to 10 matches no branch and leaves the images as they were.
        if (upgradeCount == 0)
        {
            UpdarationImagesSpecialCars[0].SetActive(false);
            UpdarationImagesSpecialCars[1].SetActive(false);
            UpdarationImagesSpecialCars[2].SetActive(false);
            UpdarationImagesSpecialCars[3].SetActive(false);
            UpdarationImagesSpecialCars[4].SetActive(false);
            UpdarationImagesSpecialCars[5].SetActive(false);
            UpdarationImagesSpecialCars[6].SetActive(false);
            UpdarationImagesSpecialCars[7].SetActive(false);
            UpdarationImagesSpecialCars[8].SetActive(false);
            UpdarationImagesSpecialCars[9].SetActive(false);

        }
        if (upgradeCount == 1)
        {
            UpdarationImagesSpecialCars[0].SetActive(true);
            UpdarationImagesSpecialCars[1].SetActive(false);
            UpdarationImagesSpecialCars[2].SetActive(false);
            UpdarationImagesSpecialCars[3].SetActive(false);
            UpdarationImagesSpecialCars[4].SetActive(false);
            UpdarationImagesSpecialCars[5].SetActive(false);
            UpdarationImagesSpecialCars[6].SetActive(false);
            UpdarationImagesSpecialCars[7].SetActive(false);
            UpdarationImagesSpecialCars[8].SetActive(false);
            UpdarationImagesSpecialCars[9].SetActive(false);

        }
        if (upgradeCount == 2)
        {
            UpdarationImagesSpecialCars[0].SetActive(true);
            UpdarationImagesSpecialCars[1].SetActive(true);
            UpdarationImagesSpecialCars[2].SetActive(false);
            UpdarationImagesSpecialCars[3].SetActive(false);
            UpdarationImagesSpecialCars[4].SetActive(false);
            UpdarationImagesSpecialCars[5].SetActive(false);
            UpdarationImagesSpecialCars[6].SetActive(false);
            UpdarationImagesSpecialCars[7].SetActive(false);
            UpdarationImagesSpecialCars[8].SetActive(false);
            UpdarationImagesSpecialCars[9].SetActive(false);

        }
        if (upgradeCount == 3)
        {
            UpdarationImagesSpecialCars[0].SetActive(true);
            UpdarationImagesSpecialCars[1].SetActive(true);
            UpdarationImagesSpecialCars[2].SetActive(true);
            UpdarationImagesSpecialCars[3].SetActive(false);
            UpdarationImagesSpecialCars[4].SetActive(false);
            UpdarationImagesSpecialCars[5].SetActive(false);
            UpdarationImagesSpecialCars[6].SetActive(false);
            UpdarationImagesSpecialCars[7].SetActive(false);
            UpdarationImagesSpecialCars[8].SetActive(false);
            UpdarationImagesSpecialCars[9].SetActive(false);

        }
        if (upgradeCount == 4)
        {
            UpdarationImagesSpecialCars[0].SetActive(true);
            UpdarationImagesSpecialCars[1].SetActive(true);
            UpdarationImagesSpecialCars[2].SetActive(true);
            UpdarationImagesSpecialCars[3].SetActive(true);
            UpdarationImagesSpecialCars[4].SetActive(false);
            UpdarationImagesSpecialCars[5].SetActive(false);
            UpdarationImagesSpecialCars[6].SetActive(false);
            UpdarationImagesSpecialCars[7].SetActive(false);
            UpdarationImagesSpecialCars[8].SetActive(false);
            UpdarationImagesSpecialCars[9].SetActive(false);

        }
        if (upgradeCount == 5)
        {
            UpdarationImagesSpecialCars[0].SetActive(true);
            UpdarationImagesSpecialCars[1].SetActive(true);
            UpdarationImagesSpecialCars[2].SetActive(true);
            UpdarationImagesSpecialCars[3].SetActive(true);
            UpdarationImagesSpecialCars[4].SetActive(true);
            UpdarationImagesSpecialCars[5].SetActive(false);
            UpdarationImagesSpecialCars[6].SetActive(false);
            UpdarationImagesSpecialCars[7].SetActive(false);
            UpdarationImagesSpecialCars[8].SetActive(false);
            UpdarationImagesSpecialCars[9].SetActive(false);

        }
        if (upgradeCount == 6)
        {
            UpdarationImagesSpecialCars[0].SetActive(true);
            UpdarationImagesSpecialCars[1].SetActive(true);
            UpdarationImagesSpecialCars[2].SetActive(true);
            UpdarationImagesSpecialCars[3].SetActive(true);
            UpdarationImagesSpecialCars[4].SetActive(true);
            UpdarationImagesSpecialCars[5].SetActive(true);
            UpdarationImagesSpecialCars[6].SetActive(false);
            UpdarationImagesSpecialCars[7].SetActive(false);
            UpdarationImagesSpecialCars[8].SetActive(false);
            UpdarationImagesSpecialCars[9].SetActive(false);

        }
        if (upgradeCount == 7)
        {
            UpdarationImagesSpecialCars[0].SetActive(true);
            UpdarationImagesSpecialCars[1].SetActive(true);
            UpdarationImagesSpecialCars[2].SetActive(true);
            UpdarationImagesSpecialCars[3].SetActive(true);
            UpdarationImagesSpecialCars[4].SetActive(true);
            UpdarationImagesSpecialCars[5].SetActive(true);
            UpdarationImagesSpecialCars[6].SetActive(true);
            UpdarationImagesSpecialCars[7].SetActive(false);
            UpdarationImagesSpecialCars[8].SetActive(false);
            UpdarationImagesSpecialCars[9].SetActive(false);

        }
        if (upgradeCount == 8)
        {
            UpdarationImagesSpecialCars[0].SetActive(true);
            UpdarationImagesSpecialCars[1].SetActive(true);
            UpdarationImagesSpecialCars[2].SetActive(true);
            UpdarationImagesSpecialCars[3].SetActive(true);
            UpdarationImagesSpecialCars[4].SetActive(true);
            UpdarationImagesSpecialCars[5].SetActive(true);
            UpdarationImagesSpecialCars[6].SetActive(true);
            UpdarationImagesSpecialCars[7].SetActive(true);
            UpdarationImagesSpecialCars[8].SetActive(false);
            UpdarationImagesSpecialCars[9].SetActive(false);

        }
        if (upgradeCount == 9)
        {
            UpdarationImagesSpecialCars[0].SetActive(true);
            UpdarationImagesSpecialCars[1].SetActive(true);
            UpdarationImagesSpecialCars[2].SetActive(true);
            UpdarationImagesSpecialCars[3].SetActive(true);
            UpdarationImagesSpecialCars[4].SetActive(true);
            UpdarationImagesSpecialCars[5].SetActive(true);
            UpdarationImagesSpecialCars[6].SetActive(true);
            UpdarationImagesSpecialCars[7].SetActive(true);
            UpdarationImagesSpecialCars[8].SetActive(true);
            UpdarationImagesSpecialCars[9].SetActive(false);

        }
        // Only level 10 turns on all ten images, which matches the Maxed label set above.
        if (upgradeCount == 10)
        {
            UpdarationImagesSpecialCars[0].SetActive(true);
            UpdarationImagesSpecialCars[1].SetActive(true);
            UpdarationImagesSpecialCars[2].SetActive(true);
            UpdarationImagesSpecialCars[3].SetActive(true);
            UpdarationImagesSpecialCars[4].SetActive(true);
            UpdarationImagesSpecialCars[5].SetActive(true);
            UpdarationImagesSpecialCars[6].SetActive(true);
            UpdarationImagesSpecialCars[7].SetActive(true);
            UpdarationImagesSpecialCars[8].SetActive(true);
            UpdarationImagesSpecialCars[9].SetActive(true);

        }
    }


}
