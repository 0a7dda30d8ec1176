using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh (clean engine, empty PlayerPrefs) in a scene, plays it through
/// the host's commands, and fails if the game logged an error or an exception.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected Game game;
    protected string started;

    protected void Start(int scene) { game = new Game(scene); started = game.Output(); }
    protected string Do(params string[] commands) { return string.Concat(commands.Select(game.Do)); }
    protected static GameObject Find(string name) { return GameObject.Find(name); }
    protected static T Get<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }
    protected static bool Active(string name) { return GameObject.Find(name) != null; }

    public void Dispose()
    {
        Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
    }
}
