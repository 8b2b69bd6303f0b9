/*
 * Loads a StartApp ad at start. When Escape is released, it gives the StartApp wrapper first
 * chance to handle the back press.
 */
using StartApp;
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{
	private void Start()
	{
		StartAppWrapper.loadAd();
	}

	private void Update()
	{
		if (!Input.GetKeyUp(KeyCode.Escape))
		{
			return;
		}
		// A false return means the wrapper did not take the back press, so the application quits.
		if (!StartAppWrapper.onBackPressed(base.gameObject.name))
		{
			this.exit();
		}
	}

	private void exit()
	{
		Application.Quit();
	}
}
