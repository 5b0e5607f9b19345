// Test helpers: start the scenes as the host builds them, press what a player presses, and read
// what the screen shows. The engine's state is static, so the tests run one at a time.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static StringWriter Output;

    /// <summary>A first run: no saved values, the MENU scene loaded.</summary>
    public static void FirstRun()
    {
        PlayerPrefs.DeleteAll();
        Restart();
    }

    /// <summary>The game started again, with the values saved so far.</summary>
    public static void Restart()
    {
        Engine.Reset();
        Output = new StringWriter();
        Console.SetOut(Output);
        Scenes.Register();
        Engine.LoadSceneNow("MENU");
        Engine.Frame();
    }

    public static T Live<T>() { return Engine.Objects.SelectMany(go => go.GetComponents<T>()).First(); }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    public static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    /// <summary>Lets time pass; no script may have thrown meanwhile.</summary>
    public static void Wait(float seconds)
    {
        Engine.RunSeconds(seconds);
        Assert.DoesNotContain("[exception]", Output.ToString());
    }

    public static bool Tap(string name)
    {
        bool touched = Engine.Tap(Find(name));
        Engine.Frame();
        return touched;
    }

    /// <summary>What was printed since the last call.</summary>
    public static string Printed()
    {
        string text = Output.ToString();
        Output.GetStringBuilder().Clear();
        return text;
    }

    /// <summary>From the menu to the first turn of a game against the computer (type 1) or between people (type 2).</summary>
    public static void Board(int gameType, int seats, string colour = "R")
    {
        MenuHandler menu = Live<MenuHandler>();
        if (gameType == 1)
        {
            menu.WithComputer();
            if (seats == 2) menu.TwoPlayer(true); else menu.FourPlayer(true);
            menu.Next();
            if (colour == "B") menu._SelectBluePlayer(true);
            if (colour == "G") menu._SelectGreenPlayer(true);
            if (colour == "Y") menu._SelectYellowPlayer(true);
            menu.PlayGame();
            Wait(1.1f);
        }
        else
        {
            menu.LocalMultiplayer();
            if (seats == 2) menu.TwoP(); else if (seats == 3) menu.ThreeP(); else menu.FourP();
            menu.LocalMPlayerNext();
            Engine.Frame();
        }
        Assert.Equal("MAIN", Engine.sceneName);
        Wait(1.1f);
    }

    public static Player Chip(int seat, int n) { return Find("P" + seat + "K" + n).GetComponent<Player>(); }

    /// <summary>Puts a chip on a square, as if it had walked there.</summary>
    public static Player Place(int seat, int n, int square)
    {
        Player chip = Chip(seat, n);
        chip.SetPositionIndex(square);
        chip.isOutOfStartBox = square > 0;
        chip.isOnFinalPos = square == 57;
        if (square > 0) chip.transform.position = GlobalStorage.instance.playersPathPositions[seat][square - 1];
        chip.SetBasePosition();
        return chip;
    }

    /// <summary>The square of the seat's path that lies at this point of the board.</summary>
    public static int SquareAt(int seat, Vector3 point)
    {
        return Array.FindIndex(GlobalStorage.instance.playersPathPositions[seat], p => p == point) + 1;
    }

    /// <summary>Seeds Random so that the next throws show these faces.</summary>
    public static void Dice(params int[] faces)
    {
        for (int seed = 0; ; seed++)
        {
            UnityEngine.Random.InitState(seed);
            if (faces.All(face => UnityEngine.Random.Range(1, 7) == face))
            {
                UnityEngine.Random.InitState(seed);
                return;
            }
        }
    }

    /// <summary>The seat whose turn it is: the lit highlighter's seat.</summary>
    public static int Turn() { return Array.FindIndex(UIManager.instance.highlighter, h => h.activeSelf); }
}
