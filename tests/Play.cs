// Drives the example's scenes with the typed commands a user gives.
using System;
using System.Globalization;
using System.IO;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    static Play()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = new CultureInfo("nl-NL");
        Scenes.Register();
    }

    /// <summary>A fresh program start at this build index, its first frame run.</summary>
    public static void Start(int buildIndex = 0)
    {
        CultureInfo.CurrentCulture = new CultureInfo("nl-NL");
        Engine.Reset();
        PointsScript.punten = 0;
        SceneManager.LoadScene(buildIndex);
        Engine.Frame();
    }

    /// <summary>Runs typed commands and returns what they printed.</summary>
    public static string Do(params string[] commands)
    {
        var printed = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(printed);
        try
        {
            foreach (string c in commands) Program.Run(c.Split(' ', 3));
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    public static GameObject Obj(string name) => Program.Find(name);
    public static T Get<T>(string name) => Program.Find(name).GetComponent<T>();
    public static DialogueManager Manager => Get<DialogueManager>("DialogueManager");
    public static bool Shown(string name) => Obj(name).activeInHierarchy;
    public static string Text(string name) => Get<TextMeshProUGUI>(name).text;

    /// <summary>Reads the shown block to its end with Space.</summary>
    public static void Read()
    {
        for (int i = 0; i < 60 && Shown("DialoogBalk"); i++) Do("key Space");
    }

    /// <summary>From the start: block 0 read, the walk into the reactor area, block 1 read.</summary>
    public static void ToTour()
    {
        Do("wait 2.1");
        Read();
        Do("axis Vertical 1", "wait 3", "axis Vertical 0");
        Read();
    }

    /// <summary>The whole tour: each part clicked in turn and its block read, up to block 9.</summary>
    public static void ToBlock9()
    {
        ToTour();
        foreach (string part in new[] { "Reactorvat", "RoerderAs", "Bodemklep", "RondpompA", "Drainklep", "KoelerB", "Linkerklep" })
        {
            Do("click " + part);
            Read();
        }
        Do("click Rechterklep", "wait 0.5");
    }

    /// <summary>Reads on to the given line of the shown block.</summary>
    public static void ReadTo(int line)
    {
        for (int i = 0; i < 40 && Manager.activeLine < line; i++) Do("key Space");
    }

    /// <summary>The controls tutorial done the way it asks, up to block 14.</summary>
    public static void ToBlock14()
    {
        ToBlock9();
        ReadTo(8);
        Do("key LeftShift", "wait 2.1", "button DrainklepTonen");
        Read();
        Read();
        Do("button DrainHand");
        Read();
        Do("button DrainklepSluiten", "button Regelklep2Tonen");
        Read();
        Do("type InputRegelklep2 5,5");
    }

    /// <summary>The drain closed and the reactor filled with key 1.</summary>
    public static void FillReactor() => Do("button DrainklepTonen", "button DrainDicht", "key Alpha1", "wait 24");
}
