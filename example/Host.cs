/*
 * Turns text commands into engine input. Register sets up scenes 0 and 1 and the assets. Run
 * splits each line into words, dispatches on the first, and drives the engine: it sets the mouse,
 * presses keys or buttons, steps frames or reports contacts. Commands name objects through Find,
 * which matches a trailing slash path against Engine.Objects. Show and Ui print state as text,
 * with numbers in two-decimal invariant form.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The host's commands (design.md section 4): what a player does, and what the physics
/// engine would report, typed one a line.</summary>
public static class Host
{
    /// <summary>Registers both scenes and the assets that Resources.Load serves.</summary>
    public static void Register()
    {
        // Program passes these scene numbers to Engine.LoadScene, with 0 as its default. The
        // assets are registered before any scene loads, which matters because RunnerScene calls
        // Resources.Load while it builds.
        Engine.AddScene(0, RunnerScene.Make);
        Engine.AddScene(1, BallScene.Make);
        GameAssets.Register();
    }

    /// <summary>Runs one command line; false once the host should stop.</summary>
    public static bool Run(string line)
    {
        List<string> words = Split(line);
        // A blank line, or one of spaces only, gives no words and is skipped without stopping the
        // loop.
        if (words.Count == 0) return true;
        string command = words[0];
        try
        {
            switch (command)
            {
                case "quit": return false;
                // The seconds are parsed in invariant culture, so "wait 1.5" takes a dot whatever
                // the machine's locale.
                case "wait": Engine.Run(Number(words[1])); break;
                // The button is held down for exactly one Step and then lifted at the same point,
                // so scripts see one press and release rather than a drag.
                case "click":
                    Engine.SetMouse(Point(words), true);
                    Engine.Step();
                    Engine.SetMouse(Point(words), false);
                    break;
                case "hold": Engine.SetMouse(Point(words), true); break;
                // move keeps the left button's current state, so it drags after hold and otherwise
                // only moves the pointer.
                case "move": Engine.SetMouse(Point(words), Input.GetMouseButton(0)); break;
                // release ignores any coordinates and lifts the button where the pointer already
                // is.
                case "release": Engine.SetMouse(Input.mousePosition, false); break;
                case "press":
                    // The pointer goes down on the object's screen point before MouseDown is sent.
                    // No Step follows, so frames only advance with a later command.
                    if (Find(words[1]) is GameObject pressed)
                    {
                        Engine.SetMouse(Engine.ScreenPoint(pressed), true);
                        Engine.MouseDown(pressed);
                    }
                    break;
                case "key":
                    // Key names follow the KeyCode enum, such as Escape or Space. An unknown name
                    // prints a line and steps no frame.
                    if (!Enum.TryParse(words[1], out KeyCode key)) { Console.WriteLine("unknown key " + words[1]); break; }
                    Engine.PressKey(key);
                    Engine.Step();
                    break;
                case "button":
                    Engine.PressButton(words[1]);
                    Engine.Step();
                    break;
                case "touch": Touch(int.Parse(words[1])); break;
                case "call": Call(words); break;
                case "hit":
                case "enter":
                    // Both names must resolve. hit reports a collision of a with b, enter reports
                    // a trigger, and neither steps a frame.
                    if (Find(words[1]) is GameObject a && Find(words[2]) is GameObject b)
                    {
                        if (command == "hit") Engine.Collide(a, b); else Engine.Trigger(a, b);
                    }
                    break;
                case "show": if (Find(words[1]) is GameObject shown) Console.Write(Show(shown)); break;
                case "ui": Console.Write(Ui()); break;
                case "prefs":
                    foreach (var kv in Engine.Prefs) Console.WriteLine(kv.Key + " = " + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
                    break;
                default: Console.WriteLine("unknown command " + command); break;
            }
        }
        catch (Exception e) when (e is ArgumentOutOfRangeException || e is FormatException)
        {
            Console.WriteLine("usage: see README.md, section The host's commands");
        }
        return true;
    }

    /// <summary>The first object, in creation order, whose name (or path of names ending in it) is
    /// name, active or not; else null, with a line saying so.</summary>
    public static GameObject Find(string name)
    {
        // Matching starts at the last segment and walks up through the parents, so a path need not
        // reach the root. "Score/Score Points" and "GUI Settings/Score/Score Points" both find the
        // runner's score text; "Score Points" alone finds the first object with that name.
        string[] path = name.Split('/');
        foreach (GameObject go in Engine.Objects)
        {
            Transform t = go.transform;
            int i = path.Length - 1;
            // i drops below zero only when every segment has matched an ancestor in turn. If a
            // mismatch or the root comes first, i stays at zero or above.
            while (i >= 0 && t != null && t.name == path[i]) { t = t.parent; i--; }
            if (i < 0) return go;
        }
        Console.WriteLine("no object named " + name);
        return null;
    }

    static void Touch(int zone)
    {
        TouchController controller = UnityEngine.Object.FindObjectOfType<TouchController>();
        // The index must lie within touchZones. The runner's controller has six zones, so it
        // accepts 0 to 5.
        if (controller == null || zone < 0 || zone >= controller.touchZones.Length)
        {
            Console.WriteLine("no active touch controller with a zone " + zone);
            return;
        }
        // Press and Release each get a Step of their own, so one command shows the zone going down
        // and then coming up.
        controller.GetZone(zone).Press();
        Engine.Step();
        controller.GetZone(zone).Release();
        Engine.Step();
    }

    /// <summary>What a UI button's click does: calls a public method of the object's component.</summary>
    static void Call(List<string> words)
    {
        if (!(Find(words[1]) is GameObject go)) return;
        // A fourth word means a method with one parameter, otherwise one with none. Methods with
        // any other parameter count are skipped.
        int count = words.Count > 3 ? 1 : 0;
        // Components are tried in order, and only the first with a matching public instance method
        // is called.
        foreach (Component c in go.GetComponents<Component>())
        {
            MethodInfo m = c.GetType().GetMethod(words[2], BindingFlags.Instance | BindingFlags.Public);
            if (m == null || m.GetParameters().Length != count) continue;
            // The argument is parsed as an int when the parameter is an int, and otherwise passed
            // as the raw string.
            object[] args = count == 0 ? null : new[] { m.GetParameters()[0].ParameterType == typeof(int) ? int.Parse(words[3]) : (object)words[3] };
            Engine.Call(c, m, args);
            return;
        }
        Console.WriteLine("no method " + words[2] + " on " + words[1]);
    }

    /// <summary>
    /// Builds the path by recursion from the root down. Score Points under Score under GUI Settings
    /// gives "GUI Settings/Score/Score Points", a form that Find accepts.
    /// </summary>
    public static string Path(GameObject go) => go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;

    static string Show(GameObject go)
    {
        var s = new StringBuilder();
        // Both flags are printed because an object that is switched on can still be hidden by an
        // inactive parent.
        s.AppendLine(Path(go) + ": " + (go.activeSelf ? "on" : "off") + (go.activeInHierarchy ? "" : " (inactive in the hierarchy)") + ", tag " + go.tag + ", at " + go.transform.position + ", rotation " + go.transform.eulerAngles);
        if (go.GetComponent<Text>() is Text text) s.AppendLine("  text \"" + text.text + "\"");
        if (go.GetComponent<Image>() is Image image) s.AppendLine("  fill " + Fill(image) + ", colour " + image.color);
        if (go.GetComponent<Button>() is Button button) s.AppendLine(button.interactable ? "  interactable" : "  not interactable");
        if (go.GetComponent<Rigidbody>() is Rigidbody body) s.AppendLine("  velocity " + body.velocity);
        if (go.GetComponent<Rigidbody2D>() is Rigidbody2D body2D) s.AppendLine("  velocity " + body2D.velocity);
        if (go.GetComponent<Renderer>() is Renderer renderer)
        {
            Material m = renderer.material;
            s.AppendLine("  material \"" + m.name + "\", texture " + Named(m.mainTexture) + ", offset " + m.mainTextureOffset
                + ", colour " + (renderer is SpriteRenderer sprite ? sprite.color : m.color));
        }
        if (go.GetComponent<AudioSource>() is AudioSource audio)
        {
            s.AppendLine("  clip " + Named(audio.clip) + (audio.loop ? ", loop" : ", once") + ", pitch " + Decimal(audio.pitch) + ", volume " + Decimal(audio.volume));
            s.AppendLine("  played: " + string.Join(", ", audio.played.Select(c => c.name)));
        }
        if (go.GetComponent<Animator>() is Animator animator) s.AppendLine("  triggers: " + string.Join(", ", animator.triggers));
        if (go.GetComponent<CameraFilterPack_Blur_Bloom>() is CameraFilterPack_Blur_Bloom bloom) s.AppendLine("  bloom Amount " + Decimal(bloom.Amount) + ", Glow " + Decimal(bloom.Glow));
        // Skip(1) drops the first component, the Transform that every object carries.
        s.AppendLine("  components: " + string.Join(", ", go.GetComponents<Component>().Skip(1).Select(c => c.GetType().Name + Enabled(c))));
        var children = Enumerable.Range(0, go.transform.childCount).Select(i => go.transform.GetChild(i).gameObject);
        s.AppendLine("  children: " + string.Join(", ", children.Select(c => c.name + (c.activeSelf ? " (on)" : " (off)"))));
        return s.ToString();
    }

    /// <summary>
    /// Collider, Collider2D and Renderer keep their own enabled flag rather than deriving from
    /// Behaviour, so each needs its own arm. Any other component gets no suffix.
    /// </summary>
    static string Enabled(Component c) => c switch
    {
        Behaviour b => b.enabled ? " (on)" : " (off)",
        Collider col => col.enabled ? " (on)" : " (off)",
        Collider2D col => col.enabled ? " (on)" : " (off)",
        Renderer r => r.enabled ? " (on)" : " (off)",
        _ => "",
    };

    static string Fill(Image image) => Decimal(image.fillAmount);
    /// <summary>
    /// Prints two decimals in invariant culture, so 0.5 shows as 0.50 on any locale.
    /// </summary>
    static string Decimal(float value) => value.ToString("0.00", CultureInfo.InvariantCulture);
    static string Named(UnityEngine.Object asset) => asset == null ? "none" : "\"" + asset.name + "\"";

    static string Ui()
    {
        var s = new StringBuilder();
        s.AppendLine("time scale " + Decimal(Time.timeScale) + ", listener volume " + Decimal(AudioListener.volume));
        // Only objects active in the hierarchy are listed, so text under an inactive panel such as
        // the retry panel is left out.
        foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy))
        {
            if (go.GetComponent<Text>() is Text text) s.AppendLine(Path(go) + ": \"" + text.text + "\"");
            if (go.GetComponent<Image>() is Image image) s.AppendLine(Path(go) + ": fill " + Fill(image));
        }
        return s.ToString();
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
    static Vector3 Point(List<string> words) => new Vector3(Number(words[1]), Number(words[2]), 0);

    /// <summary>
    /// Quotes group words that contain spaces and are dropped, and runs of spaces collapse. `call
    /// "Lvl 1" Click` gives call, Lvl 1 and Click. A pair of quotes with nothing inside still
    /// yields an empty word, because the quote sets any.
    /// </summary>
    static List<string> Split(string line)
    {
        var words = new List<string>();
        var word = new StringBuilder();
        bool quoted = false, any = false;
        foreach (char ch in line.Trim())
        {
            if (ch == '"') { quoted = !quoted; any = true; }
            else if (ch == ' ' && !quoted)
            {
                if (any) words.Add(word.ToString());
                word.Clear();
                any = false;
            }
            else { word.Append(ch); any = true; }
        }
        if (any) words.Add(word.ToString());
        return words;
    }
}
