// Scene 3, the main menu: built in code as the engine would load it from its scene file.
using UnityEngine;

public static class MenuScene
{
    public static void Build()
    {
    }
}
