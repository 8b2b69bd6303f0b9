/*
 * Drives the race through the Play harness and checks checkpoint timing, time up with its revive
 * offer, the end-of-race tally of coins and jumps, road pieces per environment, and run goals. The
 * helpers build shared starting states. ToRace clicks from the menu into scene 2. GameOver sets
 * the balances and then zeroes the race time. Await polls every half second and TakeCoins chains
 * Await with Touch. Assertions read static fields of game classes and PlayerPrefs, so each check
 * depends on how long the test has waited before it. Some tests seed UnityEngine.Random so that
 * random times and spawns repeat.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The race's progress: checkpoints (J29), time up and revive (J30), the road (J32), mission complete (J33).</summary>
public class RaceProgressTests
{
    /// <summary>From the menu to the race: the environment's button, the garage, Play and the 6 s load.</summary>
    static Play ToRace(Play play, string environment = "Beach")
    {
        play.Click("MainMenu.Play");
        play.Click("EnvironmentSelection." + environment);
        play.Click("EnvironmentSelection.Play");
        play.Click("CarSelection.Play");
        // 6.2 s covers the 6 s load with a little margin before the scene index is read.
        play.Wait(6.2f);
        Assert.Equal(2, Engine.LoadedScene);
        return play;
    }

    /// <summary>A race that cannot meet its goal, with these balances, run out of time: stopped, the offer up, the HUD hidden.</summary>
    static Play GameOver(int cash = 1000, int diamonds = 10)
    {
        Play play = Race.Start("StaticLevels", 1);
        // These are set on the static fields after the race has started, so revive prices are
        // charged against these values and not against saved prefs.
        CarSelection.cash = cash;
        CarSelection.diamonds = diamonds;
        // J30 shows the race ends between 0.5 and 1.2 s after the time hits zero, so 2.5 s is
        // enough.
        ActivatePlayerCar.Instance.Gametime = 0;
        play.Wait(2.5f);
        Assert.True(ActivatePlayerCar.isGameOver);
        return play;
    }

    /// <summary>What the race brings within 40 s.</summary>
    static T Await<T>(Play play, Func<T> find) where T : class
    {
        T found = find();
        // At most 80 waits of 0.5 s, or 40 s, and it stops as soon as find returns something.
        for (int i = 0; i < 80 && found == null; i++)
        {
            play.Wait(0.5f);
            found = find();
        }
        Assert.NotNull(found);
        return found;
    }

    /// <summary>The car takes n coins, 0.1 s apart (a taken coin goes 0.05 s later), waiting for more to come.</summary>
    static void TakeCoins(Play play, int n)
    {
        for (int i = 0; i < n; i++)
        {
            // Touch is only sent once a coin is present, since coins appear as the road goes by.
            Await(play, () => GameObject.FindGameObjectWithTag("Coins"));
            play.Touch("Coins").Wait(0.1f);
        }
    }

    /// <summary>
    /// FindGameObjectWithTag returns null when nothing has the tag, so reading this with no
    /// checkpoint throws.
    /// </summary>
    static Transform CheckPoint { get { return GameObject.FindGameObjectWithTag("CheckPoint").transform; } }

    /// <summary>
    /// Positive while the checkpoint is still ahead of the car along z.
    /// </summary>
    static float Ahead { get { return CheckPoint.position.z - Race.Car.transform.position.z; } }

    [Fact]
    public void J29_CheckpointSetsTimeAndMovesAhead()
    {
        using (Play play = Race.Start())
        {
            Assert.InRange(Ahead, 2990f, 3000f);
            play.Wait(2f);
            // left is the time remaining before the crossing; it is the figure the Time Saved text
            // must show.
            float left = ActivatePlayerCar.Instance.Gametime, at = CheckPoint.position.z;
            Commands.Touch("CheckPoint", "exit");
            float time = ActivatePlayerCar.Instance.Gametime;
            // The new time is a whole number of seconds from 32 to 49.
            Assert.True(time >= 32 && time <= 49 && time == (int)time, "time " + time);
            // The slider's max and value are both reset to the new time, so the bar starts full.
            Assert.Equal(time, ActivatePlayerCar.Instance.timerSlider.maxValue);
            Assert.Equal(time, ActivatePlayerCar.Instance.timerSlider.value);
            Assert.Equal(" Reach CheckPoint # 1", Play.Text("CheckPointText"));
            // Timing: Time Saved appears between 1.15 and 1.25 s after the crossing, and the
            // checkpoint text has gone by then.
            play.Wait(1.15f);
            Assert.False(Play.On("TimeSavedText"));
            play.Wait(0.1f);
            Assert.Equal(" Time Saved : " + left, Play.Text("TimeSavedText"));
            Assert.False(Play.On("CheckPointText"));
            // The checkpoint stays put until 2.45 s after the crossing and has moved by 2.55 s
            // (1.15 + 0.1 + 1.2, then + 0.1).
            play.Wait(1.2f);
            Assert.Equal(at, CheckPoint.position.z);
            play.Wait(0.1f);
            Assert.InRange(Ahead, 2994f, 3000f);
        }
    }

    [Fact]
    public void CheckpointTimeIs32To49WithTheSlidersMax_OneCountACrossing_TurboCrossingsCounted()
    {
        // Seed 3 fixes the random checkpoint times, so the check that one of them rises above 45
        // is repeatable.
        UnityEngine.Random.InitState(3);
        using (Play play = new Play(2, "StaticLevels", 1))
        {
            // The turbo is bought before the race starts, and the booster is on a second later.
            play.Click("StartingManager.BuyTurbo");
            play.Click("StartingManager.TouchButtons");
            play.Wait(1f);
            Assert.True(ActivatePlayerCar.isBoosterEnabled);
            Commands.Touch("CheckPoint", "exit");
            play.Wait(0.4f);
            // A second exit 0.4 s after the first adds nothing: both counters stay at 1.
            Commands.Touch("CheckPoint", "exit");
            Assert.Equal(1, CheckPointGenerator.passedCheckPoints);
            Assert.Equal(1, CheckPointGenerator.passedWithBooster);
            // After 21 s more the booster is off, so later crossings must not raise
            // passedWithBooster.
            play.Wait(21f);
            Assert.False(ActivatePlayerCar.isBoosterEnabled);
            bool aboveStart = false;
            for (int i = 2; i <= 16; i++)
            {
                // Setting the time to 3 first makes the reset visible on each crossing.
                ActivatePlayerCar.Instance.Gametime = 3f;
                Commands.Touch("CheckPoint", "exit");
                float time = ActivatePlayerCar.Instance.Gametime;
                Assert.True(time >= 32 && time <= 49, "time " + time);
                Assert.Equal(time, ActivatePlayerCar.Instance.timerSlider.value);
                // The text names the next checkpoint, so crossing number i − 1 shows # i.
                Assert.Equal(" Reach CheckPoint # " + i, Play.Text("CheckPointText"));
                aboveStart |= time > 45;
                play.Wait(1f);
            }
            Assert.True(aboveStart);
            Assert.Equal(1, CheckPointGenerator.passedWithBooster);
        }
    }

    [Fact]
    public void J30_TimeUpOffersReviveThenTallyCreditsOnce()
    {
        using (Play play = Race.Start("StaticLevels", 1))
        {
            TakeCoins(play, 3);
            ActivatePlayerCar.Instance.Gametime = 0;
            play.Wait(0.5f);
            // Half a second after time up the car is slowing (between 1 and 69) but the race is
            // not over yet.
            Assert.InRange(CarControlNew.carSpeed, 1f, 69f);
            Assert.False(ActivatePlayerCar.isGameOver);
            play.Wait(0.7f);
            Assert.True(ActivatePlayerCar.isGameOver && Play.On("RevivePanel"));
            Assert.Equal(0f, CarControlNew.carSpeed);
            play.Wait(1.3f);
            // fillAmount between 0.3 and 0.9 means the revive offer is part-way through its
            // countdown.
            float offer = Play.Find<ReviveManager>().reviveSliderIMG.fillAmount;
            Assert.InRange(offer, 0.3f, 0.9f);
            Assert.False(Play.On("GamePlayCanvas"));

            // Coins cost 800, so the starting 1000 becomes 200. The race resumes at speed 70 with
            // 25 s on the clock.
            play.Click("ReviveManager.ReviveCoins");
            Assert.Equal(200, PlayerPrefs.GetInt("Cash"));
            Assert.Equal(70f, CarControlNew.carSpeed);
            Assert.Equal(25f, ActivatePlayerCar.Instance.Gametime);
            Assert.True(Play.On("GamePlayCanvas") && !Play.On("RevivePanel"));
            play.Wait(1f);
            Assert.False(ActivatePlayerCar.isGameOver);

            // A second time up in the same race goes straight to the fail panel, with no revive
            // offered.
            ActivatePlayerCar.Instance.Gametime = 0;
            play.Wait(1.3f);
            Assert.True(ActivatePlayerCar.isGameOver && Play.On("GameFailPanel") && !Play.On("RevivePanel"));
            play.Wait(2f);
            // Three coins score 60, 20 each, and cash becomes 200 + 60 = 260.
            Assert.Equal("3", Play.Text("CoinsCount"));
            Assert.Equal("60", Play.Text("CoinsScoreText"));
            Assert.Equal("60", Play.Text("ScoreText"));
            Assert.Equal(260, CarSelection.cash);
            // Five seconds later the saved cash is still 260, so the tally was credited once.
            play.Wait(5f);
            Assert.Equal(260, PlayerPrefs.GetInt("Cash"));
        }
    }

    [Fact]
    public void EachReviveResumesAt70With25s_ShortBalanceIsRefused()
    {
        // way, cash, diamonds, then the balances after it: a refusal leaves them and the offer.
        object[][] cases =
        {
            new object[] { "ReviveManager.ReviveCoins", 1000, 10, 200, 10 },
            new object[] { "ReviveManager.ReviveDiamond", 1000, 10, 1000, 8 },
            new object[] { "ReviveManager.ReviveVideo", 1000, 10, 1000, 10 },
            new object[] { "ReviveManager22.ReviveCoins", 800, 2, 0, 2 },
            new object[] { "ReviveManager22.ReviveDiamond", 800, 2, 800, 0 },
            new object[] { "ReviveManager22.ReviveVideo", 0, 0, 0, 0 },
            new object[] { "ReviveManager.ReviveCoins", 799, 1, 799, 1 },
            new object[] { "ReviveManager.ReviveDiamond", 799, 1, 799, 1 },
            new object[] { "ReviveManager22.ReviveCoins", 799, 1, 799, 1 },
            new object[] { "ReviveManager22.ReviveDiamond", 799, 1, 799, 1 },
        };
        // Each case starts its own game-over race with its own balances.
        foreach (object[] c in cases)
            using (Play play = GameOver((int)c[1], (int)c[2]))
            {
                play.Click((string)c[0]);
                Assert.Equal((int)c[3], CarSelection.cash);
                Assert.Equal((int)c[4], CarSelection.diamonds);
                // Cash of 799 marks the refusal cases. Coins cost 800 (1000→200, 800→0) and
                // diamonds cost 2 (10→8, 2→0), so 799 cash with 1 diamond is short for both.
                bool refused = (int)c[1] == 799;
                Assert.Equal(refused, Play.On("NotEnoughCash"));
                if (refused)
                {
                    Assert.True(ActivatePlayerCar.isGameOver && Play.On("RevivePanel"));
                    Assert.Equal(0f, CarControlNew.carSpeed);
                    continue;
                }
                // Saved prefs are only checked for a balance the revive changed.
                if ((int)c[3] != (int)c[1]) Assert.Equal((int)c[3], PlayerPrefs.GetInt("Cash"));
                if ((int)c[4] != (int)c[2]) Assert.Equal((int)c[4], PlayerPrefs.GetInt("Diamonds"));
                Assert.False(ActivatePlayerCar.isGameOver || Play.On("RevivePanel"));
                Assert.True(Play.On("GamePlayCanvas"));
                Assert.Equal(70f, CarControlNew.carSpeed);
                Assert.Equal(25f, ActivatePlayerCar.Instance.Gametime);
                Assert.Equal(25f, ActivatePlayerCar.Instance.timerSlider.maxValue);
                Transform car = ActivatePlayerCar.Instance.transform;
                float z = car.position.z;
                play.Wait(1f);
                // At speed 70, one second moves the car 60 to 80 along z.
                Assert.InRange(car.position.z - z, 60f, 80f);
                Assert.False(ActivatePlayerCar.isGameOver);
            }
    }

    [Fact]
    public void TallyOfOneJumpCreditsExactly100Once()
    {
        // Seed 1 fixes the random spawns so that a TruckTurbo ramp arrives within Await's 40 s.
        UnityEngine.Random.InitState(1);
        using (Play play = Race.Start("StaticLevels", 1))
        {
            Await(play, () => GameObject.FindGameObjectWithTag("TruckTurbo"));
            Commands.Touch("TruckTurbo");
            Assert.Equal(1, ActivatePlayerCar.jumpsCounter);
            ActivatePlayerCar.Instance.Gametime = 0;
            play.Wait(1.5f);
            Assert.True(ActivatePlayerCar.isGameOver);
            // Clicks ReviveManager.isClicked with "true"; the fail panel follows within 2 s.
            play.Click("ReviveManager.isClicked", "true");
            play.Wait(2f);
            Assert.True(Play.On("GameFailPanel"));
            // One jump scores 100, added to the 1000 starting cash.
            Assert.Equal("100", Play.Text("JumpsScoreText"));
            Assert.Equal(1100, CarSelection.cash);
            Assert.Equal(1100, PlayerPrefs.GetInt("Cash"));
            // The balance is unchanged 5 s later, so the jump was credited once.
            play.Wait(5f);
            Assert.Equal(1100, CarSelection.cash);
        }
    }

    [Fact]
    public void J32_RoadFollowsAndPassedPiecesGo()
    {
        using (Play play = Race.Start())
        {
            Assert.True(Play.On("BeachStart") && !Play.On("CityStart") && !Play.On("HighwayStart") && !Play.On("DesertStart"));
            // The first crossing spawns exactly one Beach piece at z 1196.
            Commands.Touch("EnvironmentCollider");
            play.Wait(0.1f);
            GameObject next = Spawned().Single();
            Assert.StartsWith("BeachRoad", next.name);
            Assert.Equal(1196f, next.transform.position.z);

            // BeachStart is still shown 0.9 s after EnvironmentEnd and gone by 1.1 s.
            play.Wait(8.5f);
            Commands.Touch("EnvironmentEnd");
            play.Wait(0.9f);
            Assert.True(Play.On("BeachStart"));
            play.Wait(0.2f);
            Assert.False(Play.On("BeachStart"));
            // Unity's bool conversion is false for a destroyed object, so this checks the spawned
            // piece survives.
            Assert.True(next);
            Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);

            Transform wheels = Race.Car.transform.GetChild(0).GetChild(0).Find("Wheels");
            Quaternion turn = wheels.localRotation;
            play.Wait(0.1f);
            // A dot product below 0.99 means the wheels turned noticeably within 0.1 s.
            Assert.True(Mathf.Abs(Quaternion.Dot(turn, wheels.localRotation)) < 0.99f);
            MoveForwardBoosters pickup = Await(play, () => Play.Find<MoveForwardBoosters>());
            float z = pickup.transform.position.z;
            play.Wait(0.5f);
            // The pickup moves about 20 along z in 0.5 s.
            Assert.InRange(pickup.transform.position.z - z, 19f, 21f);

            // While paused, the wheels barely turn (dot above 0.9999) and the pickup does not
            // move.
            play.Click("GamePlayManager.Pause");
            play.Wait(0.1f);
            turn = wheels.localRotation;
            z = pickup.transform.position.z;
            play.Wait(0.5f);
            Assert.True(Mathf.Abs(Quaternion.Dot(turn, wheels.localRotation)) > 0.9999f);
            Assert.Equal(z, pickup.transform.position.z);
        }
    }

    /// <summary>The road pieces spawned so far (copies), by the EnvironmentCollider each carries.</summary>
    static GameObject[] Spawned()
    {
        // Collects the parent of each EnvironmentCollider, keeps only the "(Clone)" instances and
        // sorts them by z, so the earliest piece comes first.
        return GameObject.FindGameObjectsWithTag("EnvironmentCollider").Select(c => c.transform.parent.gameObject)
            .Where(p => p.name.EndsWith("(Clone)")).OrderBy(p => p.transform.position.z).ToArray();
    }

    [Fact]
    public void EachEnvironmentShowsItsStartAndSpawnsItsOwnPieces_OneACrossing()
    {
        // Button names and piece names differ only in how HighWay is spelled.
        string[] buttons = { "Beach", "City", "HighWay", "Desert" }, pieces = { "Beach", "City", "Highway", "Desert" };
        for (int e = 0; e < 4; e++)
            using (Play play = ToRace(new Play(3, "CityEnvironmentUnlocked", 1, "HighWayEnvironmentUnlocked", 1, "DesertEnvironmentUnlocked", 1), buttons[e]))
            {
                play.Click("StartingManager.TouchButtons");
                for (int i = 0; i < 4; i++) Assert.Equal(i == e, Play.On(pieces[i] + "Start"));
                // The second touch, 0.5 s later, spawns nothing. The third, after 16.5 s, spawns
                // the second piece at 2 × 1196 = 2392.
                Commands.Touch("EnvironmentCollider");
                play.Wait(0.5f);
                Commands.Touch("EnvironmentCollider");
                play.Wait(16.5f);
                Commands.Touch("EnvironmentCollider");
                play.Wait(0.1f);
                GameObject[] spawned = Spawned();
                Assert.Equal(new[] { 1196f, 2392f }, spawned.Select(p => p.transform.position.z));
                Assert.All(spawned, p => Assert.StartsWith(pieces[e] + "Road", p.name));
            }
    }

    [Fact]
    public void J33_NewPlayersFirstGoalCompletesAt1000Meters()
    {
        // A Play with no prefs is a new player, whose first goal is distance.
        using (Play play = ToRace(new Play(3)))
        {
            play.Click("StartingManager.TouchButtons");
            // The goal is still open at 40 s and met by 43.5 s, with at least 1000 meters shown.
            play.Wait(40f);
            Assert.False(LevelsRunGoals.isGoalCompleted);
            Assert.Equal(0, PlayerPrefs.GetInt("complete"));
            play.Wait(3.5f);
            Assert.True(LevelsRunGoals.isGoalCompleted);
            Assert.True(int.Parse(Play.Text("MetersText")) >= 1000);
            foreach (string key in new[] { "isGoalTimeCompleted", "complete", "StaticLevels", "Experience" })
                Assert.Equal(1, PlayerPrefs.GetInt(key));
            Assert.Equal(" Goal Completed ", Play.Text("MissionText"));
            Assert.False(Play.On("PauseButton"));
            Assert.False(ActivatePlayerCar.isGameOver);
            // After 5.5 s the menu, scene 3, loads and shows the next goal, 15 coins.
            play.Wait(5.5f);
            Assert.Equal(3, Engine.LoadedScene);
            Assert.Equal(" Collect 15 Coins ", Play.Text("runGoalText"));
        }
    }

    [Fact]
    public void RandomCoinGoalFromSlot0Or13_LostRaceBringsItBack_MetAtNCoinsNotNMinus1()
    {
        // Slots 13 and 0 both give a coin goal using CurrentLevels, 23. Only slot 0 goes on to
        // race.
        foreach (int slot in new[] { 13, 0 })
            using (Play play = new Play(3, "StaticLevels", 10, "complete", 0, "CurrentMissionDetail", slot, "CurrentLevels", 23))
            {
                play.Wait(0.2f);
                Assert.True(LevelsRunGoalMainMenu.isCollectCoins);
                Assert.Equal(" Collect 23 Coins ", Play.Text("runGoalText"));
                if (slot == 13) continue;

                // ToRace returns its Play, so the start click chains onto it.
                ToRace(play).Click("StartingManager.TouchButtons");
                play.Wait(0.1f);
                ActivatePlayerCar.Instance.Gametime = 0;
                play.Wait(1.5f);
                play.Click("ReviveManager.isClicked", "true");
                play.Wait(1f);
                Assert.True(Play.On("GameFailPanel"));
                // Losing leaves complete at 0, and back in the menu the same goal is offered
                // again.
                Assert.Equal(0, PlayerPrefs.GetInt("complete"));
                play.Click("GamePlayManager.Home");
                play.Wait(0.3f);
                Assert.Equal(3, Engine.LoadedScene);
                Assert.True(LevelsRunGoalMainMenu.isCollectCoins);
                Assert.Equal(" Collect 23 Coins ", Play.Text("runGoalText"));

                ToRace(play).Click("StartingManager.TouchButtons");
                // After 22 coins the goal is still open; the 23rd meets it.
                TakeCoins(play, 22);
                Assert.Equal(22, ActivatePlayerCar.coinCounter);
                Assert.False(LevelsRunGoals.isGoalCompleted);
                TakeCoins(play, 1);
                Assert.True(LevelsRunGoals.isGoalCompleted);
                Assert.Equal(1, PlayerPrefs.GetInt("complete"));
                // StaticLevels stays at 10 while Experience is saved as 1.
                Assert.Equal(10, PlayerPrefs.GetInt("StaticLevels"));
                Assert.Equal(1, PlayerPrefs.GetInt("Experience"));
            }
    }
}
