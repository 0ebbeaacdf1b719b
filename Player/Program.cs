// The start: does the engine's part of booting the game and no more. It sets the save folder,
// gives the scene manager the build list (the Scenes names, each value its build index) and the
// project's layer names, creates the start scene, runs the frames, sends the application messages
// at the end and prints the log.
// Usage: Player [frames] [saveDir]
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static int Main(string[] args)
    {
        int frames = args.Length > 0 ? int.Parse(args[0]) : 600;
        string saveDir = args.Length > 1 ? args[1] : "./save";
        int errors = 0;
        Application.logMessageReceived += (text, stack, type) =>
        {
            if (type == LogType.Error || type == LogType.Exception) errors++;
        };

        Host.Reset(saveDir, Enum.GetNames(typeof(Scenes)));
        // The project's user layers that the game's code asks for by name.
        Host.SetLayerName(8, "Player");
        Host.SetLayerName(9, "CAR_LAYER");
        StartScene.Create();
        Host.Frames(frames);
        Host.SendApplicationFocus(false);
        Host.Quit();

        Console.WriteLine($"{frames} frames, {Time.time:F1} s of game time, active scene {SceneManager.GetActiveScene().name}, {errors} errors");
        return errors == 0 ? 0 : 1;
    }
}
