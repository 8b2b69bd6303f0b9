/*
 * Stores a rate-prompt choice under the RateUs key: 1 after Never or Rate, 0 after Later or on
 * first run. Each choice hides the whole root object.
 */
using UnityEngine;

public class Rateus : MonoBehaviour {

	void Start () {
		if(!PlayerPrefs.HasKey("RateUs"))
		{
			PlayerPrefs.SetInt ("RateUs",0);
		}

		
	}

	public void Never()
	{
		PlayerPrefs.SetInt ("RateUs",1);
		(gameObject.transform.root).gameObject.SetActive (false);
	}
	public void Later()
	{
		PlayerPrefs.SetInt ("RateUs",0);
		(gameObject.transform.root).gameObject.SetActive (false);
	}
	public void Rate()
	{
		// Opens the store page built from this app's bundle identifier.
		Application.OpenURL ("https://play.google.com/store/apps/details?id="+Application.bundleIdentifier);

		PlayerPrefs.SetInt ("RateUs",1);
		(gameObject.transform.root).gameObject.SetActive (false);
	}
}
