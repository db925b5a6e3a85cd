/*
 * Sets up an isolated game for each test and gives the tests a text interface to it. The
 * constructor points the save path at a fresh temp folder, resets the engine host and
 * advertisements, seeds Random and registers the scenes. Dispose resets the host and deletes the
 * folder. Do runs one text command and returns only what that command wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game's scenes as the host builds them, on a fresh save folder.
public abstract class GameTest : IDisposable
{
    readonly string saveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", saveFolder);
        EngineHost.Reset();
        // A fixed seed makes random choices, such as gacha draws, repeat from run to run.
        UnityEngine.Random.InitState(1);
        UnityEngine.Advertisements.Advertisement.Reset();
        Scenes.RegisterAll();
    }

    public void Dispose()
    {
        EngineHost.Reset();
        if (Directory.Exists(saveFolder))
        {
            Directory.Delete(saveFolder, true);
        }
    }

    protected void LoadScene(string name, BaseSceneParameter parameter = null)
    {
        Scene.Change(name, parameter);
        EngineHost.Step();
        EngineHost.Step();
    }

    protected void Run(float seconds)
    {
        EngineHost.Run(seconds);
    }

    protected string Do(string command)
    {
        // Clearing the buffer first means the returned text holds only this command's output.
        output.GetStringBuilder().Clear();
        Commands.Execute(command, output);
        return output.ToString();
    }

    protected void Click(string name)
    {
        // Any output, such as a missing-button message, fails the test.
        Assert.Equal("", Do("click " + name));
    }

    protected string Show()
    {
        return Do("show");
    }

    // The show output a line each, trimmed.
    protected List<string> Lines()
    {
        return Show().Split('\n').Select(line => line.Trim()).ToList();
    }

    // Whether a clip of that name plays, or was the last one shot, on any sound channel.
    protected static bool Sounding(string clip)
    {
        return EngineHost.LiveObjects.SelectMany(go => go.GetComponents<AudioSource>()).Any(source =>
            (source.isPlaying && source.clip != null && source.clip.name == clip)
            || (source.LastOneShot != null && source.LastOneShot.name == clip));
    }

    protected static UserData Save()
    {
        // Each call loads again, so it shows whatever was last saved.
        return SaveDataManager.Instance.Load<UserData>();
    }
}
