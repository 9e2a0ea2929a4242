using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is one per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the example's boot scene afresh, with nothing stored, as a player would.</summary>
public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out, errorConsole = Console.Error;
    protected readonly StringWriter output = new StringWriter();
    readonly StringWriter errors = new StringWriter();

    protected Play()
    {
        Engine.Clear();
        PlayerPrefs.DeleteAll();
        Console.SetOut(output);
        Console.SetError(errors);
    }

    /// <summary>Loads the scene once the test has stored what it needs.</summary>
    protected void Start()
    {
        Scene.Load();
        Engine.Run(2 / 60f);
    }

    protected void Do(params string[] lines)
    {
        foreach (string line in lines) Program.Play(line);
    }

    protected T Top<T>() where T : BaseMenu
    {
        return (T)Program.Top;
    }

    protected GameManager.GameState[] Open()
    {
        return MenuManager.Instance.menuStack.Reverse().Select(m => m.state).ToArray();
    }

    protected void ToLevelSelection()
    {
        Do("OnPlayButtonPress", "wait 3.1");
    }

    public void Dispose()
    {
        Console.SetOut(console);
        Console.SetError(errorConsole);
        Assert.Equal("", errors.ToString());
    }
}
