/*
 * Offers three ways to revive after game over: paying 800 cash, paying 2 diamonds, or a video path
 * with no cost check of its own. Each successful path writes the same static state shared with
 * ActivatePlayerCar and CarControlNew. It clears the game-over flag, sets car speed to 70, swaps
 * the revive panel for the game panel and restarts a 25-second timer.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ReviveManager22 : MonoBehaviour
{

	public GameObject[] randomButtons;

	public int randValue;
	public static bool isRevived;
	public GameObject revivePanal;
	public GameObject gamePanal;
	public GameObject notEnoughCash;
	
	void Start()
	{
		// With int bounds Range excludes the max, so randValue is 0 or 1 and randomButtons needs
		// at least two entries.
		randValue = UnityEngine.Random.Range(0, 2);
		randomButtons[randValue].SetActive(false);
		isRevived = false;
	}

public void ReviveCoins()
{
		// Example: cash 1000 becomes 200 and is saved under Cash; at 799 nothing is spent and
		// notEnoughCash is shown.
		if (CarSelection.cash >= 800)
		{
			CarSelection.cash -= 800;
			PlayerPrefs.SetInt("Cash", CarSelection.cash);
			isRevived = true;
			CarControlNew.carSpeed = 70;
			ActivatePlayerCar.isGameOver = false;
			revivePanal.SetActive(false);
			gamePanal.SetActive(true);

			ActivatePlayerCar.Instance.Gametime = 25f;
			ActivatePlayerCar.Instance.timerSlider.maxValue = 25f;
			ActivatePlayerCar.Instance.timerSlider.value = 25f;
		}
		else
		{
			notEnoughCash.SetActive(true);
		}
		
	}
	public void ReviveDiamond()
	{
		
			if (CarSelection.diamonds >= 2)
			{
				CarSelection.diamonds -= 2;
				PlayerPrefs.SetInt("Diamonds", CarSelection.diamonds);
				ActivatePlayerCar.isGameOver = false;
				isRevived = true;
				CarControlNew.carSpeed = 70;
				revivePanal.SetActive(false);
				gamePanal.SetActive(true);
				ActivatePlayerCar.Instance.Gametime = 25f;
				ActivatePlayerCar.Instance.timerSlider.maxValue = 25f;
				ActivatePlayerCar.Instance.timerSlider.value = 25f;
			}
			else
			{
				notEnoughCash.SetActive(true);
			}


	}
	public void ReviveVideo()
	{
		ActivatePlayerCar.isGameOver = false;
		isRevived = true;
		CarControlNew.carSpeed = 70;
		revivePanal.SetActive(false);
		gamePanal.SetActive(true);
		ActivatePlayerCar.Instance.Gametime = 25f;
		ActivatePlayerCar.Instance.timerSlider.maxValue = 25f;
		ActivatePlayerCar.Instance.timerSlider.value = 25f;
	}



    void Update()
    {
        
    }
}
