// Builds each scene of the game in code, by the build index the scripts load: the objects, tags,
// names, child order, arrays and data that the scripts' fields and look-ups need. Blank objects
// stand for art and sound. Scene data (prices, targets, timings) is set here, not game code.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>A fresh start of the game at the given scene (nothing saved, no ad shown), through its first frame.</summary>
    public static void Boot(int scene)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        AdsManager.Instance.Reset();
        if (scene == 2) RaceScene.NewPlayerFromMenu();
        Engine.SceneBuilder = Build;
        Engine.Load(scene);
        Engine.Frame();
    }

    public static void Build(int index)
    {
        switch (index)
        {
            case 0:
                Fill(Make("LoadScene").AddComponent<LoadScene>());
                break;
            case 1:
                Make("SplashManager").AddComponent<SplashManager>();
                Make("StartAppBackPlugin").AddComponent<StartAppBackPlugin>();
                break;
            case 2:
                RaceScene.Build();
                break;
            case 3:
                MenuScene.Build();
                break;
        }
    }

    /// <summary>A new object in the scene, under parent if one is given.</summary>
    public static GameObject Make(string name, Transform parent = null, string tag = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        if (tag != null) go.tag = tag;
        if (!active) go.SetActive(false);
        return go;
    }

    /// <summary>A new object carrying one component of type T.</summary>
    public static T Make<T>(string name, Transform parent = null, string tag = null) where T : Component
    {
        return Make(name, parent, tag).AddComponent<T>();
    }

    /// <summary>
    /// Fills every unset object or component field of a script (public or serialized, arrays'
    /// empty slots too) with a blank object of that type, kept under a "Blanks" object.
    /// </summary>
    public static T Fill<T>(T script) where T : Component
    {
        GameObject holder = GameObject.Find("Blanks") ?? Make("Blanks");
        foreach (FieldInfo f in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
            if (typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType))
            {
                if ((UnityEngine.Object)f.GetValue(script) == null) f.SetValue(script, Blank(f.FieldType, f.Name, holder.transform));
            }
            else if (f.FieldType.IsArray && typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType.GetElementType()))
            {
                Array a = (Array)f.GetValue(script);
                if (a == null) continue;
                for (int i = 0; i < a.Length; i++)
                    if ((UnityEngine.Object)a.GetValue(i) == null) a.SetValue(Blank(f.FieldType.GetElementType(), f.Name + i, holder.transform), i);
            }
        }
        return script;
    }

    /// <summary>A blank object of the type: a GameObject, a component on a new object, or a plain asset.</summary>
    public static UnityEngine.Object Blank(Type type, string name, Transform parent)
    {
        if (type == typeof(GameObject)) return Make(name, parent);
        if (typeof(Component).IsAssignableFrom(type))
        {
            if (type == typeof(Transform)) return Make(name, parent).transform;
            if (type == typeof(Collider)) type = typeof(BoxCollider);
            if (type == typeof(Renderer)) type = typeof(MeshRenderer);
            return Make(name, parent).AddComponent(type);
        }
        UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type, true);
        asset.name = name;
        return asset;
    }

    /// <summary>A UI text object with its starting text.</summary>
    public static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Make<Text>(name, parent);
        t.text = text;
        return t;
    }
}
