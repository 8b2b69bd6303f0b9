// Opens the race as the tests need it.
using UnityEngine;

static class Race
{
    /// <summary>A new player's race (with these saved values), started on the touch controls after the booster shop.</summary>
    public static Play Start(params object[] saved) { return Begin(new Play(2, saved)); }

    /// <summary>A new player's race in the environment the menu chose (1 Beach, 2 City, 3 HighWay, 4 Desert), started as Start does.</summary>
    public static Play StartIn(int environment)
    {
        Play play = new Play(-1);
        RaceScene.NewPlayerFromMenu();
        EnvironmentSelection.environmentNumber = environment;
        Engine.Load(2);
        Engine.Frame();
        return Begin(play);
    }

    static Play Begin(Play play)
    {
        play.Click("StartingManager.TouchButtons");
        play.Wait(0.1f);
        return play;
    }

    /// <summary>The player's car.</summary>
    public static GameObject Car { get { return GameObject.FindGameObjectWithTag("Player"); } }
}
