using System;
using UnityEngine;

// The host: registers the scenes, loads the title and turns each line of standard input into input.
public static class Program
{
    public static void Main()
    {
        Scenes.RegisterAll();
        EngineHost.LoadScene("Title");
        EngineHost.Step();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Commands.Execute(line, Console.Out))
            {
                break;
            }
        }
    }
}
