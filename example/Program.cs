using System;
using UnityEngine;

// The start: does what the engine and the device would. Reads one command a line; see README.md.
public static class Program {
    public static void Main(string[] args) {
        Screen.width = 1424;
        Screen.height = 800;
        Host.Start(string.Join(" ", args).Contains("--track-view 2"));
        string line;
        while (!Player.Quitted && (line = Console.ReadLine()) != null) {
            Host.Command(line);
        }
    }
}
