// The program's start: registers the scenes, loads the first one and runs the host on standard input.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("Cutscene");
        Host.Run(Console.In);
    }
}
