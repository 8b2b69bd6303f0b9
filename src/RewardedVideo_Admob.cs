/*
 * Wraps the AdMob rewarded video singleton: it loads ads, shows them with an AdsManager fallback,
 * and grants a reward chosen from static flags set elsewhere. Event handlers are attached once per
 * app run, guarded by a static flag, because RewardBasedVideoAd.Instance is shared across scenes.
 * inst points to the most recently started copy. HandleOnAdRewarded checks the flags in a fixed
 * order and grants at most one reward per call.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RewardedVideo_Admob : MonoBehaviour
{
	private RewardBasedVideoAd rewardBasedVideoAd;
	public Text infoText;
	public static RewardedVideo_Admob inst = null;
    public string rewardedVideoID;

	/// <summary>
	/// Static so that a reloaded scene's Start does not attach a second set of handlers, which
	/// would run each handler twice per event.
	/// </summary>
	public static bool rewardBasedEventHandlersSet;
	void Start()
	{
		this.rewardBasedVideoAd = RewardBasedVideoAd.Instance;
		inst = this;
		if (!rewardBasedEventHandlersSet)
		{
			this.rewardBasedVideoAd.OnAdRewarded += this.HandleOnAdRewarded;
			this.rewardBasedVideoAd.OnAdClosed += this.HandleOnAdClosed;
			this.rewardBasedVideoAd.OnAdFailedToLoad += this.HandleOnAdFailedToLoad;
			this.rewardBasedVideoAd.OnAdLeavingApplication += this.HandleOnAdLeavingApplication;
			this.rewardBasedVideoAd.OnAdLoaded += this.HandleOnAdLoaded;
			this.rewardBasedVideoAd.OnAdOpening += this.HandleOnAdOpening;
			this.rewardBasedVideoAd.OnAdStarted += this.handleOnAdStarted;
			rewardBasedEventHandlersSet = true;
			this.loadRewardVideoAd();
		}


	}
	public void Reward_Video_Load()
	{
		loadRewardVideoAd();
	}

	public void Reward_Video_Show()
	{
		showRewardVideoAd();
	}
	/// <summary>
	/// Unlike Reward_Video_Show there is no fallback here: if nothing is loaded, the tap only
	/// starts a new load.
	/// </summary>
	public void Reward_Video_Show_Only_Admob()
	{
		if (this.rewardBasedVideoAd.IsLoaded())
		{
			this.rewardBasedVideoAd.Show();
		}
		else
		{
			this.loadRewardVideoAd();
		}
	}

	public void loadRewardVideoAd()
	{
		this.rewardBasedVideoAd.LoadAd(new AdRequest.Builder().Build(), rewardedVideoID);
		// infoText must be assigned, since every load writes to it.
		this.infoText.text = "Loading...";

	}

	public void showRewardVideoAd()
	{
		if(this.rewardBasedVideoAd.IsLoaded())
		{
			this.rewardBasedVideoAd.Show();
		}
		else
		{
			AdsManager.Instance.ShowRewardedUnityAppLovin();
			this.loadRewardVideoAd();

		}
	}

	public void HandleOnAdRewarded(object sender, EventArgs args)
	{
		// The order is fuel, diamonds, starting booster, revive; with both isBuyFuel and
		// BuyStartingBooster set, only fuel is granted and the booster flag stays set for a later
		// reward.
		if (RewardVideomanagerMenu.isBuyFuel)
		{
			RewardVideomanagerMenu.isBuyFuel = false;
			RefillEnergy.TotalEnergy++;
			PlayerPrefs.SetInt("TotalEnergy", RefillEnergy.TotalEnergy);
		}
		else if (RewardVideomanagerMenu.isBuyDiamonds)
		{
			RewardVideomanagerMenu.isBuyDiamonds = false;
			CarSelection.diamonds++;
			PlayerPrefs.SetInt("Diamonds", CarSelection.diamonds);
		}		
		else if (StartingManager.BuyStartingBooster)
		{
			StartingManager.videoOption = true;
			StartingManager.BuyStartingBooster = false;
		}
		
		else if (ReviveManager.Instance.ClickedOnRevived)
		{
			ReviveManager.Instance.ReviveVideoReward();
		}

		// A fresh ad is requested after each reward so the next show can succeed. The handlers stay
		// bound to the first instance, so the request goes through inst, the scene's live one.
		inst.loadRewardVideoAd();
	}

	public void HandleOnAdLoaded(object sender, EventArgs args)
	{
		
	}

	public void HandleOnAdOpening(object sender, EventArgs args)
	{
		
	}

	public void handleOnAdStarted(object sender, EventArgs args)
	{
		
	}

	public void HandleOnAdClosed(object sender, EventArgs args)
	{
	
	}

	public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
	
	}

	public void HandleOnAdLeavingApplication(object sender, EventArgs args)
	{
		
	}

	public void ResetScene()
	{
		SceneManager.LoadScene(0);
	}
}
