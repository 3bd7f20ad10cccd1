// The engine's part for the first scene: it makes the GameManager object as that scene holds it,
// steps frames and prints what happens.
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        var menuAudio = FirstScene().MenuAudio;
        for (var frame = 0; frame < 150 && Host.LoadedLevel == null; frame++)
        {
            Host.Step();
            if (frame == 0) Console.WriteLine("Menu music playing: " + menuAudio.audio.isPlaying);
        }
        Console.WriteLine("At " + Time.time.ToString("F2") + " s the game loaded level: " + Host.LoadedLevel);
    }

    // The GameManager object with its GameAudio and MenuAudio objects and their audio sources.
    public static GameManager FirstScene()
    {
        var manager = new GameObject("GameManager");
        var gameAudio = Host.Child(manager, "GameAudio");
        gameAudio.AddComponent<AudioSource>();
        var menuAudio = Host.Child(manager, "MenuAudio");
        menuAudio.AddComponent<AudioSource>();
        var game = manager.AddComponent<GameManager>();
        game.GameAudio = gameAudio;
        game.MenuAudio = menuAudio;
        return game;
    }
}
