// The start: plays the Unity player's part. It loads scene Loading, then reads one command a line
// from standard input and runs frames of 1/60 s:
//   click Class.Method   presses the shown button whose onClick names that handler
//   key KeyCode          the key is down for one frame
//   wait seconds         runs frames for that long
//   trigger path         the player runs into that object
//   show                 prints the active scene and every active label
//   quit                 ends the program
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Install();
        SceneManager.LoadScene("Loading");
        Engine.Frame();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
            if (!Commands.Run(line, Console.Out)) break;
    }
}
