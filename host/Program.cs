/*
 * The start: plays the Unity player's part and no more. It registers the three scenes, loads scene
 * 0, then reads commands from standard input, one a line, until the end:
 *   Type.Method  calls that public method of the active component of that type, as its button would
 *   frames N     runs N frames of 1/60 s
 *   show         prints the scene, its Texts and Sliders, the GUI labels, the sounds and the ads
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    /// <summary>A new game: the scenes registered and scene 0 open.</summary>
    public static void Start()
    {
        Engine.Reset();
        Engine.Scenes[0] = Scenes.MainMenu;
        Engine.Scenes[1] = Scenes.Battlefield;
        Engine.Scenes[2] = Scenes.SoldierScreen;
        Engine.Load(0);
    }

    /// <summary>Runs one command and gives back what it prints.</summary>
    public static string Run(string line)
    {
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        if (words[0] == "show") return Show();
        if (words[0] == "frames" && words.Length == 2 && int.TryParse(words[1], out int n))
        {
            for (int i = 0; i < n; i++) Engine.Frame();
            return "";
        }
        string[] parts = words[0].Split('.');
        Component target = parts.Length != 2 ? null : Engine.Live()
            .SelectMany(g => g.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == parts[0]);
        MethodInfo method = target?.GetType().GetMethod(parts[1], BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
        if (method == null) return "unknown: " + line.Trim() + "\n";
        Engine.Send(target, parts[1]);
        return "";
    }

    static string Show()
    {
        var s = new StringBuilder();
        s.AppendLine("scene " + Engine.SceneIndex);
        foreach (GameObject g in Engine.Live())
        {
            if (g.GetComponent<Text>() is Text t) s.AppendLine($"  {g.name}: {t.text.Replace("\n", "\\n")}");
            if (g.GetComponent<Slider>() is Slider sl) s.AppendLine($"  {g.name}: slider {sl.value:0.00}");
        }
        s.AppendLine("gui: " + string.Join(" | ", Engine.Labels));
        s.AppendLine("sounds: " + string.Join(", ", Engine.Played.Select(p => $"{p.Key} x{p.Value}")));
        s.AppendLine($"ads: banner {(AdManager.Instance.bannerShown ? "shown" : "hidden")}, {AdManager.Instance.videosShown} video ads");
        return s.ToString();
    }
}

public static class Program
{
    public static void Main()
    {
        Player.Start();
        string line;
        while ((line = Console.ReadLine()) != null) Console.Write(Player.Run(line));
    }
}
