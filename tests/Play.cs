using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through the host, as a player would.</summary>
public static class Play
{
    public static StringWriter Output;

    /// <summary>A new run of the program, on an empty save unless keepSave.</summary>
    public static void Launch(bool keepSave = false)
    {
        Engine.Reset();
        if (!keepSave) PlayerPrefs.DeleteAll();
        Engine.Out = Output = new StringWriter();
        Host.Start();
    }

    /// <summary>Quits (which saves) and runs the program again on the same save.</summary>
    public static void Restart()
    {
        Application.Quit();
        Launch(true);
    }

    public static void Run(params string[] commands)
    {
        foreach (string command in commands) Host.Command(command);
    }

    public static bool Shown(string name) { return GameObject.Find(name) != null; }

    public static string Text(string name) { return GameObject.Find(name).GetComponent<Text>().text; }

    public static bool Interactable(string name) { return GameObject.Find(name).GetComponent<Selectable>().interactable; }
}
