using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty save, at normal speed, with no ad ready, and plays the scenes
/// that example/ builds through its typed commands.
/// </summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Console.SetError(TextWriter.Null);
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        Advertisement.MakeReady(null);
    }

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Program.Run(command);
    }

    protected static GameObject Find(string name)
    {
        return Engine.Find(name);
    }

    protected static T Get<T>(string name)
    {
        return Engine.Find(name).GetComponent<T>();
    }
}
