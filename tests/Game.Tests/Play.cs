// Drives the game as the host does: a fresh start at a scene, taps, time and contacts; and fails a
// test on any exception that a script threw inside a message.
using System;
using UnityEngine;
using Xunit;

public sealed class Play : IDisposable
{
    public Play(int scene) { Scenes.Boot(scene); }

    public Play Wait(float seconds) { Engine.Run(seconds); return this; }
    public object Click(string target, string arg = null) { return Commands.Click(target, arg); }
    public Play Touch(string tag) { Commands.Touch(tag); return this; }
    public string Show() { return Commands.Show(); }
    public static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

    public void Dispose()
    {
        Assert.True(Engine.Errors.Count == 0, "a script threw: " + (Engine.Errors.Count > 0 ? Engine.Errors[0].ToString() : ""));
    }
}
