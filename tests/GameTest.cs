using System;
using System.IO;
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
        output.GetStringBuilder().Clear();
        Commands.Execute(command, output);
        return output.ToString();
    }

    protected void Click(string name)
    {
        Assert.Equal("", Do("click " + name));
    }

    protected string Show()
    {
        return Do("show");
    }

    protected static UserData Save()
    {
        return SaveDataManager.Instance.Load<UserData>();
    }
}
