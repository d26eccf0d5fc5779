using System;
using System.IO;
using UnityEngine;
using Xunit;

// The game keeps its state in static fields: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through the console start's commands, as a player types them.</summary>
static class Play
{
    public static void Run(params string[] commands)
    {
        foreach (string command in commands)
        {
            Assert.Null(Program.Command(command));
        }
    }

    /// <summary>From the splash through the menu button and the seat setup's OK into the game board.</summary>
    public static void NewGame(string menuButton)
    {
        Program.Start();
        Run("wait 7", "press " + menuButton, "wait 0.1", "press okbutton", "wait 0.1");
        Assert.Equal(3, Application.loadedLevel);
        EngineLoop.sounds.Clear();
    }

    public static Game_Control Game => GameObject.Find("game").GetComponent<Game_Control>();

    public static Token_Move Token(int seat, int index) =>
        GameObject.FindGameObjectsWithTag("P" + seat)[index].GetComponent<Token_Move>();

    /// <summary>Puts a token on a field, as earlier moves would have, and lets a few frames run.</summary>
    public static Token_Move Place(int seat, int index, int field, int road, int pMode = 1)
    {
        Token_Move token = Token(seat, index);
        token.pMode = pMode;
        token.cField = field;
        token.road = road;
        Game_Control.f[field] = seat;
        Run("wait 0.1");
        return token;
    }

    /// <summary>The die comes to rest on this value.</summary>
    public static void Throw(int value)
    {
        Moving_Dice.drop = value;
        GameObject.Find("dice").GetComponent<Moving_Dice>().SetDice();
    }

    /// <summary>What the game writes to the console (the ads stand-in's lines) while the action runs.</summary>
    public static string Console(Action action)
    {
        TextWriter console = System.Console.Out;
        StringWriter written = new StringWriter();
        System.Console.SetOut(written);
        try
        {
            action();
        }
        finally
        {
            System.Console.SetOut(console);
        }
        return written.ToString();
    }
}
