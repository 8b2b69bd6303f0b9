// The prefabs that the race spawns, built in code as the engine would load them from its asset
// files and kept out of the scene (Engine.MakePrefab): traffic cars with their back, side and
// near-miss triggers, the special-car swaps, coins and pickups, effects, the plane's bullets and the
// road segments of the four environments. Blank objects stand for art and sound.
using UnityEngine;

public class RacePrefabs
{
    /// <summary>The lanes' x, left to right, as the scripts snap to them.</summary>
    public static readonly float[] Lanes = { -11f, -5.8f, 0f, 5.8f, 11f };
    /// <summary>Segments are laid 1196 apart; a piece runs from -598 to +598 around its root.</summary>
    public const float SegmentLength = 1196f;

    public readonly GameObject[] traffic = new GameObject[21];
    /// <summary>The special-car swaps in the order of ActivatePlayerCar.SpecialCars: BigFoot, Tank, FireTruck, Plane, UFO.</summary>
    public readonly GameObject[] swaps = new GameObject[5];
    /// <summary>InstantiateTrafficCars.boosters: 0..4 come on a timer, 6 and 7 from BoostersFunction (5 is never drawn).</summary>
    public readonly GameObject[] boosters = new GameObject[8];
    public GameObject bolt, magnet, shield;
    /// <summary>Triggerrr's pickup effects: coin, turbo, magnet, shield, big coin.</summary>
    public readonly GameObject[] pickupEffects = new GameObject[5];
    public GameObject smoke, explosion, splash, landing, airCoin, bullet, bullet22;
    public readonly GameObject[] beach = new GameObject[4], city = new GameObject[4], highway = new GameObject[4], desert = new GameObject[4];

    public RacePrefabs()
    {
        for (int i = 0; i < pickupEffects.Length; i++)
            pickupEffects[i] = Prefab(Effect(new[] { "CoinEffect", "TurboEffect", "MagnetEffect", "ShieldEffect", "BigCoinEffect" }[i]));
        explosion = Prefab(Effect("Explosion"));
        splash = Prefab(Effect("WaterSplash"));
        landing = Prefab(Effect("LandingDust"));
        GameObject s = Scenes.Make("Smoke");
        s.AddComponent<ParticleSystem>();
        s.AddComponent<Rigidbody>();
        s.AddComponent<smoky_explosion>().delay = 0.1f;
        smoke = Prefab(s);
        GameObject a = Effect("AirCoin");
        a.AddComponent<Animator>();
        a.AddComponent<OnAirCoin>();
        airCoin = Prefab(a);
        bullet = Prefab(Bullet("PlaneBullet").AddComponent<PlaneCarDestroying>().gameObject);
        bullet.GetComponent<PlaneCarDestroying>().InstantiatePoint = new[] { explosion, smoke };
        bullet22 = Prefab(Bullet("PlaneBullet22").AddComponent<PlaneCarDestroying22>().gameObject);
        bullet22.GetComponent<PlaneCarDestroying22>().InstantiatePoint = new[] { explosion, smoke };

        // What can come after the game is over (the bolt on its repeating timer, the magnet and the
        // shield on a pending Invoke) carries no script that looks for the Player tag at Start: at
        // game over the car is tagged DummyPlayer.
        bolt = Prefab(Pickup("Bolt", "Turbo", null));
        magnet = Prefab(Pickup("Magnet", "Magnet", null).AddComponent<MoveForwardBoosters>().gameObject);
        shield = Prefab(Pickup("Shield", "Shield", null).AddComponent<MoveForwardBoosters>().gameObject);
        boosters[0] = Prefab(CoinRow("CoinsLine", null, 0f, 5, null, typeof(MovemnetTowardPlayersss)));
        boosters[1] = Prefab(CoinRow("CoinsLong", null, 0f, 8, null, typeof(MovemnetTowardPlayersss)));
        boosters[2] = Prefab(CoinRow("CoinsAndBigCoin", null, 0f, 4, "BigCoins", typeof(MoveWhenSpecialCarActivated)));
        boosters[3] = Prefab(CoinRow("CoinsAndTurbo", null, 0f, 5, "Turbo", typeof(MoveWhenSpecialCarActivated)));
        boosters[4] = Prefab(CoinRow("CoinsAndShield", null, 0f, 5, "Shield", typeof(MoveWhenSpecialCarActivated22)));
        boosters[5] = magnet;
        boosters[6] = magnet;
        boosters[7] = shield;

        string[] names = { "Sedan", "Hatchback", "Taxi", "Van", "Jeep", "Bus", "Truck", "truck_turbo" };
        GameObject[] kinds = new GameObject[names.Length];
        for (int i = 0; i < names.Length; i++)
            kinds[i] = Prefab(Traffic(names[i], i >= 6, i == 7, null));
        for (int i = 0; i < traffic.Length; i++) traffic[i] = kinds[i % kinds.Length];
        string[] swapNames = { "Player_bigfoot", "Player_tank", "Player_firetruck", "Player_Plane", "Player_UFO" };
        string[] swapTags = { "BigFootSwap", "TankSwap", "FireTruckSwap", "PlaneSwap", "UFOSwap" };
        for (int i = 0; i < swaps.Length; i++)
        {
            GameObject swap = Traffic(swapNames[i], false, false, swapTags[i]);
            swap.AddComponent<SpecialCarMovement>();
            swaps[i] = Prefab(swap);
        }

        for (int i = 0; i < 4; i++)
        {
            beach[i] = Prefab(Segment("BeachRoad" + i, 1, i, false));
            city[i] = Prefab(Segment("CityRoad" + i, 2, i, false));
            highway[i] = Prefab(Segment("HighwayRoad" + i, 3, i, false));
            desert[i] = Prefab(Segment("DesertRoad" + i, 4, i, false));
        }
    }

    static GameObject Prefab(GameObject go) { return Engine.MakePrefab(go); }

    static GameObject Effect(string name)
    {
        GameObject go = Scenes.Make(name);
        go.AddComponent<ParticleSystem>();
        go.AddComponent<FastDestroy>();
        return go;
    }

    static GameObject Bullet(string name)
    {
        GameObject go = Scenes.Make(name, null, "SpecialCars");
        go.AddComponent<BoxCollider>().isTrigger = true;
        go.AddComponent<FastDestroy>();
        return go;
    }

    /// <summary>A pickup: a trigger with the tag the player's Triggerrr reads.</summary>
    static GameObject Pickup(string name, string tag, Transform parent)
    {
        GameObject go = Scenes.Make(name, parent, tag);
        go.AddComponent<BoxCollider>().isTrigger = true;
        return go;
    }

    /// <summary>
    /// A row of pickups along z, the row a container that goes when its last one is taken: coins,
    /// the last one tagged last (BigCoins, Turbo, Shield) if given, each with the mover given (road
    /// coins come to the magnet or a special car, spawned ones as their mover says).
    /// </summary>
    public static GameObject CoinRow(string name, Transform parent, float x, int coins, string last, System.Type mover)
    {
        GameObject row = Scenes.Make(name, parent);
        row.transform.localPosition = new Vector3(x, 0f, 0f);
        row.AddComponent<CoinDestroyWhenEmpty>();
        for (int i = 0; i < coins; i++)
        {
            string tag = last != null && i == coins - 1 ? last : "Coins";
            GameObject coin = Pickup(tag == "Coins" ? "Coin" : tag == "BigCoins" ? "BigCoin" : tag, tag, row.transform);
            coin.transform.localPosition = new Vector3(0f, 1f, i * 8f);
            coin.AddComponent(mover);
        }
        return row;
    }

    /// <summary>
    /// A traffic car. Root (tag TrafficCars, solid box, body): child 0 the model with its Animator,
    /// carrying the back trigger (tag BacCollider), the side triggers, the near-miss trigger, lights,
    /// blinkers and the ray point; children 1, 2, 3 the effects the crash scripts play. A truck adds
    /// its side boxes at 4, 5, 6; truck_turbo a TruckTurbo ramp and a side trigger on the root; a
    /// special-car swap its pickup (tagged as the swap) at 4.
    /// </summary>
    public GameObject Traffic(string name, bool truck, bool turbo, string swapTag)
    {
        GameObject root = Scenes.Make(name, null, "TrafficCars");
        Rigidbody rb = root.AddComponent<Rigidbody>();
        BoxCollider box = root.AddComponent<BoxCollider>();
        box.size = new Vector3(2.5f, 2f, truck ? 9f : 5f);
        TrafficCarMovement move = root.AddComponent<TrafficCarMovement>();
        GameObject model = Scenes.Make("Model", root.transform);
        model.AddComponent<Animator>();

        GameObject back = Pickup("BackCollider", "BacCollider", model.transform);
        back.transform.localPosition = new Vector3(0f, 0f, -3f);
        back.AddComponent<Rigidbody>().isKinematic = true;
        BackColliderTraffic backScript = back.AddComponent<BackColliderTraffic>();
        backScript.roots = root;
        backScript.InstantiatedEffects = smoke;
        GameObject left = Pickup("LeftCollider", "LeftCollider", model.transform);
        left.transform.localPosition = new Vector3(-1.5f, 0f, 0f);
        left.AddComponent<LeftColliderTraffic>().roots = root;
        GameObject right = Pickup("RightCollider", "RightCollider", model.transform);
        right.transform.localPosition = new Vector3(1.5f, 0f, 0f);
        right.AddComponent<RightColliderTraffic>().roots = root;
        Pickup("NearMiss", "NearMiss", model.transform).AddComponent<NearMiss>();
        move.headLight = Scenes.Make("HeadLight", model.transform);
        move.backLight = Scenes.Make("BackLight", model.transform);
        move.signals = new[] { Scenes.Make("SignalRight", model.transform), Scenes.Make("SignalLeft", model.transform) };
        move.RaycastShooter = Scenes.Make("RaycastShooter", model.transform);
        move.moveObjects = new GameObject[5];
        move.rb = rb;
        move.boxCol = box;

        foreach (string effect in new[] { "PlaneHitEffect", "HitEffect", "CrashEffect" })
            Scenes.Make(effect, root.transform).AddComponent<ParticleSystem>();
        if (truck)
        {
            Scenes.Make("SideBoxLeft", root.transform).AddComponent<BoxCollider>();
            Scenes.Make("SideBoxRight", root.transform).AddComponent<BoxCollider>();
            GameObject top = Scenes.Make("TopBox", root.transform);
            top.AddComponent<BoxCollider>();
            top.AddComponent<TruckSideCollision>().colliders = new BoxCollider[3];
        }
        if (turbo)
        {
            Scenes.Make("Ramp", root.transform, "TruckTurbo").AddComponent<BoxCollider>();
            Pickup("SideTrigger", "RightCollider", root.transform).AddComponent<RightColliderTraffic22>();
        }
        if (swapTag != null)
            Scenes.Make(swapTag, root.transform, swapTag).AddComponent<BoxCollider>();
        return root;
    }

    /// <summary>
    /// A road piece of an environment (1 beach, 2 city, 3 highway, 4 desert), the start piece too:
    /// the road (tag Ground), the EnvironmentCollider at its middle that spawns the next piece, the
    /// trigger at its end that removes it (tag EnvironmentEnd, DestroyEnvironment), rows of coins,
    /// and what the environment has: a tunnel in the city, a jump ramp on the highway.
    /// </summary>
    public static GameObject Segment(string name, int environment, int variant, bool start)
    {
        GameObject root = Scenes.Make(name);
        GameObject road = Scenes.Make("Road", root.transform, "Ground");
        road.transform.localPosition = new Vector3(0f, -0.5f, 0f);
        road.AddComponent<BoxCollider>().size = new Vector3(30f, 1f, SegmentLength);
        Pickup("EnvironmentCollider", "EnvironmentCollider", root.transform);
        GameObject end = Pickup("EnvironmentEnd", "EnvironmentEnd", root.transform);
        end.transform.localPosition = new Vector3(0f, 0f, SegmentLength / 2f);
        end.AddComponent<DestroyEnvironment>();
        float[] rows = start ? new[] { 60f, 180f, 320f, 480f } : new[] { -450f, -150f, 150f, 450f };
        for (int i = 0; i < rows.Length; i++)
        {
            GameObject row = CoinRow("CoinRow", root.transform, Lanes[(variant + i * 2) % 5], 5, i == rows.Length - 1 ? "BigCoins" : null, typeof(MovemnetTowardPlayer));
            row.transform.localPosition += new Vector3(0f, 0f, rows[i]);
        }
        if (environment == 2)
        {
            Pickup("TunnelEnter", "TunnelEnter", root.transform).transform.localPosition = new Vector3(0f, 0f, -300f);
            Pickup("TunnelExit", "TunnelExit", root.transform).transform.localPosition = new Vector3(0f, 0f, 300f);
        }
        if (environment == 3)
        {
            GameObject ramp = Scenes.Make("JumpRamp", root.transform, "jump");
            ramp.transform.localPosition = new Vector3(Lanes[variant % 5], 0f, 300f);
            ramp.AddComponent<BoxCollider>();
            Pickup("NormalPosition", "NormalPosition", root.transform).transform.localPosition = new Vector3(0f, 0f, 360f);
        }
        return root;
    }
}
