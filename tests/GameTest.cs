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

    /// <summary>Opens a chooser and moves it on by taps in the right half.</summary>
    protected void Open(string button, int taps = 0)
    {
        scene.Click(button);
        scene.Wait(1.2f);
        for (int i = 0; i < taps; i++)
        {
            scene.Tap(900, 960);
            scene.Wait(0.3f);
        }
        scene.Wait(1f);
    }

    /// <summary>Opens a chooser, moves it on by taps, and closes it with its own button.</summary>
    protected void Pick(string button, int taps = 0)
    {
        Open(button, taps);
        scene.Click(button);
        scene.Wait(1.2f);
    }

    /// <summary>A navigation button, then the black screen's fade.</summary>
    protected void Go(string button)
    {
        scene.Click(button);
        scene.Wait(1.5f);
    }

    /// <summary>An object by its path under the Canvas, shown or not.</summary>
    protected GameObject At(string path) { return scene.mm.transform.parent.Find("Canvas/" + path).gameObject; }

    protected static void Own(params string[] sprites)
    {
        foreach (string s in sprites) PlayerPrefs.SetString(s + " FFFFFFFF", string.Empty);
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
