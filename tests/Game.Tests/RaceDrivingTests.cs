// The race's booster shop (J16), start (J17), driving (J18), camera (J19) and pause menu (J31),
// through the game's scripts in the host's race scene; then the rules those jobs rest on.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the race scene through the Play helper and checks what the game's scripts leave behind:
/// PlayerPrefs values, static flags, on-screen text, car and camera positions, light, and ad
/// counts. Each test opens its Play in a using block, so Dispose fails the test when a script
/// threw, and each Play is a fresh start at the scene. The private helpers read the car's lane x,
/// the camera and the start-sound count, read a private lane field by reflection, and drive
/// buttons, drags and game over in the frame order the scripts need. The J-tests follow whole jobs;
/// the later tests pin down prices, timings, lanes and pause rules with exact numbers.
/// </summary>
public class RaceDrivingTests
{
    /// <summary>The car's lane x: its body (child 0) carries it across.</summary>
    static float X { get { return Race.Car.transform.GetChild(0).position.x; } }

    /// <summary>
    /// Looked up by tag on every read, so after a scene load it returns the new scene's camera.
    /// </summary>
    static Transform Cam { get { return GameObject.FindGameObjectWithTag("MainCamera").transform; } }

    /// <summary>
    /// Sums timesPlayed over every clip in startSound, so the count rises whichever start clip
    /// played.
    /// </summary>
    static int StartSounds() { return Play.Find<StartingManager>().startSound.Sum(s => s.timesPlayed); }

    /// <summary>
    /// Accepts x within 0.1 of the lane centre; e.g. Lane(-5.8f) passes for -5.9 to -5.7.
    /// </summary>
    static void Lane(float x) { Assert.InRange(X, x - 0.1f, x + 0.1f); }

    /// <summary>Holds the left (-1) or right (1) button for the seconds, releases it and lets the car settle.</summary>
    static void Hold(Play play, int side, float seconds)
    {
        // The button names are the script's field names as they stand; press and release go
        // through Click as the strings "true" and "false".
        string button = side < 0 ? "CarControlNew.IsFucntionLeft" : "CarControlNew.IsFucntionRightt";
        play.Click(button, "true");
        play.Wait(seconds);
        play.Click(button, "false");
        // The second after release lets the car finish sliding onto a lane centre before Lane
        // checks it.
        play.Wait(1f);
    }

    /// <summary>A finger dragged by (dx, dy): a press, a move, a release, one frame each.</summary>
    static void Drag(float dx, float dy)
    {
        // Screen centre as the start point; each SetMouse is followed by its own frame, so the
        // scripts see press, move and release in separate updates.
        Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        Input.SetMouse(true, start);
        Engine.Frame();
        Input.SetMouse(true, start + new Vector3(dx, dy, 0f));
        Engine.Frame();
        Input.SetMouse(false, start + new Vector3(dx, dy, 0f));
        Engine.Frame();
    }

    static int SpiderManLane()
    {
        // DesiredLane is a private instance field, so it is read by reflection; the swipe test
        // reads 0 one lane left of the centre and 1 at the centre.
        FieldInfo lane = typeof(SpiderManPlayerController).GetField("DesiredLane", BindingFlags.Instance | BindingFlags.NonPublic);
        return (int)lane.GetValue(Play.Find<SpiderManPlayerController>());
    }

    /// <summary>Time runs out, the revive offer drains and the tally shows.</summary>
    static void GameOver(Play play)
    {
        // With Gametime at 0 the race runs out of time; 2 s lets the revive offer appear before
        // ReviveManager.isClicked is set, and 3 s more lets it finish.
        ActivatePlayerCar.Instance.Gametime = 0;
        play.Wait(2f);
        play.Click("ReviveManager.isClicked", "true");
        play.Wait(3f);
    }

    [Fact]
    public void J16_BoosterShop()
    {
        // A plain start: the truck at 500 leaves 500, so the scene starts with 1000 cash. The
        // timer at 600 then fails: the panel shows, cash stays 500 and the label still reads 600.
        using (Play play = new Play(2))
        {
            play.Click("StartingManager.BuyTruck");
            Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
            Assert.Equal("Purchased", Play.Text("TruckPrice"));
            play.Click("StartingManager.BuyTimer");
            Assert.True(Play.On("NotEnoughCash"));
            Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
            Assert.Equal("600", Play.Text("TimerPrice"));
            play.Click("StartingManager.Next", "NextButton");
            Assert.True(Play.On("ControlsPanel") && !Play.On("BoostersPanel") && !Play.On("NotEnoughCash"));
        }
    }

    [Fact]
    public void J17_RaceStart()
    {
        using (Play play = new Play(2))
        {
            // 0.1 s is enough for the start. The clock reads 45" without the timer booster, and
            // the start sound comes within the next second, not at once.
            play.Click("StartingManager.TouchButtons");
            play.Wait(0.1f);
            Assert.True(StartingManager.isGameStarted);
            Assert.True(Play.On("GamePlayCanvas") && Play.On("GamePlayControls") && !Play.On("BoostersPanel"));
            Assert.Equal("45\"", Play.Text("GametimeText"));
            Assert.Equal(0, StartSounds());
            play.Wait(1f);
            Assert.Equal(1, StartSounds());
        }
    }

    [Fact]
    public void J18_Driving()
    {
        using (Play play = Race.Start())
        {
            // At 70 units a second, 3 s covers 210 in z (checked to one decimal).
            Assert.Equal(70f, CarControlNew.carSpeed);
            float z = Race.Car.transform.position.z;
            int meters = int.Parse(Play.Text("MetersText"));
            play.Wait(3f);
            Assert.Equal(210f, Race.Car.transform.position.z - z, 1);
            // 210 units add 69 to 71 to MetersText, so the counter runs at about a third of the z
            // distance.
            Assert.InRange(int.Parse(Play.Text("MetersText")) - meters, 69, 71);
            // A 0.05 s tap is enough for one lane step left, to -5.8.
            Hold(play, -1, 0.05f);
            Lane(-5.8f);
            // Touching a coin raises coinCounter, and CoinsText shows that same number.
            play.Touch("Coins").Wait(0.1f);
            Assert.NotEqual(0, ActivatePlayerCar.coinCounter);
            Assert.Equal(ActivatePlayerCar.coinCounter.ToString(), Play.Text("CoinsText"));
        }
    }

    [Fact]
    public void J19_Camera()
    {
        // Runs without and then with the turbo, each in its own fresh Play.
        foreach (bool booster in new[] { false, true })
            using (Play play = new Play(2))
            {
                if (booster) play.Click("StartingManager.BuyTurbo");
                play.Click("StartingManager.TouchButtons");
                play.Wait(0.1f);
                float z = Cam.position.z;
                play.Wait(1f);
                // In one second the camera moves 70 at base speed and 87 with the turbo, so the
                // turbo adds 17 a second; height 11.77 and pitch 32 are the same in both runs.
                Assert.Equal(booster ? 87f : 70f, Cam.position.z - z, 1);
                Assert.Equal(11.77f, Cam.position.y, 2);
                Assert.Equal(32f, Cam.eulerAngles.x, 2);
            }
    }

    [Fact]
    public void J31_PauseMenu()
    {
        using (Play play = Race.Start())
        {
            Assert.Equal(" Run for 1000 Meters ", Play.Text("MissionText"));
            play.Click("GamePlayManager.Pause");
            Assert.True(Play.On("PausePanel") && GamePlayManager.isPaused);
            // A new player's pause shows the banner and native ads but no interstitial; the
            // StaticLevels test shows one from level three.
            Assert.True(AdsManager.Instance.bannerShown && AdsManager.Instance.nativeShown);
            Assert.Equal(0, AdsManager.Instance.interstitialsShown);
            Assert.Equal(" Run for 1000 Meters ", Play.Text("PauseMissionText"));
            play.Click("GamePlayManager.Resume");
            // Resume takes more than 1.1 s to unpause, so 1.3 s is waited before the panel is
            // checked.
            play.Wait(1.3f);
            Assert.False(Play.On("PausePanel") || GamePlayManager.isPaused);
            // About 45 s in all runs out the 45 s clock; at about 23 meters a second the car has
            // by then passed 1000 meters, and the pause button is gone.
            play.Wait(44f);
            Assert.Equal(" Goal Completed ", Play.Text("MissionText"));
            Assert.False(Play.On("PauseButton"));
        }
    }

    [Fact]
    public void BoosterPricesChargeAndSaveTheBalanceOrShowNotEnough()
    {
        // The three arrays line up by index: the first two boosters cost diamonds, the other four
        // cost cash.
        string[] names = { "Coins", "Magnet", "Truck", "Shield", "Timer", "Turbo" };
        int[] prices = { 1, 2, 500, 300, 600, 250 };
        Func<bool>[] bought = { () => StartingManager.isCoinsPurchased, () => ActivatePlayerCar.isMagnetEnabled,
            () => StartingManager.isTruckPurchased, () => ActivatePlayerCar.isShieldEnabled, () => StartingManager.isTimerPurchased,
            () => ActivatePlayerCar.isBoosterEnabled && ActivatePlayerCar.boostersCount == 3 };
        for (int i = 0; i < 6; i++)
            using (Play play = new Play(2))
            {
                bool coins = i >= 2;
                string key = coins ? "Cash" : "Diamonds";
                // E.g. Truck: 1000 - 500 = 500 saved under Cash and 500 under CoinsSpent; Magnet:
                // 10 - 2 = 8 under Diamonds, with CoinsSpent still 0.
                int start = coins ? 1000 : 10;
                // One short of the price: the not-enough panel, nothing charged.
                if (coins) CarSelection.cash = prices[i] - 1; else CarSelection.diamonds = prices[i] - 1;
                play.Click("StartingManager.Buy" + names[i]);
                Assert.True(Play.On("NotEnoughCash"), names[i]);
                Assert.Equal(prices[i] - 1, coins ? CarSelection.cash : CarSelection.diamonds);
                Assert.False(bought[i](), names[i]);
                // Closing the panel here lets the check after the second buy see only what that
                // buy did.
                play.Click("StartingManager.NotEnoughCashsss");
                // A new player's balance: charged and saved (BuyTurbo saved none, issue 7.4).
                if (coins) CarSelection.cash = start; else CarSelection.diamonds = start;
                play.Click("StartingManager.Buy" + names[i]);
                Assert.Equal(start - prices[i], PlayerPrefs.GetInt(key));
                Assert.Equal(coins ? prices[i] : 0, PlayerPrefs.GetInt("CoinsSpent"));
                Assert.Equal("Purchased", Play.Text(names[i] + "Price"));
                Assert.True(bought[i](), names[i]);
                Assert.False(Play.On("NotEnoughCash"));
                // Only the coin booster (index 0) has the timed check.
                if (i > 0) continue;
                // The coin booster lasts 20 s from the buy.
                play.Wait(19.9f);
                Assert.True(StartingManager.isCoinsPurchased);
                play.Wait(0.2f);
                Assert.False(StartingManager.isCoinsPurchased);
            }
    }

    [Fact]
    public void RewardedVideoBoosterPaysForOneFreeBuy()
    {
        using (Play play = new Play(2))
        {
            // With no cash, any cash buy would fail unless the video pays for it.
            CarSelection.cash = 0;
            play.Click("StartingManager.RewardedVideoBooster");
            play.Wait(0.1f);
            Assert.Equal(1, AdsManager.Instance.rewardedShown);
            Assert.True(Play.On("TurboVideoButton") && Play.On("ShieldVideoButton"));
            // After one rewarded video, the turbo and shield video buttons show and the video
            // button is no longer interactable.
            Assert.False(GameObject.Find("VideoButton").GetComponent<Button>().interactable);
            // The turbo is bought with cash still 0, and a frame later its video button is hidden.
            play.Click("StartingManager.BuyTurbo");
            Assert.Equal("Purchased", Play.Text("TurboPrice"));
            Assert.True(ActivatePlayerCar.isBoosterEnabled);
            Assert.False(Play.On("NotEnoughCash"));
            Assert.Equal(0, CarSelection.cash);
            play.Wait(0.1f);
            Assert.False(Play.On("TurboVideoButton"));
            // The shield then fails with no cash, so the video paid for one buy only.
            play.Click("StartingManager.BuyShield");
            Assert.True(Play.On("NotEnoughCash"));
            Assert.False(ActivatePlayerCar.isShieldEnabled);
        }
    }

    [Fact]
    public void TimerBoughtGivesFiftyFiveSecondsAndSwipeStartHasNoButtons()
    {
        using (Play play = new Play(2))
        {
            // The timer is bought before the swipe start, so the race opens with 55 s on both the
            // clock and the slider.
            play.Click("StartingManager.BuyTimer");
            play.Click("StartingManager.Swipe");
            play.Wait(0.25f);
            Assert.Equal(1, StartSounds());
            Assert.True(Play.On("GamePlayCanvas") && !Play.On("GamePlayControls"));
            Assert.Equal("55\"", Play.Text("GametimeText"));
            Assert.Equal(55f, Play.Find<ActivatePlayerCar>().timerSlider.maxValue);
            play.Wait(10f);
            // After 10 s the clock reads 45", so it counts down one per second.
            Assert.Equal("45\"", Play.Text("GametimeText"));
        }
    }

    [Fact]
    public void ButtonsMoveAcrossTheFiveLanesAndTheCarSettlesOnRelease()
    {
        using (Play play = Race.Start())
        {
            // Five lanes at -11, -5.8, 0, 5.8 and 11; each 0.05 s tap moves one lane.
            Lane(0f);
            Hold(play, -1, 0.05f);
            Lane(-5.8f);
            Hold(play, -1, 0.05f);
            Lane(-11f);
            // Held at an edge lane the car takes at most one more step (0.48) and stops.
            Hold(play, -1, 1f);
            Assert.InRange(X, -11.5f, -11f);
            // Held right for 2 s the car crosses every lane and ends within 0.5 past 11.
            Hold(play, 1, 2f);
            Assert.InRange(X, 11f, 11.5f);
            // One tap left from past 11 lands on 5.8, so the overshoot counts as the edge lane.
            Hold(play, -1, 0.05f);
            Lane(5.8f);
            Hold(play, -1, 0.05f);
            Lane(0f);
            Hold(play, 1, 0.05f);
            Lane(5.8f);
        }
    }

    [Fact]
    public void SwipesChangeLaneAndShortOrUprightDragsDoNothing()
    {
        using (Play play = new Play(2))
        {
            play.Click("StartingManager.Swipe");
            play.Wait(0.5f);
            // Commands.Swipe(-1) moves one lane left and Swipe(1) one lane right.
            Commands.Swipe(-1);
            play.Wait(1f);
            Lane(-5.8f);
            Assert.Equal(0, SpiderManLane());
            Commands.Swipe(1);
            play.Wait(1f);
            Lane(0f);
            Assert.Equal(1, SpiderManLane());
            // A drag 60 left and 200 up is mostly upright, and one of 20 is short; neither moves
            // the car off 0 or changes the lane field.
            Drag(-60f, 200f);
            play.Wait(1f);
            Assert.InRange(X, -0.01f, 0.01f);
            Drag(-20f, 0f);
            play.Wait(1f);
            Assert.InRange(X, -0.01f, 0.01f);
            Assert.Equal(1, SpiderManLane());
        }
    }

    [Fact]
    public void SpeedLevelSetsTheMaximumThatSpeedClimbsBackToAfterASlowDown()
    {
        // Saved speed level 3 starts the car at 83 instead of 70.
        using (Play play = Race.Start("CarSpeed0", 3))
        {
            Assert.Equal(83f, CarControlNew.carSpeed);
            play.Wait(1f);
            // The BacCollider contact drops speed to 40, where it stays for 2.4 s.
            Commands.Touch("BacCollider");
            Assert.Equal(40f, CarControlNew.carSpeed);
            play.Wait(2.4f);
            Assert.Equal(40f, CarControlNew.carSpeed);
            play.Wait(4f);
            // Within 4 s more it climbs back to the maximum and holds there: 83 up to 83.4, never
            // above.
            Assert.InRange(CarControlNew.carSpeed, 83f, 83.4f);
            play.Wait(3f);
            Assert.InRange(CarControlNew.carSpeed, 83f, 83.4f);
        }
    }

    [Fact]
    public void TunnelDimsTheLightAndAShakeRestsAfterItsDuration()
    {
        // Environment 2 is the City, which has the tunnel triggers.
        using (Play play = Race.StartIn(2))
        {
            Light sun = Play.Find<CameraScript>().lights.GetComponent<Light>();
            Commands.Touch("TunnelEnter");
            play.Wait(1f);
            // Entering the tunnel dims the sun to 0.3 within a second; leaving brings it back to
            // 0.7.
            Assert.Equal(0.3f, sun.intensity, 1);
            Commands.Touch("TunnelExit");
            play.Wait(1f);
            Assert.Equal(0.7f, sun.intensity, 1);
            Assert.Equal(LightType.Directional, sun.type);

            CameraShake shake = Play.Find<CameraShake>();
            Vector3 rest = shake.transform.localPosition;
            // A positive shakeDuration starts a shake: moved after 0.1 s and back at exactly the
            // rest position 0.6 s after the start.
            shake.shakeDuration = 0.5f;
            play.Wait(0.1f);
            Assert.NotEqual(rest, shake.transform.localPosition);
            play.Wait(0.5f);
            Assert.Equal(rest, shake.transform.localPosition);
        }
    }

    [Fact]
    public void FollowCamerasTrailTheirTarget()
    {
        // Scene 3 is also the scene that Home loads in the restart test.
        using (Play play = new Play(3))
        {
            SmoothFollow follow = Play.Find<SmoothFollow>();
            TopDownCamera top = Play.Find<TopDownCamera>();
            float topHeight = top.transform.position.y;
            follow.target.position = new Vector3(10f, 0f, 50f);
            play.Wait(0.1f);
            // After 0.1 s the top-down camera is only partway towards the target's z of 50.
            Assert.InRange(top.transform.position.z, 1f, 49f);
            play.Wait(5f);
            Assert.Equal(10f, top.transform.position.x, 1);
            Assert.Equal(50f, top.transform.position.z, 1);
            Assert.Equal(topHeight, top.transform.position.y);
            // After 5 s the top-down camera sits over the target at its own height, and the follow
            // camera trails 10 behind in z at its height.
            Assert.Equal(40f, follow.transform.position.z, 1);
            Assert.Equal(10f, follow.transform.position.x, 1);
            Assert.Equal(follow.height, follow.transform.position.y, 1);
        }
    }

    [Fact]
    public void PauseFreezesTheRaceUntilResumeAndPlaysAnInterstitialFromLevelThree()
    {
        // StaticLevels 3 makes the pause play one interstitial and stop the helicopter's
        // animation.
        using (Play play = Race.Start("StaticLevels", 3))
        {
            play.Click("GamePlayManager.Pause");
            Assert.Equal(1, AdsManager.Instance.interstitialsShown);
            Assert.Equal(0f, Play.Find<GamePlayManager>().helicopterOnAir.speed);
            float z = Race.Car.transform.position.z, camZ = Cam.position.z;
            string time = Play.Text("GametimeText");
            play.Wait(2f);
            play.Click("GamePlayManager.Resume");
            // After 2 s paused and 1.1 s after Resume, the race is still paused: car, camera and
            // clock have not moved.
            play.Wait(1.1f);
            Assert.True(GamePlayManager.isPaused && Play.On("PausePanel"));
            Assert.Equal(z, Race.Car.transform.position.z);
            Assert.Equal(camZ, Cam.position.z);
            Assert.Equal(time, Play.Text("GametimeText"));
            // By 1.3 s after Resume the race runs again and the helicopter's speed is back to 1.
            play.Wait(0.2f);
            Assert.False(GamePlayManager.isPaused || Play.On("PausePanel"));
            Assert.True(Race.Car.transform.position.z > z);
            Assert.Equal(1f, Play.Find<GamePlayManager>().helicopterOnAir.speed);
        }
    }

    [Fact]
    public void RestartReloadsTheRaceFailRestartCostsEnergyOrShowsRefillAndHomeGoesToMenu()
    {
        using (Play play = Race.Start())
        {
            play.Click("GamePlayManager.Pause");
            // A restart from pause reopens the booster panel unpaused, with totalTimesPlayed 2 and
            // TotalEnergy 3.
            play.Click("GamePlayManager.Restart");
            play.Wait(0.1f);
            Assert.True(Play.On("BoostersPanel") && !GamePlayManager.isPaused);
            Assert.Equal(2, PlayerPrefs.GetInt("totalTimesPlayed"));
            Assert.Equal(3, PlayerPrefs.GetInt("TotalEnergy"));
            play.Click("StartingManager.TouchButtons");
            play.Click("GamePlayManager.Pause");
            play.Click("GamePlayManager.Home");
            play.Wait(0.2f);
            // Home from a paused race loads scene 3.
            Assert.Equal(3, Engine.LoadedScene);
        }
        using (Play play = Race.Start())
        {
            GameOver(play);
            // A restart from the fail panel reopens the boosters and leaves TotalEnergy at 2.
            play.Click("GamePlayManager.FailRestart");
            play.Wait(0.1f);
            Assert.True(Play.On("BoostersPanel") && !Play.On("GameFailPanel"));
            Assert.Equal(2, PlayerPrefs.GetInt("TotalEnergy"));
            Assert.Equal(2, PlayerPrefs.GetInt("totalTimesPlayed"));
        }
        // With TotalEnergy saved as 0, the fail restart shows the refill panel over the fail panel
        // instead, and totalTimesPlayed stays 1.
        using (Play play = Race.Start("TotalEnergy", 0))
        {
            GameOver(play);
            play.Click("GamePlayManager.FailRestart");
            play.Wait(0.1f);
            Assert.True(Play.On("RefillPanel") && Play.On("GameFailPanel") && !Play.On("BoostersPanel"));
            Assert.Equal(1, PlayerPrefs.GetInt("totalTimesPlayed"));
            play.Click("GamePlayManager.HideRefil");
            Assert.False(Play.On("RefillPanel"));
        }
    }
}
