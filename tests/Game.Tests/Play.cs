// Drives the game as the host does: a fresh start at a scene, taps, time and contacts; and fails a
// test on any exception that a script threw inside a message.
using System;
using UnityEngine;
using Xunit;

public sealed class Play : IDisposable
{
    public Play(int scene) { Scenes.Boot(scene); }

    /// <summary>A fresh start at the scene with these saved values (key, int or float, ...) set before it loads.</summary>
    public Play(int scene, params object[] saved)
    {
        Scenes.Boot(-1);
        if (scene == 2) RaceScene.NewPlayerFromMenu();
        for (int i = 0; i < saved.Length; i += 2)
            if (saved[i + 1] is float) PlayerPrefs.SetFloat((string)saved[i], (float)saved[i + 1]);
            else PlayerPrefs.SetInt((string)saved[i], (int)saved[i + 1]);
        Engine.Load(scene);
        Engine.Frame();
    }

    public Play Wait(float seconds) { Engine.Run(seconds); return this; }
    public object Click(string target, string arg = null) { return Commands.Click(target, arg); }
    public Play Touch(string tag) { Commands.Touch(tag); return this; }
    public string Show() { return Commands.Show(); }
    /// <summary>The text of the active object of that name.</summary>
    public static string Text(string name) { return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text; }
    /// <summary>Whether an object of that name is active in the scene.</summary>
    public static bool On(string name) { return GameObject.Find(name) != null; }
    public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    public void Dispose()
    {
        Assert.True(Engine.Errors.Count == 0, "a script threw: " + (Engine.Errors.Count > 0 ? Engine.Errors[0].ToString() : ""));
    }
}
