/*
 * Keeps an energy count from 0 to 4, saved in PlayerPrefs under "TotalEnergy". While below 4, it
 * counts down 179 seconds per unit and shows the time left. When the countdown runs out it adds
 * one unit. Green fill objects show how many units are held, and the countdown is saved as
 * "LastTime" on disable and quit.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RefillEnergy : MonoBehaviour {



	public static int currentMonth;
	public static int currentDay;
	public static DateTime currentTimer;
	public static DateTime lastTimer;

	public static float refillCountdown;
	public Text totalEnergyTxt;

	public static int TotalEnergy;

	public GameObject[] fillGreen;
	public static int currentDate = 0;
	void Awake(){
		// Day of month and month as numbers, read from the "dd" and "MM" formats.
		currentDate = int.Parse (DateTime.Now.ToString ("dd"));
		currentMonth = int.Parse (DateTime.Now.ToString ("MM"));
		// First run starts full at 4; later runs reload the saved count.
		if (!PlayerPrefs.HasKey ("TotalEnergy")) {
			
			TotalEnergy = 4;
			PlayerPrefs.SetInt ("TotalEnergy", TotalEnergy);
			
		
		} else {
			TotalEnergy = PlayerPrefs.GetInt ("TotalEnergy");
			PlayerPrefs.SetInt ("TotalEnergy", TotalEnergy);
		}
		// A saved countdown resumes where it stopped; otherwise a full 179 seconds.
		if (!PlayerPrefs.HasKey ("LastTime")) {
			refillCountdown = 179f;
		} else {
			refillCountdown = PlayerPrefs.GetFloat ("LastTime");
		}
		lastTimer = System.DateTime.Now;
	}
	
	void Start () {
		
	}

	public int get_current_day ()

	{
		return currentDay;
	}

	public void set_current_day (int day)
	{
		currentDay = day;
	}

	public void back ()
	{
	}

	// Update is called once per frame
	void Update () {
		
		if(TotalEnergy<4){
			
			refillCountdown -= 1f * Time.deltaTime;
			
			// Example: 125.4 shows as "2:05", and 119.7 rounds to 120 and shows as "2:00".
			string timer = string.Format ("{0:0}:{1:00}", Mathf.Floor (Mathf.RoundToInt (refillCountdown)/ 60f), Mathf.RoundToInt (refillCountdown) % 60);
			totalEnergyTxt.GetComponent<Text> ().enabled = true;
			totalEnergyTxt.text = timer.ToString ();
			
			// At zero one unit is added and the countdown restarts. Example: energy 2 becomes 3
			// with 179 seconds to go.
			if(refillCountdown<=0){
				currentTimer = System.DateTime.Now;
				if(currentTimer>lastTimer)
				{
					if(TotalEnergy<4)
					{
						TotalEnergy++;
						PlayerPrefs.SetInt ("TotalEnergy", TotalEnergy);
					}
					refillCountdown = 179f;
				}
			}
		}
		
		
		// Each level lights that many fill objects, from index 0 upward.
		if (TotalEnergy == 1) {
			fillGreen [0].SetActive (true);
			fillGreen [1].SetActive (false);
			fillGreen [2].SetActive (false);
			fillGreen [3].SetActive (false);
		}
		if (TotalEnergy == 2) {
			fillGreen [0].SetActive (true);
			fillGreen [1].SetActive (true);
			fillGreen [3].SetActive (false);
			
			fillGreen [2].SetActive (false);
		}
		
		if (TotalEnergy == 3) {
			
			fillGreen [0].SetActive (true);
			fillGreen [1].SetActive (true);
			fillGreen [3].SetActive (false);
			fillGreen [2].SetActive (true);
		}
		
		// Full energy hides the timer and clamps the count to 4; at 0 or below the count is
		// clamped to 0 and all fills are off.
		if (TotalEnergy >= 4) {
			
			TotalEnergy = 4;
			refillCountdown = 179f;
			totalEnergyTxt.GetComponent<Text> ().enabled = false;
			fillGreen [0].SetActive (true);
			fillGreen [1].SetActive (true);
			fillGreen [2].SetActive (true);
			fillGreen [3].SetActive (true);
		
		} else if (TotalEnergy <= 0) {
			TotalEnergy = 0;
			fillGreen [0].SetActive (false);
			fillGreen [1].SetActive (false);
			fillGreen [2].SetActive (false);
			fillGreen [3].SetActive (false);
		}		
	}
	
	/// <summary>
	/// Saves the countdown and energy whenever the component is disabled.
	/// </summary>
	public void OnDisable(){
		PlayerPrefs.SetFloat ("LastTime", refillCountdown);
		PlayerPrefs.SetInt ("TotalEnergy", TotalEnergy);
	}

public void OnApplicationQuit(){
	PlayerPrefs.SetFloat ("LastTime", refillCountdown);
	PlayerPrefs.SetInt ("TotalEnergy", TotalEnergy);

	}
	
	
}
