// The race's special cars, their powers, the air and the police (scene 2): jobs J24, J25, J26 and
// J28, then the rules they rest on.
using UnityEngine;
using Xunit;

public class RaceSpecialTests
{
    static readonly string[] SwapTags = { "BigFootSwap", "TankSwap", "FireTruckSwap", "PlaneSwap", "UFOSwap" };

    static InstantiateTrafficCars Spawner { get { return Play.Find<InstantiateTrafficCars>(); } }

    /// <summary>A copy of one of the race's own prefabs that far ahead of the car, in its lane, through its first frame.</summary>
    static GameObject Ahead(GameObject prefab, float z = 20f)
    {
        GameObject go = Object.Instantiate(prefab, Race.Car.transform.GetChild(0).position + new Vector3(0f, 0f, z), Quaternion.identity);
        Engine.Frame();
        return go;
    }

    /// <summary>The car meets special car n's swap on the road (0 BigFoot, 1 Tank, 2 FireTruck, 3 Plane, 4 UFO).</summary>
    static void Swap(Play play, int n)
    {
        Ahead(Spawner.SpcialCars[n], 40f);
        play.Touch(SwapTags[n]).Wait(0.1f);
    }

    static Collider Col(GameObject go) { return go.GetComponent<Collider>(); }
    static Collider Col(string name) { return GameObject.Find(name).GetComponent<Collider>(); }

    /// <summary>Three bolts picked up on the road: the booster.</summary>
    static void Booster(Play play)
    {
        for (int i = 0; i < 3; i++)
        {
            Ahead(Spawner.boltObject);
            play.Touch("Turbo").Wait(0.1f);
        }
    }

    /// <summary>Runs the frames of the given seconds; whether the model was hidden in any of them.</summary>
    static bool Blinks(Play play, GameObject model, float seconds)
    {
        bool hidden = false;
        for (float t = 0f; t < seconds; t += Engine.FrameTime)
        {
            play.Wait(Engine.FrameTime);
            hidden |= !model.activeSelf;
        }
        return hidden;
    }

    [Fact]
    public void J24_SpecialCarsBoughtOrTouchedLastTheirTimeBlinkingAtTheEnd()
    {
        using (Play play = new Play(2, "specialCarUpgrations5", 2, "specialCarUpgrations2", 1))
        {
            ActivatePlayerCar apc = ActivatePlayerCar.Instance;
            play.Click("ActivatePlayerCar.SpecialCarSwaperStart", "4");
            Assert.Equal(500, CarSelection.cash);
            Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
            Assert.Equal("Purchased", Play.Text("SpecialCarPrice"));
            play.Click("StartingManager.TouchButtons");
            play.Wait(0.1f);
            // The bought UFO: its level's 17 s and 10 more, on the road from the start.
            Assert.True(apc.SpecialCars[4].activeSelf);
            Assert.False(apc.PlayerCars[0].activeSelf);
            GameObject model = apc.SpecialCars[4].transform.GetChild(0).gameObject;
            Assert.False(Blinks(play, model, 23.7f));
            Assert.True(Blinks(play, model, 3f));
            play.Wait(0.3f);
            Assert.False(apc.SpecialCars[4].activeSelf);
            Assert.True(apc.PlayerCars[0].activeSelf);
            Assert.Equal(0, ActivatePlayerCar.specialNumber);

            // A touched tank: its level's 14 s.
            Swap(play, 1);
            Assert.True(apc.SpecialCars[1].activeSelf);
            Assert.False(apc.PlayerCars[0].activeSelf);
            Assert.Equal(2, ActivatePlayerCar.specialNumber);
            Assert.Equal(14f, apc.specialCarActiveTimerr);
        }
    }

    [Fact]
    public void J25_EachSpecialPowerWrecksTrafficAndRaisesItsSavedTotal()
    {
        string[] saved = { "MonsterCarDestroyed", "tankCarDestroyed", "FireTruckCarDestroyed", "planeCarDestroyed", "UFOCarDestroyed" };
        for (int n = 0; n < 5; n++)
            using (Play play = Race.Start(saved[n], 4))
            {
                Swap(play, n);
                GameObject car = Ahead(Spawner.TrafficCars[0]);
                Collider back = car.transform.GetChild(0).Find("BackCollider").GetComponent<Collider>();
                if (n == 0) play.Touch("BacCollider");
                if (n == 1)
                {
                    // The tank fires left: its left collider is on for the shot.
                    play.Click("CarControlNew.IsFucntionLeft", "true");
                    Assert.True(Col("TankLeftCollider").enabled);
                    Engine.Contact(Col("TankLeftCollider"), back);
                }
                if (n == 2) Engine.Contact(Col("FireWater"), Col(car));
                if (n == 3)
                {
                    // The plane fires once on the ground.
                    play.Touch("Ground").Wait(0.2f);
                    Engine.Contact(Col("PlaneBullet(Clone)"), Col(car));
                }
                if (n == 4)
                {
                    Engine.Contact(Col("UFOBeam"), Col(car));
                    Engine.Contact(Col("UFOBeam"), back);
                }
                play.Wait(1.3f);
                Assert.Equal(5, PlayerPrefs.GetInt(saved[n]));
                // The race's own tally, which its goals read, counts the kill too.
                int[] race = { CarControlNew.currentMonsterCarDestroyed, CarControlNew.currenttankCarDestroyed, CarControlNew.currentFireTruckCarDestroyed,
                    CarControlNew.currentplaneCarDestroyed, CarControlNew.currentUFOCarDestroyed };
                Assert.Equal(1, race[n]);
                if (n == 2) Assert.True(car.transform.GetChild(0).GetComponent<Animator>().enabled, "knocked out of its lane");
                else Assert.True(car == null, "special car " + n + " wrecks the car");
            }
    }

    [Fact]
    public void J26_RampJumpLandingAndFlyingThroughTheHelicoptersBullsEye()
    {
        using (Play play = Race.Start("StaticLevels", 1, "jumps", 2, "OnAir", 5))
        {
            ActivatePlayerCar.Instance.Gametime = 100f;
            CarControlNew control = CarControlNew.Instance;
            Ahead(Spawner.TrafficCars[7]);
            play.Touch("TruckTurbo").Wait(0.1f);
            Assert.Equal(3, PlayerPrefs.GetInt("jumps"));
            Assert.False(CarControlNew.isGrounded);
            // In the air the car smashes what it meets.
            GameObject hit = Ahead(Spawner.TrafficCars[0], 10f);
            play.Touch("BacCollider").Wait(1f);
            Assert.True(hit == null);
            Assert.Equal(control.maxSpeed + 25f, CarControlNew.carSpeed);
            play.Touch("Ground").Wait(0.05f);
            Assert.True(control.LandingEffect[0].activeSelf);
            Assert.True(control.Cameraaa.GetComponent<RFX4_CameraShake>().enabled);

            OnAirManager air = Play.Find<OnAirManager>();
            while (!air.helicopter.activeSelf && Time.time < 61f) play.Wait(0.1f);
            Assert.InRange(Time.time, 30f, 60.1f);
            play.Touch("OnAir").Wait(0.1f);
            for (int i = 0; i < 30; i++)
            {
                Commands.Touch("OnAir", "stay");
                play.Wait(Engine.FrameTime);
            }
            Commands.Touch("OnAir", "exit");
            play.Wait(0.3f);
            Assert.Equal(6, PlayerPrefs.GetInt("OnAir"));
            Assert.Equal(1, control.onAirCounter);
            // A coin falls at once and one every 0.22 s while in it, each one coin of cash, saved.
            Assert.Equal(1004, CarSelection.cash);
            Assert.Equal(1004, PlayerPrefs.GetInt("Cash"));
        }
    }

    [Fact]
    public void J28_PoliceJoinWithASirenAndTheBoosterDestroysThemAll()
    {
        using (Play play = Race.Start())
        {
            PoliceCarsManager manager = Play.Find<PoliceCarsManager>();
            GameObject[] police = manager.policeCars;
            PoliceDestroyeddd holder = Play.Find<PoliceDestroyeddd>();
            manager.timerrr = 0f;
            play.Wait(0.6f);
            Assert.All(police, car => Assert.True(car.activeSelf));
            Assert.Contains(manager.randomPoliceSounds, siren => siren.isPlaying);
            Assert.Equal(CarControlNew.carSpeed + 20f, police[2].GetComponent<PoliceCarSpecial>().policeCarSpeed);
            // A bump from behind slows the car to 40.
            play.Touch("PoliceBack").Wait(0.05f);
            Assert.Equal(40f, CarControlNew.carSpeed);

            Booster(play);
            for (int i = 1; i <= 3; i++)
            {
                play.Touch("PoliceBack").Wait(1f);
                Assert.Equal(i, ActivatePlayerCar.PoliceCarDestroyed);
                Assert.Equal(3 - i, System.Array.FindAll(police, car => car != null).Length);
            }
            play.Wait(0.3f);
            Assert.True(holder.policeDestroyed.isPlaying);
            Assert.True(holder == null);
        }
    }

    [Fact]
    public void ARampCountsOnceAndItsSmashingEndsASecondAfterLanding()
    {
        using (Play play = Race.Start())
        {
            Ahead(Spawner.TrafficCars[7]);
            play.Touch("TruckTurbo").Touch("TruckTurbo").Wait(0.3f);
            Assert.Equal(1, PlayerPrefs.GetInt("jumps"));
            play.Touch("TruckTurbo").Wait(0.1f);
            Assert.Equal(2, PlayerPrefs.GetInt("jumps"));
            Assert.Equal(2, ActivatePlayerCar.jumpsCounter);
            play.Touch("Ground").Wait(1.1f);
            Assert.False(CarControlNew.Instance.LandingEffect[0].activeSelf);
            // On the ground again a car's back is a crash: the car slows to 40, the other stays.
            GameObject car = Ahead(Spawner.TrafficCars[0], 10f);
            play.Touch("BacCollider").Wait(1f);
            Assert.True(car != null);
            Assert.Equal(0, TrafficestroyManager.destroyedCarsBooster);
            Assert.InRange(CarControlNew.carSpeed, 40f, 41f);
        }
    }

    [Fact]
    public void TheBullsEyeCountsEachPassOnceAndTheHelicopterLeavesAfterItsWindow()
    {
        using (Play play = Race.Start())
        {
            OnAirManager air = Play.Find<OnAirManager>();
            air.Invoke("SendHelicopter", 0f);
            play.Wait(0.1f);
            Assert.True(air.helicopter.activeSelf);
            float window = air.randomTimer;
            Assert.InRange(window, 6.8f, 10f);
            for (int pass = 1; pass <= 2; pass++)
            {
                play.Touch("OnAir").Wait(0.1f);
                Commands.Touch("OnAir", "stay");
                play.Touch("OnAir").Wait(0.1f);
                Assert.Equal(pass, CarControlNew.Instance.onAirCounter);
                Commands.Touch("OnAir", "exit");
            }
            Assert.Equal(2, PlayerPrefs.GetInt("OnAir"));
            // It blinks in its last 2 s, then goes.
            play.Wait(window - 2.8f);
            Assert.True(air.bullsEye.enabled);
            Assert.True(Blinks(play, air.helicopter.transform.GetChild(0).gameObject, 1f));
            play.Wait(1.5f);
            Assert.False(air.helicopter.activeSelf);
            Assert.False(OnAirManager.isOnAirActivated);
        }
    }

    [Fact]
    public void PoliceComeAfterTheirTimeOneByOneAndTheSirenSoundsOnlyNearTheCar()
    {
        using (Play play = Race.Start("StaticLevels", 1))
        {
            ActivatePlayerCar.Instance.Gametime = 200f;
            PoliceCarsManager manager = Play.Find<PoliceCarsManager>();
            GameObject[] police = manager.policeCars;
            float due = manager.timerrr;
            Assert.InRange(due, 39.8f, 99f);
            play.Wait(due - 0.2f);
            Assert.All(police, car => Assert.False(car.activeSelf));
            // They join 0.2, 0.3 and 0.5 s after it.
            play.Wait(0.45f);
            Assert.True(police[0].activeSelf);
            Assert.False(police[1].activeSelf);
            play.Wait(0.15f);
            Assert.True(police[1].activeSelf);
            Assert.False(police[2].activeSelf);
            play.Wait(0.2f);
            Assert.True(police[2].activeSelf);
            play.Wait(0.2f);
            Assert.True(manager == null);
            // They come from far behind, 20 faster: the siren sounds once within 80.
            AudioSource siren = police[0].GetComponent<AudioSource>();
            Assert.True(Vector3.Distance(police[0].transform.position, Race.Car.transform.position) > 80f);
            Assert.False(siren.isPlaying);
            for (int i = 0; i < 300 && Vector3.Distance(police[0].transform.position, Race.Car.transform.position) > 79f; i++) play.Wait(0.1f);
            Assert.True(siren.isPlaying);
        }
    }

    [Fact]
    public void PoliceCarsChangeOneLaneAtATimeAndFallBackOnceAPartnerIsGone()
    {
        // Car 1 gone and car 2 bumped, then car 3 gone and car 1 bumped.
        foreach (int gone in new[] { 0, 2 })
            using (Play play = Race.Start())
            {
                PoliceCarsManager manager = Play.Find<PoliceCarsManager>();
                GameObject[] police = manager.policeCars;
                PoliceCarSpecialNumber1 one = police[0].GetComponent<PoliceCarSpecialNumber1>();
                PoliceCarSpecialNumber2 two = police[1].GetComponent<PoliceCarSpecialNumber2>();
                PoliceCarSpecial three = police[2].GetComponent<PoliceCarSpecial>();
                System.Func<int>[] lane = { () => one.index, () => two.index, () => three.index };
                manager.timerrr = 0f;
                // Their way stays blocked (the stand-in's rays meet nothing): half a second after
                // it joins, each is one lane off the middle, not at the edge.
                int[] frames = new int[3], at = { -9, -9, -9 };
                while (at[2] == -9)
                {
                    play.Wait(Engine.FrameTime);
                    for (int i = 0; i < 3; i++)
                        if (police[i].activeSelf && ++frames[i] == 30) at[i] = lane[i]();
                }
                Assert.All(at, i => Assert.Equal(1, System.Math.Abs(i - 2)));
                // Traffic ahead, not the player: from lane 4 one lane left, from lane 1 one right.
                one.iswayclear = two.iswayclear = three.iswayclear = true;
                one.isTrafficOnWay = two.isTrafficOnWay = three.isTrafficOnWay = true;
                one.index = 4;
                two.index = three.index = 1;
                play.Wait(Engine.FrameTime);
                Assert.Equal(new[] { 3, 2, 2 }, new[] { one.index, two.index, three.index });
                // A car rammed and gone, a partner of it bumped from behind: that one falls back.
                GameObject bumped = police[gone == 0 ? 1 : 0];
                Engine.Contact(Col(Race.Car.transform.GetChild(0).gameObject), Col(police[gone]));
                play.Wait(1.1f);
                Assert.True(police[gone] == null);
                Engine.Contact(Play.Find<PoliceCar1FollowPlayer>().GetComponent<Collider>(), Col(bumped));
                float car = Race.Car.transform.position.z, z = bumped.transform.position.z;
                play.Wait(0.5f);
                Assert.True(bumped.transform.position.z - z < Race.Car.transform.position.z - car, "car " + (gone + 1) + " gone: the bumped one falls back");
            }
    }

    [Fact]
    public void BigFootTankAndUFODestroyAPoliceCarAndCountIt()
    {
        foreach (int n in new[] { 0, 1, 4 })
            using (Play play = Race.Start("MonsterCarDestroyed", 2))
            {
                Swap(play, n);
                Play.Find<PoliceCarsManager>().timerrr = 0f;
                play.Wait(0.6f);
                GameObject police = Play.Find<PoliceCarsManager>().policeCars[0];
                Collider back = police.GetComponentInChildren<PoliceCarBackColliders>().GetComponent<Collider>();
                // BigFoot's body, the tank's shot or the UFO's beam meets its back.
                if (n == 0) Engine.Contact(Col(Race.Car.transform.GetChild(0).gameObject), back);
                if (n == 1) Engine.Contact(Col("TankLeftCollider"), back);
                // Issue 7.1: an abducted police car was never removed.
                if (n == 4) Engine.Contact(Col("UFOBeam"), back);
                play.Wait(1.3f);
                Assert.True(police == null, "special car " + n + " destroys the police car");
                Assert.Equal(1, ActivatePlayerCar.PoliceCarDestroyed);
                Assert.Equal(n == 0 ? 3 : 2, PlayerPrefs.GetInt("MonsterCarDestroyed"));
            }
    }

    [Fact]
    public void ASpecialCarBeforeTheStartNeedsAll500Coins()
    {
        foreach (int cash in new[] { 499, 500 })
            using (Play play = new Play(2, "Cash", cash))
            {
                CarSelection.cash = cash;
                play.Click("ActivatePlayerCar.SpecialCarSwaperStart", "1");
                Assert.Equal(cash < 500, Play.On("NotEnoughCash"));
                play.Click("StartingManager.TouchButtons");
                play.Wait(0.1f);
                Assert.Equal(cash == 500, ActivatePlayerCar.Instance.SpecialCars[1].activeSelf);
                Assert.Equal(cash % 500, CarSelection.cash);
                Assert.Equal(cash % 500, PlayerPrefs.GetInt("Cash"));
            }
    }

    [Fact]
    public void SpecialCarTimeRunsOnTheGroundOnlyAndASecondCarAlsoBlinksAndEnds()
    {
        using (Play play = Race.Start())
        {
            ActivatePlayerCar apc = ActivatePlayerCar.Instance;
            // BigFoot, then the UFO in the same race; in the air their time stands still.
            foreach (int n in new[] { 0, 4 })
            {
                Swap(play, n);
                // The shared number of the car in use is this car's, the UFO's too.
                Assert.Equal(n + 1, CarSelection.specialCarNumber);
                play.Wait(3f);
                Assert.Equal(13f, apc.specialCarActiveTimerr);
                play.Touch("Ground").Wait(9.9f);
                GameObject model = apc.SpecialCars[n].transform.GetChild(0).gameObject;
                Assert.True(Blinks(play, model, 3.2f), "special car " + n + " blinks");
                Assert.False(apc.specialCarActivated);
                Assert.False(apc.SpecialCars[n].activeSelf);
                Assert.True(apc.PlayerCars[0].activeSelf);
                play.Wait(1f);
                Assert.True(Engine.Errors.Count == 0, "special car " + n + " ends cleanly");
            }
        }
    }
}
