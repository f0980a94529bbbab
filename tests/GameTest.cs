// Plays the game as the start command does, from a launch with no saved prefs, and reads what it
// printed and the scene it runs.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    private readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        File.Delete("PlayerPrefs.txt");
        Console.SetOut(output);
    }

    protected static PlayerController Car => UnityEngine.Object.FindObjectOfType<PlayerController>();

    /// <summary>
    /// Runs the commands and returns what the game printed since the last call.
    /// </summary>
    protected string Type(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    protected string Launch(params string[] commands)
    {
        Program.Launch();
        return Type(commands);
    }

    /// <summary>
    /// Lets frames pass until done holds, and returns what the game printed meanwhile.
    /// </summary>
    protected string Until(Func<bool> done)
    {
        for (int frame = 0; frame < 3000 && !done(); frame++)
        {
            Program.Command("wait 0.02");
        }
        return Type();
    }

    protected static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name);
}
