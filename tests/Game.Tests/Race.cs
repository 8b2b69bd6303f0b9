// Opens the race as the tests need it.
using UnityEngine;

static class Race
{
    /// <summary>A new player's race (with these saved values), started on the touch controls after the booster shop.</summary>
    public static Play Start(params object[] saved)
    {
        Play play = new Play(2, saved);
        play.Click("StartingManager.TouchButtons");
        play.Wait(0.1f);
        return play;
    }

    /// <summary>The player's car.</summary>
    public static GameObject Car { get { return GameObject.FindGameObjectWithTag("Player"); } }
}
