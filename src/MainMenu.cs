/*
 * Drives the main menu buttons. Play swaps the menu object for the environment, two buttons open
 * store pages, Exit and NO show or hide the quit panel along with the AdsManager banners, and YES
 * quits. Sound only increments the static soundNumber, and Update reads its parity every frame to
 * choose the visible sound button and the global AudioListener volume.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour {


	public GameObject environment;
	public AudioSource buttonSound;

	/// <summary>
	/// Static, so the mute state lasts across menu reloads within a session. An even value means
	/// sound on and an odd value means muted; for example, three presses give 3 % 2 = 1, so the
	/// volume is 0.
	/// </summary>
	public static int soundNumber=0;
	public GameObject soundButtonOn;
	public GameObject soundButtonOff;

	public static bool Sounds;

	public GameObject quitPanall;

	void Start(){
		environment.SetActive(false);
		quitPanall.SetActive (false);
		AdsManager.Instance.HideBanner_native ();
		AdsManager.Instance.HideBanner ();

	}

	public void Play()
	{
		buttonSound.Play ();
		environment.SetActive (true);
		gameObject.SetActive (false);
	}

	public void KungFu()
	{
		buttonSound.Play ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.fightinggame");
	}
	public void Rope()
	{
		buttonSound.Play ();
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.ropegame");
	}
	public void Sound()
	{
		buttonSound.Play ();
		soundNumber++;
	}
	public void Exit()
	{
		buttonSound.Play ();
		quitPanall.SetActive (true);
		AdsManager.Instance.native_admob ();
		AdsManager.Instance.ShowBannerAtTopLeft ();
		if (PlayerPrefs.GetInt ("StaticLevels") >= 3) {
			AdsManager.Instance.FailAd_Heyzapp_Admob_Unity_Applovin_Startapp ();
		}
	}
	public void NO()
	{
		buttonSound.Play ();
		quitPanall.SetActive (false);
		AdsManager.Instance.HideBanner_native ();
		AdsManager.Instance.HideBanner ();
	}
	public void YES()
	{
		buttonSound.Play ();
		Application.Quit();
	}

	void Update()
	{

		if (soundNumber %2 == 0) {

			soundButtonOff.SetActive (false);
			soundButtonOn.SetActive (true);
			AudioListener.volume = 1;

		} 
		if (soundNumber %2 == 1) {

			soundButtonOff.SetActive (true);
			soundButtonOn.SetActive (false);
			AudioListener.volume = 0;

		}


	}

}
