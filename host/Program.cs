// Plays the Unity engine's part for the game's scripts, and no more: it builds the board scene
// "game" from a text map, sends the scripts Start, Update and OnMouseDown as the engine does, takes
// each line of standard input as a click, runs the frames and Invokes, and prints the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    private static readonly HashSet<GameObject> started = new HashSet<GameObject>();

    public static void Main(string[] args)
    {
        Load(File.ReadAllLines(args[0]));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Click(line.Trim());
        }
    }

    /// <summary>
    /// Registers the board scene "game", built from the map's five lines, loads it and draws it.
    /// </summary>
    public static void Load(string[] map)
    {
        SceneManager.builders["game"] = () => Build(map);
        SceneManager.LoadScene("game");
        Frame();
        Draw();
    }

    /// <summary>
    /// "x y" clicks the board at that point, a word clicks the active button of that name; then the
    /// frames run until no Invoke is pending, and the screen is drawn.
    /// </summary>
    public static void Click(string line)
    {
        GameObject[] active = Active();
        Button button = active.Where(o => o.name == line).Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null);
        if (button != null)
        {
            Try(button.onClick.Invoke);
        }
        else if (!active.Where(o => Point(o) == line).OrderBy(o => o.transform.position.z).Any(o => Send(o, "OnMouseDown")))
        {
            Console.WriteLine("nothing is at " + line);
        }
        do
        {
            Frame();
        }
        while (MonoBehaviour.invokes.Count > 0);
        Draw();
    }

    /// <summary>
    /// Sends the message to each of the object's scripts that has it, private methods too; false
    /// when none has it.
    /// </summary>
    public static bool Send(GameObject target, string message)
    {
        return target.components.Count(script => Send(script, message)) > 0;
    }

    private static bool Send(Component script, string message)
    {
        MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (method != null)
        {
            Try(() => method.Invoke(script, null));
        }
        return method != null;
    }

    /// <summary>
    /// Prints an exception that a script throws, as the engine logs it, and goes on.
    /// </summary>
    private static void Try(Action call)
    {
        try
        {
            call();
        }
        catch (Exception e)
        {
            Console.WriteLine(e is TargetInvocationException ? e.InnerException : e);
        }
    }

    /// <summary>
    /// Start on the components not started yet, Update on each active one, the Invokes that are
    /// due, then the time moves on.
    /// </summary>
    private static void Frame()
    {
        foreach (GameObject o in Active().Where(started.Add))
        {
            Send(o, "Start");
        }
        foreach (GameObject o in Active())
        {
            Send(o, "Update");
        }
        foreach (Tuple<float, MonoBehaviour, string> due in MonoBehaviour.invokes.FindAll(i => i.Item1 <= Time.time))
        {
            MonoBehaviour.invokes.Remove(due);
            Send(due.Item2, due.Item3);
        }
        Time.time += Time.deltaTime;
    }

    /// <summary>
    /// The board's rows, top one first, in the map's characters; each active Text; then the other
    /// active objects that have nothing but their Transform, each with its point.
    /// </summary>
    private static void Draw()
    {
        GameObject[] active = Active();
        char[][] rows = Enumerable.Range(0, 5).Select(y => new string(' ', 9).ToCharArray()).ToArray();
        foreach (GameObject o in active.OrderByDescending(o => o.transform.position.z))
        {
            playermove coin = o.GetComponent<playermove>();
            if (coin != null || o.tag == "path")
            {
                rows[4 - Round(o.transform.position.y)][Round(o.transform.position.x)] = coin != null ? (char)('0' + coin.PlayerId) : '.';
            }
        }
        foreach (char[] row in rows)
        {
            Console.WriteLine(new string(row));
        }
        foreach (Text text in active.Select(o => o.GetComponent<Text>()).Where(t => t != null))
        {
            Console.WriteLine(text.gameObject.name + ": " + text.text);
        }
        foreach (GameObject o in active.Where(o => o.components.Count == 1))
        {
            Console.WriteLine(o.name + " " + Point(o));
        }
    }

    /// <summary>
    /// The scene as its inspector sets it: a point for each map character but a space, with a red
    /// coin on a 1 and a yellow one on a 2, the referee with its screen objects, and the buttons.
    /// </summary>
    private static void Build(string[] map)
    {
        gameprogress game = new GameObject("gameprogress").AddComponent<gameprogress>();
        game.died = new GameObject("died").AddComponent<AudioSource>();
        game.current = Plain("current", 4, false);
        game.count1 = new GameObject("count1").AddComponent<Text>();
        game.count2 = new GameObject("count2").AddComponent<Text>();
        game.playerturntext = new GameObject("playerturntext").AddComponent<Text>();
        game.winnerText = new GameObject("winnerText").AddComponent<Text>();
        game.gameobject1 = Plain("gameobject1", -1, true);
        game.gameobject2 = Plain("gameobject2", 9, false);
        game.gameoverscreen = Plain("gameoverscreen", 4, false);
        game.winningstrips = Plain("winningstrips", 4, false);
        game.burst = Plain("burst", 4, false);
        for (int y = 0; y < 5; y++)
        {
            for (int x = 0; x < 9; x++)
            {
                char mark = At(map, x, y);
                if (mark == ' ')
                {
                    continue;
                }
                GameObject point = new GameObject("point") { tag = "path" };
                point.transform.position = new Vector3(x, y, 0);
                point.AddComponent<AudioSource>();
                jumpspossible reach = point.AddComponent<jumpspossible>();
                reach.currentx = x;
                reach.currenty = y;
                reach.gameprgs = game;
                // Every point one or two steps away along the eight lines.
                int[][] targets = (from dx in Enumerable.Range(-2, 5)
                                   from dy in Enumerable.Range(-2, 5)
                                   where (dx != 0 || dy != 0) && (dx == 0 || dy == 0 || Math.Abs(dx) == Math.Abs(dy)) && At(map, x + dx, y + dy) != ' '
                                   select new[] { x + dx, y + dy }).ToArray();
                reach.possiblex = targets.Select(t => t[0]).ToArray();
                reach.possibley = targets.Select(t => t[1]).ToArray();
                if (mark == '1' || mark == '2')
                {
                    GameObject coin = new GameObject(mark == '1' ? "red" : "yellow") { tag = mark == '1' ? "redcoins" : "yellowcoins" };
                    coin.transform.position = new Vector3(x, y, -1);
                    coin.AddComponent<AudioSource>();
                    playermove move = coin.AddComponent<playermove>();
                    move.PlayerId = mark - '0';
                    move.gameprgs = game;
                    move.GridX = x;
                    move.GridY = y;
                    move.nowpos = reach;
                }
            }
        }
        GameObject panel = Plain("panel", 4, false);
        gotoscene restart = Button<gotoscene>("restart");
        restart.gotoscenebutton = restart.GetComponent<Button>();
        restart.scenename = "game";
        enableobject help = Button<enableobject>("help");
        help.enablebutton = help.GetComponent<Button>();
        help.objct = panel;
        DisableObjectOnClick close = Button<DisableObjectOnClick>("close");
        close.disableobject = close.GetComponent<Button>();
        close.objct = panel;
        Button<sharegame>("share");
    }

    /// <summary>
    /// The map's character at a point, the top line being y = 4; a space off the map.
    /// </summary>
    private static char At(string[] map, int x, int y)
    {
        return y >= 0 && y < 5 && x >= 0 && x < map[4 - y].Length ? map[4 - y][x] : ' ';
    }

    /// <summary>
    /// An object with nothing but its Transform, at (x, 2) in front of the board.
    /// </summary>
    private static GameObject Plain(string name, float x, bool active)
    {
        GameObject plain = new GameObject(name);
        plain.transform.position = new Vector3(x, 2, -2);
        plain.SetActive(active);
        return plain;
    }

    private static T Button<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject button = new GameObject(name);
        button.AddComponent<Button>();
        return button.AddComponent<T>();
    }

    private static GameObject[] Active()
    {
        return GameObject.scene.Where(o => o.activeSelf).ToArray();
    }

    private static string Point(GameObject o)
    {
        return Round(o.transform.position.x) + " " + Round(o.transform.position.y);
    }

    private static int Round(float value)
    {
        return (int)Math.Round(value);
    }
}
