/*
 * Waits 7.55 seconds after the scene starts, then asynchronously loads build-index scene 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashManager : MonoBehaviour
{
	private void Start()
	{
		Invoke("next", 7.55f);
	}

	private void next()
	{
		SceneManager.LoadSceneAsync(3);
	}
}
