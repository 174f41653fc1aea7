using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GameHost;
using UnityEngine;
using Xunit;

// The engine stand-in is global state: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One player's game through host/: a save folder of its own, launches, typed commands and the
/// Debug lines they printed.
/// </summary>
public sealed class Game : IDisposable
{
    public readonly string SavePath = Path.Combine(Path.GetTempPath(), "dragbike-tests", Guid.NewGuid().ToString("N"));
    public readonly List<string> Log = new List<string>();

    public Game(bool chooseRider = true)
    {
        Launch();
        if (chooseRider) Do("tap ok", "wait 1");
    }

    /// <summary>A new launch of the program on the same save folder.</summary>
    public void Launch()
    {
        UnityEngine.Host.Reset();
        typeof(DataStorage).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        UnityEngine.Host.Logger = Log.Add;
        Commands.Start(SavePath);
    }

    public string Do(params string[] lines)
    {
        string output = "";
        foreach (string line in lines) output += Commands.Run(line);
        return output;
    }

    public bool Shown(string name) { return Commands.Shown(name) != null; }

    public string Text(string name)
    {
        foreach (GameObject go in UnityEngine.Host.Objects())
            if (go.name == name && go.activeInHierarchy && go.GetComponent<TextMesh>() != null) return go.GetComponent<TextMesh>().text;
        return null;
    }

    public static T Find<T>() where T : Component { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

    public void Dispose()
    {
        UnityEngine.Host.Logger = null;
        if (Directory.Exists(SavePath)) Directory.Delete(SavePath, true);
    }
}
