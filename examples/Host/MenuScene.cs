// Scene 3, the main menu: built in code as the engine would load it from its scene file. Objects
// are named after the script fields that hold them; blank objects stand for art and sound. The
// panels that the scripts show and hide start hidden, as the menu first appears.
using UnityEngine;
using UnityEngine.UI;

public static class MenuScene
{
    /// <summary>
    /// Index 0 is Beach, which gets a background sprite and a select label but no lock or unlock
    /// button, because the unlocking loop below reads Environments[i + 1]; the background sprites,
    /// select labels and lock buttons all follow this order, so reordering it changes what each
    /// index means.
    /// </summary>
    static readonly string[] Environments = { "Beach", "City", "HighWay", "Desert" };
    /// <summary>
    /// Every loop over SpecialCars runs to 4, matching the four special-car sound objects, the four
    /// unlock buttons and the four entries of specialCarsDiamondCarPrice. BigFoot is not in this
    /// list, so it gets no sound, unlock button or price here.
    /// </summary>
    static readonly string[] SpecialCars = { "Tank", "FireTruck", "Plane", "UFO" };

    /// <summary>
    /// Each shared object is made first and then handed to every script field that uses it, so
    /// several scripts hold the same instance. For example, the one notenoughCash panel goes to the
    /// missions, unlocking, car selection and both upgrade scripts. An object must exist before the
    /// first line that assigns it, so moving a block above the one that creates what it uses would
    /// leave that field unset.
    /// </summary>
    public static void Build()
    {
        // One button sound and one purchase sound serve every script.
        AudioSource buttonSound = Scenes.Make<AudioSource>("buttonSound");
        // Of the scripts wired here, only the missions, car selection and special-car duration
        // upgrades get this second sound. The others get only buttonSound.
        AudioSource buttonSound1 = Scenes.Make<AudioSource>("buttonSound1");

        // The garage's 3D view: the room, the sixteen car models and the special cars.
        GameObject garageWorld = Scenes.Make("GarageWorldSpace", null, null, false);
        // The car models become children of Players, so both cameras below follow whichever model
        // is active under it.
        GameObject players = Scenes.Make("Players", null, null, false);
        GameObject specialCars = Scenes.Make("specialCars", null, null, false);
        Scenes.Make("MainCamera").AddComponent<SmoothFollow>().target = players.transform;
        Scenes.Make("TopDownCamera").AddComponent<TopDownCamera>().target = players.transform;

        Image background = Scenes.Make<Image>("Background");
        BackgroundImage backgroundImage = background.gameObject.AddComponent<BackgroundImage>();
        backgroundImage.bg = new Sprite[4];
        // Scenes.Blank gives a placeholder of the requested type, and the cast keeps the array
        // typed as Sprite. bg[i] lines up with Environments[i].
        for (int i = 0; i < 4; i++) backgroundImage.bg[i] = (Sprite)Scenes.Blank(typeof(Sprite), Environments[i], null);

        // The rate-us dialog is a root of its own: its buttons hide their root.
        Rateus rateUs = Scenes.Make<Rateus>("RateUsDialog", Scenes.Make("RateUs").transform);
        Scenes.Label("rateUsText", rateUs.transform, " Enjoying the game? Rate us! ");

        Transform canvas = Scenes.Make("Canvas").transform;

        // Panels that several scripts share.
        GameObject notenoughCash = Scenes.Make("notenoughCash", canvas, null, false);
        Scenes.Label("notenoughCashText", notenoughCash.transform, " Not Enough Coins or Diamonds ");
        GameObject achievement = Scenes.Make("achievementUnlockedPanal", canvas, null, false);
        // This Animator is shared, as animss, by the car selection, car upgrades and special-car
        // duration upgrades.
        Animator animss = achievement.AddComponent<Animator>();
        // Both unlock texts live inside the achievement panel and are passed to the unlocking, car
        // selection and both upgrade scripts.
        Text unLockText = Scenes.Label("unLockText", achievement.transform);
        Text unLockMainText = Scenes.Label("unLockMainText", achievement.transform);
        GameObject fireWork = Scenes.Make("fireWork", canvas, null, false);
        GameObject refillEnergy = Scenes.Make("refillEnergy", canvas, null, false);
        Scenes.Label("refillEnergyText", refillEnergy.transform, " Out of Energy: watch a video for one more ");
        GameObject refillDiamonds = Scenes.Make("refillDiamonds", canvas, null, false);
        Scenes.Label("refillDiamondsText", refillDiamonds.transform, " Watch a video for a diamond ");
        GameObject loading = Scenes.Make("loading", canvas, null, false);
        Scenes.Label("loadingText", loading.transform, " Loading... ");

        // The top bar: balances and the energy meter.
        Transform topBar = Scenes.Make("TopBar", canvas).transform;
        Text cashtext = Scenes.Label("cashtext", topBar);
        Text diamondtext = Scenes.Label("Diamondtext", topBar);
        RefillEnergy energy = Scenes.Make<RefillEnergy>("EnergyBar", topBar);
        energy.totalEnergyTxt = Scenes.Label("totalEnergyTxt", energy.transform);
        energy.fillGreen = new GameObject[4];
        // The four meter segments fillGreen0 to fillGreen3 are made with the default state, not
        // the hidden one.
        for (int i = 0; i < 4; i++) energy.fillGreen[i] = Scenes.Make("fillGreen" + i, energy.transform);

        // The main menu, with its mission panel.
        MainMenu mainMenu = Scenes.Make<MainMenu>("MainMenu", canvas);
        GameObject environmentPanel = Scenes.Make("EnvironmentPanel", canvas, null, false);
        mainMenu.environment = environmentPanel;
        mainMenu.buttonSound = buttonSound;
        mainMenu.soundButtonOn = Scenes.Make("soundButtonOn", mainMenu.transform);
        // Sound starts on: the on button is made visible and the off button hidden.
        mainMenu.soundButtonOff = Scenes.Make("soundButtonOff", mainMenu.transform, null, false);
        mainMenu.quitPanall = Scenes.Make("quitPanall", canvas, null, false);
        Scenes.Label("quitText", mainMenu.quitPanall.transform, " Do you want to quit? ");

        LevelsRunGoalMainMenu missions = Scenes.Make<LevelsRunGoalMainMenu>("MissionPanel", mainMenu.transform);
        missions.runGoalText = Scenes.Label("runGoalText", missions.transform);
        missions.fireWork = Scenes.Make("skipFireWork", missions.transform, null, false);
        missions.anim = missions.fireWork.AddComponent<Animator>();
        missions.notenoughCash = notenoughCash;
        missions.PurchaseDiamonds = refillDiamonds;
        missions.staticLevelCanvas = Scenes.Make("staticLevelCanvas", canvas, null, false);
        Scenes.Label("staticLevelText", missions.staticLevelCanvas.transform, " Complete the starter missions first ");
        missions.buttonSound = buttonSound;
        missions.buttonSound1 = buttonSound1;
        // Each of catergorizeValues, targetValuesMin and targetValuesMax has 25 entries, one per
        // mission number, and all three must keep the same length.
        missions.catergorizeValues = new bool[25];
        // Random missions, by number: a target drawn from [min, max).
        missions.targetValuesMin = new[] { 20, 1500, 1, 1, 1, 1, 3, 1, 3, 1, 1, 3, 1, 60, 3, 3, 2, 2, 2, 2, 1, 1, 1, 1, 2 };
        // Each entry pairs by index with targetValuesMin and is larger than it. For example, index
        // 13 gives a whole-number target from 60 up to 149, and index 1 one from 1500 up to 4999.
        missions.targetValuesMax = new[] { 60, 5000, 4, 3, 4, 4, 10, 4, 10, 4, 3, 10, 3, 150, 10, 10, 6, 6, 6, 6, 3, 3, 3, 3, 6 };

        // Environment selection and unlocking (City 50, HighWay 100, Desert 200 diamonds).
        environmentPanel.AddComponent<AudioSource>();
        EnvironmentSelection environment = environmentPanel.AddComponent<EnvironmentSelection>();
        UnlockingEnvironment unlocking = environmentPanel.AddComponent<UnlockingEnvironment>();
        environment.selectTxt = new Text[4];
        for (int i = 0; i < 4; i++) environment.selectTxt[i] = Scenes.Label("selectTxt" + Environments[i], environmentPanel.transform);
        unlocking.lockButtons = new GameObject[3];
        unlocking.unlockButtons = new GameObject[3];
        // These prices only go into the lock labels here; nothing in this method passes them to
        // UnlockingEnvironment.
        int[] environmentPrices = { 50, 100, 200 };
        for (int i = 0; i < 3; i++)
        {
            // Index i here is environment i + 1. So lockButtons[0] is City's, with the label "
            // Unlock City: 50 Diamonds ". Each lock button starts shown and its unlock button
            // hidden.
            unlocking.lockButtons[i] = Scenes.Make(Environments[i + 1] + "LockButton", environmentPanel.transform);
            Scenes.Label(Environments[i + 1] + "LockText", unlocking.lockButtons[i].transform, " Unlock " + Environments[i + 1] + ": " + environmentPrices[i] + " Diamonds ");
            unlocking.unlockButtons[i] = Scenes.Make(Environments[i + 1] + "UnlockButton", environmentPanel.transform, null, false);
        }
        unlocking.notenoughCash = notenoughCash;
        unlocking.fireWork = fireWork;
        unlocking.unLockText = unLockText;
        unlocking.unLockMainText = unLockMainText;
        unlocking.achievementUnlockedPanal = achievement;
        environment.buttonSound = buttonSound;

        // The garage canvas: the shown car, its buy panel or play button, and its upgrades.
        GameObject garageCanvas = Scenes.Make("GarageCanvas", canvas, null, false);
        Transform gc = garageCanvas.transform;
        // The selection script sits directly on the canvas, not on the garage canvas it fills, so
        // it is active while the garage canvas starts hidden.
        CarSelection cars = Scenes.Make<CarSelection>("CarSelection", canvas);
        cars.VehicleName = Scenes.Label("VehicleName", gc);
        cars.envName = Scenes.Label("envName", gc);
        cars.cardetails1 = Scenes.Make("cardetails1", gc);
        // The left arrow starts hidden and the right one shown, because the first car is the one
        // on display.
        cars.leftButton = Scenes.Make("leftButton", gc, null, false);
        cars.rightButton = Scenes.Make("rightButton", gc);
        cars.car1Button = Scenes.Make("car1Button", gc);
        // The 15 entries are for cars 2 to 16 in order; car 1 has no price.
        cars.diamondCarPrice = new[] { 10, 15, 20, 25, 30, 35, 40, 45, 50, 60, 70, 80, 90, 100, 120 };
        int[] coinPrices = { 3000, 5000, 6000, 8000, 10000, 12000, 14000, 15000, 18000, 20000, 25000, 25000, 25000, 25000, 25000 };
        GameObject[] buyPanels = new GameObject[15];
        // Panel index n - 2 pairs car n with coinPrices[n - 2] and diamondCarPrice[n - 2]. For
        // example, n = 5 gives car5Play the label " Unlock: 8000 Coins or 25 Diamonds ".
        for (int n = 2; n <= 16; n++)
        {
            buyPanels[n - 2] = Scenes.Make("car" + n + "Play", gc, null, false);
            Scenes.Label("car" + n + "PlayText", buyPanels[n - 2].transform,
                " Unlock: " + coinPrices[n - 2] + " Coins or " + cars.diamondCarPrice[n - 2] + " Diamonds ");
        }
        cars.car2Play = buyPanels[0]; cars.car3Play = buyPanels[1]; cars.car4Play = buyPanels[2];
        cars.car5Play = buyPanels[3]; cars.car6Play = buyPanels[4]; cars.car7Play = buyPanels[5];
        cars.car8Play = buyPanels[6]; cars.car9Play = buyPanels[7]; cars.car10Play = buyPanels[8];
        cars.car11Play = buyPanels[9]; cars.car12Play = buyPanels[10]; cars.car13Play = buyPanels[11];
        cars.car14Play = buyPanels[12]; cars.car15Play = buyPanels[13]; cars.car16Play = buyPanels[14];
        GameObject[] models = new GameObject[16];
        // Only n == 1 passes true, so car1 is the one model active under Players at the start.
        for (int n = 1; n <= 16; n++) models[n - 1] = Scenes.Make("car" + n, players.transform, null, n == 1);
        cars.car1 = models[0]; cars.car2 = models[1]; cars.car3 = models[2]; cars.car4 = models[3];
        cars.car5 = models[4]; cars.car6 = models[5]; cars.car7 = models[6]; cars.car8 = models[7];
        cars.car9 = models[8]; cars.car10 = models[9]; cars.car11 = models[10]; cars.car12 = models[11];
        cars.car13 = models[12]; cars.car14 = models[13]; cars.car15 = models[14]; cars.car16 = models[15];
        cars.cashtext = cashtext;
        cars.Diamondtext = diamondtext;
        cars.notenoughCash = notenoughCash;
        cars.Menu = mainMenu.gameObject;
        cars.Garage = garageCanvas;
        cars.GarageWorldSpace = garageWorld;
        cars.Players = players;
        cars.unLockText = unLockText;
        cars.unLockMainText = unLockMainText;
        cars.fireWork = fireWork;
        cars.achievementUnlockedPanal = achievement;
        cars.animss = animss;
        cars.buttonSound = buttonSound;
        cars.buttonSound1 = buttonSound1;
        cars.refillEnergy = refillEnergy;
        cars.refillDiamonds = refillDiamonds;
        cars.loading = loading;
        cars.Sounds = new GameObject[4];
        // Each special car's sound object is a hidden child of specialCars, named after it, such
        // as TankSound.
        for (int i = 0; i < 4; i++) cars.Sounds[i] = Scenes.Make(SpecialCars[i] + "Sound", specialCars.transform, null, false);

        // The upgrade panel is a child of the garage canvas and is also handed to the car
        // selection as ModificationButtons.
        CarModifications upgrades = Scenes.Make<CarModifications>("ModificationButtons", gc);
        cars.ModificationButtons = upgrades.gameObject;
        Transform up = upgrades.transform;
        // Each upgrade has seven price steps, indexed in the order of the arrays. Bars below
        // builds six hidden bar objects for each of the four upgrades.
        upgrades.shieldPrice = new[] { 200, 400, 800, 1200, 1600, 2000, 2500 };
        upgrades.turboPrice = new[] { 300, 600, 900, 1200, 1500, 2000, 2500 };
        upgrades.magnetPrice = new[] { 250, 500, 750, 1000, 1500, 2000, 2500 };
        upgrades.AccelerationPrice = new[] { 400, 800, 1200, 1600, 2000, 2500, 3000 };
        upgrades.shieldText = Scenes.Label("shieldText", up);
        upgrades.turboText = Scenes.Label("turboText", up);
        upgrades.magnetText = Scenes.Label("magnetText", up);
        upgrades.speedText = Scenes.Label("speedText", up);
        upgrades.UpdarationImages = Bars("shieldBar", up, 6);
        upgrades.UpdarationImagesTurbo = Bars("turboBar", up, 6);
        upgrades.UpdarationImagesMagnet = Bars("magnetBar", up, 6);
        upgrades.UpdarationImagesCarSpeed = Bars("speedBar", up, 6);
        upgrades.notenoght = notenoughCash;
        upgrades.unLockText = unLockText;
        upgrades.unLockMainText = unLockMainText;
        upgrades.fireWork = fireWork;
        upgrades.achievementUnlockedPanal = achievement;
        upgrades.animss = animss;
        upgrades.buttonSound = buttonSound;

        // The special cars' canvas: BigFoot, then Tank, FireTruck, Plane and UFO (Experience 4,
        // 9, 15, 22), priced by specialCarsDiamondCarPrice; the duration upgrades of the shown one.
        GameObject specialCanvas = Scenes.Make("specialCarsCanvas", canvas, null, false);
        Transform sc = specialCanvas.transform;
        cars.specialCars = specialCars;
        cars.specialCarsCanvas = specialCanvas;
        environment.specialCars = specialCars;
        environment.specialCarsCanvas = specialCanvas;
        // These prices align with SpecialCars: Tank 1000, FireTruck 2000, Plane 3000, UFO 5000.
        cars.specialCarsDiamondCarPrice = new[] { 1000, 2000, 3000, 5000 };
        cars.specialCarDetails = Scenes.Make("specialCarDetails", sc);
        cars.SpecicalCarName = Scenes.Label("SpecicalCarName", cars.specialCarDetails.transform);
        cars.SpecialCarDetails = Scenes.Label("SpecialCarDetails", cars.specialCarDetails.transform);
        cars.SpecialCarsPlayButton = Scenes.Make("SpecialCarsPlayButton", sc);
        cars.SpecialCarsleftButton = Scenes.Make("SpecialCarsleftButton", sc);
        cars.SpecialCarsrightButton = Scenes.Make("SpecialCarsrightButton", sc);
        cars.SpecialCarsUnlockbuttons = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            cars.SpecialCarsUnlockbuttons[i] = Scenes.Make(SpecialCars[i] + "UnlockButton", sc, null, false);
            // The label shows the number without a currency, for example " Unlock Plane: 3000 ".
            Scenes.Label(SpecialCars[i] + "UnlockText", cars.SpecialCarsUnlockbuttons[i].transform,
                " Unlock " + SpecialCars[i] + ": " + cars.specialCarsDiamondCarPrice[i] + " ");
        }
        cars.modificationButton = Scenes.Make("modificationButton", sc);
        // One object carries both duration-upgrade scripts under the modification button.
        GameObject durations = Scenes.Make("SpecialCarUpgrades", cars.modificationButton.transform);
        SpecialCarModifications duration = durations.AddComponent<SpecialCarModifications>();
        SpecialCarModifications22 duration22 = durations.AddComponent<SpecialCarModifications22>();
        // The chained assignments hand both scripts the same array, label, bar set and panel
        // instances, so a change to an element through one is seen by the other.
        duration.price = duration22.price = new[] { 200, 300, 400, 500, 600, 800, 1000, 1200, 1500, 2000 };
        duration.priceText = duration22.priceText = Scenes.Label("priceText", durations.transform);
        duration.UpdarationImagesSpecialCars = duration22.UpdarationImagesSpecialCars = Bars("durationBar", durations.transform, 10);
        duration.notenoght = duration22.notenoght = notenoughCash;
        // The sounds, unlock texts, firework, achievement panel and Animator are set only on the
        // first script; the second keeps whatever those fields hold by default.
        duration.buttonSound = buttonSound;
        duration.buttonSound1 = buttonSound1;
        duration.unLockText = unLockText;
        duration.unLockMainText = unLockMainText;
        duration.fireWork = fireWork;
        duration.achievementUnlockedPanal = achievement;
        duration.animss = animss;

        // These fields are wired only now because the garage canvas and the Players container did
        // not exist yet where the environment script was created.
        environment.mainmenu = mainMenu.gameObject;
        environment.garage = garageWorld;
        environment.garageCanvas = garageCanvas;
        environment.environment = environmentPanel;
        environment.players = players;

        // Stats, with the play time clock; the rewarded videos.
        Stats stats = Scenes.Make<Stats>("Stats", canvas);
        stats.StatsCanvas = Scenes.Make("StatsCanvas", canvas, null, false);
        // ValuesArray[i] is the label for statNames[i], so the eleven stats keep this order.
        string[] statNames = { "nearMiss", "onAir", "playTime", "monsterKills", "tankKills", "fireTruckKills",
            "planeKills", "ufoKills", "jumps", "coinsSpent", "timesPlayed" };
        stats.ValuesArray = new Text[statNames.Length];
        for (int i = 0; i < statNames.Length; i++) stats.ValuesArray[i] = Scenes.Label(statNames[i] + "Value", stats.StatsCanvas.transform);
        stats.buttonSound = buttonSound;
        Scenes.Make<FuelTimer>("FuelTimer", canvas);
        Scenes.Make<RewardVideomanagerMenu>("RewardVideomanagerMenu", canvas);
        RewardedVideo_Admob rewarded = Scenes.Make<RewardedVideo_Admob>("RewardedVideo_Admob", canvas);
        // The rewarded-video message text is a child of the energy refill panel, so it appears
        // only while that panel is shown.
        rewarded.infoText = Scenes.Label("infoText", refillEnergy.transform);
        rewarded.rewardedVideoID = "rewarded-video-unit";

        // Animators and the special cars' preview models: blanks.
        Scenes.Fill(cars);
    }

    /// <summary>
    /// Makes count hidden children named name0 to name(count - 1) under parent and returns them in
    /// that order. For example, count 10 gives durationBar0 to durationBar9.
    /// </summary>
    static GameObject[] Bars(string name, Transform parent, int count)
    {
        GameObject[] bars = new GameObject[count];
        for (int i = 0; i < count; i++) bars[i] = Scenes.Make(name + i, parent, null, false);
        return bars;
    }
}
