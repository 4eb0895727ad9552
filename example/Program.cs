/*
 * Drives the scenes from the console: routes EngineHost output through Print, registers the
 * scenes, loads the main menu, then reads one command per line until end of input or "quit". Do
 * splits each command into a verb and an argument, finds targets by name or path ending with Find,
 * acts through EngineHost and steps after each action. Look lists the text, images and buttons of
 * active objects. Print and Flush share seen and order: Print writes a line only the first time
 * within a command, and Flush writes repeat counts after the command, then clears both.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: registers the scenes, loads the main menu as the engine does, and passes on the
/// player's commands, one a line, until the end of input or "quit".
/// </summary>
public static class Program
{
    /// <summary>
    /// Counts each logged line since the last Flush, while order keeps first-seen order for the
    /// summary.
    /// </summary>
    static readonly Dictionary<string, int> seen = new Dictionary<string, int>();
    static readonly List<string> order = new List<string>();

    public static void Main()
    {
        // Set before the scenes are registered and loaded, so anything logged while the menu is
        // built already goes through Print.
        EngineHost.Output = Print;
        Scenes.Register();
        EngineHost.LoadScene("mainmenu");
        EngineHost.Step();
        Flush();
        string line;
        // Input is trimmed before it is compared, so " quit " also ends the loop; null means end
        // of input.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim() == "") continue;
            Console.WriteLine("> " + line.Trim());
            string result = Do(line.Trim());
            if (result != "") Console.WriteLine(result);
            Flush();
        }
    }

    /// <summary>A line logged again in the same command is counted, not printed again, as Unity's console collapses it.</summary>
    static void Print(string line)
    {
        // If a line is logged three times in one command, it is written once, seen reaches 3, and
        // Flush adds "(3 times) line".
        if (seen.ContainsKey(line))
        {
            seen[line]++;
            return;
        }
        seen[line] = 1;
        order.Add(line);
        Console.WriteLine(line);
    }

    static void Flush()
    {
        foreach (string line in order)
        {
            // Only repeated lines get a summary, written after the command's result.
            if (seen[line] > 1) Console.WriteLine("(" + seen[line] + " times) " + line);
        }
        seen.Clear();
        order.Clear();
    }

    /// <summary>Runs one command as the player would give it and says what came of it.</summary>
    public static string Do(string command)
    {
        // Split with a count of 2 keeps the argument whole, e.g. "click h-0/buy" gives the verb
        // "click" and the argument "h-0/buy".
        string[] words = command.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click":
                // Takes the first match in Objects() order whose Button is enabled and
                // interactable, skipping disabled copies that share the name.
                Button button = Find(arg).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null && b.enabled && b.interactable);
                if (button == null) return "No button " + arg + " to press here";
                EngineHost.Click(button);
                EngineHost.Step();
                return "";
            case "enter":
            case "exit":
                // Takes the first match that has a Collider of any kind.
                GameObject trigger = Find(arg).FirstOrDefault(g => g.GetComponent<Collider>() != null);
                if (trigger == null) return "No trigger " + arg + " here";
                GameObject player = Player();
                if (player == null) return "No player here to walk";
                if (words[0] == "enter") EngineHost.EnterTrigger(player, trigger);
                else if (!EngineHost.ExitTrigger(player, trigger)) return "The player isn't in " + arg;
                EngineHost.Step();
                return "";
            case "key":
                KeyCode key;
                // Parsing ignores case, so "key escape" gives KeyCode.Escape.
                if (!Enum.TryParse(arg, true, out key)) return "No key " + arg;
                EngineHost.PressKey(key);
                EngineHost.Step();
                return "";
            case "wait":
                float seconds;
                // Invariant culture makes "0.5" parse the same under any locale; wait runs time
                // through Run instead of a single Step.
                if (!float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) return "wait takes seconds";
                EngineHost.Run(seconds);
                return "";
            case "look":
                return Look();
            case "scene":
                try
                {
                    // An unregistered name comes back as ArgumentException and is reported, not
                    // thrown.
                    EngineHost.LoadScene(arg);
                }
                catch (ArgumentException)
                {
                    return "No scene " + arg;
                }
                EngineHost.Step();
                return "";
            default:
                return "Commands: click NAME, enter NAME, exit NAME, key KEY, wait SECONDS, look, scene NAME, quit";
        }
    }

    /// <summary>The object tagged Player, the driver while the player is in the car, or in the cutscene the camera that walks through it.</summary>
    static GameObject Player()
    {
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        if (player != null) return player;
        // Index 0 of driverSystemThings is the CarPlayer driver built in GameplayScene.
        if (CEES.instance != null && CEES.instance.driverSystemThings[0].activeInHierarchy) return CEES.instance.driverSystemThings[0];
        return EngineHost.Objects().FirstOrDefault(g => g.activeInHierarchy && g.GetComponent<cutSceneCamera1>() != null);
    }

    /// <summary>Active objects whose name, or path ending such as h-0/buy, is path.</summary>
    static IEnumerable<GameObject> Find(string path)
    {
        // Parts are matched from the last one up through the parents: "h-0/buy" matches an object
        // "buy" whose parent is "h-0", whatever lies above it.
        string[] parts = path.Split('/');
        foreach (GameObject go in EngineHost.Objects())
        {
            if (!go.activeInHierarchy) continue;
            Transform t = go.transform;
            int i = parts.Length - 1;
            while (i >= 0 && t != null && t.name == parts[i])
            {
                t = t.parent;
                i--;
            }
            // i below zero means every part matched.
            if (i < 0) yield return go;
        }
    }

    static string Path(Transform t)
    {
        // Recursive full path from the root, used for the object names that Look prints.
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }

    static string Look()
    {
        List<string> lines = new List<string> { "Scene: " + EngineHost.ActiveScene };
        foreach (GameObject go in EngineHost.Objects())
        {
            if (!go.activeInHierarchy) continue;
            List<string> shows = new List<string>();
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled) shows.Add("\"" + text.text.Replace("\n", " / ") + "\"");
            Image image = go.GetComponent<Image>();
            // "0.##" prints 0.5 as "0.5" and 1 as "1".
            if (image != null && image.enabled) shows.Add("fill " + image.fillAmount.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
            Button button = go.GetComponent<Button>();
            if (button != null) shows.Add(button.interactable ? "[button]" : "[button, can't be pressed]");
            // Objects with nothing to show are left out of the listing.
            if (shows.Count > 0) lines.Add("  " + Path(go.transform) + ": " + string.Join(" ", shows));
        }
        return string.Join("\n", lines);
    }
}
