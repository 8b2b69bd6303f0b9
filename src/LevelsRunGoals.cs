using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Checks the goal chosen in the main menu against the race's own counters. Once it is met the
/// progress is saved, CarControlNew runs its victory lap on "isGoalTimeCompleted" and the race
/// returns to the menu.
/// </summary>
public class LevelsRunGoals : MonoBehaviour
{
	public static bool isGoalCompleted;

	/// <summary>
	/// The starter goals 0–9 as the menu words them: the goal number whose counter they use, and
	/// the count their text states.
	/// </summary>
	int[] starterGoals = new int[10] { 1, 0, 8, 7, 9, 14, 10, 2, 5, 16 };
	int[] starterCounts = new int[10] { 1000, 15, 3, 1, 1, 1, 1, 1, 2, 2 };

	int staticLevel;

	void Start()
	{
		// "complete" stays 0 unless this race meets the goal, so a failed race brings the same
		// goal back in the menu.
		isGoalCompleted = false;
		PlayerPrefs.SetInt("isGoalTimeCompleted", 0);
		PlayerPrefs.SetInt("complete", 0);
		staticLevel = PlayerPrefs.GetInt("StaticLevels");
	}

	/// <summary>
	/// Runs after every Update, so the HUD's meters text is the one drawn this frame.
	/// </summary>
	void LateUpdate()
	{
		if (StartingManager.isGameStarted && !GamePlayManager.isPaused && !ActivatePlayerCar.isGameOver && !isGoalCompleted)
		{
			// Each goal's counter by the menu's goal number; 13 is " Collect N Coins " as 0 is.
			int[] counters = new int[25]
			{
				ActivatePlayerCar.coinCounter,
				int.Parse(ActivatePlayerCar.Instance.gamePlayTxt[1].text),
				ActivatePlayerCar.jumpsCounter,
				CarControlNew.Instance.onAirCounter,
				ActivatePlayerCar.PoliceCarDestroyed,
				CheckPointGenerator.passedCheckPoints,
				Triggerrr.bigCoinsCounter,
				ActivatePlayerCar.shieldCount,
				ActivatePlayerCar.currentlevelboostersCount,
				ActivatePlayerCar.magnetCount,
				ActivatePlayerCar.getBigFoot,
				CarControlNew.currentMonsterCarDestroyed,
				CheckPointGenerator.passedWithBooster,
				ActivatePlayerCar.coinCounter,
				TrafficestroyManager.destroyedCarsBooster,
				CarControlNew.currentMonsterCarDestroyed + CarControlNew.currenttankCarDestroyed + CarControlNew.currentFireTruckCarDestroyed + CarControlNew.currentplaneCarDestroyed + CarControlNew.currentUFOCarDestroyed,
				CarControlNew.Instance.nearMiss,
				CarControlNew.currentUFOCarDestroyed,
				CarControlNew.currentplaneCarDestroyed,
				CarControlNew.currentFireTruckCarDestroyed,
				ActivatePlayerCar.getTank,
				ActivatePlayerCar.getUFO,
				ActivatePlayerCar.getPlane,
				ActivatePlayerCar.getFireTruck,
				CarControlNew.currenttankCarDestroyed
			};
			bool[] goals = new bool[25]
			{
				LevelsRunGoalMainMenu.isCollectCoins,
				LevelsRunGoalMainMenu.isRunFor,
				LevelsRunGoalMainMenu.isJump,
				LevelsRunGoalMainMenu.isOnAir,
				LevelsRunGoalMainMenu.isDestroyPolice,
				LevelsRunGoalMainMenu.isCheckpoint,
				LevelsRunGoalMainMenu.isCollectBigCoins,
				LevelsRunGoalMainMenu.isCollectShield,
				LevelsRunGoalMainMenu.isCollectBolt,
				LevelsRunGoalMainMenu.isCollectMagnet,
				LevelsRunGoalMainMenu.isGetBigfoot,
				LevelsRunGoalMainMenu.isCarDestroyWithBigfoot,
				LevelsRunGoalMainMenu.isCheckpointWithTurbo,
				LevelsRunGoalMainMenu.isCollectCoins,
				LevelsRunGoalMainMenu.isDestroyCarsInTurbo,
				LevelsRunGoalMainMenu.isDestroyCarsWithSpecialCars,
				LevelsRunGoalMainMenu.isReachCombo,
				LevelsRunGoalMainMenu.isCarDestroyWithUFO,
				LevelsRunGoalMainMenu.isCarDestroyWithPlane,
				LevelsRunGoalMainMenu.isCarDestroyWithFiretruck,
				LevelsRunGoalMainMenu.isGetTank,
				LevelsRunGoalMainMenu.isGetUFO,
				LevelsRunGoalMainMenu.isGetPlane,
				LevelsRunGoalMainMenu.isGetFiretruck,
				LevelsRunGoalMainMenu.isCarDestroyWithTank
			};

			bool met = false;
			if (staticLevel < 10)
			{
				met = counters[starterGoals[staticLevel]] >= starterCounts[staticLevel];
			}
			else
			{
				for (int i = 0; i <= 24; i++)
				{
					if (goals[i] && counters[i] >= LevelsRunGoalMainMenu.target)
					{
						met = true;
					}
				}
			}

			if (met)
			{
				isGoalCompleted = true;
				PlayerPrefs.SetInt("isGoalTimeCompleted", 1);
				PlayerPrefs.SetInt("complete", 1);
				if (staticLevel < 10)
				{
					PlayerPrefs.SetInt("StaticLevels", staticLevel + 1);
				}
				PlayerPrefs.SetInt("Experience", PlayerPrefs.GetInt("Experience") + 1);
				PlayerPrefs.Save();
				// CarControlNew stops the car 4 s after it sees "isGoalTimeCompleted", so the menu
				// loads once the victory run has come to rest.
				Invoke("BackToMenu", 5f);
			}
		}
	}

	void BackToMenu()
	{
		SceneManager.LoadSceneAsync(3);
	}
}
