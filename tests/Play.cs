using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example as a player would, and reads what the game printed.</summary>
static class Play {
    public static void Start (string highScoreType = "googleplay") {
        Social.signInAnswer = true;
        Host.Start(highScoreType);
    }
    
    /// <summary>What the game printed while the action ran.</summary>
    public static string Output (Action action) {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try {
            action();
        } finally {
            Console.SetOut(console);
        }
        return printed.ToString();
    }
    
    /// <summary>Runs a command of the example; returns what was printed, then the status line.</summary>
    public static string Run (string line) {
        string status = null;
        return Output(() => status = Host.Run(line)) + status;
    }
    
    /// <summary>Clicks after the time in which button.cs ignores a second click.</summary>
    public static string Click (string name) {
        Host.Run("wait 0.12");
        return Run("click " + name);
    }
    
    /// <summary>Waits until the arrow nears its end on the side given (1 right, -1 left), then runs the command.</summary>
    public static string Stride (string line, float side) {
        while (GameObject.Find("Arrow").transform.localPosition.x * side < 1.6f) Host.Run("wait 0.02");
        return Run(line);
    }
    
    /// <summary>Well-timed strides, right first.</summary>
    public static void RunUp (int strides) {
        for (int i = 0; i < strides; i++) Stride(i % 2 == 0 ? "RightArrow" : "LeftArrow", i % 2 == 0 ? 1 : -1);
    }
    
    public static T Find<T> (string name) where T : Component {
        return GameObject.Find(name).GetComponent<T>();
    }
}
