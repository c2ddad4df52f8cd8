using System.Linq;
using UnityEngine;

// Drives host/'s levels as the program does: one typed line at a time.
static class Play
{
    public static void Fresh(int level)
    {
        // Iterating a copy keeps the loop valid if destroying removes objects from Engine.objects.
        foreach (var gameObject in Engine.objects.ToList())
            Object.DestroyImmediate(gameObject);
        // Drops the match carried across loads, so each test starts without scores.
        GameHandler.CHHelper = null;
        Levels.Register();
        Engine.Load(level);
    }

    // Builds objects as a scene would hold them, outside host/'s five levels.
    public static void Scene(System.Action build)
    {
        // Slot 5 sits outside the five levels, so none of them is overwritten.
        Engine.levels[5] = build;
        Fresh(5);
    }

    // What the frames print, Debug.Log included.
    public static string Frames(int count)
    {
        var output = new System.IO.StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(output);
        for (int i = 0; i < count; i++)
            Engine.Frame();
        System.Console.SetOut(console);
        return output.ToString();
    }

    public static string Run(params string[] lines)
    {
        foreach (var line in lines)
            Program.Step(line);
        return Program.Screen();
    }

    public static GM Fight(string p1Icon = "gatherCube", string p2Icon = "gatherSphere")
    {
        Fresh(2);
        return Pick(p1Icon, p2Icon);
    }

    public static GM Pick(string p1Icon, string p2Icon)
    {
        Run("click " + p1Icon, "click " + p2Icon, "wait 1.5");
        return GameObject.Find("GM").GetComponent<GM>();
    }

    // Through the tap battle, which player 1 wins, to player 1's turn with full health.
    public static string TapBattle()
    {
        // The a and l before GO don't count, so the single a after GO wins it 1 to 0 for player 1.
        return Run("a l", "wait 3", "a", "wait 10", "space", "wait 4");
    }

    public static GM Turn(string p1Icon = "gatherCube", string p2Icon = "gatherSphere")
    {
        var gm = Fight(p1Icon, p2Icon);
        TapBattle();
        return gm;
    }

    public static T Get<T>(string name) where T : Component
    {
        return Engine.objects.First(o => o.name == name).GetComponent<T>();
    }
}
