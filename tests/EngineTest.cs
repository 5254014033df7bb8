using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using Xunit;

// The engine stand-in is static, so tests run one at a time, each from a fresh start.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class EngineTest : IDisposable
{
    protected readonly string DataPath = Directory.CreateTempSubdirectory("enginetest").FullName;

    protected EngineTest()
    {
        EngineHost.Reset(DataPath);
    }

    public void Dispose()
    {
        EngineHost.Reset(DataPath);
        Directory.Delete(DataPath, true);
    }

    /// <summary>
    /// A new launch of the game over the same saved data.
    /// </summary>
    protected void Relaunch()
    {
        EngineHost.Reset(DataPath);
    }

    protected static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.SetActive(active);
        go.transform.SetParent(parent == null ? null : parent.transform);
        return go;
    }

    protected static void Run(int frames, float deltaTime = 0.1f)
    {
        for (int i = 0; i < frames; i++)
        {
            EngineHost.Frame(deltaTime);
        }
    }

    protected static int Logged(string text)
    {
        return EngineHost.Log.Count(line => line.Contains(text));
    }

    /// <summary>
    /// A player object as the scenes hold it: profile, proxy and packs.
    /// </summary>
    protected static LocalPlayerProxy MakePlayer(GameObject parent = null)
    {
        GameObject player = Make("Player", parent, false);
        LocalPlayerProxy proxy = player.AddComponent<LocalPlayerProxy>();
        proxy.LocalPlayerProfile = player.AddComponent<PlayerProfile>();
        proxy.PackResManager = player.AddComponent<PackResourceManager>();
        player.SetActive(true);
        return proxy;
    }

    /// <summary>
    /// A selector with one active game mode, "Race!".
    /// </summary>
    protected static GameModeSelector MakeGameModes(GameObject parent, UnityAction onStart)
    {
        GameModeSelector modes = parent.AddComponent<GameModeSelector>();
        GameModeSelector.GameMode race = new GameModeSelector.GameMode { ConfirmText = "Race!", StartEvent = new UnityEvent() };
        race.StartEvent.AddListener(onStart);
        modes.GameModes.Add(race);
        return modes;
    }
}
