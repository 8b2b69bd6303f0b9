// The player's commands: each typed line becomes what a finger, the back key or the physics would
// deliver to the game's scripts, and `show` prints the screen as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    /// <summary>Runs one command line; returns what it prints (empty for most).</summary>
    public static string Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return "";
        switch (words[0])
        {
            case "wait":
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return "";
            case "click":
                Click(words[1], words.Length > 2 ? words[2] : null);
                Engine.Frame();
                return "";
            case "swipe":
                Swipe(words[1] == "left" ? -1 : 1);
                return "";
            case "key":
                Input.ReleaseKey(KeyCode.Escape);
                Engine.Frame();
                return "";
            case "touch":
                Touch(words[1], words.Length > 2 ? words[2] : "enter");
                Engine.Frame();
                return "";
            case "show":
                return Show();
            default:
                throw new ArgumentException("unknown command: " + words[0]);
        }
    }

    /// <summary>A tap on a UI button wired to Type.Method: the call on the scene's active component of that type.</summary>
    public static object Click(string target, string arg = null)
    {
        int dot = target.LastIndexOf('.');
        string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
        MonoBehaviour script = Engine.ActiveObjects().SelectMany(go => go.GetComponents<MonoBehaviour>())
            .FirstOrDefault(c => c.GetType().Name == typeName && c.enabled);
        if (script == null) throw new InvalidOperationException("no active " + typeName + " in scene " + Engine.LoadedScene);
        MethodInfo m = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
            .FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == (arg == null ? 0 : 1));
        if (m == null) throw new MissingMethodException(typeName, methodName);
        object[] args = arg == null ? null : new[] { Convert(arg, m.GetParameters()[0].ParameterType) };
        try { return m.Invoke(script, args); }
        catch (TargetInvocationException e) { Engine.Report(e.InnerException); return null; }
    }

    static object Convert(string arg, Type type)
    {
        if (type == typeof(bool)) return bool.Parse(arg);
        if (type == typeof(int)) return int.Parse(arg, CultureInfo.InvariantCulture);
        if (type == typeof(float)) return float.Parse(arg, CultureInfo.InvariantCulture);
        if (type == typeof(string)) return arg;
        GameObject go = GameObject.Find(arg);
        if (type == typeof(GameObject)) return go;
        return go == null ? null : go.GetComponent(type);
    }

    /// <summary>A swipe: a press, a move mostly sideways, a release, one frame each.</summary>
    public static void Swipe(int direction)
    {
        Vector3 start = new Vector3(Screen.width / 2f, Screen.height / 2f, 0f);
        Input.SetMouse(true, start);
        Engine.Frame();
        Input.SetMouse(true, start + new Vector3(direction * 200f, 10f, 0f));
        Engine.Frame();
        Input.SetMouse(false, start + new Vector3(direction * 300f, 10f, 0f));
        Engine.Frame();
    }

    /// <summary>
    /// The player's car meets the nearest active object with that tag (nearest to the child tagged
    /// Child, which carries the car sideways), delivered both ways; phase "enter" (a touch), "stay"
    /// or "exit" (the car has passed through a trigger).
    /// </summary>
    public static void Touch(string tag, string phase = "enter")
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player == null) throw new InvalidOperationException("no player car in scene " + Engine.LoadedScene);
        Collider childCollider = ChildCollider(player);
        Vector3 at = childCollider != null ? childCollider.transform.position : player.transform.position;
        GameObject other = GameObject.FindGameObjectsWithTag(tag)
            .Where(go => go.GetComponent<Collider>() != null && go.GetComponent<Collider>().enabled)
            .OrderBy(go => Vector3.Distance(go.transform.position, at)).FirstOrDefault();
        if (other == null) throw new InvalidOperationException("no active " + tag + " with a collider");
        Engine.Contact(PlayerCollider(player, other), other.GetComponent<Collider>(),
            char.ToUpperInvariant(phase[0]) + phase.Substring(1).ToLowerInvariant());
    }

    /// <summary>
    /// Which of the car's colliders meets the object: the body for solid objects, the child tagged
    /// Child (the pickup, near-miss and edge triggers) for triggers, and for all when the car has
    /// no collider of its own (the race's car: its Child is its body).
    /// </summary>
    static Collider PlayerCollider(GameObject player, GameObject other)
    {
        Collider body = player.GetComponent<Collider>();
        if (!other.GetComponent<Collider>().isTrigger && body != null) return body;
        return ChildCollider(player) ?? body;
    }

    static Collider ChildCollider(GameObject player)
    {
        foreach (Transform child in player.transform)
            if (child.tag == "Child" && child.GetComponent<Collider>() != null) return child.GetComponent<Collider>();
        return null;
    }

    /// <summary>The screen as text: scene, texts, the scripts' active panels and buttons, ads, the car.</summary>
    public static string Show()
    {
        StringBuilder s = new StringBuilder();
        s.AppendLine("scene " + Engine.LoadedScene);
        List<GameObject> active = Engine.ActiveObjects().ToList();
        foreach (GameObject go in active)
            foreach (Text t in go.GetComponents<Text>())
                if (t.enabled) s.AppendLine("  text " + go.name + ": " + t.text);
        HashSet<string> shown = new HashSet<string>();
        foreach (GameObject go in active)
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
                foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    string n = f.Name.ToLowerInvariant();
                    if (f.FieldType != typeof(GameObject) || !(n.Contains("panel") || n.Contains("canvas") || n.Contains("button") || n.Contains("btn") || n.Contains("panal")
                        || n.Contains("notenough") || n.Contains("fail"))) continue;
                    GameObject g = (GameObject)f.GetValue(mb);
                    string entry = "  on " + mb.GetType().Name + "." + f.Name;
                    if (g != null && g.activeInHierarchy && shown.Add(entry)) s.AppendLine(entry);
                }
        AdsManager ads = AdsManager.Instance;
        s.AppendLine("  banner " + (ads.bannerShown ? ads.bannerPosition : "hidden") + ", native " + (ads.nativeShown ? "shown" : "hidden")
            + ", interstitials " + ads.interstitialsShown + ", fail ads " + ads.failAdsShown);
        if (Application.lastURL != null) s.AppendLine("  url " + Application.lastURL);
        // The race's car: its child 0 carries it across the lanes (its tags change at game over).
        GameObject player = GameObject.FindGameObjectWithTag("Player") ?? (CarControlNew.Instance != null ? CarControlNew.Instance.gameObject : null);
        if (player != null)
        {
            Transform car = player.transform.childCount > 0 ? player.transform.GetChild(0) : player.transform;
            s.AppendLine(string.Format(CultureInfo.InvariantCulture, "  car x {0:F1}, z {1:F1}, speed {2:F1}",
                car.position.x, car.position.z, CarControlNew.carSpeed));
        }
        return s.ToString();
    }
}
