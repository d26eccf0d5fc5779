using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

using Object = UnityEngine.Object;

/// <summary>
/// The console start: lays out the levels, loads the splash and turns typed commands into clicks on
/// the engine stand-in's frame loop, printing the screen as text after each command.
/// </summary>
public static class Program
{
    const float FrameTime = 1f / 60;

    static readonly string[] levelNames = { "splash", "main menu", "seat setup", "game board" };

    /// <summary>The objects whose being on is shown: loading image, turn lights, dialogs, particles, winner camera.</summary>
    static readonly string[] panels =
    {
        "loading", "blinkimage1", "blinkimage2", "blinkimage3", "blinkimage4", "Win_Dialog1", "lose_Dialog1",
        "allParticle", "particles(Clone)", "maincamera",
    };

    public static void Main()
    {
        Start();
        Console.WriteLine(Show());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.WriteLine(Command(line) ?? Show());
        }
    }

    public static void Start()
    {
        Levels.Register();
        EngineLoop.Boot(0);
    }

    /// <summary>
    /// Runs one command: "wait S", "press STYLE" or "click NAME [N]". Returns a line saying what
    /// was wrong, having changed nothing, or null.
    /// </summary>
    public static string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.FirstOrDefault();
        if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++)
            {
                EngineLoop.Frame(FrameTime);
            }
            return null;
        }
        if (command == "press" && words.Length == 2)
        {
            if (!EngineLoop.Press(words[1]))
            {
                return "no button drawn with the style " + words[1];
            }
            EngineLoop.Frame(FrameTime);
            return null;
        }
        int number = 1;
        if (command == "click" && (words.Length == 2 || words.Length == 3 && int.TryParse(words[2], out number)))
        {
            GameObject[] found = Object.FindObjectsOfType<GameObject>().Where(o => o.name == words[1]).ToArray();
            if (found.Length == 0)
            {
                found = GameObject.FindGameObjectsWithTag(words[1]);
            }
            if (number < 1 || number > found.Length)
            {
                return "no object " + number + " named or tagged " + words[1];
            }
            // The board seen from above: one unit is seven pixels from the centre of the screen.
            Vector3 at = found[number - 1].transform.position;
            EngineLoop.Click(found[number - 1], new Vector2(Screen.width / 2 + 7 * at.x, Screen.height / 2 - 7 * at.z));
            EngineLoop.Frame(FrameTime);
            return null;
        }
        return "unknown command: " + line;
    }

    /// <summary>The screen as text; the sounds are those played since the last call.</summary>
    public static string Show()
    {
        List<string> lines = new List<string>
        {
            "level " + Application.loadedLevel + " (" + levelNames[Application.loadedLevel] + ")",
            "drawn: " + string.Join(", ", EngineLoop.drawn),
            "buttons: " + string.Join(", ", EngineLoop.buttons.Keys),
            "sounds: " + string.Join(", ", EngineLoop.sounds),
            "on: " + string.Join(", ", panels.Where(p => GameObject.Find(p) != null)),
        };
        EngineLoop.sounds.Clear();
        GameObject game = GameObject.Find("game");
        if (game != null)
        {
            int[] players = game.GetComponent<Game_Control>().players;
            lines.Add("turn " + Game_Control.turn + " (" + (Player)players[Game_Control.turn] + "), die " + Game_Control.diceNo
                + ", mode " + (Mode)Game_Control.gameMode + ", throws " + Game_Control.throwNo + ", winner " + Game_Control.winner);
            for (int seat = 1; seat <= 4; seat++)
            {
                IEnumerable<string> tokens = GameObject.FindGameObjectsWithTag("P" + seat).Select(t => t.GetComponent<Token_Move>())
                    .Select(m => m.pMode == (int)PieceMode.@base ? "base" : (m.pMode == (int)PieceMode.ingame ? "field " : "parked ") + m.cField);
                if (tokens.Any())
                {
                    lines.Add("P" + seat + ": " + string.Join(", ", tokens));
                }
            }
        }
        return string.Join(Environment.NewLine, lines);
    }
}
