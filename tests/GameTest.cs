using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the example's host in the test process: a save file of the test's own, a fixed random
/// seed, and what the run prints.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Environment.SetEnvironmentVariable("ANDROID_UI_MODE_TYPE", null);
        Console.SetOut(output);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    /// <summary>Starts the program anew, keeping the save file, and runs its first frames.</summary>
    protected void Launch(int seed = 1)
    {
        Engine.Reset(seed);
        Host.Start();
        Engine.Run(0.5f);
    }

    /// <summary>A first launch in English, then the main menu, ready for clicks.</summary>
    protected void ToMenu(int language = 0)
    {
        Launch();
        Run("click GameManager.SaveLanguageSetting " + language, "click GameManager.LoadSceneByName MainMenu", "wait 1");
    }

    /// <summary>From the menu, a new game's first level.</summary>
    protected void NewGame(int language = 0)
    {
        ToMenu(language);
        Run("click MainMenu.NewGame", "wait 1");
        Assert.Equal("Level0", Scene);
    }

    protected string Run(params string[] lines)
    {
        int start = output.GetStringBuilder().Length;
        foreach (string line in lines) Host.Do(line);
        Assert.Empty(Engine.Errors);
        string printed = output.ToString().Substring(start);
        Assert.DoesNotContain("Cannot ", printed);
        return printed;
    }

    protected string Print(string path)
    {
        string line = Run("print " + path).TrimEnd('\r', '\n');
        Assert.StartsWith(path + " = ", line);
        return line.Substring(path.Length + 3);
    }

    protected static T Get<T>(string name) { return Engine.FindAny(name).GetComponent<T>(); }
    protected static GameManager Game { get { return GameManager.instance; } }
    /// <summary>Where the level-select map's marker stands.</summary>
    protected static float MarkerX { get { return Engine.FindAny("LevelSelect").transform.position.x; } }
    protected static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }
}
