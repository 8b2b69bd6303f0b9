/*
 * Drives the pre-race screen: a booster shop first, then a choice between swipe and on-screen
 * button controls that starts the run. Start resets the static flags and the UI on every scene
 * load, because static fields keep their values across scene loads. Each Buy method either charges
 * diamonds or cash, saves the new balance to PlayerPrefs and sets a flag on StartingManager or
 * ActivatePlayerCar, or, when videoOption is true, grants the same booster free and clears
 * videoOption. Swipe or TouchButtons then set isGameStarted, which stops Update from toggling the
 * reward-video buttons.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartingManager : MonoBehaviour
{
    public GameObject boosters;
    public GameObject controls;
    public static bool isCoinsPurchased;
    public static bool isTimerPurchased = false;
    public static bool isTruckPurchased;
    public static bool isGameStarted;
    public static bool isSwipeActivated;
    public static bool isTouchActivated;
    public float boosterTimer;
    /// <summary>
    /// Buy buttons and their labels share one index per booster: coins 0, magnet 1, truck 2, shield
    /// 3, timer 4, turbo 5.
    /// </summary>
    public GameObject[] buyButtons;
    public Text[] buyText;
    public GameObject notEnoughCash;
    public GameObject gamePlayCanvas;
    public GameObject gamePlayControlls;
    /// <summary>
    /// Set true by any successful purchase or free grant. Start clears it.
    /// </summary>
    public static bool startBoosters;
    /// <summary>
    /// The purchased markers and their fireworks use a different order from buyButtons: truck 0,
    /// timer 1, coins 2, shield 3, turbo 4, magnet 5. Both arrays need six entries.
    /// </summary>
    public GameObject[] itemPurchased;
    public GameObject[] itemPurchasedFireWork;
    public AudioSource buttonSound;
    public AudioSource[] startSound;
    public GameObject videoButton;
    /// <summary>
    /// When true, the next Buy call grants its booster without charge and clears this flag. Nothing
    /// in this class sets it true.
    /// </summary>
    public static bool videoOption;
    public static bool BuyStartingBooster;
	public GameObject[] rewardVideoButton;
    // Use this for initialization
    void Start()
    {
        // Statics are reset here because they outlive the scene. Without this reset, a booster
        // bought for one run would carry into the next.
        isTimerPurchased = false;
        isCoinsPurchased = false;
        videoButton.SetActive(true);
        BuyStartingBooster = false;
        itemPurchasedFireWork[0].SetActive(false);
        itemPurchasedFireWork[1].SetActive(false);
        itemPurchasedFireWork[2].SetActive(false);
        itemPurchasedFireWork[3].SetActive(false);
        itemPurchasedFireWork[4].SetActive(false);
        itemPurchasedFireWork[5].SetActive(false);

        videoOption = false;

        itemPurchased[0].SetActive(false);
        itemPurchased[1].SetActive(false);
        itemPurchased[2].SetActive(false);
        itemPurchased[3].SetActive(false);
        itemPurchased[4].SetActive(false);
        itemPurchased[5].SetActive(false);

        ActivatePlayerCar.isMagnetEnabled = false;
        ActivatePlayerCar.isShieldEnabled = false;
        ActivatePlayerCar.isBoosterEnabled = false;
        
        isTruckPurchased = false;
        isGameStarted = false;
        notEnoughCash.SetActive(false);
        controls.SetActive(false);
        gamePlayControlls.SetActive(false);
        boosters.SetActive(true);
        gamePlayCanvas.SetActive(false);
        isSwipeActivated = false;
        isTouchActivated = false;
        startBoosters = false;
		// The loop bound is Length-1, so an empty array runs no iterations.
		for(int i= 0; i <= rewardVideoButton.Length-1;i++)
		{
			rewardVideoButton[i].SetActive(false);
		}
        // The banner calls go through the AdsManager singleton, which must already be available
        // when this Start runs.
        AdsManager.Instance.HideBanner_native();
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowBannerAtBottom();
		
	
		
    }
    public void BuyCoins()
    {

        // The paid and free paths are separate ifs rather than if/else. The paid branch never sets
        // videoOption to true, so at most one of them runs per call; the same holds in every Buy
        // method.
        if (videoOption == false)
        {
            // The coins booster costs one diamond, and the new balance is written to PlayerPrefs
            // at once.
            if (CarSelection.diamonds >= 1)
            {
                buttonSound.Play();
                CarSelection.diamonds -= 1;
                PlayerPrefs.SetInt("Diamonds", CarSelection.diamonds);
                isCoinsPurchased = true;
                buyButtons[0].SetActive(false);
                buyText[0].text = "Purchased";
                startBoosters = true;
                // Invoke looks the method up by its name string, so renaming FalseBuyCoin breaks
                // this timer. Twenty seconds later that method clears isCoinsPurchased.
                Invoke("FalseBuyCoin", 20);
                itemPurchased[2].SetActive(true);
                itemPurchasedFireWork[2].SetActive(true);

            }
            else
            {
                // On failure the diamonds are untouched and the buy button stays visible for
                // another try.
                notEnoughCash.SetActive(true);
                buyButtons[0].SetActive(true);
                isCoinsPurchased = false;
                buttonSound.Play();
            }
        }
        if(videoOption == true)

        {
            videoOption = false;
            buttonSound.Play();
            isCoinsPurchased = true;
            buyButtons[0].SetActive(false);
            buyText[0].text = "Purchased";
            startBoosters = true;
            Invoke("FalseBuyCoin", 20);
            itemPurchased[2].SetActive(true);
            itemPurchasedFireWork[2].SetActive(true);
        }
    }
    public void IAP()
    {
        // Loads build scene index 0 without blocking the current frame.
        SceneManager.LoadSceneAsync(0);
        
    }
    void FalseBuyCoin()
    {

        // Keeps startBoosters true while ending the coins booster.
        startBoosters = true;
        isCoinsPurchased = false;
    }
	  public void RewardedVideoBooster()
    {
        // BuyStartingBooster is set before the ad is requested. In this class it is reset only by
        // Start.
        BuyStartingBooster = true;

        AdsManager.Instance.ShowRewardedUnityAppLovin();
    }
    public void BuyMagnet()
    {
        buttonSound.Play();
        if (videoOption == false)
        {

            // The magnet costs two diamonds, and magnetCount is set to 1.
            if (CarSelection.diamonds >= 2)
            {
                CarSelection.diamonds -= 2;
                PlayerPrefs.SetInt("Diamonds", CarSelection.diamonds);
                ActivatePlayerCar.isMagnetEnabled = true;
                ActivatePlayerCar.magnetCount = 1;// for one time only
                buyButtons[1].SetActive(false);
                buyText[1].text = "Purchased";
                startBoosters = true;
                itemPurchasedFireWork[5].SetActive(true);
                itemPurchased[5].SetActive(true);
            }
            else
            {
                notEnoughCash.SetActive(true);
                ActivatePlayerCar.isMagnetEnabled = false;
                buyButtons[1].SetActive(true);
            }
        }
        if (videoOption == true)
        {
            videoOption = false;
            ActivatePlayerCar.isMagnetEnabled = true;
            ActivatePlayerCar.magnetCount = 1;// for one time only
            buyButtons[1].SetActive(false);
            buyText[1].text = "Purchased";
            startBoosters = true;
            itemPurchasedFireWork[5].SetActive(true);
            itemPurchased[5].SetActive(true);
        }
    }


    public void BuyTruck()
    {
        buttonSound.Play();
        if (videoOption == false)
        {
            // Boosters paid with cash also add their price to CoinsSpent, which the stats panel
            // reads. The diamond-paid boosters do not add to it.
            if (CarSelection.cash >= 500)
            {
                itemPurchased[0].SetActive(true);
                itemPurchasedFireWork[0].SetActive(true);
                CarSelection.cash -= 500;
                PlayerPrefs.SetInt("Cash", CarSelection.cash);
                CarSelection.CoinsSpent += 500;
                PlayerPrefs.SetInt("CoinsSpent", CarSelection.CoinsSpent);


                isTruckPurchased = true;
                buyButtons[2].SetActive(false);
                buyText[2].text = "Purchased";
                startBoosters = true;

            }
            else
            {
                notEnoughCash.SetActive(true);
                buyButtons[2].SetActive(true);
                isTruckPurchased = false;
            }
        }
        if (videoOption == true)
        {
            videoOption = false;
            itemPurchased[0].SetActive(true);
            itemPurchasedFireWork[0].SetActive(true);
            isTruckPurchased = true;
            buyButtons[2].SetActive(false);
            buyText[2].text = "Purchased";
            startBoosters = true;
        }
    }

    public void BuyShield()
    {
        buttonSound.Play();
        if (videoOption == false)
        {
            if (CarSelection.cash >= 300)
            {
                CarSelection.cash -= 300;
                PlayerPrefs.SetInt("Cash", CarSelection.cash);
                CarSelection.CoinsSpent += 300;
                PlayerPrefs.SetInt("CoinsSpent", CarSelection.CoinsSpent);
                ActivatePlayerCar.isShieldEnabled = true;
                ActivatePlayerCar.shieldCount = 1;
                buyButtons[3].SetActive(false);
                buyText[3].text = "Purchased";
                itemPurchasedFireWork[3].SetActive(true);
                itemPurchased[3].SetActive(true);
                startBoosters = true;
            }
            else
            {
                notEnoughCash.SetActive(true);
                buyButtons[3].SetActive(true);
                ActivatePlayerCar.isShieldEnabled = false;
            }
        }
        if(videoOption == true)
        {
            videoOption = false;
            ActivatePlayerCar.isShieldEnabled = true;
            ActivatePlayerCar.shieldCount = 1;
            buyButtons[3].SetActive(false);
            buyText[3].text = "Purchased";
            itemPurchasedFireWork[3].SetActive(true);
            itemPurchased[3].SetActive(true);
            startBoosters = true;
        }
    }

    public void BuyTimer()
    {
        buttonSound.Play();

        if (videoOption == false)
        {
            if (CarSelection.cash >= 600)
            {
                CarSelection.cash -= 600;
                PlayerPrefs.SetInt("Cash", CarSelection.cash);
                CarSelection.CoinsSpent += 600;
                PlayerPrefs.SetInt("CoinsSpent", CarSelection.CoinsSpent);
                isTimerPurchased = true;
                buyButtons[4].SetActive(false);
                buyText[4].text = "Purchased";
                itemPurchasedFireWork[1].SetActive(true);
                itemPurchased[1].SetActive(true);
                startBoosters = true;
            }
            else
            {
                videoOption = false;
                notEnoughCash.SetActive(true);
                buyButtons[4].SetActive(true);
                isTimerPurchased = false;
            }
        }
        if (videoOption == true)
        {
            videoOption = false;
            isTimerPurchased = true;
            buyButtons[4].SetActive(false);
            buyText[4].text = "Purchased";
            itemPurchasedFireWork[1].SetActive(true);
            itemPurchased[1].SetActive(true);
            startBoosters = true;
        }
    }
    /// <summary>
    /// Moves from the booster panel to the control choice and hides the button object passed in.
    /// </summary>
    public void Next(GameObject btn)
    {
        buttonSound.Play();
        notEnoughCash.SetActive(false);
        controls.SetActive(true);
        boosters.SetActive(false);
        btn.SetActive(false);
        AdsManager.Instance.ShowBannerAtBottom();
    }
    public void NotEnoughCashsss()
    {
        notEnoughCash.SetActive(false);
    }
	public void BuyTurbo()
    {
        buttonSound.Play();

        if (videoOption == false)
        {
            if (CarSelection.cash >= 250)
            {
                CarSelection.cash -= 250;
                PlayerPrefs.SetInt("Cash", CarSelection.cash);
                CarSelection.CoinsSpent += 250;
                PlayerPrefs.SetInt("CoinsSpent", CarSelection.CoinsSpent);
                // Buying turbo clears isShieldEnabled, even if a shield was bought earlier in the
                // same shop visit.
                ActivatePlayerCar.isShieldEnabled = false;
                ActivatePlayerCar.isBoosterEnabled = true;
                buyButtons[5].SetActive(false);
                startBoosters = true;
                itemPurchasedFireWork[4].SetActive(true);
                itemPurchased[4].SetActive(true);

                buyText[5].text = "Purchased";
                // The turbo sets boostersCount to 3, whereas magnet and shield set their counts to
                // 1.
                ActivatePlayerCar.boostersCount = 3;
            }
            else
            {
                notEnoughCash.SetActive(true);
                ActivatePlayerCar.isBoosterEnabled = false;
                buyButtons[5].SetActive(true);
            }
        }
        if(videoOption == true)
        {
            ActivatePlayerCar.isShieldEnabled = false;
            videoOption = false;
            ActivatePlayerCar.isBoosterEnabled = true;
            buyButtons[5].SetActive(false);
            startBoosters = true;
            itemPurchasedFireWork[4].SetActive(true);
            itemPurchased[4].SetActive(true);
            buyText[5].text = "Purchased";
            ActivatePlayerCar.boostersCount = 3;
        }
    }
    void PlayStartSound()
    {
        // The int overload of Random.Range excludes its maximum, so this picks 0, 1 or 2, and
        // startSound needs at least three entries.
        startSound[Random.Range(0, 3)].Play();
    }
    public void Swipe()
    {
        // Swipe mode hides gamePlayControlls, unlike TouchButtons, and plays the start sound after
        // 0.2 seconds instead of 1.
        isSwipeActivated = true;
        gamePlayCanvas.SetActive(true);
        isTouchActivated = false;
        gamePlayControlls.SetActive(false);
        controls.SetActive(false);
        buttonSound.Play();
        boosters.SetActive(false);
        isGameStarted = true;
        Invoke("PlayStartSound", 0.2f);
    }
    public void TouchButtons()
    {

        isSwipeActivated = false;
        isTouchActivated = true;
        gamePlayCanvas.SetActive(true);
        buttonSound.Play();
        gamePlayControlls.SetActive(true);
        controls.SetActive(false);
        boosters.SetActive(false);
        Invoke("PlayStartSound", 1f);
        isGameStarted = true;
        AdsManager.Instance.ShowBannerAtBottom();
    }
    // Update is called once per frame
    void Update()
    {
        // This runs only before the race starts. While videoOption is true, the video button is
        // made non-interactable and every reward button is shown; once videoOption is false, the
        // reward buttons are hidden again.
        if (!isGameStarted)
        {
            if (videoOption)
            {
                videoButton.GetComponent<Button>().interactable = false;
                for(int i =0 ; i <= rewardVideoButton.Length-1;i++)
				{
					rewardVideoButton[i].SetActive(true);
				}
               
            }
            if (!videoOption)
            {
				for(int i =0 ; i <= rewardVideoButton.Length-1;i++)
				{
					rewardVideoButton[i].SetActive(false);
				}
                
            }
        }
    }
}
