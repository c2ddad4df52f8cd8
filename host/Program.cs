// Does Unity's part for the game on the stand-in in stubs/: loads level 0 and plays one frame a typed line.
// A line names the keys pressed in that frame (space, escape, a, l), or says "click NAME" or "wait SECONDS".
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
    static readonly string[] levelNames = { "title", "fight", "class select", "player 1 wins", "player 2 wins" };

    public static void Main()
    {
        Levels.Register();
        Engine.Load(0);
        System.Console.Write(Screen());
        string line;
        while (!Engine.quit && (line = System.Console.ReadLine()) != null)
        {
            Step(line);
            System.Console.Write(Screen());
        }
    }

    public static void Step(string line)
    {
        var words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
        bool loaded = false;
        if (words.Length == 2 && words[0] == "click")
        {
            Engine.Point(words[1], true);
            loaded = Engine.Frame();
        }
        else if (words.Length == 2 && words[0] == "wait")
        {
            var frames = (int)System.Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime);
            for (int i = 0; i < frames && !Engine.quit; i++)
                loaded = Engine.Frame();
        }
        else
            loaded = Engine.Frame(words);
        // A level that the last frame loaded is shown after its own first frame, as Unity draws it.
        if (loaded)
            Engine.Frame();
    }

    // The screen as text: the level, the visible labels, the bars, the lit turn arrow and what can be clicked.
    public static string Screen()
    {
        var shown = Engine.objects.Where(o => o.activeInHierarchy).ToList();
        var text = new StringBuilder("== level " + Application.loadedLevel + ": " + levelNames[Application.loadedLevel] + "\n");
        var labels = shown.Select(o => o.GetComponent<UILabel>() != null ? o.GetComponent<UILabel>().text : o.GetComponent<TextMesh>() != null ? o.GetComponent<TextMesh>().text : null);
        text.Append("labels: " + string.Join(" | ", labels.Where(l => !string.IsNullOrEmpty(l))) + "\n");
        foreach (var bar in new[] { "p1HealthBar", "p2HealthBar", "ABar" }.Select(GameObject.FindGameObjectWithTag).Where(b => b != null))
            text.Append(bar.name + ": " + (bar.transform.localScale.x * 100).ToString("0", CultureInfo.InvariantCulture) + "\n");
        foreach (var arrow in new[] { "TurnArrowLeft", "TurnArrowRight" }.Select(GameObject.FindGameObjectWithTag).Where(a => a != null && a.GetComponent<UITexture>().color.a > 0))
            text.Append("lit: " + arrow.name + "\n");
        var clickable = shown.Where(Engine.Clickable).Select(o => o.name);
        return text.Append("clickable: " + string.Join(" ", clickable) + "\n").ToString();
    }
}
