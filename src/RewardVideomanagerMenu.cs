/*
 * Menu buttons mark which reward a rewarded ad should grant, then ask AdsManager to show one;
 * setting one flag clears the other, so only one reward is pending.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RewardVideomanagerMenu : MonoBehaviour
{
	public static bool isBuyFuel = false;
	public static bool isBuyDiamonds;
	void Start()
	{
		isBuyFuel = false;
		isBuyDiamonds = false;

	}

	
	public void BuyFuel()
	{
		isBuyDiamonds = false;
		isBuyFuel = true;
		AdsManager.Instance.ShowRewardedUnityAppLovin();
	}
	public void BuyDiamonds()
	{
		isBuyFuel = false;
		isBuyDiamonds = true;
		AdsManager.Instance.ShowRewardedUnityAppLovin();
	}
	void Update()
    {
        
    }
}
