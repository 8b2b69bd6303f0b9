/*
 * On spawn, sets one of the animator flags CoinAnimations1 to CoinAnimations3 at random and adds
 * one to the saved cash.
 */
using UnityEngine;

public class OnAirCoin : MonoBehaviour {

	// Use this for initialization
	void Start () {

		gameObject.GetComponent<Animator>().SetBool ("CoinAnimations"+ Random.Range(1,4), true);
		CarSelection.cash = CarSelection.cash + 1;
		PlayerPrefs.SetInt ("Cash", CarSelection.cash);
	}
}
