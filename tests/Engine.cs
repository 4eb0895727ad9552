/*
 * Base for every test. The constructor resets EngineHost and points PlayerPrefs at a temp file
 * named for the process, then clears it; Dispose resets again and deletes the file. The helpers
 * create named objects, components, labels and buttons, and read fields and log lines. Parallel
 * runs are turned off because EngineHost and PlayerPrefs are shared static state.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine and empty saves, and builds its scene through AddScene as
/// the engine would load it.
/// </summary>
public abstract class EngineTest : IDisposable
{
    protected EngineTest()
    {
        EngineHost.Reset();
        EngineHost.Output = null;
        // The process id in the name keeps test processes running at the same time from sharing
        // saves.
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".prefs");
        PlayerPrefs.DeleteAll();
    }

    public void Dispose()
    {
        EngineHost.Reset();
        File.Delete(PlayerPrefs.FilePath);
    }

    /// <summary>Builds a scene named "test" with build and loads it.</summary>
    protected static void Play(Action build)
    {
        EngineHost.AddScene("test", build);
        EngineHost.LoadScene("test");
    }

    protected static GameObject Go(string name, Transform parent = null, params Type[] components)
    {
        GameObject go = new GameObject(name, components);
        // SetParent with one argument keeps world position, so a new object at the origin keeps
        // world (0,0,0) under any parent.
        if (parent != null) go.transform.SetParent(parent);
        return go;
    }

    protected static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Go(name, parent).AddComponent<T>();
    }

    protected static Text Label(string name, Transform parent = null)
    {
        return Add<Text>(name, parent);
    }

    protected static Button Btn(string name, Transform parent, Action<Button> onClick)
    {
        Button b = Add<Button>(name, parent);
        // The lambda passes the same button back to onClick whenever the click event is invoked.
        b.onClick.AddListener(() => onClick(b));
        return b;
    }

    protected static object Field(object o, string name)
    {
        // Reads an instance or static field, public or not; a name with no field makes GetField
        // return null and GetValue then throw.
        return o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
    }

    protected static bool Logged(string line)
    {
        // Only a logged line equal to the whole string counts.
        return EngineHost.Logged.Contains(line);
    }
}
