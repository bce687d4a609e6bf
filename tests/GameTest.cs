using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test plays from a fresh world and its own prefs file, through the host's commands.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly StringWriter output = new StringWriter();
    readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Out = output;
        Console.SetOut(output);
    }

    /// <summary>Starts the program; "key=value" pairs go into the prefs file first.</summary>
    protected void Start(params string[] saved)
    {
        foreach (string pair in saved)
        {
            string[] kv = pair.Split('=');
            File.AppendAllText(prefs, kv[0] + "\t" + (kv[1].Contains(".") ? "f" : "i") + "\t" + kv[1] + "\n");
        }
        Host.Start(prefs);
    }

    protected void Restart()
    {
        Host.Quit();
        Host.Start(prefs);
    }

    protected void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Run(command);
    }

    protected string Saved()
    {
        Host.Quit();
        return File.ReadAllText(prefs);
    }

    protected static GameObject Find(string path) { return Host.Find(path); }
    protected static bool Shown(string path) { return Find(path).activeInHierarchy; }
    protected static string Label(string path) { return Find(path).GetComponent<UILabel>().text; }

    /// <summary>From the start to the vehicle screen, 2 s after the ads are set up.</summary>
    protected void ToVehicles(params string[] saved)
    {
        Start(saved);
        Run("wait 2", "tap mainmenu Play");
    }

    /// <summary>Into the first open level of the first mode, touch to start done.</summary>
    protected void ToLevel(params string[] saved)
    {
        ToVehicles(saved);
        Run("tap vehiclemenu Play", "tap modesmenu/Mode1 OnClick", "wait 0.2",
            "tap levelsmenu/ModesLevelGrid/Downtown/Level1 LevelClick", "wait 2.2", "tap loading DisableLoading");
    }

    public void Dispose()
    {
        File.Delete(prefs);
    }
}
