// Scene 2, the race: built in code as the engine would load it from its scene file, with the
// prefabs that the race spawns.
using UnityEngine;

public static class RaceScene
{
    public static void Build()
    {
    }
}
