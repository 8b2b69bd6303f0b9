/*
 * Runs a per-car upgrade shop for four upgrades (shield, turbo, magnet and speed), each bought in
 * up to six steps. Each public purchase method reads the current step count from PlayerPrefs under
 * a key made of the upgrade name plus CarSelection.carcounter. If the player can afford it, the
 * method takes that step's price out of the shared static CarSelection.cash, saves the cash and
 * the total coins spent, raises the step count and opens a celebration panel. Update then rereads
 * the saved counts every frame and redraws each price label and row of six level images from them,
 * so the screen follows PlayerPrefs rather than the private counter fields. Start only seeds
 * missing keys with zero and hides the panel and fireworks.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
public class CarModifications : MonoBehaviour {

	/// <summary>
	/// Price tables indexed by how many steps of that upgrade the current car already owns, so
	/// entry 0 is the price of the first purchase. A purchase that reaches step 6 reads entry 6 to
	/// refresh the label, so each array needs at least seven entries; Update reads only entries 0
	/// to 5.
	/// </summary>
	public int[] shieldPrice;
	public int[] turboPrice;
	public int[] AccelerationPrice;
	public int[] magnetPrice;

	/// <summary>
	/// Working copies of each upgrade's step count for the current car. Every purchase method and
	/// Update reload them from PlayerPrefs before use, so nothing relies on the values left here
	/// between calls.
	/// </summary>
	private int shieldPurchaseTimes;
	private int magnetPurchaseTimes; 
	private int turboPurchaseTimes;
	private int speedPurchaseTimes;


	[Space]
	public GameObject notenoght; 
	/// <summary>
	/// Labels showing the next price of each upgrade. Start, the purchase methods and Update all
	/// write them, and the write from Update each frame is the one that lasts.
	/// </summary>
	public Text speedText;
	public Text turboText;
	public Text magnetText;
	public Text shieldText;
	[Space]
	public GameObject[] UpdarationImages;   //Shield
	public GameObject[] UpdarationImagesTurbo;
	public GameObject[] UpdarationImagesMagnet;
	public GameObject[] UpdarationImagesCarSpeed;
	[Space]
	public Text unLockText;
	public Text unLockMainText;
	/// <summary>
	/// Turned off in Start and turned on by each successful purchase; this class never turns it off
	/// again.
	/// </summary>
	public GameObject fireWork;
	public GameObject achievementUnlockedPanal;
	public AudioSource buttonSound;
		
	/// <summary>
	/// Drives the panel's animation through the bools "ClosedUnlocked" and "Unlocked"; each
	/// purchase clears the first and sets the second.
	/// </summary>
	public Animator animss;

	/// <summary>
	/// Hides the celebration panel and fireworks, then makes sure each of the four per-car count
	/// keys exists, writing zero when one is missing. These are the keys without the "Number"
	/// prefix, which the purchase methods compare with 6. The "Number" keys that hold the price
	/// index are not created here, and PlayerPrefs.GetInt returns 0 for them until the first
	/// purchase.
	/// </summary>
	void Start () {
		achievementUnlockedPanal.SetActive (false);
		fireWork.SetActive (false);
		// With carcounter 2, for example, the key is "Shield2", so every car keeps its own shield
		// level.
		if (!PlayerPrefs.HasKey ("Shield" + CarSelection.carcounter)) {
			shieldPurchaseTimes = 0;
			PlayerPrefs.SetInt ("Shield" + CarSelection.carcounter, shieldPurchaseTimes);
			shieldText.text = shieldPrice [shieldPurchaseTimes].ToString ();
		}
		else if (PlayerPrefs.HasKey ("Shield" + CarSelection.carcounter)) {
			shieldPurchaseTimes = PlayerPrefs.GetInt ("Shield" + CarSelection.carcounter);
			// The label set here lasts only until the first Update, which rewrites it from the
			// "NumberShield" key.
			shieldText.text = shieldPrice [shieldPurchaseTimes].ToString ();
		}

		if (!PlayerPrefs.HasKey ("Turbo" + CarSelection.carcounter)) {
			turboPurchaseTimes = 0;
			turboText.text = turboPrice [shieldPurchaseTimes].ToString ();
			PlayerPrefs.SetInt ("Turbo" + CarSelection.carcounter, turboPurchaseTimes);
		}
		else if (PlayerPrefs.HasKey ("Turbo" + CarSelection.carcounter)) {
			turboText.text = turboPrice [shieldPurchaseTimes].ToString ();
			turboPurchaseTimes = PlayerPrefs.GetInt ("Turbo" + CarSelection.carcounter);
		}

		// Magnet and speed labels are not set in Start; Update fills them on the first frame.
		if (!PlayerPrefs.HasKey ("Magnet" + CarSelection.carcounter)) {
			magnetPurchaseTimes = 0;
			PlayerPrefs.SetInt ("Magnet" + CarSelection.carcounter, magnetPurchaseTimes);
		}
		else if (PlayerPrefs.HasKey ("Magnet" + CarSelection.carcounter)) {
			magnetPurchaseTimes = PlayerPrefs.GetInt ("Magnet" + CarSelection.carcounter);
		}

		if (!PlayerPrefs.HasKey ("CarSpeed" + CarSelection.carcounter)) {
			speedPurchaseTimes = 0;
			PlayerPrefs.SetInt ("CarSpeed" + CarSelection.carcounter, speedPurchaseTimes);
		}
		else if (PlayerPrefs.HasKey ("CarSpeed" + CarSelection.carcounter)) {
			speedPurchaseTimes = PlayerPrefs.GetInt ("CarSpeed" + CarSelection.carcounter);
		}
	}
	///////////////////////////////////////////////////////////////////////////////////

	public void Shield()
	{
		// The "Shield" key decides whether the upgrade is already maxed, while the "NumberShield"
		// key supplies the price index. A car with no stored shield key reads 0 here and counts as
		// not maxed.
		if(PlayerPrefs.GetInt("Shield"  + CarSelection.carcounter) != 6)
		{
			// Defaults to 0 when the key has never been written, so the first purchase costs
			// shieldPrice[0].
			shieldPurchaseTimes = PlayerPrefs.GetInt("NumberShield"+CarSelection.carcounter);
			// Example: with cash 500, a count of 2 and shieldPrice[2] = 300, the purchase goes
			// through and leaves cash at 200. With shieldPrice[2] = 600, the not-enough panel
			// opens instead and nothing is saved.
			if(CarSelection.cash >= shieldPrice[shieldPurchaseTimes])
			{
				buttonSound.Play ();
				// Cash and the lifetime spend are stored under global keys, not per car, so all
				// cars draw on one balance.
				CarSelection.cash -= shieldPrice[shieldPurchaseTimes];
				CarSelection.CoinsSpent += shieldPrice[shieldPurchaseTimes];
				PlayerPrefs.SetInt("CoinsSpent",CarSelection.CoinsSpent);
				PlayerPrefs.SetInt("Cash",CarSelection.cash);
				// Raising the count before it is saved moves both the label and the next purchase
				// on to the following price.
				shieldPurchaseTimes++;
				shieldText.text=shieldPrice[shieldPurchaseTimes].ToString();
				// Both keys receive the same count, which keeps the maxed test and the price index
				// in step after any purchase.
				PlayerPrefs.SetInt("Shield" + CarSelection.carcounter, shieldPurchaseTimes);
				PlayerPrefs.SetInt("NumberShield" + CarSelection.carcounter, shieldPurchaseTimes);

				// "ClosedUnlocked" is cleared before the panel is activated and "Unlocked" is set
				// after its texts are filled in.
				animss.SetBool ("ClosedUnlocked", false);
				achievementUnlockedPanal.SetActive (true);
				unLockText.text =  " Coins Worth Upgraded " .ToString();
				unLockMainText.text = " You have Upgraded the Shield, It'll help you to Last Long. Share it with your Friends and Enjoy.!" .ToString();
				animss.SetBool ("Unlocked", true);
				fireWork.SetActive (true);


			}
			else if(CarSelection.cash < shieldPrice[shieldPurchaseTimes])
			{
				// Only the panel is shown; cash, counts and labels stay as they were.
				notenoght.SetActive (true);

			}

		}
		// This check runs after the purchase block, not as its else. A purchase that lifts the
		// count from 5 to 6 therefore falls straight into it in the same call: the label becomes
		// "Maxed" and the button sound plays a second time. On later calls at 6, the method only
		// shows "Maxed" and plays the sound.
		if(PlayerPrefs.GetInt("Shield" + CarSelection.carcounter) == 6)
		{
			shieldText.text = " Maxed ".ToString();
			buttonSound.Play ();
		}

	}

	/// <summary>
	/// Same flow as Shield, with the "Turbo" key for the maxed test and "NumberTurbo" for the price
	/// index. Here cash is saved before the spend total, which makes no difference because both are
	/// written in the same call.
	/// </summary>
	public void Turbo()
	{
		if(PlayerPrefs.GetInt("Turbo" + CarSelection.carcounter) != 6)
		{
			turboPurchaseTimes = PlayerPrefs.GetInt("NumberTurbo"+  CarSelection.carcounter);
			// If cash equals the price exactly, the purchase succeeds and leaves cash at 0.
			if(CarSelection.cash >= turboPrice[turboPurchaseTimes])
			{
				buttonSound.Play ();
				CarSelection.cash -= turboPrice[turboPurchaseTimes];
				PlayerPrefs.SetInt("Cash",CarSelection.cash);
				CarSelection.CoinsSpent += turboPrice[turboPurchaseTimes];
				PlayerPrefs.SetInt("CoinsSpent",CarSelection.CoinsSpent);
				turboPurchaseTimes++;
				turboText.text = turboPrice[turboPurchaseTimes].ToString();
				PlayerPrefs.SetInt("Turbo"+ CarSelection.carcounter, turboPurchaseTimes);
				PlayerPrefs.SetInt("NumberTurbo" + CarSelection.carcounter, turboPurchaseTimes);

				animss.SetBool ("ClosedUnlocked", false);
				achievementUnlockedPanal.SetActive (true);
				unLockText.text =  " Turbo Upgraded " .ToString();
				unLockMainText.text =  " You have Upgraded the Turbo, It'll help you to Last Long in the Game. Share it with your Friends and Enjoy.!" .ToString();
				animss.SetBool ("Unlocked", true);
				fireWork.SetActive (true);
			}
			else if(CarSelection.cash < turboPrice[turboPurchaseTimes])
			{
				notenoght.SetActive (true);
			}

		}
		if(PlayerPrefs.GetInt("Turbo" + CarSelection.carcounter) == 6)
		{
			turboText.text = " Maxed ".ToString();
			buttonSound.Play ();
		}

	}

	/// <summary>
	/// Same flow as Shield for the magnet, keyed by "Magnet" and "NumberMagnet" plus the car index.
	/// </summary>
	public void Magnets()
	{
		if(PlayerPrefs.GetInt("Magnet" + CarSelection.carcounter) != 6)
		{
			magnetPurchaseTimes = PlayerPrefs.GetInt("NumberMagnet" + CarSelection.carcounter);
			if(CarSelection.cash >= magnetPrice[magnetPurchaseTimes])
			{
				buttonSound.Play ();
				CarSelection.cash -= magnetPrice[magnetPurchaseTimes];
				PlayerPrefs.SetInt("Cash",CarSelection.cash);
				CarSelection.CoinsSpent += magnetPrice[magnetPurchaseTimes];
				PlayerPrefs.SetInt("CoinsSpent",CarSelection.CoinsSpent);
				magnetPurchaseTimes++;
				// At count 6 this reads magnetPrice[6], which the check below replaces with
				// "Maxed" in the same call.
				magnetText.text = magnetPrice[magnetPurchaseTimes].ToString();
				PlayerPrefs.SetInt("Magnet" + CarSelection.carcounter, magnetPurchaseTimes);
				PlayerPrefs.SetInt("NumberMagnet" + CarSelection.carcounter, magnetPurchaseTimes);

				animss.SetBool ("ClosedUnlocked", false);
				achievementUnlockedPanal.SetActive (true);
				unLockText.text =  " Magnet Upgraded " .ToString();
				unLockMainText.text =  " You have Upgraded the Magnet, It'll help you to Collect more Coins in the Game. Share it with your Friends and Enjoy.!" .ToString();
				animss.SetBool ("Unlocked", true);
				fireWork.SetActive (true);
			}
			else if(CarSelection.cash < magnetPrice[magnetPurchaseTimes])
			{
				notenoght.SetActive (true);
			}

		}
		if(PlayerPrefs.GetInt("Magnet" + CarSelection.carcounter) == 6)
		{
			magnetText.text = " Maxed ".ToString();
			buttonSound.Play ();
		}

	}

	/// <summary>
	/// Same flow for speed, priced from AccelerationPrice and keyed by "CarSpeed" and
	/// "NumberCarSpeed". Unlike the other three methods, it plays the button sound only after
	/// saving.
	/// </summary>
	public void CarsSpeed()
	{
		if(PlayerPrefs.GetInt("CarSpeed" + CarSelection.carcounter) != 6)
		{
			speedPurchaseTimes = PlayerPrefs.GetInt("NumberCarSpeed" + CarSelection.carcounter);
			if(CarSelection.cash >= AccelerationPrice[speedPurchaseTimes])
			{
				CarSelection.cash -= AccelerationPrice[speedPurchaseTimes];
				PlayerPrefs.SetInt("Cash",CarSelection.cash);
				CarSelection.CoinsSpent += AccelerationPrice[speedPurchaseTimes];
				PlayerPrefs.SetInt("CoinsSpent",CarSelection.CoinsSpent);
				speedPurchaseTimes++;
				speedText.text = AccelerationPrice[speedPurchaseTimes].ToString();
				PlayerPrefs.SetInt("CarSpeed" + CarSelection.carcounter, speedPurchaseTimes); 
				PlayerPrefs.SetInt("NumberCarSpeed" + CarSelection.carcounter, speedPurchaseTimes);
				buttonSound.Play ();

		
				animss.SetBool ("ClosedUnlocked", false);
				achievementUnlockedPanal.SetActive (true);
				unLockText.text =  " Speed Upgraded " .ToString();
				unLockMainText.text =   " You have Upgraded the Speed, Your Car will Go much Faster. Share it with your Friends and Enjoy.!" .ToString();
				animss.SetBool ("Unlocked", true);
				fireWork.SetActive (true);
		
			}
			else if(CarSelection.cash < AccelerationPrice[speedPurchaseTimes])
			{
				notenoght.SetActive (true);
			}

		}
		if(PlayerPrefs.GetInt("CarSpeed" + CarSelection.carcounter) == 6)
		{
			speedText.text = " Maxed ".ToString();
			buttonSound.Play ();
		}
	}
 
	/////////  Level Images   //////////////
	void Update () {

		// Rebuilds the shop display every frame from PlayerPrefs alone, so a purchase or a change
		// of CarSelection.carcounter shows up on the next frame without any other refresh. Each of
		// the four blocks reads its "Number" key and writes "Maxed" or the next price into the
		// label. It then shows the first n level images and hides the rest.
		shieldPurchaseTimes = PlayerPrefs.GetInt("NumberShield"+CarSelection.carcounter);
		// At 6 there is no next price to show, so the label reads "Maxed" instead of indexing the
		// price table.
		if(shieldPurchaseTimes == 6)
		{
			shieldText.text = " Maxed ".ToString();
		}
		else
		{
			shieldText.text=shieldPrice[shieldPurchaseTimes].ToString();
		}

		// Example: a count of 3 turns on images 0, 1 and 2 and turns off images 3, 4 and 5.
		if(shieldPurchaseTimes == 0)
		{
			UpdarationImages[0].SetActive(false); 
			UpdarationImages[1].SetActive(false);  
			UpdarationImages[2].SetActive(false);  
			UpdarationImages[3].SetActive(false);  
			UpdarationImages[4].SetActive(false);  
			UpdarationImages[5].SetActive(false); 

		}
		else if(shieldPurchaseTimes == 1)
		{
			//  level 0
			UpdarationImages[0].SetActive(true);
			UpdarationImages[1].SetActive(false);  
			UpdarationImages[2].SetActive(false);  
			UpdarationImages[3].SetActive(false);  
			UpdarationImages[4].SetActive(false);  
			UpdarationImages[5].SetActive(false); 

		}
		else if(shieldPurchaseTimes == 2)
		{
			// level 1
			UpdarationImages[0].SetActive(true);
			UpdarationImages[1].SetActive(true);
			UpdarationImages[2].SetActive(false);  
			UpdarationImages[3].SetActive(false);  
			UpdarationImages[4].SetActive(false); 
			UpdarationImages[5].SetActive(false); 

		}
		else if(shieldPurchaseTimes == 3)
		{
			// level 2
			UpdarationImages[0].SetActive(true);  
			UpdarationImages[1].SetActive(true);  
			UpdarationImages[2].SetActive(true);  
			UpdarationImages[3].SetActive(false);  
			UpdarationImages[4].SetActive(false); 
			UpdarationImages[5].SetActive(false); 

		}
		else if(shieldPurchaseTimes == 4)
		{
			// level 3
			UpdarationImages[0].SetActive(true);  
			UpdarationImages[1].SetActive(true);
			UpdarationImages[2].SetActive(true);  
			UpdarationImages[3].SetActive(true);  
			UpdarationImages[4].SetActive(false); 
			UpdarationImages[5].SetActive(false); 
		

		}
		else if(shieldPurchaseTimes == 5)
		{
			// level 4
			UpdarationImages[0].SetActive(true);  
			UpdarationImages[1].SetActive(true);  
			UpdarationImages[2].SetActive(true);  
			UpdarationImages[3].SetActive(true);  
			UpdarationImages[4].SetActive(true); 
			UpdarationImages[5].SetActive(false); 
	

		}
		else if(shieldPurchaseTimes == 6)
		{
			// level 5
			UpdarationImages[0].SetActive(true);  
			UpdarationImages[1].SetActive(true);  
			UpdarationImages[2].SetActive(true);  
			UpdarationImages[3].SetActive(true);  
			UpdarationImages[4].SetActive(true);  
			UpdarationImages[5].SetActive(true); 
		

		}

		// The turbo block follows the shield pattern, driven by the "NumberTurbo" key and
		// UpdarationImagesTurbo.
		turboPurchaseTimes = PlayerPrefs.GetInt("NumberTurbo"+  CarSelection.carcounter);
		if(turboPurchaseTimes == 6)
		{
			turboText.text = " Maxed ".ToString();
		}
		else
		{
			turboText.text = turboPrice[turboPurchaseTimes].ToString();
		}

		if(turboPurchaseTimes == 0)
		{
			UpdarationImagesTurbo[0].SetActive(false); 
			UpdarationImagesTurbo[1].SetActive(false);  
			UpdarationImagesTurbo[2].SetActive(false);  
			UpdarationImagesTurbo[3].SetActive(false);  
			UpdarationImagesTurbo[4].SetActive(false);  
			UpdarationImagesTurbo[5].SetActive(false); 
		}
		else if(turboPurchaseTimes == 1)
		{
			//  level 0
			UpdarationImagesTurbo[0].SetActive(true);
			UpdarationImagesTurbo[1].SetActive(false);  
			UpdarationImagesTurbo[2].SetActive(false);  
			UpdarationImagesTurbo[3].SetActive(false);  
			UpdarationImagesTurbo[4].SetActive(false);  
			UpdarationImagesTurbo[5].SetActive(false); 
		}
		else if(turboPurchaseTimes == 2)
		{
			// level 1
			UpdarationImagesTurbo[0].SetActive(true);
			UpdarationImagesTurbo[1].SetActive(true);
			UpdarationImagesTurbo[2].SetActive(false);  
			UpdarationImagesTurbo[3].SetActive(false);  
			UpdarationImagesTurbo[4].SetActive(false); 
			UpdarationImagesTurbo[5].SetActive(false); 
		}
		else if(turboPurchaseTimes == 3)
		{
			// level 2
			UpdarationImagesTurbo[0].SetActive(true);  
			UpdarationImagesTurbo[1].SetActive(true);  
			UpdarationImagesTurbo[2].SetActive(true);  
			UpdarationImagesTurbo[3].SetActive(false);  
			UpdarationImagesTurbo[4].SetActive(false); 
			UpdarationImagesTurbo[5].SetActive(false); 
		}
		else if(turboPurchaseTimes == 4)
		{
			// level 3
			UpdarationImagesTurbo[0].SetActive(true);  
			UpdarationImagesTurbo[1].SetActive(true);
			UpdarationImagesTurbo[2].SetActive(true);  
			UpdarationImagesTurbo[3].SetActive(true);  
			UpdarationImagesTurbo[4].SetActive(false); 
			UpdarationImagesTurbo[5].SetActive(false); 
		}
		else if(turboPurchaseTimes == 5)
		{
			// level 4
			UpdarationImagesTurbo[0].SetActive(true);  
			UpdarationImagesTurbo[1].SetActive(true);  
			UpdarationImagesTurbo[2].SetActive(true);  
			UpdarationImagesTurbo[3].SetActive(true);  
			UpdarationImagesTurbo[4].SetActive(true); 
			UpdarationImagesTurbo[5].SetActive(false); 
		}
		else if(turboPurchaseTimes == 6)
		{
			// level 5
			UpdarationImagesTurbo[0].SetActive(true);  
			UpdarationImagesTurbo[1].SetActive(true);  
			UpdarationImagesTurbo[2].SetActive(true);  
			UpdarationImagesTurbo[3].SetActive(true);  
			UpdarationImagesTurbo[4].SetActive(true);  
			UpdarationImagesTurbo[5].SetActive(true); 
		}

		// The magnet block follows the same pattern with "NumberMagnet" and
		// UpdarationImagesMagnet.
		magnetPurchaseTimes = PlayerPrefs.GetInt("NumberMagnet" + CarSelection.carcounter);
		if(magnetPurchaseTimes == 6)
		{
			magnetText.text = " Maxed ".ToString();
		}
		else
		{
			magnetText.text = magnetPrice[magnetPurchaseTimes].ToString();
		}

		if(magnetPurchaseTimes == 0)
		{
			UpdarationImagesMagnet[0].SetActive(false); 
			UpdarationImagesMagnet[1].SetActive(false);  
			UpdarationImagesMagnet[2].SetActive(false);  
			UpdarationImagesMagnet[3].SetActive(false);  
			UpdarationImagesMagnet[4].SetActive(false);  
			UpdarationImagesMagnet[5].SetActive(false); 
		}
		else if(magnetPurchaseTimes == 1)
		{
			//  level 0
			UpdarationImagesMagnet[0].SetActive(true);
			UpdarationImagesMagnet[1].SetActive(false);  
			UpdarationImagesMagnet[2].SetActive(false);  
			UpdarationImagesMagnet[3].SetActive(false);  
			UpdarationImagesMagnet[4].SetActive(false);  
			UpdarationImagesMagnet[5].SetActive(false); 
		}
		else if(magnetPurchaseTimes == 2)
		{
			// level 1
			UpdarationImagesMagnet[0].SetActive(true);
			UpdarationImagesMagnet[1].SetActive(true);
			UpdarationImagesMagnet[2].SetActive(false);  
			UpdarationImagesMagnet[3].SetActive(false);  
			UpdarationImagesMagnet[4].SetActive(false); 
			UpdarationImagesMagnet[5].SetActive(false); 
		}
		else if(magnetPurchaseTimes == 3)
		{
			// level 2
			UpdarationImagesMagnet[0].SetActive(true);  
			UpdarationImagesMagnet[1].SetActive(true);  
			UpdarationImagesMagnet[2].SetActive(true);  
			UpdarationImagesMagnet[3].SetActive(false);  
			UpdarationImagesMagnet[4].SetActive(false); 
			UpdarationImagesMagnet[5].SetActive(false); 
		}
		else if(magnetPurchaseTimes == 4)
		{
			// level 3
			UpdarationImagesMagnet[0].SetActive(true);  
			UpdarationImagesMagnet[1].SetActive(true);
			UpdarationImagesMagnet[2].SetActive(true);  
			UpdarationImagesMagnet[3].SetActive(true);  
			UpdarationImagesMagnet[4].SetActive(false); 
			UpdarationImagesMagnet[5].SetActive(false); 

		}
		else if(magnetPurchaseTimes == 5)
		{
			// level 4
			UpdarationImagesMagnet[0].SetActive(true);  
			UpdarationImagesMagnet[1].SetActive(true);  
			UpdarationImagesMagnet[2].SetActive(true);  
			UpdarationImagesMagnet[3].SetActive(true);  
			UpdarationImagesMagnet[4].SetActive(true); 
			UpdarationImagesMagnet[5].SetActive(false); 
		}
		else if(magnetPurchaseTimes == 6)
		{
			// level 5
			UpdarationImagesMagnet[0].SetActive(true);  
			UpdarationImagesMagnet[1].SetActive(true);  
			UpdarationImagesMagnet[2].SetActive(true);  
			UpdarationImagesMagnet[3].SetActive(true);  
			UpdarationImagesMagnet[4].SetActive(true);  
			UpdarationImagesMagnet[5].SetActive(true); 
		}

		// The speed block reads "NumberCarSpeed" and takes its label price from AccelerationPrice.
		speedPurchaseTimes = PlayerPrefs.GetInt("NumberCarSpeed" + CarSelection.carcounter);
		if(speedPurchaseTimes == 6)
		{
			speedText.text = " Maxed ".ToString();
		}
		else
		{
			speedText.text = AccelerationPrice[speedPurchaseTimes].ToString();
		}
	
		// A count of 6 lights all six speed images, matching the "Maxed" label set just above.
		if(speedPurchaseTimes == 0)
		{
			UpdarationImagesCarSpeed[0].SetActive(false); 
			UpdarationImagesCarSpeed[1].SetActive(false);  
			UpdarationImagesCarSpeed[2].SetActive(false);  
			UpdarationImagesCarSpeed[3].SetActive(false);  
			UpdarationImagesCarSpeed[4].SetActive(false);  
			UpdarationImagesCarSpeed[5].SetActive(false); 
		}
		else if(speedPurchaseTimes == 1)
		{
			//  level 0
			UpdarationImagesCarSpeed[0].SetActive(true);
			UpdarationImagesCarSpeed[1].SetActive(false);  
			UpdarationImagesCarSpeed[2].SetActive(false);  
			UpdarationImagesCarSpeed[3].SetActive(false);  
			UpdarationImagesCarSpeed[4].SetActive(false);  
			UpdarationImagesCarSpeed[5].SetActive(false); 
		}
		else if(speedPurchaseTimes == 2)
		{
			// level 1
			UpdarationImagesCarSpeed[0].SetActive(true);
			UpdarationImagesCarSpeed[1].SetActive(true);
			UpdarationImagesCarSpeed[2].SetActive(false);  
			UpdarationImagesCarSpeed[3].SetActive(false);  
			UpdarationImagesCarSpeed[4].SetActive(false); 
			UpdarationImagesCarSpeed[5].SetActive(false); 
		}
		else if(speedPurchaseTimes == 3)
		{
			// level 2
			UpdarationImagesCarSpeed[0].SetActive(true);  
			UpdarationImagesCarSpeed[1].SetActive(true);  
			UpdarationImagesCarSpeed[2].SetActive(true);  
			UpdarationImagesCarSpeed[3].SetActive(false);  
			UpdarationImagesCarSpeed[4].SetActive(false); 
			UpdarationImagesCarSpeed[5].SetActive(false); 
		}
		else if(speedPurchaseTimes == 4)
		{
			// level 3
			UpdarationImagesCarSpeed[0].SetActive(true);  
			UpdarationImagesCarSpeed[1].SetActive(true);
			UpdarationImagesCarSpeed[2].SetActive(true);  
			UpdarationImagesCarSpeed[3].SetActive(true);  
			UpdarationImagesCarSpeed[4].SetActive(false); 
			UpdarationImagesCarSpeed[5].SetActive(false); 
		}
		else if(speedPurchaseTimes == 5)
		{
			// level 4
			UpdarationImagesCarSpeed[0].SetActive(true);  
			UpdarationImagesCarSpeed[1].SetActive(true);  
			UpdarationImagesCarSpeed[2].SetActive(true);  
			UpdarationImagesCarSpeed[3].SetActive(true);  
			UpdarationImagesCarSpeed[4].SetActive(true); 
			UpdarationImagesCarSpeed[5].SetActive(false); 
		}
		else if(speedPurchaseTimes == 6)
		{
			// level 5
			UpdarationImagesCarSpeed[0].SetActive(true);  
			UpdarationImagesCarSpeed[1].SetActive(true);  
			UpdarationImagesCarSpeed[2].SetActive(true);  
			UpdarationImagesCarSpeed[3].SetActive(true);  
			UpdarationImagesCarSpeed[4].SetActive(true);  
			UpdarationImagesCarSpeed[5].SetActive(true); 
		}
	}
}
