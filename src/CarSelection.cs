/*
 * Runs the garage and special-car screens of a car game. Start loads or seeds money, progress and
 * selection from PlayerPrefs. Button handlers spend cash or diamonds on unlocks and write the
 * result straight to keys such as CarNUnlock or SpecialCarNUnlocked, and the per-frame view logic
 * reads those same keys back, so the stored key, not the in-memory bools, decides what the player
 * owns after a restart. Browsing uses two static counters: carcounter (0 to 15) for ordinary cars
 * and specialCarNumber (1 to 5) for special cars. Play spends one energy point and loads scene 2
 * after a six-second delay; back returns to the menu objects.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Garage screen controller. Update() rebuilds every visible part of the garage and special-car
/// screens each frame from carcounter, specialCarNumber and PlayerPrefs, so a button handler only
/// needs to change a number or a stored key.
/// </summary>
public class CarSelection : MonoBehaviour
{
    /// <summary>
    /// Model objects for the sixteen garage cars. Update shows exactly one of them: carcounter k
    /// activates car(k+1), so carcounter 0 shows car1 and carcounter 15 shows car16, and every
    /// other model is deactivated in the same frame.
    /// </summary>
    public GameObject car1, car2, car3, car4, car5, car6,car7, car8, car9, car10, car11, car12,car13, car14,car15, car16;
    /// <summary>
    /// Never assigned.
    /// </summary>
    public static CarSelection instance;
    /// <summary>
    /// carcounter is the index of the car being viewed, 0 to 15 once Update has clamped it. Start
    /// loads it from the SelectedCar key, Previous and Next step it by one, and carcounterDra sets
    /// it directly. Because it is static, the value is shared by all instances and reachable from
    /// other classes.
    /// </summary>
    [Space]
    public static int carcounter = 0;
	/// <summary>
	/// Shown whenever the viewed car is owned. For a locked car, Update hides it and shows that
	/// car's carNPlay object instead. Car1 (carcounter 0) has no unlock key, so this button is
	/// always shown there.
	/// </summary>
	public GameObject car1Button;
	/// <summary>
	/// One object per buyable car, car2 to car16. Each frame Update turns off every one except the
	/// viewed car's, and that one is on only while the car's unlock key is missing, so at most one
	/// is visible.
	/// </summary>
	[Space]
	public GameObject car2Play,car3Play,car4Play,car5Play,car6Play,car7Play,car8Play,car9Play,car10Play,car11Play,car12Play,car13Play,car14Play,car15Play, car16Play;
    //bools
    [Space]
    public bool car2Unlock, car3Unlock, car4Unlock, car5Unlock, car6Unlock, car7Unlock, car8Unlock, car9Unlock, car10Unlock, car11Unlock, car12Unlock, car13Unlock, car14Unlock, car15Unlock, car16Unlock;
    // Vehicle Prices
    [Space]
    public int car2Price, car3Price, car4Price, car5Price, car6Price, car7Price, car8Price, car9Price, car10Price, car11Price, car12Price, car13Price, car14Price, car15Price, car16Price;
    /// <summary>
    /// Shared money values. cash and diamonds are re-read from the Cash and Diamonds keys every
    /// Update, so any code that changes them must save the new value to PlayerPrefs or it is
    /// overwritten on the next frame. CoinsSpent is a running total of cash spent on purchases,
    /// saved under the CoinsSpent key.
    /// </summary>
    public static int cash, CoinsSpent, diamonds;
    /// <summary>
    /// Labels for cash and diamonds. Start fills them once and Update rewrites them every frame
    /// from the stored keys.
    /// </summary>
    public Text cashtext, Diamondtext;
    /// <summary>
    /// notenoughCash is the failure panel opened by every purchase handler when its condition
    /// fails, and it is closed by notEnogh. For cars 3 to 16 and the four special cars it also
    /// opens when the car is already owned or the Experience level is too low, because those checks
    /// share one condition. cardetails1 is switched on by Start and by every car branch of Update.
    /// </summary>
    [Space]
    public GameObject cardetails1, notenoughCash;
	/// <summary>
	/// Filled every frame by LastCar from the key SelectedCar followed by carcounter. It is
	/// declared as a float although the key holds an int.
	/// </summary>
	public float DummyCarNo;
    [Space]
    public GameObject Menu, Garage, GarageWorldSpace, Players;
    /// <summary>
    /// Environment label. For an owned car, Update writes the name for
    /// EnvironmentSelection.environmentNumber 1 to 4; for a locked car it writes a single space.
    /// Any other environment number leaves the text unchanged.
    /// </summary>
    [Space]
    public Text envName;
    /// <summary>
    /// Modification controls. Update shows them only while an owned car is in view.
    /// </summary>
    [Space]
    public GameObject  ModificationButtons;
    
    /// <summary>
    /// Display name of the viewed car, written by the matching carcounter branch in Update.
    /// </summary>
    [Space]
    public Text VehicleName;
    /// <summary>
    /// Garage arrows. Update sets them only at carcounter 0, 1, 14 and 15: index 0 hides left,
    /// index 15 hides right, and 1 and 14 show both. The branches for 2 to 13 leave them in
    /// whatever state they were last given.
    /// </summary>
    public GameObject leftButton, rightButton;
    /// <summary>
    /// Diamond prices for ordinary cars, where index n is the price of car n+2 as used by
    /// CarsDiamondPurchase. For example, index 0 prices car2 and index 3 prices car5.
    /// </summary>
    [Space]
    public int[] diamondCarPrice;
	/// <summary>
	/// Special-car models and their canvas. SpecialCars turns them on; Start and BackSpecialCars
	/// turn them off.
	/// </summary>
	public GameObject specialCars;
	public GameObject specialCarsCanvas;
	/// <summary>
	/// Prices for the four special cars, in the order tank, fire truck, plane, UFO (indices 0 to
	/// 3). The SpecialCar...ButtonClicked handlers compare and deduct these from cash, while
	/// SpecialCarsDiamondPurchase deducts the same values from diamonds.
	/// </summary>
	[Space]
	public int[] specialCarsDiamondCarPrice;
	/// <summary>
	/// Four unlock buttons, where entry i belongs to special car i+1. Update shows entry i only
	/// while specialCarNumber is i+2 and that car is not yet unlocked; on page 1 all four are off.
	/// </summary>
	public GameObject[] SpecialCarsUnlockbuttons;
	public GameObject specialCarDetails;
	public GameObject SpecialCarsPlayButton;
	/// <summary>
	/// Special-car page, 1 to 5 once Update has clamped it. Page 1 is BigFoot and always playable;
	/// pages 2 to 5 are tank, fire truck, plane and UFO, each gated by the key
	/// SpecialCar(n-1)Unlocked. SpecialCars and BackSpecialCars set it to 0 so that the next frame
	/// clamps it to 1.
	/// </summary>
	public static int specialCarNumber;
	public GameObject SpecialCarsleftButton, SpecialCarsrightButton;
	/// <summary>
	/// Receives the _left and _right triggers from SpecialCarPrevious and SpecialCarNext.
	/// </summary>
	public Animator anim; 
	public GameObject modificationButton ;
	/// <summary>
	/// Description and name of the current special car, rewritten every frame by Update from
	/// specialCarNumber.
	/// </summary>
	public Text SpecialCarDetails,SpecicalCarName;

    /// <summary>
    /// Texts of the unlock celebration panel. Every successful purchase writes its own message here
    /// before opening achievementUnlockedPanal.
    /// </summary>
    [Space]
    public Text unLockText;
    public Text unLockMainText;
    public GameObject fireWork;
    /// <summary>
    /// Celebration panel. Each successful purchase opens it together with fireWork and the Unlocked
    /// bool; CloseUnlockedCars closes it.
    /// </summary>
    public GameObject achievementUnlockedPanal;
    /// <summary>
    /// Animator for the unlock panel, driven by the Unlocked and ClosedUnlocked bools. Purchases
    /// set Unlocked true and ClosedUnlocked false, CloseUnlockedCars does the reverse, and Start
    /// clears both.
    /// </summary>
    public Animator animss;
    /// <summary>
    /// Slide animator for the special-car page, driven by NextAnim and NormalAnim through the arrow
    /// handlers and the Invoke chain below them.
    /// </summary>
    public Animator SpecialCarsAnim;
    /// <summary>
    /// buttonSound plays for ordinary clicks and for most failed purchases. buttonSound1 plays only
    /// when a purchase succeeds.
    /// </summary>
    public AudioSource  buttonSound,buttonSound1;
	/// <summary>
	/// Four special-car sound objects. Update keeps only Sounds[n-2] active on special page n (2 to
	/// 5) and all four off on page 1. Other methods switch them off, but the next Update sets them
	/// again from specialCarNumber.
	/// </summary>
	public  GameObject[] Sounds;

    /// <summary>
    /// refillEnergy is opened by Play when no energy is left, and HideRefil closes it. Nothing in
    /// this class opens refillDiamonds; it is only closed, by Start and HideDiamond.
    /// </summary>
    public GameObject refillEnergy,refillDiamonds;

	/// <summary>
	/// Loading overlay. Play shows it for the six seconds before LoadLevel runs.
	/// </summary>
	public GameObject loading;
    /// <summary>
    /// Closes most panels and then loads or seeds each saved value. For each key, the first run
    /// writes a default (cash 1000, diamonds 10, CoinsSpent 0, times played 0), and later runs read
    /// the stored value back. Prices and unlock bools are then reset in code, so after a restart
    /// ownership comes only from the CarNUnlock keys that Update reads.
    /// </summary>
    void Start()
    {
		// The loading overlay, the four special-car sounds and both refill panels start hidden.
		// Update re-enables a sound only when specialCarNumber is above 1, and Start sets it to 1
		// below.
		loading.SetActive (false);
		Sounds [0].SetActive (false);
		Sounds [1].SetActive (false);
		refillDiamonds.SetActive(false);
		Sounds [2].SetActive (false);
		refillEnergy.SetActive (false);
		Sounds [3].SetActive (false);
		
        achievementUnlockedPanal.SetActive (false);
        fireWork.SetActive(false);
		// CarCounter is seeded or read here, but carcounter is reassigned from SelectedCar a few
		// lines below, so the SelectedCar value is the one that stays.
		if (!PlayerPrefs.HasKey ("CarCounter")) {
			PlayerPrefs.SetInt ("CarCounter", 0);
		} else {
			carcounter = PlayerPrefs.GetInt ("CarCounter");
		}

		if (!PlayerPrefs.HasKey ("CoinsSpent")) {
			CoinsSpent = 0;
			PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
		} else {
			CoinsSpent = PlayerPrefs.GetInt ("CoinsSpent");
		}

        // Clears both unlock-panel bools so the celebration animation does not start with the
        // scene.
        animss.SetBool("ClosedUnlocked", false);
        animss.SetBool("Unlocked", false);

		// Same seed-or-load pattern for the play count kept in Stats. Play increments this count
		// and writes it back.
		if (!PlayerPrefs.HasKey ("totalTimesPlayed")) {
			Stats.timesPlayed = 0;		
			PlayerPrefs.SetInt ("totalTimesPlayed", Stats.timesPlayed);
		} else {
			Stats.timesPlayed = PlayerPrefs.GetInt ("totalTimesPlayed");
		}
		SpecialCarsAnim.SetBool ("NextAnim", false);
		SpecialCarsAnim.SetBool ("NormalAnim", false);

        // Restores the last owned car, because Update writes SelectedCar only while an unlocked
        // car is in view. With no key stored, GetInt returns 0, which is the always-owned first
        // car.
        carcounter = PlayerPrefs.GetInt("SelectedCar");
        notenoughCash.SetActive(false);
        // car3 is hidden here, but the first Update sets every car model from carcounter anyway.
        car3.SetActive(false);
		// A new player starts with 1000 cash. For example, car2 at 3000 then needs 2000 more.
		if (!PlayerPrefs.HasKey ("Cash")) {
			cash = 1000;
			PlayerPrefs.SetInt ("Cash", cash);
		} else {
			cash = PlayerPrefs.GetInt ("Cash");
		}

		// A new player starts with 10 diamonds.
		if (!PlayerPrefs.HasKey ("Diamonds")) {
			diamonds = 10;
			PlayerPrefs.SetInt ("Diamonds", diamonds);
		} else {
			diamonds = PlayerPrefs.GetInt ("Diamonds");
		}


        cashtext.text = cash.ToString();
        Diamondtext.text = diamonds.ToString();
        // All buy panels start hidden. The first Update shows the panel for the viewed car if that
        // car is locked.
        car2Play.SetActive(false);
        car3Play.SetActive(false);
        car4Play.SetActive(false);
        car5Play.SetActive(false);
        car6Play.SetActive(false); 
        car7Play.SetActive(false);
        car8Play.SetActive(false);
        car9Play.SetActive(false);
        car10Play.SetActive(false);
        car11Play.SetActive(false);
        car12Play.SetActive(false);
        car13Play.SetActive(false);
        car14Play.SetActive(false);
        car15Play.SetActive(false);
        car16Play.SetActive(false);

        car1Button.SetActive(true);
        // Prices are set in code and replace any inspector values. They rise from 3000 for car2 to
        // 25000 for cars 12 to 16, and the CarNButtonClicked handlers charge them in cash.
        car2Price = 3000;
        car3Price = 5000;
        car4Price = 6000;
        car5Price = 8000;
        car6Price = 10000;
        car7Price = 12000;
        car8Price = 14000;
        car9Price = 15000;
        car10Price = 18000;
        car11Price = 20000;
        car12Price = 25000;
        car13Price = 25000;
        car14Price = 25000;
        car15Price = 25000;
        car16Price = 25000;
        // The unlock bools are cleared on every start. Ownership is read back from the CarNUnlock
        // keys, where car N stores the value N.
        car2Unlock = false;
        car3Unlock = false;
        car4Unlock = false;
        car5Unlock = false;
        car6Unlock = false;
        car7Unlock = false;
        car8Unlock = false;
        car9Unlock = false;
        car10Unlock = false;
        car11Unlock = false;
        car12Unlock = false;
        car13Unlock = false;
        car14Unlock = false;
        car15Unlock = false;
        car16Unlock = false;

		cardetails1.SetActive (true);

		// The special-car screen starts closed, with its unlock buttons, play button and arrows
		// hidden. Update resets them on the next frame from specialCarNumber.
		specialCarsCanvas.SetActive (false);
		specialCars.SetActive (false);
		SpecialCarsUnlockbuttons [0].SetActive (false);
		SpecialCarsUnlockbuttons [1].SetActive (false);
		SpecialCarsUnlockbuttons [2].SetActive (false);
		SpecialCarsUnlockbuttons [3].SetActive (false);
		SpecialCarsPlayButton.SetActive (false);
		// Page 1 (BigFoot) is selected, so Update keeps all four special-car sounds off from the
		// first frame.
		specialCarNumber = 1;
		specialCarDetails.SetActive (true);
		SpecialCarsleftButton.SetActive (false);
		SpecialCarsrightButton.SetActive (false);
	
        
        // On the first run only the availableSlots key is written, as 1. On later runs the stored
        // value is copied into the static InstantiateTrafficCars.availableSlots. Special-car
        // purchases write the separate keys availableSlots1 to availableSlots4, not this one.
        if (!PlayerPrefs.HasKey("availableSlots"))
        {
            PlayerPrefs.SetInt("availableSlots", 1);
        }
        else
        {
            InstantiateTrafficCars.availableSlots = PlayerPrefs.GetInt("availableSlots");
        }
    }
    #region buyCars
	/// <summary>
	/// Closes the not-enough panel that the purchase handlers open, with a click sound.
	/// </summary>
	public void notEnogh(){
		buttonSound.Play ();
		notenoughCash.SetActive (false);
	}
	/// <summary>
	/// Buys ordinary car diamondNumber+2 with diamonds. For example, if diamondCarPrice[3] is 40
	/// and the player holds 50 diamonds, diamondNumber 3 leaves 10 diamonds, stores Car5Unlock = 5
	/// and shows "UnLocked Car 5". No Experience check is made and CoinsSpent is not changed. With
	/// too few diamonds, only the not-enough panel opens.
	/// </summary>
	public void CarsDiamondPurchase(int diamondNumber)
	{
		if (diamondCarPrice [diamondNumber] <= diamonds) {
			diamonds -= diamondCarPrice [diamondNumber];
			buttonSound1.Play ();
			PlayerPrefs.SetInt ("Diamonds", diamonds);
			// The key and value follow the same CarNUnlock = N rule that Update checks, so the car
			// counts as owned from the next frame.
			PlayerPrefs.SetInt ("Car" + (diamondNumber + 2) + "Unlock", diamondNumber + 2);
            achievementUnlockedPanal.SetActive(true);
            unLockText.text = " UnLocked Car " + (diamondNumber + 2).ToString();
			unLockMainText.text = " You have UnLocked a New Car. Share it with your Friends.".ToString();
			animss.SetBool ("ClosedUnlocked", false);
			animss.SetBool ("Unlocked", true);
			fireWork.SetActive (true);
		}
		else
		{
			notenoughCash.SetActive(true);
		}
	}

	/// <summary>
	/// Diamond path for special cars. diamondNumber 0 to 3 unlocks tank, fire truck, plane or UFO
	/// by writing SpecialCar(n+1)Unlocked = n+1 and availableSlots(n+1) = n+1, the same keys the
	/// cash handlers write. For example, diamondNumber 2 stores SpecialCar3Unlocked = 3, which
	/// Update checks on page 4.
	/// </summary>
	public void SpecialCarsDiamondPurchase(int diamondNumber)
	{
		if (specialCarsDiamondCarPrice [diamondNumber] <= diamonds) {
			diamonds -= specialCarsDiamondCarPrice [diamondNumber];
			buttonSound1.Play ();
			PlayerPrefs.SetInt ("Diamonds", diamonds);
			PlayerPrefs.SetInt ("SpecialCar" + (diamondNumber + 1) + "Unlocked", diamondNumber + 1);
			PlayerPrefs.SetInt ("availableSlots" + (diamondNumber + 1),  diamondNumber + 1);
            animss.SetBool ("ClosedUnlocked", false);
			achievementUnlockedPanal.SetActive(true);
			unLockText.text = " UnLocked Special Car ".ToString ();
			unLockMainText.text = " You have UnLocked a Special Car to Help you on the Way. Share it with your Friends and Enjoy.!".ToString();
			animss.SetBool ("Unlocked", true);
			fireWork.SetActive (true);
		} else {
			notenoughCash.SetActive(true);
		}
	}
    /// <summary>
    /// Cash purchase of car2 (carcounter 1). It needs cash of at least car2Price (3000) and
    /// Experience of at least 2. For example, cash 5000 with Experience 2 leaves cash 2000, adds
    /// 3000 to CoinsSpent and stores Car2Unlock = 2. Unlike the handlers for cars 3 to 16, a press
    /// on an owned car does nothing, and a failure opens the panel without the click sound.
    /// </summary>
    public void Car2ButtonClicked()
    {
        if (!car2Unlock && PlayerPrefs.GetInt("Car2Unlock") !=2 )
        {
            if (car2Price <= cash && PlayerPrefs.GetInt("Experience")>=2)
            {
                cash -= car2Price;
				CoinsSpent += car2Price;
				buttonSound1.Play ();
				// Cash is saved at once because Update reloads it from PlayerPrefs every frame; an
				// unsaved deduction would be undone on the next frame.
				PlayerPrefs.SetInt("Cash", cash);

				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);

                PlayerPrefs.SetInt("Car2Unlock", 2);
                car2Unlock = true;
                animss.SetBool("Unlocked",true);
                animss.SetBool("ClosedUnlocked",false);

                achievementUnlockedPanal.SetActive(true);
                unLockText.text = " UnLocked Car2".ToString();
                unLockMainText.text = " You have UnLocked a New Car. Share it with your Friends.".ToString();
                fireWork.SetActive(true);
            }
            else
            {
                notenoughCash.SetActive(true);
            }
        }
    }
    /// <summary>
    /// Jumps straight to car index carIndex and hides the buy panels for cars 2 to 12. The next
    /// Update clamps the index to 0..15 and redraws every panel, including those for cars 13 to 16.
    /// </summary>
    public void carcounterDra(int carIndex)
    {
        carcounter = carIndex;
        car2Play.SetActive(false);
        car3Play.SetActive(false);
        car4Play.SetActive(false);
        car5Play.SetActive(false);
        car6Play.SetActive(false);
        car7Play.SetActive(false);
        car8Play.SetActive(false);
        car9Play.SetActive(false);
        car10Play.SetActive(false);
        car11Play.SetActive(false);
        car12Play.SetActive(false);
    }
    /// <summary>
    /// Reads the key SelectedCar followed by the current index, for example SelectedCar2 when
    /// carcounter is 2. In this class only SelectedCar2 and SelectedCar5 are written (by Update,
    /// when cars 3 and 6 are owned), and an absent key reads 0.
    /// </summary>
    public void LastCar()
    {
        DummyCarNo = PlayerPrefs.GetInt("SelectedCar" + carcounter);
    }
    /// <summary>
    /// Cash purchase of car3 (carcounter 2) at 5000 with Experience of at least 3. One condition
    /// covers price, ownership and level, so an owned car, too little cash or too low a level all
    /// play the click and open the not-enough panel. For example, cash 4999 fails, while cash 5000
    /// leaves 0 and stores Car3Unlock = 3.
    /// </summary>
    public void Car3ButtonClicked()
    {
        if (car3Price <= cash && PlayerPrefs.GetInt("Car3Unlock") != 3 && PlayerPrefs.GetInt("Experience")>=3)
        {
            {
                // The bool lasts only for this session. After a restart, only the saved key tells
                // Update that the car is owned.
                car3Unlock = true;
                cash -= car3Price;
				CoinsSpent += car3Price;
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
				PlayerPrefs.SetInt("Cash", cash);
				buttonSound1.Play ();
				PlayerPrefs.SetInt("Car3Unlock", 3);
                animss.SetBool("ClosedUnlocked",false);
                animss.SetBool("Unlocked",true);
                achievementUnlockedPanal.SetActive(true);
                unLockText.text = " UnLocked Car3".ToString();
                unLockMainText.text = " You have UnLocked a New Car. Share it with your Friends and Enjoy.!".ToString();
                fireWork.SetActive(true);
            }
        }
        else
        {
            notenoughCash.SetActive(true);
			buttonSound.Play ();
		}
    }
    /// <summary>
    /// Car4 (carcounter 3): price 6000, Experience at least 4, stores Car4Unlock = 4. Same
    /// single-condition pattern as car3.
    /// </summary>
    public void Car4ButtonClicked()
    {
        if (car4Price <= cash && PlayerPrefs.GetInt("Car4Unlock") != 4 && PlayerPrefs.GetInt("Experience")>=4)
        {
            {
                car4Unlock = true;
                cash -= car4Price;
				CoinsSpent += car4Price;
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
				PlayerPrefs.SetInt("Cash", cash);
				buttonSound1.Play ();
				PlayerPrefs.SetInt("Car4Unlock", 4);
                animss.SetBool("Unlocked",true);
                animss.SetBool("ClosedUnlocked",false);

                achievementUnlockedPanal.SetActive(true);
                unLockText.text = " UnLocked Car4".ToString();
                unLockMainText.text = " You have UnLocked a New Car. Share it with your Friends.".ToString();
                fireWork.SetActive(true);
            }
        }
        else
        {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
        }
    }
    /// <summary>
    /// Car5 (carcounter 4): price 8000, Experience at least 6, stores Car5Unlock = 5. The level
    /// requirement goes from 4 for car4 straight to 6 here.
    /// </summary>
    public void Car5ButtonClicked()
    {
        if (car5Price <= cash && PlayerPrefs.GetInt("Car5Unlock") != 5 && PlayerPrefs.GetInt("Experience")>=6)
        {
            {
                car5Unlock = true;
                cash -= car5Price;
				CoinsSpent += car5Price;
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
				PlayerPrefs.SetInt("Cash", cash);
				buttonSound1.Play ();

				PlayerPrefs.SetInt("Car5Unlock", 5);
                animss.SetBool("Unlocked",true);
                animss.SetBool("ClosedUnlocked",false);
                achievementUnlockedPanal.SetActive(true);
                unLockText.text = " UnLocked Car5".ToString();
                unLockMainText.text = " You have UnLocked a New Car. Share it with your Friends and Enjoy.!.".ToString();
                fireWork.SetActive(true);
            }
        }
        else
        {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
        }
    }
    /// <summary>
    /// Car6 (carcounter 5): price 10000, Experience at least 7, stores Car6Unlock = 6. Owning it
    /// also makes Update write SelectedCar5.
    /// </summary>
    public void Car6ButtonClicked()
    {
        if (car6Price <= cash && PlayerPrefs.GetInt("Car6Unlock") != 6 && PlayerPrefs.GetInt("Experience")>=7)
        {
            {
                car6Unlock = true;
                cash -= car6Price;
				CoinsSpent += car6Price;
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
				PlayerPrefs.SetInt("Cash", cash);
				buttonSound1.Play ();
				PlayerPrefs.SetInt("Car6Unlock", 6);
                animss.SetBool("Unlocked",true);
                animss.SetBool("ClosedUnlocked",false);
                achievementUnlockedPanal.SetActive(true);
                unLockText.text = " UnLocked Car6".ToString();
                unLockMainText.text = " You have UnLocked a New Car. Share it with your Friends and Enjoy.!.".ToString();
                fireWork.SetActive(true);
            }
        }
        else
        {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
        }
    }
    /// <summary>
    /// Car7 (carcounter 6): price 12000, Experience at least 8, stores Car7Unlock = 7.
    /// </summary>
    public void Car7ButtonClicked()
    {
        if (car7Price <= cash && PlayerPrefs.GetInt("Car7Unlock") != 7 && PlayerPrefs.GetInt("Experience")>=8)
        {
            {
                car7Unlock = true;
                cash -= car7Price;
				CoinsSpent += car7Price;
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
				PlayerPrefs.SetInt("Cash", cash);
				buttonSound1.Play ();

				PlayerPrefs.SetInt("Car7Unlock", 7);
                animss.SetBool("Unlocked",true);
                animss.SetBool("ClosedUnlocked",false);
                achievementUnlockedPanal.SetActive(true);
                unLockText.text = " UnLocked Car7".ToString();
                unLockMainText.text = " You have UnLocked a New Car. Share it with your Friends and Enjoy.!.".ToString();
                fireWork.SetActive(true);
            }
        }
        else
        {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
        }
    }
    /// <summary>
    /// Car8 (carcounter 7): price 14000, Experience at least 9, stores Car8Unlock = 8. For example,
    /// cash 20000 with Experience 9 leaves 6000 cash and adds 14000 to CoinsSpent.
    /// </summary>
    public void Car8ButtonClicked()
    {
        if (car8Price <= cash && PlayerPrefs.GetInt("Car8Unlock") != 8 && PlayerPrefs.GetInt("Experience")>=9)
        {
            {
                car8Unlock = true;
                cash -= car8Price;
				CoinsSpent += car8Price;
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
				PlayerPrefs.SetInt("Cash", cash);
				buttonSound1.Play ();

				PlayerPrefs.SetInt("Car8Unlock", 8);
                animss.SetBool("Unlocked",true);
                animss.SetBool("ClosedUnlocked",false);
                achievementUnlockedPanal.SetActive(true);
                unLockText.text = " UnLocked Car8 ".ToString();
                unLockMainText.text = " You have UnLocked a New Car. Share it with your Friends and Enjoy.!.".ToString();
                fireWork.SetActive(true);
            }
        }
        else
        {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
        }
    }
    /// <summary>
    /// Car9 (carcounter 8): price 15000, Experience at least 10, stores Car9Unlock = 9.
    /// </summary>
    public void Car9ButtonClicked()
    {
        if (car9Price <= cash && PlayerPrefs.GetInt("Car9Unlock") != 9 && PlayerPrefs.GetInt("Experience")>=10)
        {
            {
                car9Unlock = true;
                cash -= car9Price;
				CoinsSpent += car9Price;
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
				PlayerPrefs.SetInt("Cash", cash);
				buttonSound1.Play ();
				PlayerPrefs.SetInt("Car9Unlock", 9);
                animss.SetBool("ClosedUnlocked",false);
                animss.SetBool("Unlocked",true);
                achievementUnlockedPanal.SetActive(true);
                unLockText.text = " UnLocked Car 9 ".ToString();
                unLockMainText.text = " You have UnLocked a New Car. Share it with your Friends and Enjoy.!.".ToString();
                fireWork.SetActive(true);
            }
        }
        else
        {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
        }
    }
         /// <summary>
         /// Car10 (carcounter 9): price 18000, Experience at least 11, stores Car10Unlock = 10.
         /// </summary>
         public void Car10ButtonClicked()
    {
        if (car10Price <= cash && PlayerPrefs.GetInt("Car10Unlock") != 10 && PlayerPrefs.GetInt("Experience")>=11)
        {
            {
                car10Unlock = true;
                cash -= car10Price;
				CoinsSpent += car10Price;
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
				PlayerPrefs.SetInt("Cash", cash);
				buttonSound1.Play ();

				PlayerPrefs.SetInt("Car10Unlock", 10);
                achievementUnlockedPanal.SetActive(true);
                animss.SetBool("ClosedUnlocked",false);
                animss.SetBool("Unlocked",true);
                unLockText.text = " UnLocked Car 10".ToString();
                unLockMainText.text = " You have UnLocked a New Car. Share it with your Friends and Enjoy.!.".ToString();
                fireWork.SetActive(true);
            }
        }
        else
        {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
        }
    }
    /// <summary>
    /// Car11 (carcounter 10): price 20000, Experience at least 12, stores Car11Unlock = 11.
    /// </summary>
    public void Car11ButtonClicked()
    {
        if (car11Price <= cash && PlayerPrefs.GetInt("Car11Unlock") != 11 && PlayerPrefs.GetInt("Experience")>=12)
        {
            {
                car11Unlock = true;
                cash -= car11Price;
				CoinsSpent += car11Price;
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
				PlayerPrefs.SetInt("Cash", cash);
				buttonSound1.Play ();
				PlayerPrefs.SetInt("Car11Unlock", 11);
                achievementUnlockedPanal.SetActive(true);
                animss.SetBool("ClosedUnlocked",false);
                animss.SetBool("Unlocked",true);
                unLockText.text = " UnLocked Car 11 ".ToString();
                unLockMainText.text = " You have UnLocked a New Car. Share it with your Friends and Enjoy.!.".ToString();
                fireWork.SetActive(true);
            }
        }
        else
        {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
        }
    }
    /// <summary>
    /// Car12 (carcounter 11): price 25000, Experience at least 13, stores Car12Unlock = 12. Cars 12
    /// to 16 share the 25000 price and differ only in the level they require.
    /// </summary>
    public void Car12ButtonClicked()
    {
        if (car12Price <= cash && PlayerPrefs.GetInt("Car12Unlock") != 12 && PlayerPrefs.GetInt("Experience")>=13)
        {
            {
                car12Unlock = true;
                cash -= car12Price;
				CoinsSpent += car12Price;
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
				PlayerPrefs.SetInt("Cash", cash);
				buttonSound1.Play ();
				PlayerPrefs.SetInt("Car12Unlock", 12);
                achievementUnlockedPanal.SetActive(true);
                animss.SetBool("ClosedUnlocked",false);
                animss.SetBool("Unlocked",true);
                unLockText.text = " UnLocked Car 12 ".ToString();
                unLockMainText.text = " You have UnLocked a New Car. Share it with your Friends and Enjoy.!".ToString();
                fireWork.SetActive(true);
            }
        }
        else
        {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
        }
    }
    /// <summary>
    /// Car13 (carcounter 12): price 25000, Experience at least 15, stores Car13Unlock = 13.
    /// </summary>
    public void Car13ButtonClicked()
    {
        if (car13Price <= cash && PlayerPrefs.GetInt("Car13Unlock") != 13 && PlayerPrefs.GetInt("Experience")>=15)
        {
            {
                car13Unlock = true;
                cash -= car13Price;
				CoinsSpent += car13Price;
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
				PlayerPrefs.SetInt("Cash", cash);
				buttonSound1.Play ();
				PlayerPrefs.SetInt("Car13Unlock", 13);
                achievementUnlockedPanal.SetActive(true);
                animss.SetBool("ClosedUnlocked",false);
                animss.SetBool("Unlocked",true);
                unLockText.text = " UnLocked Car 13 ".ToString();
                unLockMainText.text = " You have UnLocked a New Car. Share it with your Friends and Enjoy.!".ToString();
                fireWork.SetActive(true);
            }
        }
        else
        {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
        }
    }
    /// <summary>
    /// Car14 (carcounter 13): price 25000, Experience at least 16, stores Car14Unlock = 14.
    /// </summary>
    public void Car14ButtonClicked()
    {
        if (car14Price <= cash && PlayerPrefs.GetInt("Car14Unlock") != 14 && PlayerPrefs.GetInt("Experience")>=16)
        {
            {
                car14Unlock = true;
                cash -= car14Price;
				CoinsSpent += car14Price;
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
				PlayerPrefs.SetInt("Cash", cash);
				buttonSound1.Play ();
				PlayerPrefs.SetInt("Car14Unlock", 14);
                achievementUnlockedPanal.SetActive(true);
                animss.SetBool("ClosedUnlocked",false);
                animss.SetBool("Unlocked",true);
                unLockText.text = " UnLocked Car 14 ".ToString();
                unLockMainText.text = " You have UnLocked a New Car. Share it with your Friends and Enjoy.!.".ToString();
                fireWork.SetActive(true);
            }   
        }
        else
        {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
        }
    }
    #endregion
	#region SpecialCars
	/// <summary>
	/// Opens the special-car screen over the garage. carcounter is reset to the saved SelectedCar,
	/// so a locked car being browsed is dropped. specialCarNumber is set to 0, which Update clamps
	/// to 1, so the screen opens on BigFoot.
	/// </summary>
	public void SpecialCars()
	{
		Garage.SetActive (false);
		Players.SetActive (false);
		specialCarsCanvas.SetActive (true);
		specialCars.SetActive (true);
		carcounter = PlayerPrefs.GetInt("SelectedCar");
		specialCarNumber = 0;
		buttonSound.Play ();
	}
	/// <summary>
	/// Cash purchase of special car 1 (tank, page 2). The price is specialCarsDiamondCarPrice[0]
	/// taken from cash, with Experience of at least 4. Success stores SpecialCar1Unlocked = 1 and
	/// availableSlots1 = 1 and adds the price to CoinsSpent. An owned car, too little cash or too
	/// low a level all open the not-enough panel.
	/// </summary>
	public void SpecialCarTankButtonClicked ()
	{
		if (specialCarsDiamondCarPrice[0] <= cash && PlayerPrefs.GetInt("SpecialCar1Unlocked") != 1 && PlayerPrefs.GetInt("Experience")>=4)
		{
			{
				cash -= specialCarsDiamondCarPrice [0];
				PlayerPrefs.SetInt ("Cash", cash);

				CoinsSpent += specialCarsDiamondCarPrice [0];
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
				PlayerPrefs.SetInt("SpecialCar1Unlocked", 1);
				PlayerPrefs.SetInt ("availableSlots1",  1);
				buttonSound1.Play ();
				achievementUnlockedPanal.SetActive(true);
				animss.SetBool ("ClosedUnlocked", false);
				animss.SetBool ("Unlocked", true);
				unLockText.text = " UnLocked Tank".ToString ();
				unLockMainText.text = " You have UnLocked a Tank Now You Can Destroy other Cars. Share it with your Friends and Enjoy.!.".ToString();
				fireWork.SetActive(true);
			}
		} else {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
		}
	}
	/// <summary>
	/// Special car 2, shown on page 3 with the fire truck texts. It uses price index 1 and needs
	/// Experience of at least 9; success stores SpecialCar2Unlocked = 2 and availableSlots2 = 2.
	/// </summary>
	public void SpecialCarAmbulanceButtonClicked()
	{
		if (specialCarsDiamondCarPrice[1] <= cash && PlayerPrefs.GetInt("SpecialCar2Unlocked") != 2 && PlayerPrefs.GetInt("Experience")>=9)
		{
			{
				cash -= specialCarsDiamondCarPrice [1];
				PlayerPrefs.SetInt ("Cash", cash);

				CoinsSpent += specialCarsDiamondCarPrice [1];
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);

				PlayerPrefs.SetInt("SpecialCar2Unlocked", 2);
				PlayerPrefs.SetInt ("availableSlots2",  2);
				buttonSound1.Play ();
				achievementUnlockedPanal.SetActive (true);
				animss.SetBool ("ClosedUnlocked", false);
				animss.SetBool ("Unlocked", true);
				unLockText.text = " UnLocked Fire Truck ".ToString();
				unLockMainText.text = " You have UnLocked a Fire Truck, You Can wipe other Cars with Water. Share it with your Friends and Enjoy.!.".ToString();
				fireWork.SetActive(true);
			}
		} else {
			buttonSound.Play ();
			notenoughCash.SetActive(true);

		}
	}
	/// <summary>
	/// Special car 3 (plane, page 4). It uses price index 2 and needs Experience of at least 15;
	/// success stores SpecialCar3Unlocked = 3 and availableSlots3 = 3.
	/// </summary>
	public void SpecialCarPlaneButtonClicked()
	{
		if (specialCarsDiamondCarPrice[2] <= cash && PlayerPrefs.GetInt("SpecialCar3Unlocked") != 3 && PlayerPrefs.GetInt("Experience")>=15)
		{
			{
				cash -= specialCarsDiamondCarPrice [2];
				PlayerPrefs.SetInt ("Cash", cash);

				CoinsSpent += specialCarsDiamondCarPrice [2];
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);

				PlayerPrefs.SetInt("SpecialCar3Unlocked", 3);
				buttonSound1.Play ();
				PlayerPrefs.SetInt ("availableSlots3",  3);
				achievementUnlockedPanal.SetActive (true);
				unLockText.text = " UnLocked Plane ".ToString();
				animss.SetBool ("ClosedUnlocked", false);
				animss.SetBool ("Unlocked", true);
				unLockMainText.text = " You have UnLocked a Plane, You Can Shoot other Cars. Share it with your Friends and Enjoy.!.".ToString();
				fireWork.SetActive(true);
			}
		} else {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
		}
	}
	/// <summary>
	/// Special car 4 (UFO, page 5). It uses price index 3 and needs Experience of at least 22, the
	/// highest level asked for in this class; success stores SpecialCar4Unlocked = 4 and
	/// availableSlots4 = 4.
	/// </summary>
	public void SpecialCarUFOButtonClicked()
	{
		if (specialCarsDiamondCarPrice[3] <= cash && PlayerPrefs.GetInt("SpecialCar4Unlocked") != 4 && PlayerPrefs.GetInt("Experience")>=22)
		{
			{
				cash -= specialCarsDiamondCarPrice [3];
				PlayerPrefs.SetInt ("Cash", cash);

				CoinsSpent += specialCarsDiamondCarPrice [3];
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);

				PlayerPrefs.SetInt("SpecialCar4Unlocked", 4);
				buttonSound1.Play ();
				PlayerPrefs.SetInt ("availableSlots4",  4);
				achievementUnlockedPanal.SetActive (true);
				unLockText.text = " UnLocked UFO ".ToString();
				animss.SetBool ("ClosedUnlocked", false);
				animss.SetBool ("Unlocked", true);
				unLockMainText.text = " You have UnLocked a UFO, Abduct Other Car by Flying Over them. Share it with your Friends and Enjoy.!.".ToString();
				fireWork.SetActive(true);
			}
		} else {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
		}
	}
	/// <summary>
	/// Leaves the special-car screen and shows Garage and Players again.
	/// </summary>
	public void BackSpecialCars()
	{
		Sounds [0].SetActive (false);
		Sounds [1].SetActive (false);
		Sounds [2].SetActive (false);
		Sounds [3].SetActive (false);

		// Set to 0 so the next Update clamps it to 1, the page on which all four sounds stay off.
		specialCarNumber = 0;
		Garage.SetActive (true);
		Players.SetActive (true);
		specialCarsCanvas.SetActive (false);
		specialCars.SetActive (false);
		buttonSound.Play ();
	}
	#endregion
	#region Expansion 3
    /// <summary>
    /// Car15 (carcounter 14): price 25000, Experience at least 17, stores Car15Unlock = 15.
    /// </summary>
    public void Car15ButtonClicked()
    {
        if (car15Price <= cash && PlayerPrefs.GetInt("Car15Unlock") != 15 && PlayerPrefs.GetInt("Experience")>=17)
        {
            {
                car15Unlock = true;
                cash -= car15Price;
				CoinsSpent += car15Price;
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
				PlayerPrefs.SetInt("Cash", cash);
				buttonSound1.Play ();

				PlayerPrefs.SetInt("Car15Unlock", 15);
                achievementUnlockedPanal.SetActive(true);
                animss.SetBool("ClosedUnlocked",false);
                animss.SetBool("Unlocked",true);
                unLockText.text = " UnLocked Car 15 ".ToString();
                unLockMainText.text = " You have UnLocked a a New Car. Share it with your Friends and Enjoy.!.".ToString();
                fireWork.SetActive(true);
            }
        }
        else
        {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
        }
    }
    /// <summary>
    /// Car16 (carcounter 15), the last car: price 25000, Experience at least 19, stores Car16Unlock
    /// = 16.
    /// </summary>
    public void Car16ButtonClicked()
    {
        if (car16Price <= cash && PlayerPrefs.GetInt("Car16Unlock") != 16 && PlayerPrefs.GetInt("Experience")>=19)
        {
            {
                car16Unlock = true;
                cash -= car16Price;
				CoinsSpent += car16Price;
				PlayerPrefs.SetInt ("CoinsSpent", CoinsSpent);
				PlayerPrefs.SetInt("Cash", cash);
				buttonSound1.Play ();

				PlayerPrefs.SetInt("Car16Unlock", 16);
                achievementUnlockedPanal.SetActive(true);
                animss.SetBool("Unlocked",true);
                animss.SetBool("ClosedUnlocked",false);
                unLockText.text = " UnLocked Car 16 ".ToString();
                unLockMainText.text = " You have UnLocked a a New Car. Share it with your Friends and Enjoy.!.".ToString();
                fireWork.SetActive(true);
            }
        }
        else
        {
			buttonSound.Play ();
			notenoughCash.SetActive(true);
        }
    }
    #endregion
	/// <summary>
	/// Loads the scene at build index 2 asynchronously, then calls the ad manager's native and
	/// top-left banner methods. It runs only through the delayed Invoke in Play.
	/// </summary>
	private void LoadLevel(){
		SceneManager.LoadSceneAsync (2);
        AdsManager.Instance.native_admob();
        AdsManager.Instance.ShowBannerAtTopLeft();
    }
    /// <summary>
    /// Starts a race if there is energy. For example, TotalEnergy 3 becomes 2, the play count rises
    /// by one and is saved, the level target from LevelsRunGoalMainMenu is saved as CurrentLevels,
    /// the loading overlay appears, and LoadLevel runs six seconds later. With TotalEnergy 0 or
    /// below, nothing is spent and the refill-energy panel opens instead.
    /// </summary>
    public void Play()
    {
		buttonSound.Play ();
		if (RefillEnergy.TotalEnergy > 0) {
			// Energy is lowered only in the static field; this method makes no PlayerPrefs write
			// for it.
			RefillEnergy.TotalEnergy--;
			Stats.timesPlayed++;
			PlayerPrefs.SetInt ("totalTimesPlayed", Stats.timesPlayed);
			PlayerPrefs.SetInt ("CurrentLevels",LevelsRunGoalMainMenu.target);
			loading.SetActive (true);
			// Invoke calls LoadLevel by name after 6 s, so renaming that method without changing
			// this string stops the scene from loading.
			Invoke ("LoadLevel", 6f);
			Sounds [0].SetActive (false);
			Sounds [1].SetActive (false);
			Sounds [2].SetActive (false);
			Sounds [3].SetActive (false);

			// An interstitial is shown only once StaticLevels holds 1 or more. An absent key reads
			// 0, so no interstitial is shown then.
			if (PlayerPrefs.GetInt ("StaticLevels") >= 1) {
				AdsManager.Instance.ShowInterstitial ();
                AdsManager.Instance.native_admob();
                AdsManager.Instance.ShowBannerAtTopLeft();
            }
		} else {
			refillEnergy.SetActive (true);
            AdsManager.Instance.native_admob();
            AdsManager.Instance.ShowBannerAtTopLeft();
        }
    }

	/// <summary>
	/// Closes the refill-energy panel and hides both banner kinds that Play may have shown with it.
	/// </summary>
	public void HideRefil(){
		refillEnergy.SetActive (false);
		AdsManager.Instance.HideBanner_native ();
        AdsManager.Instance.HideBanner();
	}
	/// <summary>
	/// Closes the diamond refill panel and hides both banner kinds.
	/// </summary>
	public void HideDiamond(){
		refillDiamonds.SetActive (false);
		AdsManager.Instance.HideBanner_native ();
        AdsManager.Instance.HideBanner();
    }
	#region buttons
	/// <summary>
	/// Steps to the previous car with no bound check. Update clamps the index to 0 on the next
	/// frame, so a press while viewing car1 stays on car1.
	/// </summary>
	public void Previous ()
	{
		buttonSound.Play ();
        carcounter--;
    }
    /// <summary>
    /// Steps to the next car. Update clamps 16 back to 15, so a press on the last car stays there.
    /// </summary>
    public void Next()
    {
		buttonSound.Play ();
					carcounter++;
    }
	/// <summary>
	/// Steps back one special car and plays the slide animation. The reset chain runs
	/// EndSlideAnimation after 0.8 s, then ClearSlideAnimation 0.2 s later, so the bools end false about
	/// 1 s after the press.
	/// </summary>
	public void SpecialCarPrevious()
	{
		buttonSound.Play ();
		SpecialCarsAnim.SetBool ("NextAnim", true);
		SpecialCarsAnim.SetBool ("NormalAnim", false);
		specialCarNumber--;

		Invoke ("EndSlideAnimation", 0.8f);

		anim.SetTrigger ("_left");
	}
	/// <summary>
	/// Last step of the slide chain. It leaves both bools false so the page rests until the next
	/// arrow press.
	/// </summary>
	private void ClearSlideAnimation()
	{
		SpecialCarsAnim.SetBool ("NextAnim", false);
		SpecialCarsAnim.SetBool ("NormalAnim", false);
	}
	/// <summary>
	/// Switches from the slide to the normal state and schedules ClearSlideAnimation 0.2 s later.
	/// Both arrow handlers call it by name through Invoke.
	/// </summary>
	private void EndSlideAnimation()
	{
		SpecialCarsAnim.SetBool ("NextAnim", false);
		SpecialCarsAnim.SetBool ("NormalAnim", true);
		Invoke ("ClearSlideAnimation", 0.2f);
  
	}
	/// <summary>
	/// Mirror of SpecialCarPrevious: moves one page forward and fires _right. Update clamps a value
	/// past 5 back to 5. Two presses within 0.8 s schedule two EndSlideAnimation calls, and each of
	/// them schedules its own clear.
	/// </summary>
	public void SpecialCarNext()
	{
		buttonSound.Play ();
		specialCarNumber++;
		SpecialCarsAnim.SetBool ("NextAnim", true);
		SpecialCarsAnim.SetBool ("NormalAnim", false);

		Invoke ("EndSlideAnimation", 0.8f);

		anim.SetTrigger ("_right");
	}
	#endregion
    /// <summary>
    /// Closes the celebration panel, turns fireWork off, and flips the panel animator to its closed
    /// state.
    /// </summary>
    public void CloseUnlockedCars()
    {
        achievementUnlockedPanal.SetActive(false);
        animss.SetBool("Unlocked", false);
        animss.SetBool("ClosedUnlocked", true);
        fireWork.SetActive(false);
    }

    /// <summary>
    /// Returns to the menu. carcounter goes back to the saved SelectedCar, so a locked car left in
    /// view is not kept. The sounds are turned off here and in ReturnToMenu, but while this
    /// component updates, Update sets them again from specialCarNumber every frame.
    /// </summary>
    public void back()
    {
		// Invoke with a zero delay defers ReturnToMenu instead of calling it inline, so the
		// remaining lines of back run first.
		Invoke ("ReturnToMenu", 0);
		carcounter = PlayerPrefs.GetInt("SelectedCar");
		Sounds [0].SetActive (false);
		Sounds [1].SetActive (false);
		Sounds [2].SetActive (false);
		Sounds [3].SetActive (false);
    }
	/// <summary>
	/// Shows Menu, hides the garage objects and the players, and writes soundset = 1 to
	/// PlayerPrefs.
	/// </summary>
	private void ReturnToMenu()
	{
		Menu.SetActive(true);
		Garage.SetActive(false);
		GarageWorldSpace.SetActive(false);
		Players.SetActive(false);
		buttonSound.Play();
		PlayerPrefs.SetInt("soundset", 1);
        Sounds [0].SetActive (false);
        Sounds [1].SetActive (false);
        Sounds [2].SetActive (false);
        Sounds [3].SetActive (false);
    }
    /// <summary>
    /// Order matters here. Both counters are clamped before any branch reads them, and cash and
    /// diamonds are reloaded before their labels are written. While an owned car is in view,
    /// SelectedCar is rewritten every frame, which is what Start and back later read.
    /// </summary>
    private void Update()
    {
		// Clamps specialCarNumber to the five pages. For example, 0 from SpecialCars becomes 1,
		// and 6 from a repeated Next becomes 5.
		if (specialCarNumber <= 1) {
			specialCarNumber = 1;
		}
		if (specialCarNumber >= 5) {
			specialCarNumber = 5;
		}
		// Page 1 (BigFoot) has no unlock key and is always playable, so all unlock buttons and
		// sounds are off, the play and modification buttons are on, and only the right arrow is
		// shown.
		if (specialCarNumber == 1) {
			specialCarDetails.SetActive (true);
			Sounds [0].SetActive (false);
			Sounds [1].SetActive (false);
			Sounds [2].SetActive (false);
			Sounds [3].SetActive (false);
			SpecialCarsPlayButton.SetActive (true);
			SpecialCarsUnlockbuttons [0].SetActive (false);
			SpecialCarsUnlockbuttons [1].SetActive (false);
			SpecialCarsUnlockbuttons [2].SetActive (false);
			SpecialCarsUnlockbuttons [3].SetActive (false);
			SpecialCarDetails.text = " Crush Everything in your Path...! ".ToString ();
			SpecicalCarName.text = " BigFoot ".ToString ();
			SpecialCarsleftButton.SetActive (false);
			SpecialCarsrightButton.SetActive (true);
			modificationButton.SetActive (true);
		}
		// Page 2, tank. Its sound plays, and the key SpecialCar1Unlocked decides between the play
		// button (value 1) and unlock button 0 (any other value, including the 0 read when the key
		// is absent). The right arrow is not set here and keeps its last state.
		if (specialCarNumber == 2) {
			specialCarDetails.SetActive (true);
			Sounds [0].SetActive (true);
			Sounds [1].SetActive (false);
			Sounds [2].SetActive (false);
			Sounds [3].SetActive (false);
			if (PlayerPrefs.GetInt ("SpecialCar1Unlocked") == 1) {
				SpecialCarsPlayButton.SetActive (true);
				SpecialCarsUnlockbuttons [0].SetActive (false);
				SpecialCarsUnlockbuttons [1].SetActive (false);
				modificationButton.SetActive (true);
				SpecialCarsUnlockbuttons [2].SetActive (false);
				SpecialCarsUnlockbuttons [3].SetActive (false);
			}
			if (PlayerPrefs.GetInt ("SpecialCar1Unlocked") != 1) {
				SpecialCarsPlayButton.SetActive (false);
				modificationButton.SetActive (false);
				SpecialCarsUnlockbuttons [0].SetActive (true);
				SpecialCarsUnlockbuttons [1].SetActive (false);
				SpecialCarsUnlockbuttons [2].SetActive (false);
				SpecialCarsUnlockbuttons [3].SetActive (false);
			}
			SpecialCarsleftButton.SetActive (true);
			SpecialCarDetails.text = " Ready, Aim, Fire! ".ToString ();
			SpecicalCarName.text = " Tank ".ToString ();
		}
		// Page 3, fire truck. Same pattern with SpecialCar2Unlocked = 2, Sounds[1] and unlock
		// button 1. Neither arrow is set here.
		if (specialCarNumber == 3) {
			specialCarDetails.SetActive (true);
			Sounds [0].SetActive (false);
			Sounds [1].SetActive (true);
			Sounds [2].SetActive (false);
			Sounds [3].SetActive (false);
			if (PlayerPrefs.GetInt ("SpecialCar2Unlocked") == 2) {
				SpecialCarsPlayButton.SetActive (true);
				SpecialCarsUnlockbuttons [0].SetActive (false);
				SpecialCarsUnlockbuttons [1].SetActive (false);
				SpecialCarsUnlockbuttons [2].SetActive (false);
				modificationButton.SetActive (true);
				SpecialCarsUnlockbuttons [3].SetActive (false);
			}
			if (PlayerPrefs.GetInt ("SpecialCar2Unlocked") != 2) {
				SpecialCarsPlayButton.SetActive (false);
				SpecialCarsUnlockbuttons [0].SetActive (false);
				SpecialCarsUnlockbuttons [1].SetActive (true);
				modificationButton.SetActive (false);
				SpecialCarsUnlockbuttons [2].SetActive (false);
				SpecialCarsUnlockbuttons [3].SetActive (false);
			}
			SpecicalCarName.text = " Fire Truck ".ToString ();
			SpecialCarDetails.text = " Wash those Cars off the Road..! ".ToString ();
		}
		// Page 4, plane. Same pattern with SpecialCar3Unlocked = 3, Sounds[2] and unlock button 2,
		// and both arrows are shown.
		if (specialCarNumber == 4) {
			specialCarDetails.SetActive (true);
			Sounds [0].SetActive (false);
			Sounds [1].SetActive (false);
			Sounds [2].SetActive (true);
			Sounds [3].SetActive (false);
			if (PlayerPrefs.GetInt ("SpecialCar3Unlocked") == 3) {
				SpecialCarsPlayButton.SetActive (true);
				SpecialCarsUnlockbuttons [0].SetActive (false);
				SpecialCarsUnlockbuttons [1].SetActive (false);
				modificationButton.SetActive (true);
				SpecialCarsUnlockbuttons [2].SetActive (false);
				SpecialCarsUnlockbuttons [3].SetActive (false);
			}
			if (PlayerPrefs.GetInt ("SpecialCar3Unlocked") != 3) {
				SpecialCarsPlayButton.SetActive (false);
				SpecialCarsUnlockbuttons [0].SetActive (false);
				SpecialCarsUnlockbuttons [1].SetActive (false);
				SpecialCarsUnlockbuttons [2].SetActive (true);
				modificationButton.SetActive (false);
				SpecialCarsUnlockbuttons [3].SetActive (false);
			}
			SpecialCarsleftButton.SetActive (true);
			SpecicalCarName.text = " Plane ".ToString ();
			SpecialCarDetails.text = " Rain Fire from Above. ".ToString ();
			SpecialCarsrightButton.SetActive (true);
		}
		// Page 5, UFO. Same pattern with SpecialCar4Unlocked = 4, Sounds[3] and unlock button 3.
		// The right arrow is hidden because this is the last page.
		if (specialCarNumber == 5) {
			specialCarDetails.SetActive (true);
			Sounds [0].SetActive (false);
			Sounds [1].SetActive (false);
			Sounds [2].SetActive (false);
			Sounds [3].SetActive (true);
			if (PlayerPrefs.GetInt ("SpecialCar4Unlocked") == 4) {
				SpecialCarsPlayButton.SetActive (true);
				SpecialCarsUnlockbuttons [0].SetActive (false);
				SpecialCarsUnlockbuttons [1].SetActive (false);
				modificationButton.SetActive (true);
				SpecialCarsUnlockbuttons [2].SetActive (false);
				SpecialCarsUnlockbuttons [3].SetActive (false);
			}
			if (PlayerPrefs.GetInt ("SpecialCar4Unlocked") != 4) {
				SpecialCarsPlayButton.SetActive (false);
				SpecialCarsUnlockbuttons [0].SetActive (false);
				SpecialCarsUnlockbuttons [1].SetActive (false);
				modificationButton.SetActive (false);
				SpecialCarsUnlockbuttons [2].SetActive (false);
				SpecialCarsUnlockbuttons [3].SetActive (true);
			}
			SpecicalCarName.text = " UFO ".ToString ();
			SpecialCarDetails.text = " Abduction is the new Destruction..! ".ToString ();
			SpecialCarsrightButton.SetActive (false);
		}
			// Money is reloaded from storage every frame, so any handler that saves a new balance
			// sees it shown on the next frame without touching the labels itself.
			cash = PlayerPrefs.GetInt ("Cash");
		diamonds = PlayerPrefs.GetInt ("Diamonds");
		// Refreshes DummyCarNo before the clamp below, so an index of -1 left by Previous reads
		// the key SelectedCar-1 for that one frame.
		LastCar ();
		cashtext.text = cash.ToString ();
		Diamondtext.text = diamonds.ToString ();
		// Clamps carcounter to the 16 cars: -1 from Previous becomes 0, and 16 from Next becomes
		// 15.
		if (carcounter < 0) {
			carcounter = 0;
		}
		if (carcounter > 15) {
			carcounter = 15;
		}
		// Car1 (index 0) is owned from the start. No unlock key is checked, so SelectedCar is set
		// to 0 every frame it is in view, all buy panels are off, and the left arrow is hidden.
		if (carcounter == 0) {
			car1.SetActive (true);
			car2.SetActive (false);
			car3.SetActive (false);
			car4.SetActive (false);
			car5.SetActive (false);
			car6.SetActive (false);
			car7.SetActive (false);
			car8.SetActive (false);
			car9.SetActive (false);
			car10.SetActive (false);
			car11.SetActive (false);
			car12.SetActive (false);
			car13.SetActive (false);
			car14.SetActive (false);
			car15.SetActive (false);
			car16.SetActive (false);
            leftButton.SetActive(false);
            rightButton.SetActive(true);

			VehicleName.text = " Muscle Car ";
			PlayerPrefs.SetInt ("SelectedCar", carcounter);

            car1Button.SetActive(true);
            car3Play.SetActive(false);
            car2Play.SetActive(false);
            car4Play.SetActive(false);
            car5Play.SetActive(false);
            car6Play.SetActive(false);
            car7Play.SetActive(false);
            car8Play.SetActive(false);
            car9Play.SetActive(false);
            car10Play.SetActive(false);
            car11Play.SetActive(false);
            car12Play.SetActive(false);
            car13Play.SetActive(false);
            car14Play.SetActive(false);
            car15Play.SetActive(false);
            car16Play.SetActive(false);
            cardetails1.SetActive(true);
            ModificationButtons.SetActive(true);
            // Environment names for numbers 1 to 4. The same four-way choice is repeated in every
            // owned-car branch below, and the buy branches replace it with a single space.
            if (EnvironmentSelection.environmentNumber == 1)
            {
                envName.text = " Beach Fun ";
            }
            if (EnvironmentSelection.environmentNumber == 2)
            {
                envName.text = " Death City ";
            }
            if (EnvironmentSelection.environmentNumber == 3)
            {
                envName.text = " HighWay Rush ";
            }
            if (EnvironmentSelection.environmentNumber == 4)
            {
                envName.text = " Desert Chase ";
            }
        }
		// Index 1, car2, with both arrows shown. The model, the name and the other buy panels are
		// fixed first; then the Car2Unlock key decides between the owned view and the buy view.
		if (carcounter == 1)
		{
			car1.SetActive (false);

			car2.SetActive (true);
			car3.SetActive (false);
			car4.SetActive (false);
			car5.SetActive (false);
			car6.SetActive (false);
			car7.SetActive (false);
			car8.SetActive (false);
			car9.SetActive (false);
			car10.SetActive (false);
			car11.SetActive (false);
			car12.SetActive (false);
			car13.SetActive (false);
			car14.SetActive (false);
			car15.SetActive (false);
			car16.SetActive (false);
			leftButton.SetActive(true);
			rightButton.SetActive(true);
			VehicleName.text = " Proton Preve ";

			car3Play.SetActive(false);
			car4Play.SetActive(false);
			car5Play.SetActive(false);
			car6Play.SetActive(false);
			car7Play.SetActive(false);
			car8Play.SetActive(false);
			car9Play.SetActive(false);
			car10Play.SetActive(false);
			car11Play.SetActive(false);
			car12Play.SetActive(false);
			car13Play.SetActive(false);
			car14Play.SetActive(false);
			car15Play.SetActive(false);
			car16Play.SetActive(false);
            cardetails1.SetActive(true);
            // Owned view, taken when the key equals the car number (2). The buy panel is off,
            // car1Button and the modification buttons are on, and SelectedCar follows the index so
            // that Start and back return here.
            if (PlayerPrefs.GetInt("Car2Unlock") == 2)
			{
				car2Play.SetActive (false);
				car1Button.SetActive (true);
				PlayerPrefs.SetInt ("SelectedCar",  carcounter);
                ModificationButtons.SetActive(true);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " Beach Fun ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " Death City ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " HighWay Rush ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " Desert Chase ";
                }
            }
            else if (!car2Unlock && PlayerPrefs.GetInt("Car2Unlock") != 2)
            {
                // Buy view: car1Button and the modification buttons are off, car2Play is on, and
                // the environment name is blanked. SelectedCar is not written, so it keeps the
                // last owned car.
                car1Button.SetActive(false);
                car2Play.SetActive(true);
                ModificationButtons.SetActive(false);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " ";
                }
            }
        }
        // Index 2, car3, keyed by Car3Unlock = 3. From this branch up to index 13 the arrows keep
        // the state the last branch gave them.
        if (carcounter == 2)
        {
            car1.SetActive(false);

            car2.SetActive(false);
            car3.SetActive(true);
            car4.SetActive(false);
            car5.SetActive(false);
            car6.SetActive(false);
            car7.SetActive(false);
            car8.SetActive(false);
            car9.SetActive(false);
            car10.SetActive(false);
            car11.SetActive(false);
            car12.SetActive(false);
            car13.SetActive(false);
            car14.SetActive(false);
            car15.SetActive(false);
            car16.SetActive(false);
            car2Play.SetActive(false);
			VehicleName.text = " Volkswagen Golf ";
            car4Play.SetActive(false);
            car5Play.SetActive(false);
            car6Play.SetActive(false);
            car7Play.SetActive(false);
            car8Play.SetActive(false);
            car9Play.SetActive(false);
            car10Play.SetActive(false);
            car11Play.SetActive(false);
            car12Play.SetActive(false);
            car13Play.SetActive(false);
            car14Play.SetActive(false);
            car15Play.SetActive(false);
            car16Play.SetActive(false);
            cardetails1.SetActive(true);
            if (PlayerPrefs.GetInt("Car3Unlock") == 3)
            {
                car3Play.SetActive(false);
                car1Button.SetActive(true);
                ModificationButtons.SetActive(true);
                PlayerPrefs.SetInt("SelectedCar", carcounter);
                // Besides SelectedCar, index 2 also writes SelectedCar2, which LastCar reads into
                // DummyCarNo while this car is viewed.
                PlayerPrefs.SetInt("SelectedCar2", carcounter);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " Beach Fun ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " Death City ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " HighWay Rush ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " Desert Chase ";
                }
            }
			else if (!car3Unlock && PlayerPrefs.GetInt("Car3Unlock") != 3)
			{
				car1Button.SetActive (false);
				car3Play.SetActive (true);
				ModificationButtons.SetActive(false);
				if (EnvironmentSelection.environmentNumber == 1)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 2)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 3)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 4)
				{
					envName.text = " ";
				}
			}
		}
		// Index 3, car4, keyed by Car4Unlock = 4, with the same owned and buy views as the
		// branches above.
		if (carcounter == 3)
		{
			car2.SetActive(false);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(true);
			car5.SetActive(false);
			car6.SetActive(false);
			car7.SetActive(false);
			car8.SetActive(false);
			car9.SetActive(false);
			car10.SetActive(false);
			car11.SetActive(false);
			car12.SetActive(false);
			car13.SetActive(false);
			car14.SetActive(false);
			car15.SetActive(false);
			car16.SetActive(false);
			car3Play.SetActive(false);
			car2Play.SetActive(false);
			VehicleName.text = " Lamborghini ";
            cardetails1.SetActive(true);
            car2Play.SetActive(false);
            car3Play.SetActive(false);
            car5Play.SetActive(false);
            car6Play.SetActive(false);
            car7Play.SetActive(false);
            car8Play.SetActive(false);
            car9Play.SetActive(false);
            car10Play.SetActive(false);
            car11Play.SetActive(false);
            car12Play.SetActive(false);
            car13Play.SetActive(false);
            car14Play.SetActive(false);
            car15Play.SetActive(false);
            car16Play.SetActive(false);
            if (PlayerPrefs.GetInt("Car4Unlock") == 4)
            {
                car4Play.SetActive(false);
                car1Button.SetActive(true);
                PlayerPrefs.SetInt("SelectedCar", carcounter);
                ModificationButtons.SetActive(true);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " Beach Fun ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " Death City ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " HighWay Rush ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " Desert Chase ";
                }
            }
			else if (!car4Unlock && PlayerPrefs.GetInt("Car4Unlock") != 4)
			{
				car1Button.SetActive (false);
				car4Play.SetActive (true);
				ModificationButtons.SetActive(false);
				if (EnvironmentSelection.environmentNumber == 1)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 2)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 3)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 4)
				{
					envName.text = " ";
				}
			}
		}
		// Index 4, car5, keyed by Car5Unlock = 5.
		if (carcounter == 4)
		{
			car2.SetActive(false);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(true);
			car6.SetActive(false);
			car7.SetActive(false);
			car8.SetActive(false);
			car9.SetActive(false);
			car10.SetActive(false);
			car11.SetActive(false);
			car12.SetActive(false);
			car13.SetActive(false);
			car14.SetActive(false);
			car15.SetActive(false);
			car16.SetActive(false);
			car3Play.SetActive(false);
			car2Play.SetActive(false);
			VehicleName.text = " Ford PickUp ";
            cardetails1.SetActive(true);
            car2Play.SetActive(false);
            car3Play.SetActive(false);
            car5Play.SetActive(false);
            car6Play.SetActive(false);
            car7Play.SetActive(false);
            car8Play.SetActive(false);
            car9Play.SetActive(false);
            car10Play.SetActive(false);
            car11Play.SetActive(false);
            car12Play.SetActive(false);
            car13Play.SetActive(false);
            car14Play.SetActive(false);
            car15Play.SetActive(false);
            car16Play.SetActive(false);
            if (PlayerPrefs.GetInt("Car5Unlock") == 5)
            {
                car5Play.SetActive(false);
                car1Button.SetActive(true);
                PlayerPrefs.SetInt("SelectedCar", carcounter);
                ModificationButtons.SetActive(true);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " Beach Fun ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " Death City ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " HighWay Rush ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " Desert Chase ";
                }
            }
			else if (!car5Unlock && PlayerPrefs.GetInt("Car5Unlock") != 5)
			{
				car1Button.SetActive (false);
				car5Play.SetActive (true);
				ModificationButtons.SetActive(false);
				if (EnvironmentSelection.environmentNumber == 1)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 2)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 3)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 4)
				{
					envName.text = " ";
				}
			}
		}
		// Index 5, car6, keyed by Car6Unlock = 6.
		if (carcounter == 5)
		{
			car2.SetActive(false);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
			car6.SetActive(true);
			car7.SetActive(false);
			car8.SetActive(false);
			car9.SetActive(false);
			car10.SetActive(false);
			car11.SetActive(false);
			car12.SetActive(false);
			car13.SetActive(false);
			car14.SetActive(false);
			car15.SetActive(false);
			car16.SetActive(false);
			car3Play.SetActive(false);
			car2Play.SetActive(false);
			VehicleName.text = " Land Rover ";
            cardetails1.SetActive(true);
            car2Play.SetActive(false);
            car3Play.SetActive(false);
            car5Play.SetActive(false);
            car4Play.SetActive(false);
            car7Play.SetActive(false);
            car8Play.SetActive(false);
            car9Play.SetActive(false);
            car10Play.SetActive(false);
            car11Play.SetActive(false);
            car12Play.SetActive(false);
            car13Play.SetActive(false);
            car14Play.SetActive(false);
            car15Play.SetActive(false);
            car16Play.SetActive(false);
            if (PlayerPrefs.GetInt("Car6Unlock") == 6)
            {
                car6Play.SetActive(false);
                car1Button.SetActive(true);
                ModificationButtons.SetActive(true);
                PlayerPrefs.SetInt("SelectedCar", carcounter);
                // Like index 2, this owned branch also writes SelectedCar5, the key LastCar reads
                // at this index.
                PlayerPrefs.SetInt("SelectedCar5", carcounter);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " Beach Fun ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " Death City ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " HighWay Rush ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " Desert Chase ";
                }
            }
			else if (!car6Unlock && PlayerPrefs.GetInt("Car6Unlock") != 6)
			{
				car1Button.SetActive (false);
				car6Play.SetActive (true);
				ModificationButtons.SetActive(false);
				car5Play.SetActive (false);
				if (EnvironmentSelection.environmentNumber == 1)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 2)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 3)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 4)
				{
					envName.text = " ";
				}
			}
		}
		// Index 6, car7, keyed by Car7Unlock = 7. For example, with the key absent this branch
		// shows car7 and car7Play and hides car1Button; after Car7ButtonClicked stores 7, the next
		// frame shows car1Button and saves SelectedCar = 6.
		if (carcounter == 6)
		{
			car2.SetActive(false);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
			car6.SetActive(false);
			car7.SetActive(true);
			car8.SetActive(false);
			car9.SetActive(false);
			car10.SetActive(false);
			car11.SetActive(false);
			car12.SetActive(false);
			car13.SetActive(false);
			car14.SetActive(false);
			car15.SetActive(false);
			car16.SetActive(false);
			car3Play.SetActive(false);
			car2Play.SetActive(false);
			VehicleName.text = " Aries Avenger ";
            cardetails1.SetActive(true);
            car2Play.SetActive(false);
            car3Play.SetActive(false);
            car5Play.SetActive(false);
            car4Play.SetActive(false);
            car6Play.SetActive(false);
            car8Play.SetActive(false);
            car9Play.SetActive(false);
            car10Play.SetActive(false);
            car11Play.SetActive(false);
            car12Play.SetActive(false);
            car13Play.SetActive(false);
            car14Play.SetActive(false);
            car15Play.SetActive(false);
            car16Play.SetActive(false);
            if (PlayerPrefs.GetInt("Car7Unlock") == 7)
            {
                car7Play.SetActive(false);
                car1Button.SetActive(true);
                PlayerPrefs.SetInt("SelectedCar", carcounter);
                ModificationButtons.SetActive(true);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " Beach Fun ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " Death City ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " HighWay Rush ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " Desert Chase ";
                }
            }
			else if (!car7Unlock && PlayerPrefs.GetInt("Car7Unlock") != 7)
			{
				car1Button.SetActive (false);
				car7Play.SetActive (true);
				car5Play.SetActive (false);
				ModificationButtons.SetActive(false);
				if (EnvironmentSelection.environmentNumber == 1)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 2)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 3)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 4)
				{
					envName.text = " ";
				}
			}
		}
		// Index 7, car8, keyed by Car8Unlock = 8.
		if (carcounter == 7)
		{
			car2.SetActive(false);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
			car6.SetActive(false);
			car7.SetActive(false);
			car8.SetActive(true);
			car9.SetActive(false);
			car10.SetActive(false);
			car11.SetActive(false);
			car12.SetActive(false);
			car13.SetActive(false);
			car14.SetActive(false);
			car15.SetActive(false);
			car16.SetActive(false);
			car3Play.SetActive(false);
			car2Play.SetActive(false);
			VehicleName.text = " Accent ";
            cardetails1.SetActive(true);
            car2Play.SetActive(false);
            car3Play.SetActive(false);
            car5Play.SetActive(false);
            car4Play.SetActive(false);
            car6Play.SetActive(false);
            car7Play.SetActive(false);
            car9Play.SetActive(false);
            car10Play.SetActive(false);
            car11Play.SetActive(false);
            car12Play.SetActive(false);
            car13Play.SetActive(false);
            car14Play.SetActive(false);
            car15Play.SetActive(false);
            car16Play.SetActive(false);
            if (PlayerPrefs.GetInt("Car8Unlock") == 8)
            {
                car8Play.SetActive(false);
                car1Button.SetActive(true);
                ModificationButtons.SetActive(true);
                PlayerPrefs.SetInt("SelectedCar", carcounter);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " Beach Fun ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " Death City ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " HighWay Rush ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " Desert Chase ";
                }
            }
			else if (!car8Unlock && PlayerPrefs.GetInt("Car8Unlock") != 8)
			{
				car1Button.SetActive (false);
				car8Play.SetActive (true);
				ModificationButtons.SetActive(false);
				car5Play.SetActive (false);
				if (EnvironmentSelection.environmentNumber == 1)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 2)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 3)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 4)
				{
					envName.text = " ";
				}
			}
		}
		// Index 8, car9, keyed by Car9Unlock = 9.
		if (carcounter == 8)
		{
			car2.SetActive(false);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
			car6.SetActive(false);
			car7.SetActive(false);
			car8.SetActive(false);
			car9.SetActive(true);
			car10.SetActive(false);
			car11.SetActive(false);
			car12.SetActive(false);
			car13.SetActive(false);
			car14.SetActive(false);
			car15.SetActive(false);
			car16.SetActive(false);
			car3Play.SetActive(false);
			car2Play.SetActive(false);
			VehicleName.text = " Mustang Ford ";
            cardetails1.SetActive(true);
            car2Play.SetActive(false);
            car3Play.SetActive(false);
            car5Play.SetActive(false);
            car4Play.SetActive(false);
            car6Play.SetActive(false);
            car7Play.SetActive(false);
            car8Play.SetActive(false);
            car10Play.SetActive(false);
            car11Play.SetActive(false);
            car12Play.SetActive(false);
            car13Play.SetActive(false);
            car14Play.SetActive(false);
            car15Play.SetActive(false);
            car16Play.SetActive(false);
            if (PlayerPrefs.GetInt("Car9Unlock") == 9)
            {
                car9Play.SetActive(false);
                car1Button.SetActive(true);
                PlayerPrefs.SetInt("SelectedCar", carcounter);
                ModificationButtons.SetActive(true);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " Beach Fun ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " Death City ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " HighWay Rush ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " Desert Chase ";
                }
            }
			else if (!car9Unlock && PlayerPrefs.GetInt("Car9Unlock") != 9)
			{
				car1Button.SetActive (false);
				ModificationButtons.SetActive(false);
				car9Play.SetActive (true);
				car5Play.SetActive (false);
				if (EnvironmentSelection.environmentNumber == 1)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 2)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 3)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 4)
				{
					envName.text = " ";
				}
			}
		}
		// Index 9, car10, keyed by Car10Unlock = 10.
		if (carcounter == 9)
		{
			car2.SetActive(false);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
			car6.SetActive(false);
			car7.SetActive(false);
			car8.SetActive(false);
			car9.SetActive(false);
			car10.SetActive(true);
			car11.SetActive(false);
			car12.SetActive(false);
			car13.SetActive(false);
			car14.SetActive(false);
			car15.SetActive(false);
			car16.SetActive(false);
			car3Play.SetActive(false);
			car2Play.SetActive(false);
			VehicleName.text = " Stylish ";
            cardetails1.SetActive(true);
            car2Play.SetActive(false);
            car3Play.SetActive(false);
            car5Play.SetActive(false);
            car4Play.SetActive(false);
            car6Play.SetActive(false);
            car7Play.SetActive(false);
            car8Play.SetActive(false);
            car9Play.SetActive(false);
            car11Play.SetActive(false);
            car12Play.SetActive(false);
            car13Play.SetActive(false);
            car14Play.SetActive(false);
            car15Play.SetActive(false);
            car16Play.SetActive(false);
            if (PlayerPrefs.GetInt("Car10Unlock") == 10)
            {
                car10Play.SetActive(false);
                car1Button.SetActive(true);
                PlayerPrefs.SetInt("SelectedCar", carcounter);
                ModificationButtons.SetActive(true);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " Beach Fun ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " Death City ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " HighWay Rush ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " Desert Chase ";
                }
            }
			else if (!car10Unlock && PlayerPrefs.GetInt("Car10Unlock") != 10)
			{
				car1Button.SetActive (false);
				car10Play.SetActive (true);
				car5Play.SetActive (false);
				ModificationButtons.SetActive(false);
				if (EnvironmentSelection.environmentNumber == 1)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 2)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 3)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 4)
				{
					envName.text = " ";
				}
			}
		}
		// Index 10, car11, keyed by Car11Unlock = 11.
		if (carcounter == 10)
		{
			car2.SetActive(false);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
			car6.SetActive(false);
			car7.SetActive(false);
			car8.SetActive(false);
			car9.SetActive(false);
			car10.SetActive(false);
			car11.SetActive(true);
			car12.SetActive(false);
			car13.SetActive(false);
			car14.SetActive(false);
			car15.SetActive(false);
			car16.SetActive(false);
			car3Play.SetActive(false);
			car2Play.SetActive(false);
			VehicleName.text = " CRO ACCD ";
            cardetails1.SetActive(true);
            car2Play.SetActive(false);
            car3Play.SetActive(false);
            car5Play.SetActive(false);
            car4Play.SetActive(false);
            car6Play.SetActive(false);
            car7Play.SetActive(false);
            car8Play.SetActive(false);
            car9Play.SetActive(false);
            car10Play.SetActive(false);
            car12Play.SetActive(false);
            car13Play.SetActive(false);
            car14Play.SetActive(false);
            car15Play.SetActive(false);
            car16Play.SetActive(false);
            if (PlayerPrefs.GetInt("Car11Unlock") == 11)
            {
                car11Play.SetActive(false);
                car1Button.SetActive(true);
                ModificationButtons.SetActive(true);
                PlayerPrefs.SetInt("SelectedCar", carcounter);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " Beach Fun ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " Death City ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " HighWay Rush ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " Desert Chase ";
                }
            }
			else if (!car11Unlock && PlayerPrefs.GetInt("Car11Unlock") != 11)
			{
				car1Button.SetActive (false);
				car11Play.SetActive (true);
				ModificationButtons.SetActive(false);
				car5Play.SetActive (false);
				if (EnvironmentSelection.environmentNumber == 1)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 2)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 3)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 4)
				{
					envName.text = " ";
				}
			}
		}
		// Index 11, car12, keyed by Car12Unlock = 12.
		if (carcounter == 11)
		{
			car2.SetActive(false);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
			car6.SetActive(false);
			car7.SetActive(false);
			car8.SetActive(false);
			car9.SetActive(false);
			car10.SetActive(false);
			car11.SetActive(false);
			car12.SetActive(true);
			car13.SetActive(false);
			car14.SetActive(false);
			car15.SetActive(false);
			car16.SetActive(false);
			car3Play.SetActive(false);
			car2Play.SetActive(false);
			VehicleName.text = " Lykan HyperSport ";
            cardetails1.SetActive(true);
            car2Play.SetActive(false);
            car3Play.SetActive(false);
            car5Play.SetActive(false);
            car4Play.SetActive(false);
            car6Play.SetActive(false);
            car7Play.SetActive(false);
            car8Play.SetActive(false);
            car9Play.SetActive(false);
            car10Play.SetActive(false);
            car11Play.SetActive(false);
            car13Play.SetActive(false);
            car14Play.SetActive(false);
            car15Play.SetActive(false);
            car16Play.SetActive(false);
            if (PlayerPrefs.GetInt("Car12Unlock") == 12)
            {
                car12Play.SetActive(false);
                car1Button.SetActive(true);
                ModificationButtons.SetActive(true);
                PlayerPrefs.SetInt("SelectedCar", carcounter);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " Beach Fun ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " Death City ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " HighWay Rush ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " Desert Chase ";
                }
            }
			else if (!car12Unlock && PlayerPrefs.GetInt("Car12Unlock") != 12)
			{
				car1Button.SetActive (false);
				car12Play.SetActive (true);
				ModificationButtons.SetActive(false);
				car5Play.SetActive (false);
				if (EnvironmentSelection.environmentNumber == 1)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 2)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 3)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 4)
				{
					envName.text = " ";
				}
			}
		}
		// Index 12, car13, keyed by Car13Unlock = 13.
		if (carcounter == 12)
		{
			car2.SetActive(false);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
			car6.SetActive(false);
			car7.SetActive(false);
			car8.SetActive(false);
			car9.SetActive(false);
			car10.SetActive(false);
			car11.SetActive(false);
			car12.SetActive(false);
			car13.SetActive(true);
			car14.SetActive(false);
			car15.SetActive(false);
			car16.SetActive(false);
			car3Play.SetActive(false);
			car2Play.SetActive(false);
			VehicleName.text = " HyperSport ";
            cardetails1.SetActive(true);
            car2Play.SetActive(false);
            car3Play.SetActive(false);
            car5Play.SetActive(false);
            car4Play.SetActive(false);
            car6Play.SetActive(false);
            car7Play.SetActive(false);
            car8Play.SetActive(false);
            car9Play.SetActive(false);
            car10Play.SetActive(false);
            car11Play.SetActive(false);
            car12Play.SetActive(false);
            car14Play.SetActive(false);
            car15Play.SetActive(false);
            car16Play.SetActive(false);
            if (PlayerPrefs.GetInt("Car13Unlock") == 13)
            {
                car13Play.SetActive(false);
                car1Button.SetActive(true);
                ModificationButtons.SetActive(true);
                PlayerPrefs.SetInt("SelectedCar", carcounter);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " Beach Fun ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " Death City ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " HighWay Rush ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " Desert Chase ";
                }
            }
			else if (!car13Unlock && PlayerPrefs.GetInt("Car13Unlock") != 13)
			{
				car1Button.SetActive (false);
				car13Play.SetActive (true);
				ModificationButtons.SetActive(false);
				car5Play.SetActive (false);
				if (EnvironmentSelection.environmentNumber == 1)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 2)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 3)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 4)
				{
					envName.text = " ";
				}
			}
		}
		// Index 13, car14, keyed by Car14Unlock = 14.
		if (carcounter == 13)
		{
			car2.SetActive(false);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
			car6.SetActive(false);
			car7.SetActive(false);
			car8.SetActive(false);
			car9.SetActive(false);
			car10.SetActive(false);
			car11.SetActive(false);
			car12.SetActive(false);
			car13.SetActive(false);
			car14.SetActive(true);
			car15.SetActive(false);
			car16.SetActive(false);
			car3Play.SetActive(false);
			car2Play.SetActive(false);
			VehicleName.text = " FastCar ";
            cardetails1.SetActive(true);
            car2Play.SetActive(false);
            car3Play.SetActive(false);
            car5Play.SetActive(false);
            car4Play.SetActive(false);
            car6Play.SetActive(false);
            car7Play.SetActive(false);
            car8Play.SetActive(false);
            car9Play.SetActive(false);
            car10Play.SetActive(false);
            car11Play.SetActive(false);
            car12Play.SetActive(false);
            car13Play.SetActive(false);
            car15Play.SetActive(false);
            car16Play.SetActive(false);
            if (PlayerPrefs.GetInt("Car14Unlock") == 14)
            {
                car14Play.SetActive(false);
                car1Button.SetActive(true);
                ModificationButtons.SetActive(true);
                PlayerPrefs.SetInt("SelectedCar", carcounter);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " Beach Fun ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " Death City ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " HighWay Rush ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " Desert Chase ";
                }
            }
			else if (!car14Unlock && PlayerPrefs.GetInt("Car14Unlock") != 14)
			{
				car1Button.SetActive (false);
				car14Play.SetActive (true);
				ModificationButtons.SetActive(false);
				car5Play.SetActive (false);
				if (EnvironmentSelection.environmentNumber == 1)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 2)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 3)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 4)
				{
					envName.text = " ";
				}
			}
		}
		// Index 14, car15, keyed by Car15Unlock = 15. Both arrows are shown, which restores the
		// right arrow after stepping back from the last car.
		if (carcounter == 14)
		{
			car2.SetActive(false);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
			car6.SetActive(false);
			car7.SetActive(false);
			car8.SetActive(false);
			car9.SetActive(false);
			car10.SetActive(false);
			car11.SetActive(false);
			car12.SetActive(false);
			car13.SetActive(false);
			car14.SetActive(false);
			car15.SetActive(true);
			car16.SetActive(false);
			car3Play.SetActive(false);
			car2Play.SetActive(false);
			VehicleName.text = " Helux ";
			leftButton.SetActive(true);
			rightButton.SetActive(true);
			cardetails1.SetActive(true);
            car2Play.SetActive(false);
            car3Play.SetActive(false);
            car5Play.SetActive(false);
            car4Play.SetActive(false);
            car6Play.SetActive(false);
            car7Play.SetActive(false);
            car8Play.SetActive(false);
            car9Play.SetActive(false);
            car10Play.SetActive(false);
            car11Play.SetActive(false);
            car12Play.SetActive(false);
            car13Play.SetActive(false);
            car14Play.SetActive(false);
            car16Play.SetActive(false);
            if (PlayerPrefs.GetInt("Car15Unlock") == 15)
            {
                car15Play.SetActive(false);
                car1Button.SetActive(true);
                ModificationButtons.SetActive(true);
                PlayerPrefs.SetInt("SelectedCar", carcounter);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " Beach Fun ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " Death City ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " HighWay Rush ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " Desert Chase ";
                }
            }
			else if (!car15Unlock && PlayerPrefs.GetInt("Car15Unlock") != 15)
			{
				car1Button.SetActive (false);
				car15Play.SetActive (true);
				ModificationButtons.SetActive(false);
				car5Play.SetActive (false);
				if (EnvironmentSelection.environmentNumber == 1)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 2)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 3)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 4)
				{
					envName.text = " ";
				}
			}
		}
		// Index 15, car16, keyed by Car16Unlock = 16. As the last car it hides the right arrow, so
		// Next is not offered past it.
		if (carcounter == 15)
		{
			car2.SetActive(false);
			car1.SetActive(false);
			car2.SetActive(false);
			car3.SetActive(false);
			car4.SetActive(false);
			car5.SetActive(false);
			car6.SetActive(false);
			car7.SetActive(false);
			car8.SetActive(false);
			car9.SetActive(false);
			car10.SetActive(false);
			car11.SetActive(false);
			car12.SetActive(false);
			car13.SetActive(false);
			car14.SetActive(false);
			car15.SetActive(false);
			car16.SetActive(true);
			car3Play.SetActive(false);
			car2Play.SetActive(false);
            leftButton.SetActive(true);
            rightButton.SetActive(false);
            VehicleName.text = " Pick Up ";
            cardetails1.SetActive(true);
            car2Play.SetActive(false);
            car3Play.SetActive(false);
            car5Play.SetActive(false);
            car4Play.SetActive(false);
            car6Play.SetActive(false);
            car7Play.SetActive(false);
            car8Play.SetActive(false);
            car9Play.SetActive(false);
            car10Play.SetActive(false);
            car11Play.SetActive(false);
            car12Play.SetActive(false);
            car13Play.SetActive(false);
            car14Play.SetActive(false);
            car15Play.SetActive(false);
            if (PlayerPrefs.GetInt("Car16Unlock") == 16)
            {
                car16Play.SetActive(false);
                car1Button.SetActive(true);
                ModificationButtons.SetActive(true);
                PlayerPrefs.SetInt("SelectedCar", carcounter);
                if (EnvironmentSelection.environmentNumber == 1)
                {
                    envName.text = " Beach Fun ";
                }
                if (EnvironmentSelection.environmentNumber == 2)
                {
                    envName.text = " Death City ";
                }
                if (EnvironmentSelection.environmentNumber == 3)
                {
                    envName.text = " HighWay Rush ";
                }
                if (EnvironmentSelection.environmentNumber == 4)
                {
                    envName.text = " Desert Chase ";
                }
            }
			else if (!car16Unlock && PlayerPrefs.GetInt("Car16Unlock") != 16)
			{
				car1Button.SetActive (false);
				car16Play.SetActive (true);
				ModificationButtons.SetActive(false);
				car5Play.SetActive (false);
				if (EnvironmentSelection.environmentNumber == 1)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 2)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 3)
				{
					envName.text = " ";
				}
				if (EnvironmentSelection.environmentNumber == 4)
				{
					envName.text = " ";
				}
			}
		}
    }
}
