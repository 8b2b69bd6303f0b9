using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu's screen as the tests read it: texts and active objects by name.</summary>
static class Menu
{
    public static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }
    public static bool On(string name) { return GameObject.Find(name) != null; }

    /// <summary>A fresh menu with these saved values, opened on the garage through the menu's buttons.</summary>
    public static Play Garage(params object[] saved)
    {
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
            play.Click("MainMenu.Sound");
            play.Wait(0.1f);
            Assert.Equal(0f, AudioListener.volume);
            Assert.True(Menu.On("soundButtonOff") && !Menu.On("soundButtonOn"));
            play.Click("MainMenu.Sound");
            play.Wait(0.1f);
            Assert.Equal(1f, AudioListener.volume);
            Assert.True(Menu.On("soundButtonOn") && !Menu.On("soundButtonOff"));

            play.Click("MainMenu.Exit");
            Assert.True(Menu.On("quitPanall"));
            Assert.True(AdsManager.Instance.bannerShown && AdsManager.Instance.nativeShown);
            Assert.Equal(0, AdsManager.Instance.failAdsShown);
            play.Click("MainMenu.NO");
            Assert.False(Menu.On("quitPanall"));
            Assert.False(AdsManager.Instance.bannerShown || AdsManager.Instance.nativeShown);

            play.Click("MainMenu.KungFu");
            Assert.Equal("https://play.google.com/store/apps/details?id=com.example.fightinggame", Application.lastURL);
            play.Click("MainMenu.Rope");
            Assert.Equal("https://play.google.com/store/apps/details?id=com.example.ropegame", Application.lastURL);

            play.Click("MainMenu.Play");
            Assert.True(Menu.On("EnvironmentPanel") && !Menu.On("MainMenu"));
            play.Click("EnvironmentSelection.Back");
            play.Click("MainMenu.YES");
            Assert.True(Application.quitRequested);
        }
    }

    [Fact]
    public void J3_RateUs()
    {
        string store = "https://play.google.com/store/apps/details?id=" + Application.bundleIdentifier;
        foreach (string[] c in new[] { new[] { "Never", "1", null }, new[] { "Later", "0", null }, new[] { "Rate", "1", store } })
            using (Play play = new Play(3))
            {
                Assert.Equal(0, PlayerPrefs.GetInt("RateUs", -1));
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
            for (int i = 0; i < 4; i++)
            {
                play.Click("EnvironmentSelection." + names[i]);
                play.Wait(0.05f);
                for (int j = 0; j < 4; j++) Assert.Equal(i == j ? "Selected" : "Select", Menu.Text("selectTxt" + names[j]));
                Assert.Equal(names[i], background.sprite.name);
            }
            play.Click("EnvironmentSelection.Back");
            Assert.True(Menu.On("MainMenu") && !Menu.On("EnvironmentPanel"));
            play.Click("MainMenu.Play");
            play.Click("EnvironmentSelection.Play");
            play.Wait(0.05f);
            Assert.True(Menu.On("GarageCanvas") && Menu.On("GarageWorldSpace") && Menu.On("Players"));
            Assert.False(Menu.On("MainMenu") || Menu.On("EnvironmentPanel"));
            Assert.Equal(" Desert Chase ", Menu.Text("envName"));
        }
    }

    [Fact]
    public void J5_UnlockEnvironment()
    {
        using (Play play = new Play(3, "Diamonds", 60))
        {
            play.Click("MainMenu.Play");
            play.Wait(0.1f);
            Assert.True(Menu.On("CityLockButton") && !Menu.On("CityUnlockButton"));
            play.Click("UnlockingEnvironment.Environment1ButtonClicked");
            play.Wait(0.05f);
            Assert.Equal(10, PlayerPrefs.GetInt("Diamonds"));
            Assert.Equal(1, PlayerPrefs.GetInt("CityEnvironmentUnlocked"));
            Assert.True(Menu.On("CityUnlockButton") && !Menu.On("CityLockButton"));
            Assert.True(Menu.On("achievementUnlockedPanal"));
            Assert.Equal(" City Unlocked ", Menu.Text("unLockText"));

            play.Click("UnlockingEnvironment.Environment2ButtonClicked");
            play.Wait(0.05f);
            Assert.True(Menu.On("notenoughCash"));
            Assert.Equal(10, PlayerPrefs.GetInt("Diamonds"));
            Assert.Equal(0, PlayerPrefs.GetInt("HighWayEnvironmentUnlocked"));
            Assert.True(Menu.On("HighWayLockButton"));
        }
    }

    [Fact]
    public void J6_Garage()
    {
        using (Play play = Menu.Garage("Car2Unlock", 2))
        {
            Assert.Equal("1000", Menu.Text("cashtext"));
            Assert.Equal("10", Menu.Text("Diamondtext"));
            Assert.Equal(" Muscle Car ", Menu.Text("VehicleName"));
            Assert.True(Menu.On("car1"));
            play.Click("CarSelection.Previous");
            play.Wait(0.05f);
            Assert.Equal(" Muscle Car ", Menu.Text("VehicleName"));

            play.Click("CarSelection.Next");
            play.Wait(0.05f);
            Assert.Equal(" Proton Preve ", Menu.Text("VehicleName"));
            Assert.True(Menu.On("car2") && !Menu.On("car1") && !Menu.On("car2Play"));
            Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));

            play.Click("CarSelection.Next");
            play.Wait(0.05f);
            Assert.Equal(" Volkswagen Golf ", Menu.Text("VehicleName"));
            Assert.True(Menu.On("car3") && Menu.On("car3Play") && !Menu.On("car1Button"));
            Assert.Equal(1, PlayerPrefs.GetInt("SelectedCar"));

            for (int i = 0; i < 14; i++) play.Click("CarSelection.Next");
            play.Wait(0.05f);
            Assert.Equal(" Pick Up ", Menu.Text("VehicleName"));
            Assert.True(Menu.On("car16") && Menu.On("car16Play") && !Menu.On("rightButton"));

            play.Click("CarSelection.back");
            play.Wait(0.05f);
            Assert.True(Menu.On("MainMenu"));
            Assert.False(Menu.On("GarageCanvas") || Menu.On("GarageWorldSpace") || Menu.On("Players"));
        }
    }

    [Fact]
    public void J7_BuyCars()
    {
        using (Play play = Menu.Garage("Cash", 3500, "Experience", 2, "Diamonds", 20))
        {
            play.Click("CarSelection.Car2ButtonClicked");
            Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(3000, PlayerPrefs.GetInt("CoinsSpent"));
            Assert.Equal(2, PlayerPrefs.GetInt("Car2Unlock"));
            Assert.True(Menu.On("achievementUnlockedPanal"));
            Assert.Equal(" UnLocked Car2", Menu.Text("unLockText"));
            play.Click("CarSelection.CloseUnlockedCars");

            play.Click("CarSelection.Car3ButtonClicked");
            Assert.True(Menu.On("notenoughCash"));
            Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(0, PlayerPrefs.GetInt("Car3Unlock"));
            play.Click("CarSelection.notEnogh");

            play.Click("CarSelection.CarsDiamondPurchase", "1");
            Assert.Equal(5, PlayerPrefs.GetInt("Diamonds"));
            Assert.Equal(3, PlayerPrefs.GetInt("Car3Unlock"));
            Assert.Equal(" UnLocked Car 3", Menu.Text("unLockText"));
            play.Click("CarSelection.Next");
            play.Click("CarSelection.Next");
            play.Wait(0.05f);
            Assert.Equal("500", Menu.Text("cashtext"));
            Assert.Equal("5", Menu.Text("Diamondtext"));
            Assert.False(Menu.On("car3Play"));
            Assert.Equal(2, PlayerPrefs.GetInt("SelectedCar"));
        }
    }

    [Fact]
    public void J8_SpecialCars()
    {
        using (Play play = Menu.Garage("Cash", 1500, "Experience", 4, "Diamonds", 2000))
        {
            play.Click("CarSelection.SpecialCars");
            play.Wait(0.05f);
            Assert.True(Menu.On("specialCarsCanvas") && Menu.On("specialCars"));
            Assert.False(Menu.On("GarageCanvas") || Menu.On("Players"));
            Assert.Equal(" BigFoot ", Menu.Text("SpecicalCarName"));
            Assert.True(Menu.On("SpecialCarsPlayButton"));

            play.Click("CarSelection.SpecialCarNext");
            play.Wait(0.05f);
            Assert.Equal(" Tank ", Menu.Text("SpecicalCarName"));
            Assert.True(Menu.On("TankUnlockButton") && !Menu.On("SpecialCarsPlayButton"));
            play.Click("CarSelection.SpecialCarTankButtonClicked");
            play.Wait(0.05f);
            Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(1, PlayerPrefs.GetInt("SpecialCar1Unlocked"));
            Assert.Equal(1, PlayerPrefs.GetInt("availableSlots1"));
            Assert.True(Menu.On("SpecialCarsPlayButton") && !Menu.On("TankUnlockButton"));

            play.Click("CarSelection.SpecialCarNext");
            play.Wait(0.05f);
            Assert.Equal(" Fire Truck ", Menu.Text("SpecicalCarName"));
            Assert.True(Menu.On("FireTruckUnlockButton"));
            play.Click("CarSelection.SpecialCarsDiamondPurchase", "1");
            play.Wait(0.05f);
            Assert.Equal(0, PlayerPrefs.GetInt("Diamonds"));
            Assert.Equal(2, PlayerPrefs.GetInt("SpecialCar2Unlocked"));
            Assert.Equal(2, PlayerPrefs.GetInt("availableSlots2"));
            Assert.True(Menu.On("SpecialCarsPlayButton"));

            for (int i = 0; i < 4; i++) play.Click("CarSelection.SpecialCarNext");
            play.Wait(0.05f);
            Assert.Equal(" UFO ", Menu.Text("SpecicalCarName"));
            Assert.True(Menu.On("UFOUnlockButton") && !Menu.On("SpecialCarsrightButton"));
            play.Click("CarSelection.SpecialCarPrevious");
            play.Wait(0.05f);
            Assert.Equal(" Plane ", Menu.Text("SpecicalCarName"));

            play.Click("CarSelection.BackSpecialCars");
            play.Wait(0.05f);
            Assert.True(Menu.On("GarageCanvas") && Menu.On("Players") && !Menu.On("specialCarsCanvas"));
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
            Assert.Equal(5000 - 200 - 300 - 250 - 400, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(1150, PlayerPrefs.GetInt("CoinsSpent"));
            foreach (string key in new[] { "Shield0", "Turbo0", "Magnet0", "CarSpeed0" }) Assert.Equal(1, PlayerPrefs.GetInt(key));
            Assert.Equal("400", Menu.Text("shieldText"));
            Assert.Equal("600", Menu.Text("turboText"));
            Assert.Equal("500", Menu.Text("magnetText"));
            Assert.Equal("800", Menu.Text("speedText"));
            foreach (string bar in new[] { "shieldBar", "turboBar", "magnetBar", "speedBar" })
                Assert.True(Menu.On(bar + "0") && !Menu.On(bar + "1"));
            Assert.Equal(" Speed Upgraded ", Menu.Text("unLockText"));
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
            Assert.Equal(800, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(1, PlayerPrefs.GetInt("NumberUpgradation1"));
            Assert.Equal("300", Menu.Text("priceText"));
            Assert.True(Menu.On("durationBar0") && !Menu.On("durationBar1"));
            Assert.Equal(" Duration Increased ", Menu.Text("unLockText"));

            play.Click("CarSelection.SpecialCarNext");
            play.Wait(0.05f);
            Assert.Equal("200", Menu.Text("priceText"));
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
            play.Click("CarSelection.Play");
            Assert.Equal(3, RefillEnergy.TotalEnergy);
            Assert.Equal(1, PlayerPrefs.GetInt("totalTimesPlayed"));
            Assert.Equal(LevelsRunGoalMainMenu.target, PlayerPrefs.GetInt("CurrentLevels"));
            Assert.True(Menu.On("loading"));
            play.Wait(1f);
            Assert.Equal("2:58", Menu.Text("totalEnergyTxt"));
            Assert.True(Menu.On("fillGreen2") && !Menu.On("fillGreen3"));
            play.Wait(4.9f);
            Assert.Equal(3, Engine.LoadedScene);
            play.Wait(0.2f);
            Assert.Equal(2, Engine.LoadedScene);
            Assert.Equal(0, AdsManager.Instance.interstitialsShown);
            Assert.Equal(3, PlayerPrefs.GetInt("TotalEnergy"));
            Assert.InRange(PlayerPrefs.GetFloat("LastTime"), 172.5f, 173.5f);
        }
    }

    [Fact]
    public void J12_RewardedVideos()
    {
        using (Play play = new Play(3, "TotalEnergy", 2))
        {
            play.Click("RewardVideomanagerMenu.BuyFuel");
            Assert.Equal(3, PlayerPrefs.GetInt("TotalEnergy"));
            play.Click("RewardVideomanagerMenu.BuyDiamonds");
            play.Wait(0.05f);
            Assert.Equal(11, PlayerPrefs.GetInt("Diamonds"));
            Assert.Equal("11", Menu.Text("Diamondtext"));
            Assert.Equal(3, RefillEnergy.TotalEnergy);
            Assert.Equal(2, AdsManager.Instance.rewardedShown);

            // The loaded network ad plays (the other network is not asked) and the pending reward is given.
            RewardVideomanagerMenu.isBuyFuel = true;
            play.Click("RewardedVideo_Admob.Reward_Video_Show");
            Assert.Equal(4, PlayerPrefs.GetInt("TotalEnergy"));
            Assert.Equal(2, AdsManager.Instance.rewardedShown);
            Assert.True(RewardBasedVideoAd.Instance.IsLoaded());

            // No ad filled: the other network plays it, and a new ad is asked for.
            typeof(RewardBasedVideoAd).GetField("loaded", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(RewardBasedVideoAd.Instance, false);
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
        using (Play play = new Play(3, "nearMiss", 7, "OnAir", 2, "GameTime", 125.5f, "MonsterCarDestroyed", 3, "tankCarDestroyed", 4,
            "FireTruckCarDestroyed", 5, "planeCarDestroyed", 6, "UFOCarDestroyed", 8, "jumps", 9, "CoinsSpent", 900, "totalTimesPlayed", 12))
        {
            play.Click("Stats.StatClicked");
            play.Wait(0.05f);
            Assert.True(Menu.On("StatsCanvas"));
            string[] names = { "nearMiss", "onAir", "playTime", "monsterKills", "tankKills", "fireTruckKills", "planeKills", "ufoKills",
                "jumps", "coinsSpent", "timesPlayed" };
            string[] shown = { "7", "2", "02:05", "3", "4", "5", "6", "8", "9", "900", "12" };
            for (int i = 0; i < names.Length; i++) Assert.Equal(shown[i], Menu.Text(names[i] + "Value"));
            play.Wait(10f);
            Assert.Equal("02:15", Menu.Text("playTimeValue"));
            Assert.InRange(PlayerPrefs.GetFloat("GameTime"), 135.4f, 135.7f);
            play.Click("Stats.BackClicked");
            Assert.False(Menu.On("StatsCanvas"));
        }
    }

    [Fact]
    public void J14_Missions()
    {
        using (Play play = new Play(3))
        {
            Assert.Equal(" Run for 1000 Meters ", Menu.Text("runGoalText"));
            Assert.Equal(" Run for 1000 Meters ", LevelsRunGoalMainMenu.goalsValues);
        }
        using (Play play = new Play(3, "StaticLevels", 1))
            Assert.Equal(" Collect 15 Coins ", Menu.Text("runGoalText"));
        using (Play play = new Play(3, "StaticLevels", 9))
            Assert.Equal(" Reach 2 Combos ", Menu.Text("runGoalText"));
    }

    [Fact]
    public void J15_BackKeyQuits()
    {
        using (Play play = new Play(1))
        {
            Assert.Equal(1, StartApp.StartAppWrapper.adsLoaded);
            Commands.Run("key escape");
            Assert.True(Application.quitRequested);
        }
    }
}
