/*
 * Sells upgrades for the car picked by CarSelection.specialCarNumber. Progress is saved in
 * PlayerPrefs under two keys per car: "specialCarUpgrations" and "NumberUpgradation", each
 * followed by the car number. Start makes sure the first key exists. Shield is the purchase
 * action: it reads the count from the second key, charges price[count] from CarSelection.cash and
 * writes the new count to both keys. Update reloads the count from the second key every frame and
 * redraws the price text and the bars from it, so the display follows a purchase without any
 * separate refresh call.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop panel for one special car, chosen by CarSelection.specialCarNumber. It sells up to ten
/// upgrades, keeps the count in PlayerPrefs and shows one bar per upgrade bought.
/// </summary>
public class SpecialCarModifications22 : MonoBehaviour
{
	private void Start()
	{
		// On the first visit for this car number, the key is created with 0 so later reads and the
		// cap check in Shield find a stored value.
		if (!PlayerPrefs.HasKey("specialCarUpgrations" + CarSelection.specialCarNumber))
		{
			this.upgradeCount = 0;
			PlayerPrefs.SetInt("specialCarUpgrations" + CarSelection.specialCarNumber, this.upgradeCount);
		}
		else if (PlayerPrefs.HasKey("specialCarUpgrations" + CarSelection.specialCarNumber))
		{
			// Loads the saved count into the field, though Update replaces it from the
			// "NumberUpgradation" key on every frame.
			this.upgradeCount = PlayerPrefs.GetInt("specialCarUpgrations" + CarSelection.specialCarNumber);
		}
	}

	/// <summary>
	/// Buys one upgrade when the stored count is not 10 and the cash covers the next price. With a
	/// count of 3, it charges price[3], stores 4 and shows price[4].
	/// </summary>
	public void Shield()
	{
		// The cap is checked against the "specialCarUpgrations" key, while the count used below
		// comes from "NumberUpgradation"; a purchase writes both, so they stay equal after any
		// purchase.
		if (PlayerPrefs.GetInt("specialCarUpgrations" + CarSelection.specialCarNumber) != 10)
		{
			this.upgradeCount = PlayerPrefs.GetInt("NumberUpgradation" + CarSelection.specialCarNumber);
			// price is indexed by the number of upgrades already bought, so price[k] is the cost
			// of upgrade k + 1.
			if (CarSelection.cash >= this.price[this.upgradeCount])
			{
				CarSelection.cash -= this.price[this.upgradeCount];
				// The lowered cash is saved straight away under "Cash", before the upgrade count
				// is written.
				PlayerPrefs.SetInt("Cash", CarSelection.cash);
				this.upgradeCount++;
				// After the increment, the text shows the price of the next upgrade. After the tenth
				// there is none, and the text turns to " Maxed " below.
				if (this.upgradeCount < 10)
				{
					this.priceText.text = this.price[this.upgradeCount].ToString();
				}
				PlayerPrefs.SetInt("specialCarUpgrations" + CarSelection.specialCarNumber, this.upgradeCount);
				PlayerPrefs.SetInt("NumberUpgradation" + CarSelection.specialCarNumber, this.upgradeCount);
			}
			else if (CarSelection.cash < this.price[this.upgradeCount])
			{
				// Only shows the notenoght object; nothing in this class hides it again.
				this.notenoght.SetActive(true);
			}
		}
		// This runs after a purchase too, so buying the tenth upgrade (count 9 to 10) turns the
		// text to " Maxed " in the same call.
		if (PlayerPrefs.GetInt("specialCarUpgrations" + CarSelection.specialCarNumber) == 10)
		{
			this.priceText.text = " Maxed ".ToString();
		}
	}

	/// <summary>
	/// Runs every frame, so the stored count is the single source for the price text and the ten
	/// bars.
	/// </summary>
	private void Update()
	{
		this.upgradeCount = PlayerPrefs.GetInt("NumberUpgradation" + CarSelection.specialCarNumber);
		// At 10 no further price exists. Any other count indexes price directly, so price needs
		// entries 0 through 9.
		if (this.upgradeCount == 10)
		{
			this.priceText.text = " Maxed ".ToString();
		}
		else
		{
			this.priceText.text = this.price[this.upgradeCount].ToString();
		}
		// Each branch for a count k from 0 to 10 sets all ten bars: indices 0 to k - 1 on, the
		// rest off. A count of 3 shows bars 0, 1 and 2 and hides 3 to 9. Other values match no
		// branch and leave the bars as they were.
		if (this.upgradeCount == 0)
		{
			this.UpdarationImagesSpecialCars[0].SetActive(false);
			this.UpdarationImagesSpecialCars[1].SetActive(false);
			this.UpdarationImagesSpecialCars[2].SetActive(false);
			this.UpdarationImagesSpecialCars[3].SetActive(false);
			this.UpdarationImagesSpecialCars[4].SetActive(false);
			this.UpdarationImagesSpecialCars[5].SetActive(false);
			this.UpdarationImagesSpecialCars[6].SetActive(false);
			this.UpdarationImagesSpecialCars[7].SetActive(false);
			this.UpdarationImagesSpecialCars[8].SetActive(false);
			this.UpdarationImagesSpecialCars[9].SetActive(false);
		}
		if (this.upgradeCount == 1)
		{
			this.UpdarationImagesSpecialCars[0].SetActive(true);
			this.UpdarationImagesSpecialCars[1].SetActive(false);
			this.UpdarationImagesSpecialCars[2].SetActive(false);
			this.UpdarationImagesSpecialCars[3].SetActive(false);
			this.UpdarationImagesSpecialCars[4].SetActive(false);
			this.UpdarationImagesSpecialCars[5].SetActive(false);
			this.UpdarationImagesSpecialCars[6].SetActive(false);
			this.UpdarationImagesSpecialCars[7].SetActive(false);
			this.UpdarationImagesSpecialCars[8].SetActive(false);
			this.UpdarationImagesSpecialCars[9].SetActive(false);
		}
		if (this.upgradeCount == 2)
		{
			this.UpdarationImagesSpecialCars[0].SetActive(true);
			this.UpdarationImagesSpecialCars[1].SetActive(true);
			this.UpdarationImagesSpecialCars[2].SetActive(false);
			this.UpdarationImagesSpecialCars[3].SetActive(false);
			this.UpdarationImagesSpecialCars[4].SetActive(false);
			this.UpdarationImagesSpecialCars[5].SetActive(false);
			this.UpdarationImagesSpecialCars[6].SetActive(false);
			this.UpdarationImagesSpecialCars[7].SetActive(false);
			this.UpdarationImagesSpecialCars[8].SetActive(false);
			this.UpdarationImagesSpecialCars[9].SetActive(false);
		}
		if (this.upgradeCount == 3)
		{
			this.UpdarationImagesSpecialCars[0].SetActive(true);
			this.UpdarationImagesSpecialCars[1].SetActive(true);
			this.UpdarationImagesSpecialCars[2].SetActive(true);
			this.UpdarationImagesSpecialCars[3].SetActive(false);
			this.UpdarationImagesSpecialCars[4].SetActive(false);
			this.UpdarationImagesSpecialCars[5].SetActive(false);
			this.UpdarationImagesSpecialCars[6].SetActive(false);
			this.UpdarationImagesSpecialCars[7].SetActive(false);
			this.UpdarationImagesSpecialCars[8].SetActive(false);
			this.UpdarationImagesSpecialCars[9].SetActive(false);
		}
		if (this.upgradeCount == 4)
		{
			this.UpdarationImagesSpecialCars[0].SetActive(true);
			this.UpdarationImagesSpecialCars[1].SetActive(true);
			this.UpdarationImagesSpecialCars[2].SetActive(true);
			this.UpdarationImagesSpecialCars[3].SetActive(true);
			this.UpdarationImagesSpecialCars[4].SetActive(false);
			this.UpdarationImagesSpecialCars[5].SetActive(false);
			this.UpdarationImagesSpecialCars[6].SetActive(false);
			this.UpdarationImagesSpecialCars[7].SetActive(false);
			this.UpdarationImagesSpecialCars[8].SetActive(false);
			this.UpdarationImagesSpecialCars[9].SetActive(false);
		}
		if (this.upgradeCount == 5)
		{
			this.UpdarationImagesSpecialCars[0].SetActive(true);
			this.UpdarationImagesSpecialCars[1].SetActive(true);
			this.UpdarationImagesSpecialCars[2].SetActive(true);
			this.UpdarationImagesSpecialCars[3].SetActive(true);
			this.UpdarationImagesSpecialCars[4].SetActive(true);
			this.UpdarationImagesSpecialCars[5].SetActive(false);
			this.UpdarationImagesSpecialCars[6].SetActive(false);
			this.UpdarationImagesSpecialCars[7].SetActive(false);
			this.UpdarationImagesSpecialCars[8].SetActive(false);
			this.UpdarationImagesSpecialCars[9].SetActive(false);
		}
		if (this.upgradeCount == 6)
		{
			this.UpdarationImagesSpecialCars[0].SetActive(true);
			this.UpdarationImagesSpecialCars[1].SetActive(true);
			this.UpdarationImagesSpecialCars[2].SetActive(true);
			this.UpdarationImagesSpecialCars[3].SetActive(true);
			this.UpdarationImagesSpecialCars[4].SetActive(true);
			this.UpdarationImagesSpecialCars[5].SetActive(true);
			this.UpdarationImagesSpecialCars[6].SetActive(false);
			this.UpdarationImagesSpecialCars[7].SetActive(false);
			this.UpdarationImagesSpecialCars[8].SetActive(false);
			this.UpdarationImagesSpecialCars[9].SetActive(false);
		}
		if (this.upgradeCount == 7)
		{
			this.UpdarationImagesSpecialCars[0].SetActive(true);
			this.UpdarationImagesSpecialCars[1].SetActive(true);
			this.UpdarationImagesSpecialCars[2].SetActive(true);
			this.UpdarationImagesSpecialCars[3].SetActive(true);
			this.UpdarationImagesSpecialCars[4].SetActive(true);
			this.UpdarationImagesSpecialCars[5].SetActive(true);
			this.UpdarationImagesSpecialCars[6].SetActive(true);
			this.UpdarationImagesSpecialCars[7].SetActive(false);
			this.UpdarationImagesSpecialCars[8].SetActive(false);
			this.UpdarationImagesSpecialCars[9].SetActive(false);
		}
		if (this.upgradeCount == 8)
		{
			this.UpdarationImagesSpecialCars[0].SetActive(true);
			this.UpdarationImagesSpecialCars[1].SetActive(true);
			this.UpdarationImagesSpecialCars[2].SetActive(true);
			this.UpdarationImagesSpecialCars[3].SetActive(true);
			this.UpdarationImagesSpecialCars[4].SetActive(true);
			this.UpdarationImagesSpecialCars[5].SetActive(true);
			this.UpdarationImagesSpecialCars[6].SetActive(true);
			this.UpdarationImagesSpecialCars[7].SetActive(true);
			this.UpdarationImagesSpecialCars[8].SetActive(false);
			this.UpdarationImagesSpecialCars[9].SetActive(false);
		}
		if (this.upgradeCount == 9)
		{
			this.UpdarationImagesSpecialCars[0].SetActive(true);
			this.UpdarationImagesSpecialCars[1].SetActive(true);
			this.UpdarationImagesSpecialCars[2].SetActive(true);
			this.UpdarationImagesSpecialCars[3].SetActive(true);
			this.UpdarationImagesSpecialCars[4].SetActive(true);
			this.UpdarationImagesSpecialCars[5].SetActive(true);
			this.UpdarationImagesSpecialCars[6].SetActive(true);
			this.UpdarationImagesSpecialCars[7].SetActive(true);
			this.UpdarationImagesSpecialCars[8].SetActive(true);
			this.UpdarationImagesSpecialCars[9].SetActive(false);
		}
		if (this.upgradeCount == 10)
		{
			this.UpdarationImagesSpecialCars[0].SetActive(true);
			this.UpdarationImagesSpecialCars[1].SetActive(true);
			this.UpdarationImagesSpecialCars[2].SetActive(true);
			this.UpdarationImagesSpecialCars[3].SetActive(true);
			this.UpdarationImagesSpecialCars[4].SetActive(true);
			this.UpdarationImagesSpecialCars[5].SetActive(true);
			this.UpdarationImagesSpecialCars[6].SetActive(true);
			this.UpdarationImagesSpecialCars[7].SetActive(true);
			this.UpdarationImagesSpecialCars[8].SetActive(true);
			this.UpdarationImagesSpecialCars[9].SetActive(true);
		}
	}

	/// <summary>
	/// Cached copy of the stored upgrade count. Shield and Update overwrite it from PlayerPrefs
	/// before use.
	/// </summary>
	private int upgradeCount;

	/// <summary>
	/// Upgrade costs in purchase order. Both Shield and Update read indices 0 to 9.
	/// </summary>
	public int[] price;

	/// <summary>
	/// Shows the next upgrade's price, or " Maxed " once ten have been bought.
	/// </summary>
	public Text priceText;

	/// <summary>
	/// Activated when a purchase is tried without enough cash.
	/// </summary>
	public GameObject notenoght;

	/// <summary>
	/// One bar per upgrade slot; Update addresses indices 0 to 9, so at least ten entries are
	/// required.
	/// </summary>
	public GameObject[] UpdarationImagesSpecialCars;
}
