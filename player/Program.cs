// The start: does Unity's part and no more. Builds the scenes and prefabs (Views), loads scene 0, then reads the
// player's typed commands from standard input, one a line, and runs one frame after each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        // Makes number parsing and formatting independent of the machine's locale, so "wait 0.5"
        // and the pos output always use a dot.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        string seed = Environment.GetEnvironmentVariable("RANDOM_SEED");
        // Seeding from RANDOM_SEED makes UnityEngine.Random repeat the same sequence on every run.
        if (seed != null)
            UnityEngine.Random.InitState(int.Parse(seed));
        Views.RegisterAll();
        SceneManager.LoadScene(0);
        // Runs one frame before reading the first command.
        Engine.Frame();
        string line;
        while (!Application.isQuitRequested && (line = Console.ReadLine()) != null)
        {
            int hash = line.IndexOf('#');
            // Text after '#' is dropped, and a null separator array makes Split break on any
            // whitespace.
            string[] words = (hash < 0 ? line : line.Substring(0, hash)).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            try
            {
                if (words[0] == "wait")
                {
                    // Seconds become frames at 60 per second, e.g. "wait 0.5" runs 30 frames,
                    // while 0 or a negative value runs none. The continue skips the extra frame at
                    // the end of the loop.
                    for (int i = (int)Math.Round(float.Parse(words[1]) * 60); i > 0 && !Application.isQuitRequested; i--)
                        Engine.Frame();
                    continue;
                }
                Run(words);
            }
            catch (Exception e)
            {
                // A missing argument or an unparsable value lands here; the loop goes on and the
                // frame below still runs.
                Debug.LogError(e.GetType().Name + ": " + e.Message);//像 Unity 一样：记录下来，游戏继续
            }
            // Every command except wait is followed by exactly one frame, even when it failed.
            Engine.Frame();
        }
        Engine.Quit();
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "show":
                foreach (GameObject root in Engine.Roots)
                    Show(root.transform, "");
                return;
            case "key":
                // Key names are matched case-insensitively, e.g. "key space escape", and are all
                // passed in one Press call.
                Input.Press(words.Skip(1).Select(k => (KeyCode)Enum.Parse(typeof(KeyCode), k, true)).ToArray());
                return;
        }
        GameObject target = words.Length > 1 ? Find(words[1]) : null;
        if (target == null)
        {
            Console.WriteLine(words.Length > 1 ? "no active object " + words[1] : "unknown command " + words[0]);
            return;
        }
        // Click uses the target's own world position; drag overwrites it below.
        PointerEventData pointer = new PointerEventData(null) { position = target.transform.position };
        switch (words[0])
        {
            case "click":
                Send<IPointerClickHandler>(target, h => h.OnPointerClick(pointer));
                break;
            case "drag":
                pointer.position = new Vector2(float.Parse(words[2]), float.Parse(words[3]));
                // The whole drag, from down through end, happens within one command and one frame,
                // at a single position.
                Send<IPointerDownHandler>(target, h => h.OnPointerDown(pointer));
                Send<IBeginDragHandler>(target, h => h.OnBeginDrag(pointer));
                Send<IDragHandler>(target, h => h.OnDrag(pointer));
                Send<IEndDragHandler>(target, h => h.OnEndDrag(pointer));
                break;
            case "pos":
                // "0.##" prints at most two decimals, e.g. 12.345 prints as 12.35 and 3 prints as
                // 3.
                Console.WriteLine(target.transform.position.x.ToString("0.##") + " " + target.transform.position.y.ToString("0.##"));
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    //像 EventSystem 一样：交给自己或最近的有此接口的父物体
    static void Send<T>(GameObject target, Action<T> call) where T : class
    {
        // Walks up from the target, and the first object with any T component gets all of them. If
        // no ancestor has one, nothing is called.
        for (Transform t = target.transform; t != null; t = t.parent)
        {
            T[] handlers = t.gameObject.GetComponents<T>();
            if (handlers.Length == 0)
                continue;
            foreach (T handler in handlers)
                call(handler);
            return;
        }
    }

    static void Show(Transform t, string indent)
    {
        // activeSelf checks only the object's own flag; an inactive object hides its whole
        // subtree.
        if (!t.gameObject.activeSelf)
            return;
        Text text = t.GetComponent<Text>();
        Console.WriteLine(indent + t.name + (text != null ? " \"" + text.text + "\"" : ""));
        for (int i = 0; i < t.childCount; i++)
            Show(t.GetChild(i), indent + "  ");
    }

    //NAME 或 NAME:2，按 show 的顺序
    static GameObject Find(string name)
    {
        int colon = name.LastIndexOf(':');
        int nth = 1;
        // "Name:2" selects the second match. A suffix that doesn't parse leaves the whole text as
        // the name; TryParse then sets nth to 0, so it is reset to 1.
        if (colon > 0 && int.TryParse(name.Substring(colon + 1), out nth))
            name = name.Substring(0, colon);
        else
            nth = 1;
        List<GameObject> found = new List<GameObject>();
        foreach (GameObject root in Engine.Roots)
            Collect(root.transform, name, found);
        // Too few matches returns null, which Run reports as "no active object".
        return found.Count >= nth ? found[nth - 1] : null;
    }

    static void Collect(Transform t, string name, List<GameObject> found)
    {
        // Uses the same traversal and skip rule as Show, so ":n" counts in the order that show
        // lists.
        if (!t.gameObject.activeSelf)
            return;
        if (t.name == name)
            found.Add(t.gameObject);
        for (int i = 0; i < t.childCount; i++)
            Collect(t.GetChild(i), name, found);
    }
}
