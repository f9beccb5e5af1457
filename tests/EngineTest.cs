using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects as a scene does (inactive while their serialized fields are set), runs frames,
/// and unloads everything after each test.
/// </summary>
public abstract class EngineTest : IDisposable
{
    public void Dispose()
    {
        EngineHost.Unload();
    }

    protected static GameObject Inactive(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        go.SetActive(false);
        go.transform.parent = parent;
        return go;
    }

    protected static void Set(UnityEngine.Object target, string field, object value)
    {
        EngineHost.SetField(target, field, value);
    }

    protected static T Get<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
    }

    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.RunFrame();
        }
    }

    /// <summary>The scene's GameController, reached through MasterController.</summary>
    protected static GameController Game(int lives = 0, int shields = 0)
    {
        GameObject go = Inactive("Master");
        GameController game = go.AddComponent<GameController>();
        Set(game, "lives", lives);
        Set(game, "shields", shields);
        Set(go.AddComponent<MasterController>(), "GameController", game);
        go.SetActive(true);
        return game;
    }
}
