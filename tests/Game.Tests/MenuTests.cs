/*
 * Walks the menu scene through what a player does: sound, quitting, rating, environments, the
 * garage, buying and upgrading cars, energy, rewarded videos, stats, missions and the back key.
 * Each test starts a fresh Play on a scene index, presses named handlers with Click, moves the
 * clock with Wait, and reads the results from PlayerPrefs, texts on screen and active objects.
 * Menu.Garage is the shared way into the garage and is also used by MenuRuleTests. Short waits
 * after clicks let per-frame code refresh labels before they are read.
 */
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu as the tests open it.</summary>
static class Menu
{
    /// <summary>A fresh menu with these saved values, opened on the garage through the menu's buttons.</summary>
    public static Play Garage(params object[] saved)
    {
        // The garage is reached only through MainMenu.Play and then EnvironmentSelection.Play, and
        // the 0.1 second wait lets the garage panels set up before the caller reads them.
        Play play = new Play(3, saved);
        play.Click("MainMenu.Play");
        play.Click("EnvironmentSelection.Play");
        play.Wait(0.1f);
        return play;
    }
}

public class MenuTests
{
    [Fact]
    public void J2_MainMenuButtons()
    {
        using (Play play = new Play(3))
        {
            // Sound switches AudioListener.volume between 0 and 1 and swaps which of the two
            // buttons is visible.
            play.Click("MainMenu.Sound");
            play.Wait(0.1f);
            Assert.Equal(0f, AudioListener.volume);
            Assert.True(Play.On("soundButtonOff") && !Play.On("soundButtonOn"));
            play.Click("MainMenu.Sound");
            play.Wait(0.1f);
            Assert.Equal(1f, AudioListener.volume);
            Assert.True(Play.On("soundButtonOn") && !Play.On("soundButtonOff"));

            // Exit opens quitPanall with banner and native ads but, with nothing saved, no fail
            // ad; NO hides the panel and both ads.
            play.Click("MainMenu.Exit");
            Assert.True(Play.On("quitPanall"));
            Assert.True(AdsManager.Instance.bannerShown && AdsManager.Instance.nativeShown);
            Assert.Equal(0, AdsManager.Instance.failAdsShown);
            play.Click("MainMenu.NO");
            Assert.False(Play.On("quitPanall"));
            Assert.False(AdsManager.Instance.bannerShown || AdsManager.Instance.nativeShown);

            // Each cross-promotion button is checked by the store page it opens last.
            play.Click("MainMenu.KungFu");
            Assert.Equal("https://play.google.com/store/apps/details?id=com.example.fightinggame", Application.lastURL);
            play.Click("MainMenu.Rope");
            Assert.Equal("https://play.google.com/store/apps/details?id=com.example.ropegame", Application.lastURL);

            // Quitting is confirmed only after a round trip through environment selection, so Back
            // must bring back the main menu and its YES handler.
            play.Click("MainMenu.Play");
            Assert.True(Play.On("EnvironmentPanel") && !Play.On("MainMenu"));
            play.Click("EnvironmentSelection.Back");
            play.Click("MainMenu.YES");
            Assert.True(Application.quitRequested);
        }
    }

    [Fact]
    public void J3_RateUs()
    {
        string store = "https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier;
        // Each case gives the button, the RateUs value saved afterwards and the page opened, null
        // for none: Never and Rate store 1, Later keeps 0, and only Rate opens the store page
        // built from the bundle identifier.
        foreach (string[] c in new[] { new[] { "Never", "1", null }, new[] { "Later", "0", null }, new[] { "Rate", "1", store } })
            using (Play play = new Play(3))
            {
                Assert.Equal(0, PlayerPrefs.GetInt("RateUs", -1));
                // The root is found before the click because GameObject.Find returns only active
                // objects, and the click deactivates the whole dialog root.
                GameObject root = GameObject.Find("RateUsDialog").transform.root.gameObject;
                play.Click("Rateus." + c[0]);
                Assert.Equal(int.Parse(c[1]), PlayerPrefs.GetInt("RateUs"));
                Assert.False(root.activeSelf);
                Assert.Equal(c[2], Application.lastURL);
            }
    }

    [Fact]
    public void J4_EnvironmentSelection()
    {
        using (Play play = new Play(3))
        {
            play.Click("MainMenu.Play");
            play.Wait(0.1f);
            string[] names = { "Beach", "City", "HighWay", "Desert" };
            Image background = GameObject.Find("Background").GetComponent<Image>();
            // Selecting each environment in turn must mark only that one as Selected and set the
            // background sprite to its name.
            for (int i = 0; i < 4; i++)
            {
                play.Click("EnvironmentSelection." + names[i]);
                play.Wait(0.05f);
                for (int j = 0; j < 4; j++) Assert.Equal(i == j ? "Selected" : "Select", Play.Text("selectTxt" + names[j]));
                Assert.Equal(names[i], background.sprite.name);
            }
            play.Click("EnvironmentSelection.Back");
            Assert.True(Play.On("MainMenu") && !Play.On("EnvironmentPanel"));
            // The last choice, Desert, carries into the garage, whose envName must read " Desert
            // Chase ".
            play.Click("MainMenu.Play");
            play.Click("EnvironmentSelection.Play");
            play.Wait(0.05f);
            Assert.True(Play.On("GarageCanvas") && Play.On("GarageWorldSpace") && Play.On("Players"));
            Assert.False(Play.On("MainMenu") || Play.On("EnvironmentPanel"));
            Assert.Equal(" Desert Chase ", Play.Text("envName"));
        }
    }

    [Fact]
    public void J5_UnlockEnvironment()
    {
        // 60 Diamonds buy City for 50, leaving 10, which is too few for HighWay: that click must
        // show notenoughCash and leave HighWay locked.
        using (Play play = new Play(3, "Diamonds", 60))
        {
            play.Click("MainMenu.Play");
            play.Wait(0.1f);
            Assert.True(Play.On("CityLockButton") && !Play.On("CityUnlockButton"));
            play.Click("UnlockingEnvironment.Environment1ButtonClicked");
            play.Wait(0.05f);
            Assert.Equal(10, PlayerPrefs.GetInt("Diamonds"));
            Assert.Equal(1, PlayerPrefs.GetInt("CityEnvironmentUnlocked"));
            Assert.True(Play.On("CityUnlockButton") && !Play.On("CityLockButton"));
            Assert.True(Play.On("achievementUnlockedPanal"));
            Assert.Equal(" City Unlocked ", Play.Text("unLockText"));

            play.Click("UnlockingEnvironment.Environment2ButtonClicked");
            play.Wait(0.05f);
            Assert.True(Play.On("notenoughCash"));
            Assert.Equal(10, PlayerPrefs.GetInt("Diamonds"));
            Assert.Equal(0, PlayerPrefs.GetInt("HighWayEnvironmentUnlocked"));
            Assert.True(Play.On("HighWayLockButton"));
        }
    }

    [Fact]
    public void J6_Garage()
    {
        // With nothing else saved the garage shows 1000 Cash and 10 Diamonds on car 1, and
        // Previous at the first car changes nothing.
        using (Play play = Menu.Garage("Car2Unlock", 2))
        {
            Assert.Equal("1000", Play.Text("cashtext"));
            Assert.Equal("10", Play.Text("Diamondtext"));
            Assert.Equal(" Muscle Car ", Play.Text("VehicleName"));
            Assert.True(Play.On("car1"));
            play.Click("CarSelection.Previous");
            play.Wait(0.05f);
            Assert.Equal(" Muscle Car ", Play.Text("VehicleName"));

            // SelectedCar follows the last owned car shown: it becomes 1 on the owned car 2 and
            // stays 1 when moving on to the locked car 3.
            play.Click("CarSelection.Next");
            play.Wait(0.05f);
            Assert.Equal(" Proton Preve ", Play.Text("VehicleName"));
            Assert.True(Play.On("car2") && !Play.On("car1") && !Play.On("car2Play"));
            Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));

            play.Click("CarSelection.Next");
            play.Wait(0.05f);
            Assert.Equal(" Volkswagen Golf ", Play.Text("VehicleName"));
            Assert.True(Play.On("car3") && Play.On("car3Play") && !Play.On("car1Button"));
            Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));

            // From car 3, fourteen clicks would reach car 17, so the extra click shows Next stops
            // at car 16, the last, where rightButton is hidden.
            for (int i = 0; i < 14; i++) play.Click("CarSelection.Next");
            play.Wait(0.05f);
            Assert.Equal(" Pick Up ", Play.Text("VehicleName"));
            Assert.True(Play.On("car16") && Play.On("car16Play") && !Play.On("rightButton"));

            // Back returns to the main menu and hides all three garage objects.
            play.Click("CarSelection.back");
            play.Wait(0.05f);
            Assert.True(Play.On("MainMenu"));
            Assert.False(Play.On("GarageCanvas") || Play.On("GarageWorldSpace") || Play.On("Players"));
        }
    }

    [Fact]
    public void J7_BuyCars()
    {
        // Car2 costs 3000, taking 3500 to 500 and CoinsSpent to 3000; Experience 2 is exactly its
        // requirement.
        using (Play play = Menu.Garage("Cash", 3500, "Experience", 2, "Diamonds", 20))
        {
            play.Click("CarSelection.Car2ButtonClicked");
            Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(3000, PlayerPrefs.GetInt("CoinsSpent"));
            Assert.Equal(2, PlayerPrefs.GetInt("Car2Unlock"));
            Assert.True(Play.On("achievementUnlockedPanal"));
            Assert.Equal(" UnLocked Car2", Play.Text("unLockText"));
            play.Click("CarSelection.CloseUnlockedCars");

            play.Click("CarSelection.Car3ButtonClicked");
            Assert.True(Play.On("notenoughCash"));
            Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(0, PlayerPrefs.GetInt("Car3Unlock"));
            play.Click("CarSelection.notEnogh");

            // Car3 is refused on Cash, then bought through the diamond purchase with argument "1"
            // for 15 of the 20 Diamonds.
            play.Click("CarSelection.CarsDiamondPurchase", "1");
            Assert.Equal(5, PlayerPrefs.GetInt("Diamonds"));
            Assert.Equal(3, PlayerPrefs.GetInt("Car3Unlock"));
            Assert.Equal(" UnLocked Car 3", Play.Text("unLockText"));
            // The owned Car3 hides its buy panel car3Play and becomes SelectedCar 2.
            play.Click("CarSelection.Next");
            play.Click("CarSelection.Next");
            play.Wait(0.05f);
            Assert.Equal("500", Play.Text("cashtext"));
            Assert.Equal("5", Play.Text("Diamondtext"));
            Assert.False(Play.On("car3Play"));
            Assert.Equal(2, PlayerPrefs.GetInt("SelectedCar"));
        }
    }

    [Fact]
    public void J8_SpecialCars()
    {
        using (Play play = Menu.Garage("Cash", 1500, "Experience", 4, "Diamonds", 2000))
        {
            // The special panel replaces the garage and opens on BigFoot, whose play button is on
            // without a purchase.
            play.Click("CarSelection.SpecialCars");
            play.Wait(0.05f);
            Assert.True(Play.On("specialCarsCanvas") && Play.On("specialCars"));
            Assert.False(Play.On("GarageCanvas") || Play.On("Players"));
            Assert.Equal(" BigFoot ", Play.Text("SpecicalCarName"));
            Assert.True(Play.On("SpecialCarsPlayButton"));

            play.Click("CarSelection.SpecialCarNext");
            play.Wait(0.05f);
            Assert.Equal(" Tank ", Play.Text("SpecicalCarName"));
            Assert.True(Play.On("TankUnlockButton") && !Play.On("SpecialCarsPlayButton"));
            // The Tank costs 1000 Cash, taking 1500 to 500, and also saves availableSlots1 as 1.
            play.Click("CarSelection.SpecialCarTankButtonClicked");
            play.Wait(0.05f);
            Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(1, PlayerPrefs.GetInt("SpecialCar1Unlocked"));
            Assert.Equal(1, PlayerPrefs.GetInt("availableSlots1"));
            Assert.True(Play.On("SpecialCarsPlayButton") && !Play.On("TankUnlockButton"));

            play.Click("CarSelection.SpecialCarNext");
            play.Wait(0.05f);
            Assert.Equal(" Fire Truck ", Play.Text("SpecicalCarName"));
            Assert.True(Play.On("FireTruckUnlockButton"));
            // Fire Truck is bought with 2000 Diamonds through argument "1", saving
            // SpecialCar2Unlocked and availableSlots2 as 2.
            play.Click("CarSelection.SpecialCarsDiamondPurchase", "1");
            play.Wait(0.05f);
            Assert.Equal(0, PlayerPrefs.GetInt("Diamonds"));
            Assert.Equal(2, PlayerPrefs.GetInt("SpecialCar2Unlocked"));
            Assert.Equal(2, PlayerPrefs.GetInt("availableSlots2"));
            Assert.True(Play.On("SpecialCarsPlayButton"));

            for (int i = 0; i < 4; i++) play.Click("CarSelection.SpecialCarNext");
            play.Wait(0.05f);
            Assert.Equal(" UFO ", Play.Text("SpecicalCarName"));
            // At UFO the right button is hidden, and Previous steps back to Plane.
            Assert.True(Play.On("UFOUnlockButton") && !Play.On("SpecialCarsrightButton"));
            play.Click("CarSelection.SpecialCarPrevious");
            play.Wait(0.05f);
            Assert.Equal(" Plane ", Play.Text("SpecicalCarName"));

            // BackSpecialCars must restore the garage and hide the special panel.
            play.Click("CarSelection.BackSpecialCars");
            play.Wait(0.05f);
            Assert.True(Play.On("GarageCanvas") && Play.On("Players") && !Play.On("specialCarsCanvas"));
        }
    }

    [Fact]
    public void J9_CarUpgrades()
    {
        using (Play play = Menu.Garage("Cash", 5000))
        {
            play.Click("CarModifications.Shield");
            play.Click("CarModifications.Turbo");
            play.Click("CarModifications.Magnets");
            play.Click("CarModifications.CarsSpeed");
            play.Wait(0.05f);
            // Each first step is charged its own price, 200 + 300 + 250 + 400 = 1150, the same sum
            // CoinsSpent records; each label then shows its next step's price and only the first
            // bar is lit.
            Assert.Equal(5000 - 200 - 300 - 250 - 400, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(1150, PlayerPrefs.GetInt("CoinsSpent"));
            foreach (string key in new[] { "Shield0", "Turbo0", "Magnet0", "CarSpeed0" }) Assert.Equal(1, PlayerPrefs.GetInt(key));
            Assert.Equal("400", Play.Text("shieldText"));
            Assert.Equal("600", Play.Text("turboText"));
            Assert.Equal("500", Play.Text("magnetText"));
            Assert.Equal("800", Play.Text("speedText"));
            foreach (string bar in new[] { "shieldBar", "turboBar", "magnetBar", "speedBar" })
                Assert.True(Play.On(bar + "0") && !Play.On(bar + "1"));
            // unLockText keeps the message of the last upgrade bought, the speed one.
            Assert.Equal(" Speed Upgraded ", Play.Text("unLockText"));
        }
    }

    [Fact]
    public void J10_SpecialCarDuration()
    {
        using (Play play = Menu.Garage("SpecialCar1Unlocked", 1))
        {
            play.Click("CarSelection.SpecialCars");
            play.Wait(0.05f);
            play.Click("SpecialCarModifications.Shield");
            play.Wait(0.05f);
            // The first duration step on the first special car costs 200 of the default 1000 Cash,
            // and the label then shows 300 for the next step.
            Assert.Equal(800, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(1, PlayerPrefs.GetInt("NumberUpgradation1"));
            Assert.Equal("300", Play.Text("priceText"));
            Assert.True(Play.On("durationBar0") && !Play.On("durationBar1"));
            Assert.Equal(" Duration Increased ", Play.Text("unLockText"));

            // On the next special car the price label shows 200, and SpecialCarModifications22
            // charges it, saving specialCarUpgrations2 while NumberUpgradation1 stays 1.
            play.Click("CarSelection.SpecialCarNext");
            play.Wait(0.05f);
            Assert.Equal("200", Play.Text("priceText"));
            play.Click("SpecialCarModifications22.Shield");
            play.Wait(0.05f);
            Assert.Equal(600, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(1, PlayerPrefs.GetInt("specialCarUpgrations2"));
            Assert.Equal(1, PlayerPrefs.GetInt("NumberUpgradation1"));
        }
    }

    [Fact]
    public void J11_EnergyAndRaceStart()
    {
        using (Play play = Menu.Garage())
        {
            Assert.Equal(4, RefillEnergy.TotalEnergy);
            // Starting a race spends one of the four energy, counts a play and saves the mission
            // target as CurrentLevels before the loading panel shows.
            play.Click("CarSelection.Play");
            Assert.Equal(3, RefillEnergy.TotalEnergy);
            Assert.Equal(1, PlayerPrefs.GetInt("totalTimesPlayed"));
            Assert.Equal(LevelsRunGoalMainMenu.target, PlayerPrefs.GetInt("CurrentLevels"));
            Assert.True(Play.On("loading"));
            // One second into the 179 second countdown the timer reads 2:58.
            play.Wait(1f);
            Assert.Equal("2:58", Play.Text("totalEnergyTxt"));
            Assert.True(Play.On("fillGreen2") && !Play.On("fillGreen3"));
            // Scene 2 loads between 5.9 and 6.1 seconds after the click, with no interstitial when
            // nothing is saved.
            play.Wait(4.9f);
            Assert.Equal(3, Engine.LoadedScene);
            play.Wait(0.2f);
            Assert.Equal(2, Engine.LoadedScene);
            Assert.Equal(0, AdsManager.Instance.interstitialsShown);
            Assert.Equal(3, PlayerPrefs.GetInt("TotalEnergy"));
            // LastTime holds the countdown left at that point, 179 less about 6 seconds, so near
            // 173.
            Assert.InRange(PlayerPrefs.GetFloat("LastTime"), 172.5f, 173.5f);
        }
    }

    [Fact]
    public void J12_RewardedVideos()
    {
        // Each rewarded button adds one unit, fuel 2 to 3 and Diamonds 10 to 11, and each counts
        // one rewarded ad.
        using (Play play = new Play(3, "TotalEnergy", 2))
        {
            play.Click("RewardVideomanagerMenu.BuyFuel");
            Assert.Equal(3, PlayerPrefs.GetInt("TotalEnergy"));
            play.Click("RewardVideomanagerMenu.BuyDiamonds");
            play.Wait(0.05f);
            Assert.Equal(11, PlayerPrefs.GetInt("Diamonds"));
            Assert.Equal("11", Play.Text("Diamondtext"));
            Assert.Equal(3, RefillEnergy.TotalEnergy);
            Assert.Equal(2, AdsManager.Instance.rewardedShown);

            // The loaded network ad plays (the other network is not asked) and the pending reward is given.
            RewardVideomanagerMenu.isBuyFuel = true;
            // isBuyFuel, set just before, chooses the reward paid once the ad finishes: fuel 3 to
            // 4, with no other network asked.
            play.Click("RewardedVideo_Admob.Reward_Video_Show");
            Assert.Equal(4, PlayerPrefs.GetInt("TotalEnergy"));
            Assert.Equal(2, AdsManager.Instance.rewardedShown);
            Assert.True(RewardBasedVideoAd.Instance.IsLoaded());

            // No ad filled: the other network plays it, and a new ad is asked for.
            typeof(RewardBasedVideoAd).GetField("loaded", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(RewardBasedVideoAd.Instance, false);
            // isBuyDiamonds chooses the diamond reward this time, 11 to 12, and the other
            // network's count rises from 2 to 3.
            RewardVideomanagerMenu.isBuyDiamonds = true;
            play.Click("RewardedVideo_Admob.Reward_Video_Show");
            Assert.Equal(3, AdsManager.Instance.rewardedShown);
            Assert.Equal(12, PlayerPrefs.GetInt("Diamonds"));
            Assert.True(RewardBasedVideoAd.Instance.IsLoaded());
        }
    }

    [Fact]
    public void J13_Stats()
    {
        // GameTime is saved in seconds and shown as minutes and seconds: 125.5 reads 02:05, and
        // ten more seconds with the stats open give 02:15 and a saved value near 135.5.
        using (Play play = new Play(3, "nearMiss", 7, "OnAir", 2, "GameTime", 125.5f, "MonsterCarDestroyed", 3, "tankCarDestroyed", 4,
            "FireTruckCarDestroyed", 5, "planeCarDestroyed", 6, "UFOCarDestroyed", 8, "jumps", 9, "CoinsSpent", 900, "totalTimesPlayed", 12))
        {
            play.Click("Stats.StatClicked");
            play.Wait(0.05f);
            Assert.True(Play.On("StatsCanvas"));
            string[] names = { "nearMiss", "onAir", "playTime", "monsterKills", "tankKills", "fireTruckKills", "planeKills", "ufoKills",
                "jumps", "coinsSpent", "timesPlayed" };
            string[] shown = { "7", "2", "02:05", "3", "4", "5", "6", "8", "9", "900", "12" };
            // Each saved counter must appear unchanged in the label whose name is in the same
            // position.
            for (int i = 0; i < names.Length; i++) Assert.Equal(shown[i], Play.Text(names[i] + "Value"));
            play.Wait(10f);
            Assert.Equal("02:15", Play.Text("playTimeValue"));
            Assert.InRange(PlayerPrefs.GetFloat("GameTime"), 135.4f, 135.7f);
            play.Click("Stats.BackClicked");
            Assert.False(Play.On("StatsCanvas"));
        }
    }

    [Fact]
    public void J14_Missions()
    {
        using (Play play = new Play(3))
        {
            // During the starter levels StaticLevels picks a fixed goal text; it is checked at 0,
            // 1 and 9, and at 0 it is also kept in goalsValues.
            Assert.Equal(" Run for 1000 Meters ", Play.Text("runGoalText"));
            Assert.Equal(" Run for 1000 Meters ", LevelsRunGoalMainMenu.goalsValues);
        }
        using (Play play = new Play(3, "StaticLevels", 1))
            Assert.Equal(" Collect 15 Coins ", Play.Text("runGoalText"));
        using (Play play = new Play(3, "StaticLevels", 9))
            Assert.Equal(" Reach 2 Combos ", Play.Text("runGoalText"));
    }

    [Fact]
    public void J15_BackKeyQuits()
    {
        // Scene 1 must load the StartApp ads once at start, and the escape key sent through
        // Commands must ask the application to quit.
        using (Play play = new Play(1))
        {
            Assert.Equal(1, StartApp.StartAppWrapper.adsLoaded);
            Commands.Run("key escape");
            Assert.True(Application.quitRequested);
        }
    }
}
