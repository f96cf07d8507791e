using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test loads the host's scene with a fresh data folder and reads the log.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string data = Directory.CreateTempSubdirectory("dressup").FullName;
    protected readonly StringWriter log = new StringWriter();
    readonly TextWriter stdout = Console.Out;
    protected Scene scene;

    protected GameTest() { Console.SetOut(log); }

    /// <summary>Starts the game, with PlayerPrefs set beforehand where given.</summary>
    protected Scene Start(Action prefs = null)
    {
        if (prefs != null)
        {
            Engine.Reset(data, data);
            prefs();
            PlayerPrefs.Save();
        }
        scene = Scene.Load(data);
        return scene;
    }

    protected Scene Restart()
    {
        Engine.Quit();
        return Start();
    }

    protected string Log() { string s = log.ToString(); log.GetStringBuilder().Clear(); return s; }

    protected static string SpriteOf(GameObject go, string path = null)
    {
        return (path == null ? go : go.transform.Find(path).gameObject).GetComponent<Image>().sprite.name;
    }

    protected static string TextOf(GameObject go) { return go.GetComponent<Text>().text; }

    public void Dispose()
    {
        Console.SetOut(stdout);
        Directory.Delete(data, true);
    }
}
