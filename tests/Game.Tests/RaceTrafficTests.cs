/*
 * Drives whole races through the Play harness and checks traffic, crashes, pickups, power-up
 * timers and the near-miss combo by reading game statics and scene objects between simulated
 * waits. The private helpers start a race, find the car's body collider, fire contacts through
 * Engine.Contact, list traffic by tag, wait for a common car, reach into a traffic car's model
 * parts, spawn prefabs at the spawner's point and drive until a pickup appears. Each test owns its
 * Play inside a using block, so statics such as CarControlNew.carSpeed and the ActivatePlayerCar
 * flags are read only within that run. Several checks follow a contact with no wait, because the
 * contact is handled during the call.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

/// <summary>The race's traffic, crashes, pickups, power-up times and near misses (J20-J23, J27) and the rules they rest on.</summary>
public class RaceTrafficTests
{
    /// <summary>A new player's race (with these saved values) after this buy in the booster shop ("" none), on the touch controls.</summary>
    static Play Shop(string buy, params object[] saved)
    {
        // The saved values go straight to the Play constructor; an empty buy skips the shop click,
        // so the race starts without a booster.
        Play play = new Play(2, saved);
        if (buy != "") play.Click("StartingManager." + buy);
        play.Click("StartingManager.TouchButtons");
        // One short step passes before returning, so callers begin on a running race.
        play.Wait(0.1f);
        return play;
    }

    /// <summary>The car's body: the collider that meets what is on the road.</summary>
    static Collider Body { get { return Race.Car.transform.GetChild(0).GetComponent<Collider>(); } }

    /// <summary>The car meets this object: a given car's trigger, where Touch takes the nearest of a tag.</summary>
    static void Meet(GameObject other) { Engine.Contact(Body, other.GetComponent<Collider>()); }

    /// <summary>The traffic on the road, oldest (nearest) first.</summary>
    static GameObject[] Cars() { return GameObject.FindGameObjectsWithTag("TrafficCars"); }

    /// <summary>The nearest car of the common kinds (not a big vehicle, whose near miss adds 40), once the spawner has one out.</summary>
    static GameObject Small(Play play)
    {
        GameObject car = null;
        // Polls at 0.1 s up to 100 times (10 s); the assignment inside the condition both stores
        // and tests the pick. Truck clones and Player_ swap cars are skipped, and null comes back
        // if none appears in time.
        for (int i = 0; i < 100 && (car = Cars().FirstOrDefault(c => c.name != "truck_turbo(Clone)" && !c.name.StartsWith("Player_"))) == null; i++) play.Wait(0.1f);
        return car;
    }

    /// <summary>A part of a traffic car's model: BackCollider, LeftCollider, RightCollider, NearMiss, HeadLight.</summary>
    static GameObject Part(GameObject car, string name) { return car.transform.GetChild(0).Find(name).gameObject; }

    /// <summary>What the spawner drops at its spawn point (a magnet, a shield, a given car), dropped now (in the lane at x), without its dice.</summary>
    static GameObject Drop(GameObject prefab, float x = 0f)
    {
        // Only the spawn point's z is used; x picks the lane and y is fixed at 1.
        Vector3 at = Play.Find<InstantiateTrafficCars>().InstantiatePoint.transform.position;
        GameObject go = (GameObject)Object.Instantiate(prefab, new Vector3(x, 1f, at.z), Quaternion.identity);
        // One frame runs so the new object's startup code has happened before the caller uses it.
        Engine.Frame();
        return go;
    }

    /// <summary>Drives on until the spawner has put a pickup with that tag on the road (at most 40 s), then through it.</summary>
    static void Collect(Play play, string tag)
    {
        // 400 polls of 0.1 s give the 40 s cap; Touch is still called if nothing with the tag
        // appeared.
        for (int i = 0; i < 400 && GameObject.FindGameObjectWithTag(tag) == null; i++) play.Wait(0.1f);
        play.Touch(tag).Wait(0.1f);
    }

    [Fact]
    public void J20_TrafficAheadInLanesAt45_BlinksAndLightsInTunnels_PickupsCome_EdgesRemoveWhatPassed()
    {
        using (Play play = Race.StartIn(2))
        {
            play.Wait(1f);
            GameObject first = Cars()[0];
            foreach (GameObject car in Cars())
            {
                // All traffic starts more than 200 units ahead of the body and exactly on a lane
                // centre.
                Assert.True(car.transform.position.z > Body.transform.position.z + 200f);
                Assert.Contains(car.transform.position.x, RacePrefabs.Lanes);
            }
            Assert.Equal(45f, first.GetComponent<TrafficCarMovement>().speed);
            float z = first.transform.position.z;
            play.Wait(1f);
            // A speed of 45 over one second should move the car 45 units; the half-unit band
            // absorbs frame timing.
            Assert.InRange(first.transform.position.z - z, 44.5f, 45.5f);

            play.Touch("TunnelEnter").Wait(0.1f);
            // The components are captured before the exit so the same cars are checked going dark.
            TrafficCarMovement[] lit = Cars().Select(c => c.GetComponent<TrafficCarMovement>()).ToArray();
            Assert.True(lit.All(c => c.headLight.activeSelf && c.backLight.activeSelf));
            play.Touch("TunnelExit").Wait(0.1f);
            Assert.True(lit.All(c => !c.headLight.activeSelf && !c.backLight.activeSelf));

            bool blinked = false;
            // Runs at most 30 s of frames but stops once a blink was seen and more than 14 s (840
            // frames) have passed, so the spawn checks below have at least 14 s of spawning behind
            // them.
            for (int i = 0; i < 30 * 60 && !(blinked && i > 14 * 60); i++)
            {
                play.Wait(1 / 60f);
                // A car counts only while it is off every lane centre with a signal on, i.e.
                // mid-change.
                blinked |= Cars().Any(c => !RacePrefabs.Lanes.Contains(c.transform.position.x) && c.GetComponent<TrafficCarMovement>().signals.Any(s => s.activeSelf));
            }
            Assert.True(blinked, "a car drifting between lanes blinks");
            Assert.True(Play.On("Bolt(Clone)"), "bolt");
            Assert.True(Play.On("Player_bigfoot(Clone)"), "swap");
            // Passes if at least one of the coin patterns is on the road.
            Assert.Contains(new[] { "CoinsLine", "CoinsLong", "CoinsAndBigCoin", "CoinsAndTurbo", "CoinsAndShield" }, n => Play.On(n + "(Clone)"));

            GameObject[] cars = Cars();
            GameObject coin = GameObject.FindGameObjectWithTag("Coins");
            Engine.Contact(Body.transform.Find("LeftEdge").GetComponent<Collider>(), cars[0].GetComponent<Collider>());
            Engine.Contact(Body.transform.Find("BackCollider").GetComponent<Collider>(), cars[1].GetComponent<Collider>());
            Engine.Contact(Body.transform.Find("RightEdge").GetComponent<Collider>(), coin.GetComponent<Collider>());
            // 0.2 s is past the back collider's 0.1 s delay but short of the edges' 1.5 s.
            play.Wait(0.2f);
            Assert.True(cars[0] != null, "edge: 1.5 s");
            // Unity's == reports a destroyed object as null, which is how removal is seen here.
            Assert.True(cars[1] == null && coin == null, "back: 0.1 s, coin at once");
            // 0.2 + 1.4 = 1.6 s, past the edge's 1.5 s.
            play.Wait(1.4f);
            Assert.True(cars[0] == null);
        }
    }

    [Fact]
    public void J21_BackHitSlowsToFortyEndsTheComboAndBlinksTheCarsLights_SideHitsKnockCarsAway()
    {
        using (Play play = Race.Start())
        {
            // A near miss first, so there is a combo for the back hit to end.
            play.Wait(3f).Touch("NearMiss").Wait(0.1f);
            GameObject[] cars = Cars();
            TrafficCarMovement hit = cars[0].GetComponent<TrafficCarMovement>();
            Meet(Part(cars[0], "BackCollider"));
            play.Wait(0.1f);
            Assert.Equal(40f, CarControlNew.carSpeed);
            Assert.Equal(0, CarControlNew.Instance.nearMiss);
            Assert.False(Play.On("ComboAnimationText"));
            // The hit car is pushed forward along z.
            Assert.True(cars[0].GetComponent<Rigidbody>().totalForce.z > 0f);
            List<bool> lights = new List<bool>();
            // Samples every 0.3 s over 1.5 s; the lights go on, off, on, off and then stay off.
            for (int i = 0; i < 5; i++) { lights.Add(hit.headLight.activeSelf && hit.backLight.activeSelf); play.Wait(0.3f); }
            Assert.Equal(new[] { true, false, true, false, false }, lights);
            Assert.True(cars[0] != null);

            // TrafficCars[7] is the truck whose SideTrigger is met below.
            GameObject truck = Drop(Play.Find<InstantiateTrafficCars>().TrafficCars[7]);
            Meet(Part(cars[1], "LeftCollider"));
            Meet(Part(cars[0], "RightCollider"));
            Meet(truck.transform.Find("SideTrigger").gameObject);
            // A car met on its left collider is pushed to +x and one met on its right to −x, away
            // from the player.
            Assert.True(cars[1].GetComponent<Rigidbody>().totalForce.x > 0f && cars[0].GetComponent<Rigidbody>().totalForce.x < 0f);
            Assert.True(truck.GetComponent<Rigidbody>().totalTorque.y > 0f);
            // Knocked cars lose all constraints and their box collider, so they tumble freely and
            // no longer collide.
            Assert.True(cars.Take(2).All(c => c.GetComponent<Rigidbody>().constraints == RigidbodyConstraints.None && !c.GetComponent<BoxCollider>().enabled));
            play.Wait(1f);
            Assert.True(cars[0] == null && cars[1] == null);
        }
    }

    [Fact]
    public void J22_CoinsAndBigCoinsCount_ARowGoesWhenEmpty_BoltsCountToThree_MagnetPullsNearCoins_Shield()
    {
        using (Play play = Race.Start())
        {
            // The row is taken from a coin's parent before collecting, since the row itself is
            // expected to be destroyed once empty.
            GameObject row = GameObject.FindGameObjectWithTag("Coins").transform.parent.gameObject;
            for (int i = 0; i < 5; i++) play.Touch("Coins").Wait(0.1f);
            // Five coins at the default level are worth 1 each.
            Assert.Equal("5", Play.Text("CoinsText"));
            Assert.True(row == null);
            play.Touch("BigCoins").Wait(0.1f);
            // The big coin adds 3: 5 + 3 = 8.
            Assert.Equal("8", Play.Text("CoinsText"));

            // boosters[6] is the magnet, touched next.
            Drop(Play.Find<InstantiateTrafficCars>().boosters[6]);
            play.Touch("Magnet").Wait(0.1f);
            Assert.Equal(" Magnatism is Activated ", Play.Text("PickUpText"));
            play.Wait(1f);
            GameObject[] coins = GameObject.FindGameObjectsWithTag("Coins").Where(c => c.GetComponent<MovemnetTowardPlayer>() != null).ToArray();
            Vector3[] was = coins.Select(c => c.transform.position).ToArray();
            // Distances are taken before one more frame, so each coin's movement in that frame can
            // be matched to where it was.
            float[] away = coins.Select(c => Vector3.Distance(c.transform.position, Body.transform.position)).ToArray();
            play.Wait(1 / 60f);
            Assert.Contains(away, d => d < 78f);
            for (int i = 0; i < coins.Length; i++)
                if (away[i] < 78f || away[i] > 82f) Assert.True(away[i] < 78f == (coins[i].transform.position != was[i]), "coin at " + away[i]);

            // boosters[7] is the shield.
            Drop(Play.Find<InstantiateTrafficCars>().boosters[7]);
            play.Touch("Shield").Wait(0.1f);
            Assert.Equal(" Shield Activated ", Play.Text("PickUpText"));
            Assert.True(ActivatePlayerCar.isShieldEnabled && Play.On("ShieldEffect"));

            // Each bolt updates the text with how many remain; the third starts the booster.
            foreach (string left in new[] { " Two More ", " One More ", " Booster Activated " })
            {
                Collect(play, "Turbo");
                Assert.Equal(left, Play.Text("TurboText"));
            }
            Assert.True(ActivatePlayerCar.isBoosterEnabled);
        }
    }

    [Fact]
    public void J23_MagnetEndsAfterItsLevelsTime_ShieldLastsUntilAHit()
    {
        // Magnet level 2 is saved before the race starts.
        using (Play play = Race.Start("Magnet0", 2))
        {
            Drop(Play.Find<InstantiateTrafficCars>().boosters[6]);
            play.Touch("Magnet").Wait(0.1f);
            Assert.True(ActivatePlayerCar.isMagnetEnabled && Play.On("MagnetEffect"));
            // At 0.1 + 14.8 = 14.9 s the magnet is still on; at 15.1 s it and its effect are off,
            // so this level lasts 15 s.
            play.Wait(14.8f);
            Assert.True(ActivatePlayerCar.isMagnetEnabled);
            play.Wait(0.2f);
            Assert.False(ActivatePlayerCar.isMagnetEnabled || Play.On("MagnetEffect"));

            Drop(Play.Find<InstantiateTrafficCars>().boosters[7]);
            // The shield is still on after 20 s, so it has no timer and only a back hit below ends
            // it.
            play.Touch("Shield").Wait(20f);
            Assert.True(ActivatePlayerCar.isShieldEnabled && Play.On("ShieldEffect"));
            play.Touch("BacCollider").Wait(0.3f);
            Assert.False(ActivatePlayerCar.isShieldEnabled || Play.On("ShieldEffect"));
        }
    }

    [Fact]
    public void J27_NearMissAtTopSpeedAddsToTheComboAndSpeed_UntilItsWindowCloses()
    {
        using (Play play = Race.Start())
        {
            // Small is used so the near miss adds the common amount, not a big vehicle's 40.
            Meet(Part(Small(play), "NearMiss"));
            play.Wait(0.1f);
            Assert.Equal(" Combo 1", Play.Text("ComboAnimationText"));
            // 70 at the default speed level plus 4 for the near miss gives 74.
            Assert.Equal(74f, CarControlNew.carSpeed);
            // The near miss is also tallied in PlayerPrefs under "nearMiss".
            Assert.Equal(1, PlayerPrefs.GetInt("nearMiss"));
            // 0.1 + 4.8 = 4.9 s is inside the 5 s window; at 5.1 s the combo is reset and speed is
            // back to 70.
            play.Wait(4.8f);
            Assert.Equal(1, CarControlNew.Instance.nearMiss);
            play.Wait(0.2f);
            Assert.Equal(0, CarControlNew.Instance.nearMiss);
            Assert.False(Play.On("ComboAnimationText"));
            Assert.Equal(70f, CarControlNew.carSpeed);
        }
    }

    [Fact]
    public void NearMissTriggersMetJustBeforeASlowDownCountAgainOnceSpeedIsBack()
    {
        // A car's trigger and a police car's: the back hit keeps speed at 40 past their 2 s rearm.
        using (Play play = Race.Start())
        {
            // The police manager's timer is zeroed before the 1 s wait; the next line then expects
            // TrafficAs1 in the scene.
            Play.Find<PoliceCarsManager>().timerrr = 0f;
            GameObject[] triggers = { Part(Small(play.Wait(1f)), "NearMiss"), Part(GameObject.Find("TrafficAs1"), "NearMiss") };
            // These first meets count, and each trigger disarms for its rearm time.
            foreach (GameObject trigger in triggers) Meet(trigger);
            // The back hit ends the combo and drops speed; 5 s later speed must be back to at
            // least 70.
            play.Wait(0.1f).Touch("BacCollider").Wait(5f);
            Assert.True(CarControlNew.Instance.nearMiss == 0 && CarControlNew.carSpeed >= 70f);
            foreach (GameObject trigger in triggers) Meet(trigger);
            // Both triggers count again, showing they rearmed while speed was low.
            Assert.Equal(2, CarControlNew.Instance.nearMiss);
        }
    }

    [Fact]
    public void TrafficComesCloserTheFasterTheCarGoes()
    {
        HashSet<float> bands = new HashSet<float>();
        // Speed level 0 runs at 70 (a back hit drops it to 40), level 6 at 95.
        foreach (int level in new[] { 0, 6 })
            using (Play play = Race.Start("CarSpeed0", level))
            {
                InstantiateTrafficCars spawner = Play.Find<InstantiateTrafficCars>();
                for (int i = 0; i < 10 * 60; i++)
                {
                    // At frame 180 (3 s) the level-0 run takes a back hit, so its speed falls to
                    // 40 and reaches the slow band; level 6 at 95 gives the fast band and 70 the
                    // middle one.
                    if (i == 180 && level == 0) play.Touch("BacCollider");
                    float speed = CarControlNew.carSpeed, timer = spawner.timerrr;
                    play.Wait(1 / 60f);
                    // Only frames where the spawner's timer rose, i.e. a new delay was drawn, are
                    // checked.
                    if (spawner.timerrr <= timer) continue;
                    // The band comes from the speed read before the frame: above 80 gives 0.25–1.1
                    // s, 60 to 80 gives 0.8–2.3 s, below 60 gives 3–4.3 s.
                    float low = speed > 80f ? 0.25f : speed >= 60f ? 0.8f : 3f;
                    Assert.InRange(spawner.timerrr, low, low == 0.25f ? 1.1f : low == 0.8f ? 2.3f : 4.3f);
                    bands.Add(low);
                }
            }
        // Both runs together must have hit all three bands.
        Assert.Equal(3, bands.Count);
    }

    [Fact]
    public void TrafficCarMovesOneLaneToItsSideAndTakesItsIndex_TheEdgeLanesHoldIt()
    {
        // Side 1 moves right, 2 left, each time the timer runs out. Leaving lane 1 leftward takes three
        // turns, as the band into it settles the car first; lane 3 is left out of the right moves, as a
        // settle there that turns the car left in the same frame pulls it back.
        using (Play play = Race.Start())
            foreach (int side in new[] { 1, 2 })
            {
                int[] from = side == 1 ? new[] { 0, 1, 2, 4 } : new[] { 0, 1, 2, 3, 4 };
                // The target is one lane over, clamped to 0–4, so lane 4 moving right and lane 0
                // moving left stay put.
                int[] want = from.Select(i => Mathf.Clamp(side == 1 ? i + 1 : i - 1, 0, 4)).ToArray();
                // One common car (TrafficCars[0]) is dropped on each start lane.
                TrafficCarMovement[] cars = from.Select(i => Drop(Play.Find<InstantiateTrafficCars>().TrafficCars[0], RacePrefabs.Lanes[i]).GetComponent<TrafficCarMovement>()).ToArray();
                int[] turns = new int[cars.Length];
                bool[] done = new bool[cars.Length];
                // Runs up to 10 s of frames, stopping early once every car is done.
                for (int f = 0; f < 10 * 60 && done.Contains(false); f++)
                {
                    for (int i = 0; i < cars.Length; i++)
                    {
                        // Cars whose timer is still running are left alone until it runs out.
                        if (done[i] || cars[i].timer <= 0f) continue;
                        // A car is done after at least one turn once its index equals the target
                        // and it sits within 0.5 of that lane's centre.
                        done[i] = turns[i] > 0 && cars[i].index == want[i] && Mathf.Abs(cars[i].transform.position.x - RacePrefabs.Lanes[want[i]]) < 0.5f;
                        // A move is forced by zeroing the timer and setting laneMovement; at most
                        // three turns are given.
                        if (!done[i] && turns[i] < 3) { turns[i]++; cars[i].timer = 0f; cars[i].laneMovement = side; }
                    }
                    play.Wait(1 / 60f);
                }
                for (int i = 0; i < cars.Length; i++)
                    Assert.True(done[i], "side " + side + " from lane " + from[i] + ": index " + cars[i].index + " at " + cars[i].transform.position.x);
            }
    }

    [Fact]
    public void BackHitWithoutPowerUpsSlows_WithShieldThrowsTheCarAndEndsIt_WithBoosterOrAfterARampSmashesAndCounts()
    {
        // shop buy or ramp, speed after the back hit, car thrown and gone, counted in the booster's tally,
        // side hit counted, the truck's side trigger pushes it aside (a torque without the shield)
        object[][] cases =
        {
            new object[] { "", 40f, false, 0, 0, true },
            new object[] { "BuyShield", 70f, true, 0, 1, false },
            new object[] { "BuyTurbo", 95f, true, 1, 1, true },
            new object[] { "ramp", 95f, true, 1, 0, true },
        };
        // Each case gets its own race, so the static tallies and flags start fresh.
        foreach (object[] c in cases)
            using (Play play = Shop((string)c[0] == "ramp" ? "" : (string)c[0]))
            {
                // 2.5 s lets traffic spawn, so cars[0] and cars[1] exist.
                play.Wait(2.5f);
                GameObject[] cars = Cars();
                GameObject truck = Drop(Play.Find<InstantiateTrafficCars>().TrafficCars[7]);
                // The ramp case touches TruckTurbo before any hit.
                if ((string)c[0] == "ramp") play.Touch("TruckTurbo");
                Meet(truck.transform.Find("SideTrigger").gameObject);
                Meet(Part(cars[1], "LeftCollider"));
                Meet(Part(cars[0], "BackCollider"));
                play.Wait(0.3f);
                string what = (string)c[0];
                Assert.True((float)c[1] == CarControlNew.carSpeed, what + " speed " + CarControlNew.carSpeed);
                Assert.True((bool)c[2] == !cars[0].GetComponent<BoxCollider>().enabled, what);
                // The booster's tally is kept both in TrafficestroyManager and on the player car,
                // and the two must agree.
                Assert.True((int)c[3] == TrafficestroyManager.destroyedCarsBooster && (int)c[3] == CarControlNew.Instance.boosterDestroysCar, what);
                Assert.True((int)c[4] == TrafficestroyManager.destroyedCarsLeftRight, what);
                Assert.True((bool)c[5] == truck.GetComponent<Rigidbody>().totalTorque.y > 0f, what);
                // The shield is off after the hit in every case.
                Assert.False(ActivatePlayerCar.isShieldEnabled, what);
                // 0.3 + 0.7 = 1 s after the hits, a thrown car has been removed and a kept one
                // remains.
                play.Wait(0.7f);
                Assert.True((bool)c[2] == (cars[0] == null), what);
            }
    }

    [Fact]
    public void CoinIsWorthTheShieldLevelsValue_BigCoinThree_CoinBoosterDoublesBothForTwentySeconds()
    {
        // Each shield level sets a coin's worth: level + 1, and a big coin adds 3 on top.
        for (int level = 0; level <= 6; level++)
            using (Play play = Race.Start("Shield0", level))
            {
                play.Touch("Coins").Wait(0.1f);
                Assert.Equal(level + 1, ActivatePlayerCar.coinCounter);
                play.Touch("BigCoins").Wait(0.1f);
                Assert.Equal(level + 4, ActivatePlayerCar.coinCounter);
            }
        using (Play play = Shop("BuyCoins", "Shield0", 3))
        {
            play.Touch("Coins").Wait(0.1f).Touch("BigCoins").Wait(0.1f);
            Assert.Equal(8, ActivatePlayerCar.coinCounter);
            // The pickup collector (Triggerrr22) counts a coin as 1, 2 with the booster.
            Engine.Contact(Body.transform.Find("PickupCollector").GetComponent<Collider>(), GameObject.FindGameObjectWithTag("Coins").GetComponent<Collider>());
            // The collector adds 2 with the booster: 8 → 10.
            Assert.Equal(10, ActivatePlayerCar.coinCounter);
            // 20 s after the coins, the booster has run out and a coin is back to level + 1 = 4:
            // 10 → 14.
            play.Wait(19.8f).Touch("Coins").Wait(0.1f);
            Assert.Equal(14, ActivatePlayerCar.coinCounter);
        }
    }

    [Fact]
    public void ThreeBoltsStartTheBoosterWithBlurForTheTurboLevelsTime_ItsEndSettlesSpeedAndBlur()
    {
        // Issue 7.3: the time is powerUpArrays[Turbo level] (7 s at 0, 30 s at 6), not the Shield level's.
        // StaticLevels 8: a goal (two checkpoints) that no step here meets, so no victory run turns the booster on.
        foreach (int turbo in new[] { 6, 0 })
            using (Play play = Race.Start("Turbo0", turbo, "Shield0", 6 - turbo, "StaticLevels", 8))
            {
                Collect(play, "Turbo");
                Collect(play, "Turbo");
                Assert.False(ActivatePlayerCar.isBoosterEnabled);
                // After two bolts the booster is still off and only the first bolt image is lit.
                Assert.True(Play.On("BoltImage1") && !Play.On("BoltImage2"));
                Collect(play, "Turbo");
                MotionBlur blur = Camera.main.GetComponent<MotionBlur>();
                Assert.True(ActivatePlayerCar.isBoosterEnabled && blur.enabled && Play.On("BoltEffect") && Play.On("BoosterEffect") && Play.On("BoosterPowerUp"));
                // Collect's 0.1 s plus 6.8 gives 6.9 s, inside even level 0's 7 s, with the blur
                // still strong.
                play.Wait(6.8f);
                Assert.True(ActivatePlayerCar.isBoosterEnabled && blur.blurAmount > 0.25f);
                // Level 0 is checked at 7.1 s, just past its 7 s; level 6 at 8.2 s, still well
                // inside its 30 s.
                play.Wait(turbo == 6 ? 1.3f : 0.2f);
                Assert.True(turbo == 6 == ActivatePlayerCar.isBoosterEnabled, "Turbo level " + turbo);
                if (turbo == 6) continue;
                Assert.False(Play.On("BoltEffect") || Play.On("BoosterEffect") || Play.On("BoosterPowerUp"));
                // Right after the booster ends, speed settles at 60; 2 s later it is 70 and the
                // blur is nearly gone.
                Assert.Equal(60f, CarControlNew.carSpeed);
                play.Wait(2f);
                Assert.True(CarControlNew.carSpeed == 70f && !blur.enabled && blur.blurAmount < 0.05f);
            }
    }

    [Fact]
    public void ComboWindowFiveSecondsBarDrainsAfterTwo_SecondMissRestartsIt_BigVehicleAdds40_CrashEndsIt_SlowOnlyPoliceCount()
    {
        using (Play play = Race.Start())
        {
            GameObject nearMiss = Part(Small(play), "NearMiss");
            Image bar = Play.Find<NearMissManager>().BarImage;
            Meet(nearMiss);
            play.Wait(0.1f);
            // A second meet straight after the first is not counted: the trigger is still
            // disarmed.
            Meet(nearMiss);
            play.Wait(1.8f);
            // At 1.9 s the bar is still full; draining starts after 2 s.
            Assert.True(CarControlNew.Instance.nearMiss == 1 && CarControlNew.carSpeed == 74f && bar.fillAmount == 1f);
            play.Wait(1f);
            // At 2.9 s the bar is partly drained.
            Assert.InRange(bar.fillAmount, 0.3f, 0.7f);
            // Past the 2 s rearm the same trigger counts again: combo 2, speed 78 and the bar
            // refilled.
            Meet(nearMiss);
            play.Wait(0.1f);
            Assert.True(CarControlNew.carSpeed == 78f && bar.fillAmount == 1f);
            Assert.Equal(" Combo 2", Play.Text("ComboText"));
            // At 4.9 s of the new window the bar has emptied; at 5.1 s the combo, speed and bar
            // are reset.
            play.Wait(4.8f);
            Assert.True(CarControlNew.Instance.nearMiss == 2 && bar.fillAmount == 0f);
            play.Wait(0.2f);
            Assert.True(CarControlNew.Instance.nearMiss == 0 && CarControlNew.carSpeed == 70f && bar.fillAmount == 1f);

            // Waits up to 15 s for the bigfoot swap car to appear.
            for (int i = 0; i < 150 && !Play.On("Player_bigfoot(Clone)"); i++) play.Wait(0.1f);
            Meet(Part(GameObject.Find("Player_bigfoot(Clone)"), "NearMiss"));
            // A big vehicle's near miss adds 40: 70 + 40 = 110.
            Assert.Equal(110f, CarControlNew.carSpeed);
            Play.Find<PoliceCarsManager>().timerrr = 0f;
            play.Wait(1f).Touch("BacCollider").Wait(0.1f);
            Assert.True(CarControlNew.Instance.nearMiss == 0 && CarControlNew.carSpeed == 40f && !Play.On("ComboAnimationText"));
            // While slowed to 40, a common car's trigger does not count.
            Meet(nearMiss);
            Assert.True(CarControlNew.Instance.nearMiss == 0 && CarControlNew.carSpeed == 40f);
            Meet(Part(GameObject.Find("TrafficAs1"), "NearMiss"));
            // The police car's trigger does count while slow, adding 5: 40 → 45.
            Assert.True(CarControlNew.Instance.nearMiss == 1 && CarControlNew.carSpeed == 45f);
        }
    }
}
