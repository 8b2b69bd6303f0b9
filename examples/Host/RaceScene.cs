// Scene 2, the race: built in code as the engine would load it from its scene file, with the
// prefabs that the race spawns (RacePrefabs). Names, tags, child order and array sizes are what the
// scripts look up and index; prices, targets and timings they read from their fields are set here.
using UnityEngine;
using UnityEngine.UI;

public static class RaceScene
{
    /// <summary>
    /// What a new player has when the menu (scene 3) loads the race: the menu's saved keys and the
    /// values its scripts keep in memory (CarSelection's balances and car, the environment, the
    /// goal). Used when the game is started at the race itself.
    /// </summary>
    public static void NewPlayerFromMenu()
    {
        // The saved keys written here and the static fields set below carry the same numbers: 1000
        // cash, 10 diamonds, 0 coins spent, car counter 0, 3 energy and 179 for the refill
        // countdown. The race therefore starts with its stored state and its in-memory state in
        // agreement, even when the menu has not run.
        PlayerPrefs.SetInt("Cash", 1000);
        PlayerPrefs.SetInt("Diamonds", 10);
        PlayerPrefs.SetInt("CoinsSpent", 0);
        PlayerPrefs.SetInt("CarCounter", 0);
        PlayerPrefs.SetInt("SelectedCar", 0);
        // Writes Shield0, Turbo0, Magnet0 and CarSpeed0 as 0. The suffix 0 is the same index that
        // SelectedCar and CarCounter are given above, so the selected car's upgrade keys start at
        // zero.
        foreach (string key in new[] { "Shield", "Turbo", "Magnet", "CarSpeed" }) PlayerPrefs.SetInt(key + "0", 0);
        PlayerPrefs.SetInt("TotalEnergy", 3);
        // LastTime is saved as 179, and RefillEnergy.refillCountdown below gets the same 179, so
        // the stored countdown and the running countdown begin equal.
        PlayerPrefs.SetFloat("LastTime", 179f);
        PlayerPrefs.SetInt("totalTimesPlayed", 1);
        PlayerPrefs.SetInt("CurrentLevels", 0);
        PlayerPrefs.SetInt("CurrentMissionDetail", 0);
        PlayerPrefs.SetInt("StaticLevels", 0);
        CarSelection.cash = 1000;
        CarSelection.diamonds = 10;
        CarSelection.CoinsSpent = 0;
        CarSelection.carcounter = 0;
        EnvironmentSelection.environmentNumber = 1;
        LevelsRunGoalMainMenu.staticLevelNumber = 0;
        LevelsRunGoalMainMenu.target = 0;
        // The goal text names 1000 meters, while target and staticLevelNumber are both 0, matching
        // CurrentLevels and StaticLevels written as 0 above.
        LevelsRunGoalMainMenu.goalsValues = " Run for 1000 Meters ";
        RefillEnergy.TotalEnergy = 3;
        RefillEnergy.refillCountdown = 179f;
        Stats.timesPlayed = 1;
    }

    /// <summary>
    /// Creates an AudioSource through Scenes.Make under the given parent. The tag defaults to null
    /// for sources the scripts reach by name or by a direct reference rather than by tag.
    /// </summary>
    static AudioSource Sound(string name, Transform parent, string tag = null)
    {
        return Scenes.Make<AudioSource>(name, parent, tag);
    }

    static ParticleSystem Particles(string name, Transform parent)
    {
        return Scenes.Make<ParticleSystem>(name, parent);
    }

    /// <summary>
    /// Makes one object per name under parent, in the order given, so element i of the result is
    /// the object named names[i]. The returned arrays are handed to scripts that index them, so
    /// reordering the names changes what each index means to those scripts.
    /// </summary>
    static GameObject[] Objects(Transform parent, params string[] names)
    {
        GameObject[] list = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++) list[i] = Scenes.Make(names[i], parent);
        return list;
    }

    /// <summary>
    /// Places the new object at local z on its parent, with x and y zeroed. It adds a BoxCollider
    /// marked as a trigger, so it reports overlaps instead of blocking movement. Each caller then
    /// adds the script that reacts to the overlap, or moves the object afterwards.
    /// </summary>
    static GameObject Trigger(string name, Transform parent, string tag, float z = 0f)
    {
        GameObject go = Scenes.Make(name, parent, tag);
        go.transform.localPosition = new Vector3(0f, 0f, z);
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    /// <summary>
    /// Each section hands references from earlier sections to the scripts it adds. An object must
    /// therefore be made before any field that holds it is assigned, and the order of children made
    /// under one parent fixes the indices that scripts read.
    /// </summary>
    public static void Build()
    {
        // A single RacePrefabs instance supplies every prefab used below. For example, the tank
        // colliders and TankShot receive the same explosion and smoke prefabs.
        RacePrefabs prefabs = new RacePrefabs();

        // ---- sounds the scripts share or find by tag and name ----
        Transform sounds = Scenes.Make("Sounds").transform;
        AudioSource buttonSound = Sound("ButtonSound", sounds);
        // These two sources are tagged so scripts can find them by tag. The same two references
        // are also assigned directly to the pickup script below as its high-speed and low-speed
        // collision sounds.
        AudioSource highSound = Sound("HighSound", sounds, "HighSound");
        AudioSource smallSound = Sound("SmallSound", sounds, "SmallSound");
        // Makes one sound per destroy kind, each named and tagged with the same string, so a
        // lookup by either name or tag finds it. No local variable keeps these sources.
        foreach (string tag in new[] { "BoosterTrafficDestroy", "MonsterTrafficDestroy", "TankTrafficDestroy", "PlaneTrafficDestroy", "UFOTrafficDestroy" })
            Sound(tag, sounds, tag);
        Sound("TrafficCollisionSound", sounds);

        // ---- lanes (MostRight also keeps the screen awake) and light ----
        GameObject[] lanes = new GameObject[5];
        // Index 0 is the leftmost lane and index 4 the rightmost. Each lane's x comes from
        // RacePrefabs.Lanes at the same index. This array becomes moveObjects for CarControlNew
        // and for all three police scripts, so its order is shared by all of them.
        string[] laneNames = { "MostLeft", "LeastLeft", "MiddleObject", "LeastRight", "MostRight" };
        for (int i = 0; i < 5; i++)
        {
            lanes[i] = Scenes.Make(laneNames[i]);
            lanes[i].transform.position = new Vector3(RacePrefabs.Lanes[i], 0f, 0f);
        }
        // lanes[4] is MostRight, the one the section comment names.
        lanes[4].AddComponent<MostRightPoint>();
        Light sun = Scenes.Make<Light>("Directional Light");
        sun.type = LightType.Directional;
        sun.intensity = 0.7f;

        // ---- camera: CameraController drives an unpitched rig along the road (it translates
        // along its own forward); the pitched camera rides in it ----
        GameObject rig = Scenes.Make("CameraRig");
        // The rig sits 11.77 units up and 18 units back. The camera inside it is pitched 32
        // degrees down, so its line of sight drops 11.77 over 11.77 / tan 32° ≈ 18.8 units and
        // meets the ground near z ≈ 0.8, just ahead of the origin.
        rig.transform.position = new Vector3(0f, 11.770023f, -18f);
        rig.AddComponent<CameraController>();
        // Tagged MainCamera, so Camera.main resolves to this camera.
        GameObject cam = Scenes.Make("Main Camera", rig.transform, "MainCamera");
        // Sets the child's world rotation. Because the rig itself is left unrotated, this equals a
        // local pitch of 32 degrees, and the rig's forward stays level along the road.
        cam.transform.rotation = Quaternion.Euler(32f, 0f, 0f);
        cam.AddComponent<Camera>();
        cam.AddComponent<UnityStandardAssets.ImageEffects.MotionBlur>();
        cam.AddComponent<UnityStandardAssets.Cameras.AutoCam>();
        cam.AddComponent<RFX4_CameraShake>();
        // CameraScript gets the directional light's GameObject, not the Light component.
        cam.AddComponent<CameraScript>().lights = sun.gameObject;
        // CameraShake's camTransform stays unset: it shakes its own object.
        Scenes.Make<CameraShake>("CameraShake", cam.transform);

        // ---- UI: booster shop, controls, HUD, pause, revive, tally ----
        Transform canvas = Scenes.Make("Canvas").transform;
        Animator uiAnimator = Scenes.Make<Animator>("UIAnimator", canvas);
        // A single NotEnoughCash object is shared: StartingManager, ActivatePlayerCar,
        // ReviveManager and ReviveManager22 each receive this same reference.
        GameObject notEnoughCash = Scenes.Make("NotEnoughCash", canvas, null, false);
        Scenes.Label("NotEnoughCashText", notEnoughCash.transform, " Not Enough Coins or Diamonds ");

        GameObject boostersPanel = Scenes.Make("BoostersPanel", canvas);
        Transform shop = boostersPanel.transform;
        // The buy buttons, boosterNames and prices share one order: Coins, Magnet, Truck, Shield,
        // Timer, Turbo. StartingManager gets both buyButtons and buyText, so index i in each
        // refers to the same booster. For example, index 2 is the Truck button and its "500"
        // label.
        GameObject[] buyButtons = Objects(shop, "BuyCoinsButton", "BuyMagnetButton", "BuyTruckButton", "BuyShieldButton", "BuyTimerButton", "BuyTurboButton");
        string[] boosterNames = { "Coins", "Magnet", "Truck", "Shield", "Timer", "Turbo" };
        string[] prices = { "1", "2", "500", "300", "600", "250" };
        Text[] buyText = new Text[6];
        for (int i = 0; i < 6; i++) buyText[i] = Scenes.Label(boosterNames[i] + "Price", shop, prices[i]);
        // itemPurchased and fireWorks share their own order (Truck, Timer, Coins, Shield, Turbo,
        // Magnet), which differs from the buy buttons' order. StartingManager receives all of
        // these arrays, so any mapping between the two orders is made inside that script.
        GameObject[] itemPurchased = Objects(shop, "TruckPurchased", "TimerPurchased", "CoinsPurchased", "ShieldPurchased", "TurboPurchased", "MagnetPurchased");
        GameObject[] fireWorks = Objects(shop, "TruckFireWork", "TimerFireWork", "CoinsFireWork", "ShieldFireWork", "TurboFireWork", "MagnetFireWork");
        GameObject videoButton = Scenes.Make("VideoButton", shop);
        videoButton.AddComponent<Button>();
        // The reward video buttons follow the buy buttons' order, Coins through Turbo.
        GameObject[] rewardVideoButtons = Objects(shop, "CoinsVideoButton", "MagnetVideoButton", "TruckVideoButton", "ShieldVideoButton", "TimerVideoButton", "TurboVideoButton");
        Scenes.Make("NextButton", shop);
        Text boosterMission = Scenes.Label("BoosterMissionText", shop);
        // One image per special vehicle, in specialNames order: BigFoot, Tank, FireTruck, Plane,
        // UFO. The same names build the special cars under the player below, so index i means the
        // same vehicle in boosterImages, specials and the spawner's list.
        GameObject[] boosterImages = new GameObject[5];
        string[] specialNames = { "BigFoot", "Tank", "FireTruck", "Plane", "UFO" };
        for (int i = 0; i < 5; i++) boosterImages[i] = Scenes.Make(specialNames[i] + "Image", shop, null, false);
        GameObject specialCarButtons = Scenes.Make("SpecialCarButtons", shop);
        // The special car's price label ("500"), its buttons, its purchased object and its
        // firework go to ActivatePlayerCar. They are kept apart from the six booster items
        // StartingManager handles.
        Text specialCarPrice = Scenes.Label("SpecialCarPrice", shop, "500");
        GameObject specialCarPurchased = Scenes.Make("SpecialCarPurchased", shop);
        GameObject specialCarFireWork = Scenes.Make("SpecialCarFireWork", shop);

        GameObject controls = Scenes.Make("ControlsPanel", canvas, null, false);
        Scenes.Make("SwipeButton", controls.transform);
        Scenes.Make("TouchButton", controls.transform);

        GameObject hud = Scenes.Make("GamePlayCanvas", canvas, null, false);
        Transform h = hud.transform;
        Text coinsText = Scenes.Label("CoinsText", h, "0");
        Text metersText = Scenes.Label("MetersText", h, "0");
        // The label reads 45" and the slider's maxValue and value are both 45, so the timer bar
        // starts full at 45 seconds.
        Text timeText = Scenes.Label("GametimeText", h, "45\"");
        Slider timerSlider = Scenes.Make<Slider>("TimerSlider", h);
        timerSlider.maxValue = 45f;
        timerSlider.value = 45f;
        Text missionText = Scenes.Label("MissionText", h);
        GameObject pauseButton = Scenes.Make("PauseButton", h);
        GameObject controlButtons = Scenes.Make("GamePlayControls", h);
        Scenes.Make("LeftButton", controlButtons.transform);
        Scenes.Make("RightButton", controlButtons.transform);
        // The three bolt images become ActivatePlayerCar.img.
        GameObject[] boltImages = Objects(h, "BoltImage0", "BoltImage1", "BoltImage2");
        GameObject boosterPowerUp = Scenes.Make("BoosterPowerUp", h);
        boosterPowerUp.AddComponent<Animator>();
        // This one animator is shared as gamePlayTextAnim by Triggerrr and CheckPointGenerator.
        Animator hudTextAnimator = Scenes.Make<Animator>("HudTextAnimator", h);
        Text pickUpText = Scenes.Label("PickUpText", h);
        Text turboText = Scenes.Label("TurboText", h);
        Text checkPointText = Scenes.Label("CheckPointText", h);
        Text timeSavedText = Scenes.Label("TimeSavedText", h);
        Text comboText = Scenes.Label("ComboText", h);
        Text comboAnimationText = Scenes.Label("ComboAnimationText", h);
        Image comboBar = Scenes.Make<Image>("ComboBar", h);
        GameObject comboData = Scenes.Make("ComboData", h);
        Animator comboAnimator = Scenes.Make<Animator>("ComboAnimator", h);
        Animator comboTextAnimator = Scenes.Make<Animator>("ComboTextAnimator", h);

        GameObject pausePanel = Scenes.Make("PausePanel", canvas, null, false);
        Text pauseMission = Scenes.Label("PauseMissionText", pausePanel.transform);
        Text energyTime = Scenes.Label("EnergyTimeText", pausePanel.transform);
        // The four energy bars become GamePlayManager.fillGreen.
        GameObject[] energyBars = Objects(pausePanel.transform, "EnergyBar0", "EnergyBar1", "EnergyBar2", "EnergyBar3");
        // FailRestart shows it on the game-over screen, where the pause panel is hidden.
        GameObject refillPanel = Scenes.Make("RefillPanel", canvas);

        GameObject revivePanel = Scenes.Make("RevivePanel", canvas, null, false);
        Image reviveSlider = Scenes.Make<Image>("ReviveSlider", revivePanel.transform);
        GameObject[] reviveButtons = Objects(revivePanel.transform, "ReviveCoinsButton", "ReviveDiamondButton");
        Scenes.Make("ReviveVideoButton", revivePanel.transform);

        GameObject gameFail = Scenes.Make("GameFailPanel", canvas, null, false);
        Transform f = gameFail.transform;
        Text scoreText = Scenes.Label("ScoreText", f, "0");
        Text coinScore = Scenes.Label("CoinsScoreText", f, "0");
        Text magnetScore = Scenes.Label("MagnetsScoreText", f, "0");
        Text shieldScore = Scenes.Label("ShieldsScoreText", f, "0");
        Text boosterScore = Scenes.Label("BoostersScoreText", f, "0");
        Text jumpScore = Scenes.Label("JumpsScoreText", f, "0");
        // The tally counts are ordered Coins, Boosters, Magnets, Shields, Jumps, which differs
        // from the score texts above (Coins, Magnets, Shields, Boosters, Jumps). ReviveManager
        // receives them as textsArray, so its indices follow this order.
        Text[] tallyCounts = { Scenes.Label("CoinsCount", f, "0"), Scenes.Label("BoostersCount", f, "0"), Scenes.Label("MagnetsCount", f, "0"), Scenes.Label("ShieldsCount", f, "0"), Scenes.Label("JumpsCount", f, "0") };
        Text gameOverText = Scenes.Label("GameOverText", f);
        Scenes.Make("HomeButton", f);
        Scenes.Make("RestartButton", f);
        // The ad info label sits directly under the canvas and is given to RewardedVideo_Admob
        // below.
        Text adInfo = Scenes.Label("AdInfoText", canvas);

        // ---- the player's car ----
        // ActivatePlayerCar before CarControlNew: the car starts on the ground (CarControlNew.Start
        // sets isGrounded after ActivatePlayerCar.Start has cleared it).
        GameObject player = Scenes.Make("Player", null, "Player");
        player.AddComponent<Rigidbody>();
        Animator carAnimator = player.AddComponent<Animator>();
        ActivatePlayerCar apc = player.AddComponent<ActivatePlayerCar>();
        CarControlNew control = player.AddComponent<CarControlNew>();
        // InstantiateEnvironment receives its start pieces and segment arrays in the road section
        // further down.
        InstantiateEnvironment environment = player.AddComponent<InstantiateEnvironment>();

        // Child 0: the car's body (tag Child), the collider that meets everything; its children are
        // indexed by the scripts: 0..15 the cars, 16 the special cars, 28 and 29 the side-hit effects.
        GameObject body = Scenes.Make("PlayerBody", player.transform, "Child");
        // The body collider is 2.5 wide, 2 high and 5 long; each police car gets the same size.
        body.AddComponent<BoxCollider>().size = new Vector3(2.5f, 2f, 5f);
        Triggerrr pickups = body.AddComponent<Triggerrr>();
        Transform b = body.transform;
        // Six parallel arrays of 16, one entry per car. Index i in each belongs to Car i: shields
        // and bolts go to ActivatePlayerCar, heads and backs to Triggerrr, and nearMissFx to
        // NearMissManager.
        GameObject[] cars = new GameObject[16], heads = new GameObject[16], backs = new GameObject[16];
        GameObject[] shields = new GameObject[16], bolts = new GameObject[16], nearMissFx = new GameObject[16];
        for (int i = 0; i < 16; i++)
        {
            cars[i] = Scenes.Make("Car" + i, b, null, false);
            // Each car carries its own looping AudioSource on its own object.
            cars[i].AddComponent<AudioSource>().loop = true;
            Transform c = cars[i].transform;
            heads[i] = Scenes.Make("HeadLight", c);
            backs[i] = Scenes.Make("BackLight", c);
            shields[i] = Scenes.Make("ShieldEffect", c);
            bolts[i] = Scenes.Make("BoltEffect", c);
            nearMissFx[i] = Scenes.Make("NearMissEffect", c);
            Scenes.Make<TyreMovenemt>("Wheels", c);
        }
        // SpecialCars is made right after the 16 cars, so it becomes child 16 of the body.
        // childd[16] below also points at it.
        GameObject specialHolder = Scenes.Make("SpecialCars", b);
        specialHolder.AddComponent<SpecialCarsManager>();
        GameObject[] specials = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            specials[i] = Scenes.Make(specialNames[i], specialHolder.transform, null, false);
            // The Model is the first child of each special car. The UFO's animator is read back
            // below through GetChild(0), so Model must stay at index 0.
            Scenes.Make<Animator>("Model", specials[i].transform);
        }
        // Both tank triggers are tagged SpecialCars and sit at local zero. Their colliders are
        // also handed to CarControlNew as tankBoxCollLeft and tankBoxCollRight.
        BoxCollider tankLeft = Trigger("TankLeftCollider", specials[1].transform, "SpecialCars").GetComponent<BoxCollider>();
        BoxCollider tankRight = Trigger("TankRightCollider", specials[1].transform, "SpecialCars").GetComponent<BoxCollider>();
        foreach (BoxCollider shot in new[] { tankLeft, tankRight })
            shot.gameObject.AddComponent<TankShootDestroyCars>().InstantiatedEffects = new[] { prefabs.explosion, prefabs.smoke };
        FireTruckSpecialCars water = Trigger("FireWater", specials[2].transform, "SpecialCars").AddComponent<FireTruckSpecialCars>();
        water.InstantiatedEffects = new[] { prefabs.splash };
        Scenes.Fill(water);
        // planePoints[0] gets PlaneShootingControl and planePoints[1] gets PlaneShootingControl22.
        // Each InstantiatePoint array holds its bullet prefab at index 0, followed by two gun
        // points made under that same point. ActivatePlayerCar receives planePoints as well.
        GameObject[] planePoints = { Scenes.Make("PlaneGunLeft", specials[3].transform), Scenes.Make("PlaneGunRight", specials[3].transform) };
        PlaneShootingControl gun = planePoints[0].AddComponent<PlaneShootingControl>();
        gun.InstantiatePoint = new[] { prefabs.bullet, Scenes.Make("GunPoint1", planePoints[0].transform), Scenes.Make("GunPoint2", planePoints[0].transform) };
        Scenes.Fill(gun);
        PlaneShootingControl22 gun22 = planePoints[1].AddComponent<PlaneShootingControl22>();
        gun22.InstantiatePoint = new[] { prefabs.bullet22, Scenes.Make("GunPoint1", planePoints[1].transform), Scenes.Make("GunPoint2", planePoints[1].transform) };
        Trigger("PlaneFire", specials[3].transform, "SpecialCars").AddComponent<ParticleCollisionWithTrafficCars>();
        Animator ufoAnimator = specials[4].transform.GetChild(0).GetComponent<Animator>();
        // Both UFO beams drive the same Model animator.
        Trigger("UFOBeam", specials[4].transform, "SpecialCars").AddComponent<UFOAbduct>().anim = ufoAnimator;
        Trigger("UFOBeam2", specials[4].transform, "SpecialCars").AddComponent<UFOAbduct222>().anim = ufoAnimator;

        // The collector is tagged Child, like the body, and gets the same pickupEffects array as
        // the body's Triggerrr.
        Triggerrr22 collector = Trigger("PickupCollector", b, "Child").AddComponent<Triggerrr22>();
        collector.InstantiatedEffects = prefabs.pickupEffects;
        // The rear trigger sits 15 units behind the body's centre and carries both destroyCars and
        // PoliceCar1FollowPlayer.
        GameObject rear = Trigger("BackCollider", b, "BackCollider", -15f);
        rear.AddComponent<destroyCars>();
        rear.AddComponent<PoliceCar1FollowPlayer>();
        // Trigger first places it at z 0. AddComponent returns the component, whose transform is
        // the edge's own, so the position is then replaced with x = -20. The two edges end up 20
        // units either side of the body.
        Trigger("LeftEdge", b, null, 0f).AddComponent<destroyCars>().transform.localPosition = new Vector3(-20f, 0f, 0f);
        Trigger("RightEdge", b, null, 0f).AddComponent<destroyCars>().transform.localPosition = new Vector3(20f, 0f, 0f);
        GameObject magnetEffect = Scenes.Make("MagnetEffect", b);
        GameObject landingEffect = Scenes.Make("LandingEffect", b);
        GameObject particleFly = Scenes.Make("ParticleFly", b);
        particleFly.AddComponent<Animator>();
        GameObject boostersFx = Scenes.Make("BoosterEffect", b);
        ParticleSystem collideParticle = Particles("CarCollideParticle", b);
        ParticleSystem blast = Particles("BlastParticle", b);
        // TankShot is tagged SpecialCars and is also given to CarControlNew as instsaaa.
        GameObject tankShot = Trigger("TankShot", b, "SpecialCars");
        tankShot.AddComponent<TankShootDestroyCar33s>().InstantiatedEffects = new[] { prefabs.explosion, prefabs.smoke };
        // Counting from the cars (0..15) and SpecialCars (16), the eleven objects made since are
        // children 17..27. RightHitEffect therefore lands at 28 and LeftHitEffect at 29. Adding or
        // moving a body child above this point shifts both indices.
        foreach (string hit in new[] { "RightHitEffect", "LeftHitEffect" })
        {
            Particles(hit, b);
            // Find looks up the direct child just made by the same name, to add its AudioSource.
            b.Find(hit).gameObject.AddComponent<AudioSource>();
        }

        GameObject spawnPoint = Scenes.Make("InstantiatePoint", player.transform);
        // The spawn point is a child of the player, so it stays 250 units ahead as the car moves.
        // It becomes the traffic spawner's InstantiatePoint.
        spawnPoint.transform.localPosition = new Vector3(0f, 0f, 250f);

        // The helicopter with its bull's-eye flies ahead of the car.
        GameObject helicopter = Scenes.Make("Helicopter", player.transform);
        // The helicopter rides 8 up and 60 ahead of the player.
        helicopter.transform.localPosition = new Vector3(0f, 8f, 60f);
        Animator helicopterAnimator = helicopter.AddComponent<Animator>();
        Scenes.Make("HelicopterModel", helicopter.transform);
        GameObject bullsEye = Trigger("BullsEye", helicopter.transform, "OnAir");
        // The bull's-eye's renderer is handed to OnAirManager.bullsEye. Its own Animator, added
        // next, becomes OnAirCollision.anim.
        MeshRenderer bullsEyeRenderer = bullsEye.AddComponent<MeshRenderer>();
        OnAirCollision onAir = bullsEye.AddComponent<OnAirCollision>();
        onAir.anim = bullsEye.AddComponent<Animator>();
        onAir.coins = prefabs.airCoin;
        onAir.Player = player;
        onAir.coinsEffectInstantiate = Scenes.Make("CoinsSpawnPoint", bullsEye.transform);
        onAir.onAirMaterials = new Material[2];
        Scenes.Fill(onAir);

        apc.PlayerCars = cars;
        apc.SpecialCars = specials;
        // The order is coins first, then meters. The same coinsText is also
        // ReviveManager.coinsMeasure.
        apc.gamePlayTxt = new[] { coinsText, metersText };
        apc.magnetEffect = magnetEffect;
        apc.shieldEffect = shields;
        apc.boltEffect = bolts;
        apc.img = boltImages;
        apc.boosterPowerUp = boosterPowerUp;
        apc.GametimeText = timeText;
        apc.timerSlider = timerSlider;
        apc.boostersss = boostersFx;
        apc.RevivePanal = revivePanel;
        apc.gamePlayCanvas = hud;
        apc.Cameraaa = cam;
        apc.planePoints = planePoints;
        apc.blastParticle = blast;
        apc.notEnoughCash = notEnoughCash;
        apc.buyButtons = specialCarButtons;
        apc.buyText = specialCarPrice;
        apc.itemPurchased = specialCarPurchased;
        apc.itemPurchasedFireWork = specialCarFireWork;
        apc.boosteredSound = new AudioSource[6];
        Scenes.Fill(apc);

        control.moveObjects = lanes;
        control.anim = carAnimator;
        control.LandingEffect = new[] { landingEffect };
        control.PlayerDifferentMaterials = new PhysicMaterial[3];
        control.ParticleFly = particleFly;
        control.plane = prefabs.landing;
        // Both child and FirstChildern refer to the body object.
        control.child = body;
        control.FirstChildern = body;
        control.SpecialCars = specials;
        control.instsaaa = tankShot;
        control.tankBoxCollLeft = tankLeft;
        control.tankBoxCollRight = tankRight;
        control.carsss = cars;
        // childd holds 17 entries: the 16 cars at 0..15 and the special-car holder at 16,
        // mirroring the body's own child order.
        GameObject[] childd = new GameObject[17];
        cars.CopyTo(childd, 0);
        childd[16] = specialHolder;
        control.childd = childd;
        control.Cameraaa = cam;
        Scenes.Fill(control);

        pickups.InstantiatedEffects = prefabs.pickupEffects;
        pickups.carCollideParticle = collideParticle;
        // The head and back light arrays are indexed by car, parallel to cars.
        pickups.headLights = heads;
        pickups.backLights = backs;
        pickups.BoosterPickUpTextAnimation = pickUpText;
        pickups.TurboAnimation = turboText;
        pickups.gamePlayTextAnim = hudTextAnimator;
        pickups.highSpeedCollision = highSound;
        pickups.lowSpeedCollision = smallSound;
        pickups.impressiveSound = new AudioSource[4];
        pickups.collisionSound = new AudioSource[3];
        Scenes.Fill(pickups);

        // ---- road: the four start pieces (the chosen one shown) and the segments ----
        GameObject[] starts = new GameObject[4];
        // The start pieces follow the order Beach, City, Highway, Desert.
        string[] envNames = { "Beach", "City", "Highway", "Desert" };
        for (int i = 0; i < 4; i++)
        {
            starts[i] = RacePrefabs.Segment(envNames[i] + "Start", i + 1, i, true);
            // Only i == 0, the Beach start, is left active.
            starts[i].SetActive(i == 0);
        }
        environment.environmentStart = starts;
        environment.beachEnvrionments = prefabs.beach;
        environment.cityEnvrionments = prefabs.city;
        environment.highEnvrionments = prefabs.highway;
        environment.desertEnvrionments = prefabs.desert;

        // With no parent, the checkpoint sits at world z 3000 and is tagged CheckPoint.
        GameObject checkPoint = Trigger("CheckPoint", null, "CheckPoint", 3000f);
        CheckPointGenerator checkPoints = checkPoint.AddComponent<CheckPointGenerator>();
        // The checkpoint texts share the HUD animator with Triggerrr.
        checkPoints.checkPointTextAnimation = checkPointText;
        checkPoints.TimeExtendedBy = timeSavedText;
        checkPoints.gamePlayTextAnim = hudTextAnimator;
        Scenes.Fill(checkPoints);

        // ---- managers ----
        StartingManager starting = Scenes.Make<StartingManager>("StartingManager");
        starting.boosters = boostersPanel;
        starting.controls = controls;
        starting.buyButtons = buyButtons;
        starting.buyText = buyText;
        starting.notEnoughCash = notEnoughCash;
        starting.gamePlayCanvas = hud;
        // controlButtons is GamePlayControls, the object holding LeftButton and RightButton.
        starting.gamePlayControlls = controlButtons;
        starting.itemPurchased = itemPurchased;
        starting.itemPurchasedFireWork = fireWorks;
        starting.buttonSound = buttonSound;
        starting.startSound = new AudioSource[3];
        starting.videoButton = videoButton;
        starting.rewardVideoButton = rewardVideoButtons;
        Scenes.Fill(starting);

        GamePlayManager gamePlay = Scenes.Make<GamePlayManager>("GamePlayManager");
        gamePlay.pausePanal = pausePanel;
        gamePlay.gamePlayMissionInfo = missionText;
        gamePlay.boosterMissionInfo = boosterMission;
        gamePlay.pauseMissionInfo = pauseMission;
        gamePlay.pauseButton = pauseButton;
        gamePlay.buttonSound = buttonSound;
        // uiAnimator is shared by GamePlayManager and ReviveManager.
        gamePlay.anim = uiAnimator;
        gamePlay.totalEnergyTxt = energyTime;
        // The helicopter's animator is also OnAirManager.anim.
        gamePlay.helicopterOnAir = helicopterAnimator;
        gamePlay.refillsss = refillPanel;
        gamePlay.fillGreen = energyBars;
        Scenes.Fill(gamePlay);

        ReviveManager revive = Scenes.Make<ReviveManager>("ReviveManager");
        revive.randomButtons = reviveButtons;
        revive.revivePanal = revivePanel;
        // Only ReviveManager receives the game-fail panel and the tally texts.
        revive.gameFail = gameFail;
        revive.gamePanal = hud;
        revive.notEnoughCash = notEnoughCash;
        revive.reviveSliderIMG = reviveSlider;
        revive.ScoreTXT = scoreText;
        revive.coinTxt = coinScore;
        revive.MagnetTxt = magnetScore;
        revive.shieldTxt = shieldScore;
        revive.boosterTxt = boosterScore;
        revive.coinsMeasure = coinsText;
        revive.jumpTxt = jumpScore;
        revive.textsArray = tallyCounts;
        revive.anim = uiAnimator;
        revive.buttonSound = buttonSound;
        revive.gameeeee = gameOverText;
        Scenes.Fill(revive);

        // ReviveManager22 shares the revive panel, the HUD and NotEnoughCash with ReviveManager.
        ReviveManager22 revive22 = Scenes.Make<ReviveManager22>("ReviveManager22");
        revive22.randomButtons = new GameObject[2];
        revive22.revivePanal = revivePanel;
        revive22.gamePanal = hud;
        revive22.notEnoughCash = notEnoughCash;
        Scenes.Fill(revive22);

        NearMissManager nearMisses = Scenes.Make<NearMissManager>("NearMissManager");
        nearMisses.comboText = comboText;
        nearMisses.comboTextAnimation = comboTextAnimator;
        nearMisses.comboAnimationText = comboAnimationText;
        nearMisses.comboData = comboData;
        nearMisses.anim = comboAnimator;
        nearMisses.BarImage = comboBar;
        // nearMissFx holds one effect per player car, indexed like cars.
        nearMisses.nearMiss = nearMissFx;
        Scenes.Fill(nearMisses);
        Scenes.Make<NearMissManager2>("NearMissManager2");

        OnAirManager onAirManager = Scenes.Make<OnAirManager>("OnAirManager");
        onAirManager.helicopter = helicopter;
        onAirManager.bullsEye = bullsEyeRenderer;
        onAirManager.anim = helicopterAnimator;
        onAirManager.ONAirFolks = new AudioSource[3];
        Scenes.Fill(onAirManager);

        InstantiateTrafficCars spawner = Scenes.Make<InstantiateTrafficCars>("TrafficManager");
        spawner.TrafficCars = prefabs.traffic;
        spawner.SpcialCars = prefabs.swaps;
        spawner.boosters = prefabs.boosters;
        spawner.InstantiatePoint = spawnPoint;
        spawner.boltObject = prefabs.bolt;
        // The booster images are in specialNames order, the same order as prefabs.swaps is indexed
        // here.
        spawner.BoosterImage = boosterImages;
        // BigFoot is always on offer; the other four join when the menu unlocks them.
        spawner.availableSpcialCars = new GameObject[] { prefabs.swaps[0], null, null, null, null };
        Scenes.Make<TrafficestroyManager>("TrafficestroyManager");

        // ---- police: three cars under one holder that keeps pace until they join and goes when
        // they are all gone; the rig's root has an effect at child 1 (a plane's hit plays it) ----
        GameObject policeRig = Scenes.Make("Police");
        GameObject policeHolder = Scenes.Make("PoliceCars", policeRig.transform);
        Particles("PoliceHitEffect", policeRig.transform);
        // The holder starts 60 units behind the origin.
        policeHolder.transform.position = new Vector3(0f, 0f, -60f);
        GameObject[] police = new GameObject[3];
        // TrafficAs1 goes at x -5.8, TrafficAs2 at 5.8 and TrafficAs3 at 0.
        float[] policeLanes = { -5.8f, 5.8f, 0f };
        for (int i = 0; i < 3; i++) police[i] = PoliceCar("TrafficAs" + (i + 1), policeHolder.transform, policeLanes[i], lanes, prefabs);
        // police[0] gets PoliceCarSpecialNumber1, police[1] gets PoliceCarSpecialNumber2, and
        // police[2] gets PoliceCarSpecial.
        PoliceCarSpecialNumber1 police1 = police[0].AddComponent<PoliceCarSpecialNumber1>();
        // Each of the two numbered cars watches the other two (car 1's second is in policeCar1).
        police1.policeCar2 = police[1];
        police1.policeCar1 = police[2];
        PoliceCarSpecialNumber2 police2 = police[1].AddComponent<PoliceCarSpecialNumber2>();
        police2.policeCar1 = police[0];
        police2.policeCar3 = police[2];
        PoliceCarSpecial police3 = police[2].AddComponent<PoliceCarSpecial>();
        // PoliceLanes must run after the scripts are added and after PoliceCar has built the
        // model, because it reads both.
        PoliceLanes(police1, lanes);
        PoliceLanes(police2, lanes);
        PoliceLanes(police3, lanes);
        // PoliceDestroyeddd goes on the holder, not on any one car.
        Scenes.Fill(policeHolder.AddComponent<PoliceDestroyeddd>());
        // The holder's pace follows police[0], the TrafficAs1 car.
        policeHolder.AddComponent<MovementWithPlayerrrr>().policeCar = police[0];
        PoliceCarsManager policeManager = Scenes.Make<PoliceCarsManager>("PoliceCarsManager");
        // The manager receives all three cars, in TrafficAs1..3 order.
        policeManager.policeCars = police;
        policeManager.randomPoliceSounds = new AudioSource[3];
        Scenes.Fill(policeManager);

        // ---- the rest of the race's scripts ----
        Scenes.Fill(Scenes.Make<LevelsRunGoals>("LevelsRunGoals"));
        Scenes.Make<MobileInputScript>("MobileInput");
        // AddComponent returns the Animator; its gameObject leads back to SpiderMan so the
        // controller is added to that same object.
        Scenes.Make("SpiderMan").AddComponent<Animator>().gameObject.AddComponent<SpiderManPlayerController>();
        RewardedVideo_Admob ads = Scenes.Make<RewardedVideo_Admob>("RewardedVideo");
        ads.infoText = adInfo;
        ads.rewardedVideoID = "rewarded-video";
    }

    /// <summary>
    /// A police car (tag PoliceCar, by the name PoliceCar1FollowPlayer reads): child 0 its model
    /// with the back trigger (tag PoliceBack), the near-miss trigger, lights, blinkers and ray
    /// point; children 1 and 2 the effects the crash scripts play; a siren that plays near the car.
    /// </summary>
    static GameObject PoliceCar(string name, Transform holder, float x, GameObject[] lanes, RacePrefabs prefabs)
    {
        GameObject car = Scenes.Make(name, holder, "PoliceCar");
        // The car is placed at the lane x passed in, relative to the holder.
        car.transform.localPosition = new Vector3(x, 0f, 0f);
        car.AddComponent<Rigidbody>();
        // The collider is the same 2.5 by 2 by 5 box as the player's body.
        car.AddComponent<BoxCollider>().size = new Vector3(2.5f, 2f, 5f);
        // A looping AudioSource on the car itself.
        car.AddComponent<AudioSource>().loop = true;
        car.AddComponent<PoliceCarDistanceFromPlayer>();
        // The fire truck and the UFO read a TrafficCarMovement on the cars they hit; police cars
        // carry one that stays off, as their own scripts drive them.
        car.AddComponent<TrafficCarMovement>().enabled = false;
        // Model is the first child made, so it is child 0, which PoliceLanes reads with
        // GetChild(0).
        GameObject model = Scenes.Make("Model", car.transform);
        model.AddComponent<Animator>();
        // The back trigger sits 3 units behind the model's centre. roots points back at the car
        // root, and isCollided holds three flags.
        PoliceCarBackColliders back = Trigger("PoliceBackCollider", model.transform, "PoliceBack", -3f).AddComponent<PoliceCarBackColliders>();
        back.roots = car;
        back.InstantiatedEffects = prefabs.smoke;
        back.isCollided = new bool[3];
        Trigger("NearMiss", model.transform, "NearMiss").AddComponent<NearMiss22>();
        // These five names are exactly the ones PoliceLanes looks up with Find.
        Objects(model.transform, "HeadLight", "BackLight", "SignalRight", "SignalLeft", "RaycastShooter");
        // CrashEffect is made after Model, so it is child 1, and HitEffect is child 2.
        Particles("CrashEffect", car.transform);
        Particles("HitEffect", car.transform);
        return car;
    }

    /// <summary>Each police script has the same lane, light and ray fields.</summary>
    static void PoliceLanes(MonoBehaviour script, GameObject[] lanes)
    {
        // script.transform is the car root, and child 0 is its Model.
        Transform model = script.transform.GetChild(0);
        System.Type type = script.GetType();
        // GetField with only a name finds public fields. If a script lacks one of these seven
        // names, GetField returns null and the SetValue call throws. All three police scripts must
        // therefore declare them publicly.
        type.GetField("moveObjects").SetValue(script, lanes);
        // Find searches direct children of the model by name; a missing child yields null, and
        // reading gameObject on it throws.
        type.GetField("headLight").SetValue(script, model.Find("HeadLight").gameObject);
        type.GetField("backLight").SetValue(script, model.Find("BackLight").gameObject);
        type.GetField("signals").SetValue(script, new[] { model.Find("SignalRight").gameObject, model.Find("SignalLeft").gameObject });
        type.GetField("RaycastShooter").SetValue(script, model.Find("RaycastShooter").gameObject);
        // rb and boxCol are the car's own Rigidbody and BoxCollider, added in PoliceCar.
        type.GetField("rb").SetValue(script, script.GetComponent<Rigidbody>());
        type.GetField("boxCol").SetValue(script, script.GetComponent<BoxCollider>());
    }
}
