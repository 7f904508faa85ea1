/*
 * Plays the engine's part for one run of the menu scene: points the persistent data folder at the
 * first argument, wires the menu's labels as the scene would, sends Awake and Start, prints the
 * labels, and sends OnApplicationQuit.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.WriteLine("usage: dotnet run --project example -- DATA_FOLDER");
            return 1;
        }

        Application.persistentDataPath = Path.GetFullPath(args[0]);
        Directory.CreateDirectory(Application.persistentDataPath);

        UIManagerMenu menu = new UIManagerMenu();
        menu.CreditsText = new Text();
        menu.PremiumCreditsText = new Text();
        menu.FuelText = new Text();

        Send(menu, "Awake");
        Send(menu, "Start");

        Console.WriteLine("Credits: " + menu.CreditsText.text);
        Console.WriteLine("Premium credits: " + menu.PremiumCreditsText.text);
        Console.WriteLine("Fuel: " + menu.FuelText.text);

        Send(menu, "OnApplicationQuit");

        return 0;
    }

    /// <summary>
    /// Calls a message method by name, as the engine does.
    /// </summary>
    static void Send(MonoBehaviour target, string message)
    {
        target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, null);
    }
}
