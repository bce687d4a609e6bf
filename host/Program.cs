// The start: plays Unity's part on the engine stand-in. It registers the scene builders, loads the
// menus scene, then reads commands from standard input, one a line, and runs a frame after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Drives the game from a text script: Main fixes the invariant culture and calls Start, which
/// resets the engine, registers a builder for each scene name and loads the menus scene. Each input
/// line then goes through Run, which acts on an object named by a Find path and advances one frame.
/// Tap calls a script method by reflection, Set moves a slider, toggle or joystick and then runs
/// the handler Scenes put in OnChange, and show prints the visible panels or one object's state. A
/// failing command is printed and skipped, and Quit runs the engine's quit before writing the prefs
/// file Start remembered.
/// </summary>
public static class Host
{
    /// <summary>
    /// Set by Start and read by Quit, so the prefs are written back to the same file they were
    /// loaded from.
    /// </summary>
    static string prefsPath;
    /// <summary>What a slider, toggle or joystick calls when the player moves it (NGUI's onChange).</summary>
    public static readonly Dictionary<Component, Action> OnChange = new Dictionary<Component, Action>();

    public static void Main(string[] args)
    {
        // Both the default and the current culture are invariant, so numbers in commands parse,
        // and numbers print, with a dot whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Start(args.Length > 0 ? args[0] : "prefs.txt");
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            try
            {
                if (!Run(line)) break;
            }
            catch (Exception e)
            {
                Console.WriteLine("Can't run " + line + ": " + e.Message);
            }
        }
        Quit();
    }

    public static void Start(string prefs)
    {
        Engine.Reset();
        OnChange.Clear();
        prefsPath = prefs;
        PlayerPrefs.Load(prefs);
        Engine.Scenes[GameConstants.menusScene] = Scenes.Menus;
        foreach (string scene in GameConstants.scenes) Engine.Scenes[scene] = Scenes.GamePlay;
        Engine.Scenes["EmptyScene"] = () => { };
        // The load is asynchronous, so frames have to run before the menus exist; two pass before
        // the first command is read.
        Application.LoadLevelAsync(GameConstants.menusScene);
        Engine.Frame();
        Engine.Frame();
    }

    /// <summary>Unity's quit: OnApplicationQuit, then the prefs are written.</summary>
    public static void Quit()
    {
        // Order matters: the engine's quit runs OnApplicationQuit, where UserData saves into
        // PlayerPrefs, and only after that is the file written.
        Engine.Quit();
        PlayerPrefs.Write(prefsPath);
    }

    /// <summary>Runs one command; false when it is quit.</summary>
    public static bool Run(string line)
    {
        string[] word = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        // Blank lines and lines starting with # are comments, so nothing runs and no frame passes.
        if (word.Length == 0 || word[0].StartsWith("#")) return true;
        GameObject target = word.Length > 1 ? Find(word[1]) : null;
        // wait, tilt and push take numbers or key=value pairs as their second word, not an object;
        // any other command naming an unknown object prints a message and passes no frame.
        if (word.Length > 1 && target == null && word[0] != "wait" && word[0] != "tilt" && word[0] != "push")
        {
            Console.WriteLine("No object " + word[1]);
            return true;
        }
        switch (word[0])
        {
            case "quit":
                return false;
            case "tap":
                Tap(target, word[2], word.Skip(3).ToArray());
                break;
            case "set":
                Set(target, word.Skip(2).Select(Number).ToArray());
                break;
            case "center":
                target.transform.parent.GetComponent<UICenterOnChild>().CenterOn(target.transform);
                break;
            case "enter":
                GameObject other = Find(word[2]);
                foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>())
                {
                    if (other.GetComponent<Collider>() != null) Engine.Send(script, "OnTriggerEnter", other.GetComponent<Collider>());
                    if (other.GetComponent<Collider2D>() != null) Engine.Send(script, "OnTriggerEnter2D", other.GetComponent<Collider2D>());
                }
                break;
            case "push":
                OneSignal.Open("", word.Skip(1).Select(kv => kv.Split('=')).ToDictionary(kv => kv[0], kv => (object)kv[1]));
                break;
            case "tilt":
                Input.acceleration = new Vector3(float.Parse(word[1]), float.Parse(word[2]), float.Parse(word[3]));
                break;
            case "wait":
                // The frame count is the seconds divided by the frame time, rounded; the loop
                // stops at 1 because Run's own frame after the switch is the last one. With n = 5
                // the loop runs 4 frames and 5 pass in all; n of 0 or 1 still passes one.
                for (int i = (int)Math.Round(float.Parse(word[1]) / Engine.FrameTime); i > 1; i--) Engine.Frame();
                break;
            case "show":
                Console.Write(target == null ? Screen() : Describe(target));
                break;
            default:
                Console.WriteLine("Unknown command " + word[0]);
                return true;
        }
        Engine.Frame();
        return !Engine.QuitRequested;
    }

    /// <summary>An object by name, or a path a/b/c whose parts are names or child numbers; active
    /// objects first.</summary>
    public static GameObject Find(string path)
    {
        string[] part = path.Split('/');
        IEnumerable<GameObject> all = Engine.Objects().ToList();
        // The first part is matched against every object's name; ordering by !active puts active
        // objects first, so an inactive duplicate is picked only when no active one has that name.
        GameObject go = all.Where(g => g.name == part[0]).OrderBy(g => !g.activeInHierarchy).FirstOrDefault();
        for (int i = 1; i < part.Length && go != null; i++)
        {
            Transform t = go.transform;
            // A numeric part is a child index only while it is below the child count; otherwise it
            // is matched as a child name, so Grid/2 is the third child when there are three, else
            // a child named 2. A part that matches nothing gives null.
            go = int.TryParse(part[i], out int index) && index < t.childCount ? t.GetChild(index).gameObject
                : Enumerable.Range(0, t.childCount).Select(t.GetChild).Select(c => c.gameObject).FirstOrDefault(c => c.name == part[i]);
        }
        return go;
    }

    static void Tap(GameObject target, string method, string[] args)
    {
        bool found = false;
        // Within one script only the first public method with that name and that many parameters
        // is called, but every script on the object that has one is called.
        foreach (Component c in target.GetComponents<MonoBehaviour>())
            foreach (MethodInfo m in c.GetType().GetMethods().Where(m => m.Name == method && m.GetParameters().Length == args.Length).Take(1))
            {
                found = true;
                // An exception thrown by the called method is logged as its inner exception, so
                // the command still counts as run and its frame passes.
                try { m.Invoke(c, m.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray()); }
                catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            }
        // SetActive true or false works on any object whose scripts have no matching method; any
        // other unmatched name prints a message.
        if (!found && method == "SetActive") target.SetActive(bool.Parse(args[0]));
        else if (!found) Console.WriteLine("No " + method + " on " + target.name);
    }

    static object Convert(string arg, Type type)
    {
        if (type == typeof(GameObject)) return Find(arg);
        if (type == typeof(Transform)) return Find(arg).transform;
        if (type.IsEnum) return Enum.Parse(type, arg);
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    static void Set(GameObject target, float[] values)
    {
        UISlider slider = target.GetComponent<UISlider>();
        UIToggle toggle = target.GetComponent<UIToggle>();
        CNAbstractController stick = target.GetComponent<CNAbstractController>();
        if (slider != null) slider.value = values[0];
        if (toggle != null) toggle.value = values[0] != 0;
        if (stick != null) stick.axis = new Vector2(values[0], values.Length > 1 ? values[1] : 0);
        // Handlers run after all values are set, once for each of the three components present
        // that has an OnChange entry.
        foreach (Component c in new Component[] { slider, toggle, stick })
            if (c != null && OnChange.TryGetValue(c, out Action handler)) handler();
    }

    static float Number(string word)
    {
        return word == "on" || word == "true" ? 1 : word == "off" || word == "false" ? 0 : float.Parse(word);
    }

    /// <summary>The active panels, each with its active widgets and markers and what they show; then time,
    /// volume and music.</summary>
    static string Screen()
    {
        string text = "";
        Transform ui = UnityEngine.Object.FindObjectOfType<UICamera>().transform;
        for (int i = 0; i < ui.childCount; i++)
        {
            GameObject panel = ui.GetChild(i).gameObject;
            if (!panel.activeInHierarchy) continue;
            text += "[" + panel.name + "]\n";
            // Under a panel an active object is listed if it is a leaf or shows a widget value, so
            // bare containers are left out; the first object Tree yields, the panel itself, is
            // skipped.
            foreach (GameObject go in Engine.Tree(panel).Skip(1).Where(g => g.activeInHierarchy && (g.transform.childCount == 0 || Widget(g) != "")))
                text += "  " + PathIn(go, panel) + Widget(go) + "\n";
        }
        AudioSource music = SoundManager.Instance.BackgroundSource;
        return text + "time scale " + Time.timeScale + ", volume " + AudioListener.volume + ", music "
            + (music.isPlaying ? music.clip.name + " at " + music.volume : "off") + "\n";
    }

    static string PathIn(GameObject go, GameObject top)
    {
        return go.transform.parent.gameObject == top ? go.name : PathIn(go.transform.parent.gameObject, top) + "/" + go.name;
    }

    static string Widget(GameObject go)
    {
        if (go.GetComponent<UILabel>() != null) return ": \"" + go.GetComponent<UILabel>().text + "\"";
        if (go.GetComponent<UISlider>() != null) return ": " + go.GetComponent<UISlider>().value.ToString("0.##");
        if (go.GetComponent<UIToggle>() != null) return go.GetComponent<UIToggle>().value ? ": on" : ": off";
        // Checks run in order, so a label wins over a slider or toggle on the same object; a
        // sprite counts as green when its green channel is 1 and its red 0, whatever blue and
        // alpha are. Slider values print with up to two decimals, e.g. 0.333 as 0.33.
        if (go.GetComponent<UISprite>() != null && go.GetComponent<UISprite>().color.g == 1 && go.GetComponent<UISprite>().color.r == 0) return ": green";
        return "";
    }

    /// <summary>One object: activation, place, and each component's plain public state.</summary>
    static string Describe(GameObject go)
    {
        string text = go.name + (go.activeInHierarchy ? " (active)" : " (inactive)") + " at " + go.transform.position
            + " turned " + go.transform.eulerAngles + "\n";
        foreach (Component c in go.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            text += "  " + c.GetType().Name + ":";
            Type t = c.GetType();
            // Public fields of any declaring type are kept, but properties only when declared in
            // the component's own assembly and not on Component or Object, which drops the
            // engine's base properties.
            IEnumerable<MemberInfo> members = t.GetFields(BindingFlags.Public | BindingFlags.Instance).Cast<MemberInfo>()
                .Concat(t.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.DeclaringType.Assembly == t.Assembly && p.DeclaringType != typeof(Component) && p.DeclaringType != typeof(UnityEngine.Object)));
            foreach (MemberInfo m in members)
            {
                object value = m is FieldInfo f ? f.GetValue(c) : ((PropertyInfo)m).GetValue(c);
                // Materials print as their color and clips as their name; after that only non-null
                // primitives, strings, enums, vectors and colors print, so references and arrays
                // are left out.
                if (value is Material mat) value = mat.color;
                if (value is AudioClip clip) value = clip.name;
                if (value != null && (value.GetType().IsPrimitive || value is string || value is Enum || value is Vector3 || value is Vector2 || value is Color))
                    text += " " + m.Name + "=" + value;
            }
            text += "\n";
        }
        return text;
    }
}
