using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the example's scenes from the start, as a player would, through the stand-in's frame loop.
public abstract class Play : IDisposable
{
    protected readonly List<string> output = new List<string>();

    protected Play()
    {
        Engine.Reset();
        GlobalValue.AllSoundPlay = true;
        GlobalValue.UITypeAppear = 1;
        Engine.Print = output.Add;
        Scenes.Register();
        Engine.Load(0);
    }

    // A script's exception fails the test.
    public void Dispose() => Assert.DoesNotContain(output, line => line.StartsWith("exception"));

    protected void Run(params string[] commands)
    {
        foreach (var command in commands) Host.Run(command);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static GameObject Obj(string name) => Engine.Lookup(name);
    protected static T Get<T>(string name) => Obj(name).GetComponent<T>();
    protected int Said(string line) => output.Count(l => l == line);

    // Runs a script's Start again after the test changed what the editor would have set.
    protected static void Restart(object script) =>
        script.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, null);
}
