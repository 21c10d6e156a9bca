// The Unity player's part: it loads the build list (Scenes), turns typed commands into mouse, key and UI
// button input for the stand-in's frames, and shows the screen as text. The log stays on standard error.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Player
{
    public static void Main()
    {
        Start();
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Do(line);
    }

    public static void Start()
    {
        LayerMask.layers[8] = "floorplane";
        Engine.Start(Scenes.Menu, Scenes.Credits, Scenes.Game);
    }

    // One command: click X Z | click NAME | rclick | key NAME | press NAME | wait SECONDS | show
    public static void Do(string command)
    {
        var words = command.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        try
        {
            switch (words[0])
            {
                case "click": Input.mousePosition = Point(arg); Press(KeyCode.Mouse0); break;
                case "rclick": Press(KeyCode.Mouse1); break;
                case "key": Press(Enum.Parse<KeyCode>(arg)); break;
                case "press": GameObject.Find(arg)?.GetComponent<Button>()?.onClick.Invoke(); Engine.Frame(); break;
                case "wait": Engine.Run(float.Parse(arg, CultureInfo.InvariantCulture)); break;
                case "show": Show(); break;
                default: Console.WriteLine("commands: click X Z | click NAME | rclick | key NAME | press NAME | wait SECONDS | show"); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is ArgumentException || e is NullReferenceException)
        {
            Console.WriteLine("cannot " + command);
        }
    }

    static void Press(KeyCode key)
    {
        Input.Press(key);
        Engine.Frame();
    }

    // A floor point "X Z", or where the object of that name stands; on screen (x, y) is the world's (x, z).
    static Vector3 Point(string arg)
    {
        var xz = arg.Split(' ');
        if (xz.Length == 2 && float.TryParse(xz[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
            && float.TryParse(xz[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float z))
            return new Vector3(x, z, 0);
        var p = GameObject.Find(arg).transform.position;
        return new Vector3(p.x, p.z, 0);
    }

    static void Show()
    {
        Console.WriteLine("scene " + Engine.scene);
        foreach (var g in Engine.objects.Where(g => g.activeInHierarchy))
            Console.WriteLine($"{g.name} {g.transform.position} {g.GetComponent<SpriteRenderer>()?.sprite?.name}{g.GetComponent<Text>()?.text}".TrimEnd());
    }
}
