/*
 * Tests the menu's money and progress rules by opening a fresh menu with chosen saved values,
 * pressing named handlers through Play.Click and reading the results back from PlayerPrefs and
 * from which objects are active. Open reaches a screen with the same clicks a player makes, so
 * each rule is checked on the panel that really handles it. AssertRandomGoal is shared by the two
 * mission tests and checks a drawn goal against the target ranges held by the scene's own
 * LevelsRunGoalMainMenu. Each Play is opened in a using block, so it is disposed before the next
 * one starts.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules the menu's jobs rest on: prices, ownership, the Experience gate, caps, energy, ads, missions.</summary>
public class MenuRuleTests
{
    /// <summary>A fresh menu with these saved values, opened on a screen: menu, env, garage or special.</summary>
    static Play Open(string screen, object[] saved)
    {
        // The garage and special screens both go through Menu.Garage; special then presses
        // SpecialCars to switch to the special car panel, and the short wait lets that panel set
        // itself up before the caller clicks.
        if (screen == "garage" || screen == "special")
        {
            Play garage = Menu.Garage(saved);
            if (screen == "special") garage.Click("CarSelection.SpecialCars");
            garage.Wait(0.05f);
            return garage;
        }
        // Other screens start scene 3 directly; env also presses MainMenu.Play to reach
        // environment selection, and any other name, such as menu, stays on the main menu.
        Play play = new Play(3, saved);
        if (screen == "env") play.Click("MainMenu.Play");
        play.Wait(0.05f);
        return play;
    }

    [Fact]
    public void PriceEqualToBalanceBuysAndLeavesZero_ShortChargesNothing()
    {
        // screen, button, argument, currency, price, saved key of what it buys, its value when bought
        object[][] buys =
        {
            new object[] { "env", "UnlockingEnvironment.Environment1ButtonClicked", null, "Diamonds", 50, "CityEnvironmentUnlocked", 1 },
            new object[] { "env", "UnlockingEnvironment.Environment3ButtonClicked", null, "Diamonds", 200, "DesertEnvironmentUnlocked", 1 },
            new object[] { "garage", "CarSelection.Car2ButtonClicked", null, "Cash", 3000, "Car2Unlock", 2 },
            new object[] { "garage", "CarSelection.Car7ButtonClicked", null, "Cash", 12000, "Car7Unlock", 7 },
            new object[] { "garage", "CarSelection.CarsDiamondPurchase", "0", "Diamonds", 10, "Car2Unlock", 2 },
            new object[] { "garage", "CarModifications.Shield", null, "Cash", 200, "Shield0", 1 },
            new object[] { "special", "CarSelection.SpecialCarTankButtonClicked", null, "Cash", 1000, "SpecialCar1Unlocked", 1 },
            new object[] { "special", "CarSelection.SpecialCarsDiamondPurchase", "0", "Diamonds", 1000, "SpecialCar1Unlocked", 1 },
            new object[] { "special", "SpecialCarModifications.Shield", null, "Cash", 200, "NumberUpgradation1", 1 },
        };
        // Each row runs twice: shortBy 0 saves exactly the price and shortBy 1 saves one less.
        // Experience 30 is saved so that the Experience gate can't be the reason a buy is refused.
        // Example, Car2 at 3000 Cash: with 3000 the balance ends at 0 and Car2Unlock becomes 2;
        // with 2999 the balance stays 2999, Car2Unlock stays 0 and notenoughCash shows.
        foreach (object[] b in buys)
            for (int shortBy = 0; shortBy <= 1; shortBy++)
                using (Play play = Open((string)b[0], new object[] { b[3], (int)b[4] - shortBy, "Experience", 30 }))
                {
                    // b[2] is passed as the click argument; it is null on every row except the two
                    // diamond purchase rows, which pass "0".
                    play.Click((string)b[1], (string)b[2]);
                    play.Wait(0.05f);
                    // The message names the button and the balance, so a failure shows which row
                    // and which run broke.
                    string what = b[1] + " with " + ((int)b[4] - shortBy);
                    // Success must leave the currency at exactly zero, and a refused buy must
                    // leave the one-short balance untouched.
                    Assert.True(shortBy == 0 ? 0 == PlayerPrefs.GetInt((string)b[3]) : (int)b[4] - 1 == PlayerPrefs.GetInt((string)b[3]), what);
                    Assert.True(shortBy == 0 ? (int)b[6] == PlayerPrefs.GetInt((string)b[5]) : 0 == PlayerPrefs.GetInt((string)b[5]), what);
                    // The shortage panel must show on the one-short run only, never after a
                    // successful buy.
                    Assert.True(shortBy == 1 == Play.On("notenoughCash"), what);
                }
    }

    [Fact]
    public void OwnedCarOrEnvironmentIsNotChargedAgain()
    {
        // City costs 50 Diamonds, so the first click takes 500 to 450 and the repeat click must
        // charge nothing; the test expects notenoughCash to be on after that repeat.
        using (Play play = Open("env", new object[] { "Diamonds", 500 }))
        {
            play.Click("UnlockingEnvironment.Environment1ButtonClicked");
            play.Click("UnlockingEnvironment.Environment1ButtonClicked");
            Assert.Equal(450, PlayerPrefs.GetInt("Diamonds"));
            Assert.True(Play.On("notenoughCash"));
        }
        using (Play play = Open("garage", new object[] { "Cash", 20000, "Experience", 30 }))
        {
            // Two clicks each on Car2 and Car3 must charge each car once: 3000 plus 5000 takes
            // 20000 to 12000, and CoinsSpent records the same 8000.
            foreach (string car in new[] { "Car2", "Car3" })
            {
                play.Click("CarSelection." + car + "ButtonClicked");
                play.Click("CarSelection." + car + "ButtonClicked");
            }
            Assert.Equal(12000, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(8000, PlayerPrefs.GetInt("CoinsSpent"));
            // The tank costs 1000, so 11000 after two clicks shows it was charged once.
            play.Click("CarSelection.SpecialCarTankButtonClicked");
            play.Click("CarSelection.SpecialCarTankButtonClicked");
            Assert.Equal(11000, PlayerPrefs.GetInt("Cash"));
            // An owned car's buy panel (with its diamond price) is gone.
            play.Click("CarSelection.Next");
            play.Click("CarSelection.Next");
            play.Wait(0.05f);
            Assert.False(Play.On("car3Play"));
            Assert.True(Play.On("car1Button"));
        }
    }

    [Fact]
    public void ExperienceGatesCarsAndSpecialCars()
    {
        using (Play play = Open("garage", new object[] { "Cash", 100000 }))
        {
            // button, Experience needed, saved key of what it buys, its value when bought
            object[][] gates =
            {
                new object[] { "Car2ButtonClicked", 2, "Car2Unlock", 2 },
                new object[] { "Car3ButtonClicked", 3, "Car3Unlock", 3 },
                new object[] { "SpecialCarTankButtonClicked", 4, "SpecialCar1Unlocked", 1 },
                new object[] { "SpecialCarAmbulanceButtonClicked", 9, "SpecialCar2Unlocked", 2 },
                new object[] { "SpecialCarPlaneButtonClicked", 15, "SpecialCar3Unlocked", 3 },
                new object[] { "SpecialCarUFOButtonClicked", 22, "SpecialCar4Unlocked", 4 },
            };
            // For each row Experience is first set one below the requirement: the click must
            // change neither ownership nor Cash and must show notenoughCash, which notEnogh then
            // closes. At exactly the requirement the same click buys. Example: Car2 needs 2, so
            // Experience 1 refuses and 2 buys.
            foreach (object[] g in gates)
            {
                // Cash is read again for every row, because each earlier row's buy has already
                // spent part of the 100000.
                int cash = PlayerPrefs.GetInt("Cash");
                // Experience is written between clicks, so the click is expected to read the saved
                // value at that moment rather than one taken when the menu opened.
                PlayerPrefs.SetInt("Experience", (int)g[1] - 1);
                play.Click("CarSelection." + g[0]);
                Assert.Equal(0, PlayerPrefs.GetInt((string)g[2]));
                Assert.Equal(cash, PlayerPrefs.GetInt("Cash"));
                Assert.True(Play.On("notenoughCash"), (string)g[0]);
                play.Click("CarSelection.notEnogh");
                PlayerPrefs.SetInt("Experience", (int)g[1]);
                play.Click("CarSelection." + g[0]);
                Assert.Equal((int)g[3], PlayerPrefs.GetInt((string)g[2]));
                Assert.True(cash > PlayerPrefs.GetInt("Cash"));
            }
        }
    }

    [Fact]
    public void UpgradesCapAtSixAndSpecialCarsAtTen()
    {
        using (Play play = Open("garage", new object[] { "Cash", 100000 }))
        {
            // The six shield steps of a normal car add up to 6200 Cash.
            for (int i = 0; i < 6; i++) play.Click("CarModifications.Shield");
            Assert.Equal(" Maxed ", Play.Text("shieldText"));
            // A seventh click must charge nothing, keep Shield0 at 6 and keep " Maxed " shown,
            // with all six bars lit.
            play.Click("CarModifications.Shield");
            play.Wait(0.05f);
            Assert.Equal(100000 - 6200, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(6, PlayerPrefs.GetInt("Shield0"));
            Assert.Equal(" Maxed ", Play.Text("shieldText"));
            for (int i = 0; i < 6; i++) Assert.True(Play.On("shieldBar" + i));

            play.Click("CarSelection.SpecialCars");
            play.Wait(0.05f);
            // Special cars allow ten duration steps, which total 8500 Cash for the first car.
            for (int i = 0; i < 10; i++) play.Click("SpecialCarModifications.Shield");
            Assert.Equal(" Maxed ", Play.Text("priceText"));
            // Once the cap is reached, neither the first car's button nor the
            // SpecialCarModifications22 handler may charge, so Cash is down only by 6200 and 8500.
            play.Click("SpecialCarModifications.Shield");
            play.Click("SpecialCarModifications22.Shield");
            play.Wait(0.05f);
            Assert.Equal(100000 - 6200 - 8500, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(10, PlayerPrefs.GetInt("NumberUpgradation1"));
            Assert.Equal(" Maxed ", Play.Text("priceText"));
            for (int i = 0; i < 10; i++) Assert.True(Play.On("durationBar" + i));
            // On the next special car, ten SpecialCarModifications22 clicks cost another 8500 and
            // bring NumberUpgradation2 to 10.
            play.Click("CarSelection.SpecialCarNext");
            for (int i = 0; i < 10; i++) play.Click("SpecialCarModifications22.Shield");
            Assert.Equal(100000 - 6200 - 2 * 8500, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(10, PlayerPrefs.GetInt("NumberUpgradation2"));
            Assert.Equal(" Maxed ", Play.Text("priceText"));
        }
    }

    [Fact]
    public void EnergyRefillsEvery179sUpToFourAndNoneLeftLoadsNothing()
    {
        // With no energy, Play must open refillEnergy with banner and native ads and must not
        // count a play; seven seconds later scene 3 is still loaded and energy is still 0, so no
        // race started.
        using (Play play = Open("garage", new object[] { "TotalEnergy", 0 }))
        {
            play.Click("CarSelection.Play");
            Assert.True(Play.On("refillEnergy"));
            Assert.True(AdsManager.Instance.bannerShown && AdsManager.Instance.nativeShown);
            Assert.Equal(0, PlayerPrefs.GetInt("totalTimesPlayed"));
            play.Wait(7f);
            Assert.Equal(3, Engine.LoadedScene);
            Assert.Equal(0, RefillEnergy.TotalEnergy);
            Assert.False(Play.On("fillGreen0"));
            // HideRefil must close the panel and take the banner down.
            play.Click("CarSelection.HideRefil");
            Assert.False(Play.On("refillEnergy") || AdsManager.Instance.bannerShown);
        }
        // The countdown is 179 seconds: at 178.8 seconds energy is still 2 and the timer reads
        // 0:00; by 179.1 it is 3, saved to PlayerPrefs, and the countdown restarts at 2:59.
        using (Play play = new Play(3, "TotalEnergy", 2))
        {
            play.Wait(178.8f);
            Assert.Equal(2, RefillEnergy.TotalEnergy);
            Assert.Equal("0:00", Play.Text("totalEnergyTxt"));
            play.Wait(0.3f);
            Assert.Equal(3, RefillEnergy.TotalEnergy);
            Assert.Equal(3, PlayerPrefs.GetInt("TotalEnergy"));
            Assert.Equal("2:59", Play.Text("totalEnergyTxt"));
            Assert.True(Play.On("fillGreen2") && !Play.On("fillGreen3"));
        }
        // LastTime 5 is read as five seconds left, so after 5.1 seconds the fourth unit arrives
        // and the timer text is hidden because energy is full. A fuel reward at the cap must keep
        // energy at 4 and the countdown at 179.
        using (Play play = new Play(3, "TotalEnergy", 3, "LastTime", 5f))
        {
            play.Wait(5.1f);
            Assert.Equal(4, RefillEnergy.TotalEnergy);
            Assert.False(GameObject.Find("totalEnergyTxt").GetComponent<Text>().enabled);
            Assert.True(Play.On("fillGreen3"));
            play.Click("RewardVideomanagerMenu.BuyFuel");
            play.Wait(0.05f);
            Assert.Equal(4, RefillEnergy.TotalEnergy);
            Assert.Equal(179f, RefillEnergy.refillCountdown);
        }
    }

    [Fact]
    public void AdsFollowStaticLevels()
    {
        // At StaticLevels 2 the quit panel shows no fail ad, and the first race start from the
        // garage shows one interstitial; at 3 the quit panel shows one fail ad.
        using (Play play = Open("menu", new object[] { "StaticLevels", 2 }))
        {
            play.Click("MainMenu.Exit");
            Assert.Equal(0, AdsManager.Instance.failAdsShown);
            play.Click("MainMenu.NO");
            play.Click("MainMenu.Play");
            play.Click("EnvironmentSelection.Play");
            play.Click("CarSelection.Play");
            Assert.Equal(1, AdsManager.Instance.interstitialsShown);
        }
        using (Play play = Open("menu", new object[] { "StaticLevels", 3 }))
        {
            play.Click("MainMenu.Exit");
            Assert.Equal(1, AdsManager.Instance.failAdsShown);
        }
    }

    [Fact]
    public void FirstStartDefaultsAndSavedValuesKept()
    {
        // A first start with nothing saved must write every listed default; -1 is passed as the
        // fallback, so an unwritten key fails instead of reading as 0.
        using (Play play = new Play(3))
        {
            object[] saved = { "Cash", 1000, "Diamonds", 10, "TotalEnergy", 4, "RateUs", 0, "StaticLevels", 0, "CurrentLevels", 0,
                "CoinsSpent", 0, "totalTimesPlayed", 0, "availableSlots", 1 };
            for (int i = 0; i < saved.Length; i += 2) Assert.Equal((int)saved[i + 1], PlayerPrefs.GetInt((string)saved[i], -1));
            Assert.True(Play.On("fillGreen3"));
            Assert.False(GameObject.Find("totalEnergyTxt").GetComponent<Text>().enabled);
        }
        // Saved values must survive start-up unchanged and drive the labels: one energy lights
        // fillGreen0 only.
        using (Play play = new Play(3, "Cash", 42, "Diamonds", 0, "TotalEnergy", 1, "RateUs", 1))
        {
            play.Wait(0.05f);
            Assert.Equal("42", Play.Text("cashtext"));
            Assert.Equal("0", Play.Text("Diamondtext"));
            Assert.Equal(1, RefillEnergy.TotalEnergy);
            Assert.True(Play.On("fillGreen0") && !Play.On("fillGreen1"));
            Assert.Equal(1, PlayerPrefs.GetInt("RateUs"));
        }
    }

    [Fact]
    public void SkipLevelOpensInfoDuringStartersElseCostsADiamond()
    {
        // StaticLevels 5 is among the ten starter levels, so SkipLevel opens staticLevelCanvas
        // with that level's goal and leaves the 10 default Diamonds untouched.
        using (Play play = new Play(3, "StaticLevels", 5))
        {
            play.Click("LevelsRunGoalMainMenu.SkipLevel");
            Assert.True(Play.On("staticLevelCanvas"));
            Assert.Equal(10, PlayerPrefs.GetInt("Diamonds"));
            Assert.Equal(" Destroy a Traffic Car in Turbo Mode ", Play.Text("runGoalText"));
            play.Click("LevelsRunGoalMainMenu.back");
            Assert.False(Play.On("staticLevelCanvas"));
        }
        // After the starters a skip costs one diamond, shows skipFireWork and draws a new goal.
        using (Play play = new Play(3, "StaticLevels", 10, "CurrentMissionDetail", 5, "CurrentLevels", 3, "Diamonds", 2))
        {
            play.Wait(0.2f);
            // Two quick clicks take Diamonds only from 2 to 1, so a click while the firework is on
            // must do nothing.
            play.Click("LevelsRunGoalMainMenu.SkipLevel");
            play.Click("LevelsRunGoalMainMenu.SkipLevel");
            Assert.Equal(1, PlayerPrefs.GetInt("Diamonds"));
            Assert.True(Play.On("skipFireWork"));
            play.Wait(0.2f);
            // With no Experience saved, the new goal must come from the first 16.
            AssertRandomGoal(play, 16);
            play.Wait(1.1f);
            Assert.False(Play.On("skipFireWork"));
            play.Click("LevelsRunGoalMainMenu.SkipLevel");
            Assert.Equal(0, PlayerPrefs.GetInt("Diamonds"));
            play.Wait(1.3f);
            // At zero Diamonds a skip opens refillDiamonds and charges nothing.
            play.Click("LevelsRunGoalMainMenu.SkipLevel");
            Assert.True(Play.On("refillDiamonds"));
            Assert.Equal(0, PlayerPrefs.GetInt("Diamonds"));
        }
    }

    [Fact]
    public void AfterTheTenStartersGoalsAreRandomAndAnUnfinishedOneComesBack()
    {
        // complete 0 marks the saved goal 5 with target 3 as unfinished, so it must come back as
        // the checkpoint goal for 3 with its saved keys unchanged.
        using (Play play = new Play(3, "StaticLevels", 10, "complete", 0, "CurrentMissionDetail", 5, "CurrentLevels", 3))
        {
            play.Wait(0.2f);
            Assert.Equal(" Cross 3 CheckPoint ", Play.Text("runGoalText"));
            Assert.True(LevelsRunGoalMainMenu.isCheckpoint && !LevelsRunGoalMainMenu.isRunFor);
            Assert.Equal(5, PlayerPrefs.GetInt("CurrentMissionDetail"));
            Assert.Equal(3, PlayerPrefs.GetInt("CurrentLevels"));
        }
        // Seed 35 draws goal 0, the coin goal.
        foreach (int seed in new[] { 0, 1, 2, 3, 4, 5, 35 })
        {
            // Seeding Random makes each draw repeatable; Experience 3 limits the draw to the first
            // 16 goals and Experience 4 to the first 25.
            Random.InitState(seed);
            using (Play play = new Play(3, "StaticLevels", 10, "complete", 1, "Experience", seed < 3 ? 3 : 4))
            {
                play.Wait(0.2f);
                AssertRandomGoal(play, seed < 3 ? 16 : 25);
            }
        }
    }

    /// <summary>The goal drawn is one of the first goals (count), its target in the scene's [min, max), saved and shown.</summary>
    static void AssertRandomGoal(Play play, int count)
    {
        // The goal index selects the range in targetValuesMin and targetValuesMax on the scene's
        // LevelsRunGoalMainMenu. Assert.InRange includes both ends, so max - 1 is the last allowed
        // target. The target is matched as a word between spaces, with a space appended so it can
        // also be the text's last word. Goals 0 and 13 are expected to set isCollectCoins.
        // Example: count 16 allows goals 0 to 15.
        LevelsRunGoalMainMenu missions = Play.Find<LevelsRunGoalMainMenu>();
        int goal = PlayerPrefs.GetInt("CurrentMissionDetail"), target = PlayerPrefs.GetInt("CurrentLevels");
        Assert.InRange(goal, 0, count - 1);
        Assert.InRange(target, missions.targetValuesMin[goal], missions.targetValuesMax[goal] - 1);
        Assert.Equal(target, LevelsRunGoalMainMenu.target);
        Assert.Contains(" " + target + " ", Play.Text("runGoalText") + " ");
        Assert.Equal(Play.Text("runGoalText"), LevelsRunGoalMainMenu.goalsValues);
        Assert.Equal(goal == 0 || goal == 13, LevelsRunGoalMainMenu.isCollectCoins);
    }
}
