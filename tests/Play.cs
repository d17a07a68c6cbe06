using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one scene at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the scenes that the example builds, with keys as a user types them.</summary>
public abstract class Play
{
    protected const string Player = "Unitychan_Hundgun1_1";
    protected const string Boss = "boss_mushroom_move1";
    readonly StringWriter output = new StringWriter();

    protected Play(string scene)
    {
        Console.SetOut(output);
        Console.SetError(TextWriter.Null);
        Host.Start(scene);
    }

    protected string Printed => output.ToString();

    /// <summary>Runs input lines as the example reads them from standard input; returns what they printed.</summary>
    protected string Keys(params string[] lines)
    {
        int from = Printed.Length;
        foreach (var line in lines) Host.Run(line);
        return Printed.Substring(from);
    }

    protected static string[] Repeat(string line, int times) { return Enumerable.Repeat(line, times).ToArray(); }

    /// <summary>Runs frames until done holds; returns how many it took.</summary>
    protected static int Until(Func<bool> done, int most = 1000)
    {
        for (int frames = 1; frames <= most; frames++)
        {
            Host.Run("");
            if (done()) return frames;
        }
        throw new Xunit.Sdk.XunitException("not within " + most + " frames");
    }

    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static T Get<T>(string name) { return Find(name).GetComponent<T>(); }
    protected static string Shown(string name) { return Get<Text>(name).text; }
    protected static int Count(string name) { return Engine.Objects.Count(o => o.name == name); }
    protected static int Times(string printed, string line) { return printed.Split('\n').Count(l => l == line); }

    protected static void Place(string name, float x)
    {
        var t = Find(name).transform;
        t.position = new Vector3(x, t.position.y, t.position.z);
    }
}
