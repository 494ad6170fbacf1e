// The host plays the part of the Unity player: it loads the scene named by its first argument
// (mainmenu when there is none), then reads commands, one a line, until the input ends or the game
// quits. The commands are in README.md.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public static class Host
{
    /// <summary>
    /// Commands are read until Engine.quit is set or standard input ends, and the quit check comes
    /// before each read. As a result, no line is run once a command has made the game quit.
    /// </summary>
    static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "mainmenu");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Console.Write(Run(line));
    }

    // A fresh start of the player with SCENE loaded and its first frame run.
    public static void Start(string scene)
    {
        Engine.Reset();
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadSceneNow(scene);
        Engine.Frame();
    }

    static void Frames(float seconds)
    {
        // The frame count is seconds / Engine.Adim, rounded to nearest. With a step of 0.02, wait
        // 1 runs 50 frames. A wait of zero, a negative wait or one under half a step runs none.
        // The loop stops early once a frame sets Engine.quit.
        for (int i = 0; i < Math.Round(seconds / Engine.Adim) && !Engine.quit; i++) Engine.Frame();
    }

    // NAME, or NAME#N for the N-th active object of that name in creation order; the scene's own
    // objects come before those kept from an earlier scene, as a scene's buttons point at them.
    internal static GameObject Find(string spec, bool inactiveToo = false)
    {
        string[] p = spec.Split('#');
        // Without # the first match is meant. "Box#2" gives n 2. Text after # that is not a number
        // makes int.Parse throw.
        int n = p.Length > 1 ? int.Parse(p[1]) : 1;
        // OrderBy is stable, so sorting on the root's persistent flag (false first) puts the
        // scene's own objects ahead of kept ones. Within each group, the Engine.objects order is
        // kept.
        var named = Engine.objects.Where(o => o.name == p[0] && o.InScene).OrderBy(o => o.transform.root.gameObject.persistent);
        // The index counts active objects only. If none matches, the fallback applies only to
        // inactiveToo with a plain NAME, and it returns the first in-scene match whether active or
        // not. NAME#N never falls back.
        return named.Where(o => o.activeInHierarchy).Skip(n - 1).FirstOrDefault()
            ?? (inactiveToo && p.Length == 1 ? named.FirstOrDefault() : null);
    }

    // Runs one command and returns what it prints.
    public static string Run(string line)
    {
        // Runs of spaces collapse, so "load   game" loads game. rest is the words after the
        // command, joined with single spaces.
        string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return string.Empty;
        string rest = string.Join(" ", w.Skip(1));
        GameObject go;
        switch (w[0])
        {
            case "load":
                Engine.LoadSceneNow(rest);
                Engine.Frame();
                return string.Empty;
            case "wait":
                Frames(float.Parse(rest, CultureInfo.InvariantCulture));
                return string.Empty;
            case "axis":
                // axis and slide set a value without running a frame, so scripts only see it
                // during a later command's frames.
                CrossPlatformInputManager.SetAxis(w[1], float.Parse(w[2], CultureInfo.InvariantCulture));
                return string.Empty;
            case "press":
                CrossPlatformInputManager.SetButtonDown(rest);
                Engine.Frame();
                return string.Empty;
            case "gui":
                Engine.guiClick = rest;
                Engine.Frame();
                return string.Empty;
            case "screen":
                return Screen();
            case "click":
                // With fewer than three words, the break leads to the unknown-command reply.
                if (w.Length < 3) break;
                if ((go = Find(w[1])) == null) return "no active object " + w[1] + "\n";
                // Words after the method name form one argument. Without them, the method must
                // take no parameters.
                if (!Click(go, w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null)) return "no method " + w[2] + " on " + w[1] + "\n";
                Engine.Frame();
                return string.Empty;
            case "slide":
                if (w.Length < 3) break;
                if ((go = Find(w[1], true)) == null || go.GetComponent<Slider>() == null) return "no slider " + w[1] + "\n";
                go.GetComponent<Slider>().value = float.Parse(w[2], CultureInfo.InvariantCulture);
                return string.Empty;
            case "show":
                if ((go = Find(rest, true)) == null) return "no object " + rest + "\n";
                return Show(go);
        }
        return "unknown command: " + line + "\n";
    }

    // What a UI button does: calls the method, with its argument, on the object's scripts.
    static bool Click(GameObject go, string method, string arg)
    {
        // Scripts are tried in component order. Only the first one whose method has the right
        // parameter count is called: none without an argument, one with it. The text is converted
        // to that parameter's type with the invariant culture, so "0.5" gives 0.5 for a float on
        // any locale. Text that won't convert throws before any call.
        foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>())
        {
            MethodInfo m = Engine.Metod(b.GetType(), method);
            if (m == null || m.GetParameters().Length != (arg == null ? 0 : 1)) continue;
            object[] args = arg == null ? null : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            Engine.Cagir(() => m.Invoke(b, args));
            return true;
        }
        return false;
    }

    static string Show(GameObject go)
    {
        StringBuilder s = new StringBuilder(go.name + ": active=" + go.activeInHierarchy);
        foreach (Component c in go.components)
        {
            if (c is Behaviour bh && !bh.enabled) s.Append(" " + c.GetType().Name + ".enabled=False");
            // Only the first matching case runs for each component. RectTransform must stay above
            // Transform, which it would otherwise match.
            switch (c)
            {
                case Text t: s.Append(" text=\"" + t.text + "\""); break;
                case Slider sl: s.Append(" value=" + sl.value.ToString("0.00", CultureInfo.InvariantCulture)); break;
                case AudioSource a: s.Append(" playing=" + a.isPlaying + " volume=" + a.volume.ToString("0.00", CultureInfo.InvariantCulture)); break;
                case Light l: s.Append(" shadows=" + l.shadows); break;
                case Animator an: s.Append(" triggers=" + string.Join(",", an.triggers)); break;
                case Rigidbody rb: s.Append(" velocity=" + rb.velocity + " kinematic=" + rb.isKinematic); break;
                case Renderer r: s.Append(" materials=" + string.Join(",", r.materials.Select(m => m == null ? "none" : m.name)) + (r.enabled ? "" : " renderer off")); break;
                case RawImage ri: s.Append(" texture=" + (ri.texture == null ? "none" : ri.texture.name)); break;
                case RectTransform rt: s.Append(" localPosition=" + rt.localPosition + " size=" + rt.sizeDelta); break;
                case Transform tr: s.Append(" position=" + tr.position + " rotation=" + tr.eulerAngles + " scale=" + tr.localScale); break;
            }
            // These checks run after the switch, so a Text also prints its color.
            if (c is Graphic g) s.Append(" color=" + g.color);
            if (c is Image i) s.Append(" sprite=" + (i.sprite == null ? "none" : i.sprite.name));
        }
        return s.Append('\n').ToString();
    }

    static string Screen()
    {
        StringBuilder s = new StringBuilder();
        // Only enabled Text on active in-scene objects is listed, written as parent/name when
        // there is a parent. The Engine.gui lines come after them.
        foreach (GameObject o in Engine.objects.Where(o => o.InScene && o.activeInHierarchy))
            foreach (Text t in o.components.OfType<Text>().Where(t => t.enabled))
                s.Append((o.transform.parent == null ? "" : o.transform.parent.name + "/") + o.name + ": " + t.text + "\n");
        foreach (string g in Engine.gui) s.Append("gui: " + g + "\n");
        return s.ToString();
    }
}
