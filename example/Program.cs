// The start: plays the part of the phone and its player. It loads the game's scenes, then reads one
// command a line from standard input (press, drag, release, wait, click, look) until the input ends.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        Scenes.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (words.FirstOrDefault())
            {
                case null:
                    break;
                case "press":
                    Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                    Engine.Press();
                    Engine.Frame();
                    break;
                case "drag":
                    Drag(new Vector3(Number(words[1]), Number(words[2]), 0));
                    break;
                case "release":
                    Engine.Release();
                    Engine.Frame();
                    break;
                case "wait":
                    Engine.Wait(Number(words[1]));
                    break;
                case "click":
                    Click(words[1], words[2], words.Skip(3).ToArray());
                    Engine.Frame();
                    break;
                case "look":
                    Engine.Look();
                    break;
                default:
                    Console.WriteLine("unknown command: " + line);
                    break;
            }
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine("error: " + e.InnerException);
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is InvalidCastException)
        {
            Console.WriteLine("cannot read: " + line);
        }
    }

    /// <summary>
    /// Moves the finger in a straight line, a frame a step, in steps too small to pass a shield by.
    /// </summary>
    static void Drag(Vector3 to)
    {
        Vector3 from = Input.mousePosition;
        Vector3 way = to - from;
        int steps = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(way.x * way.x + way.y * way.y) / 0.5));
        for (int i = 1; i <= steps; i++)
        {
            Input.mousePosition = from + way * (i / (float)steps);
            Engine.Frame();
        }
    }

    /// <summary>
    /// What a button or slider does: calls the public method on the active object or script of
    /// that name.
    /// </summary>
    static void Click(string target, string method, string[] args)
    {
        foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
        {
            MethodInfo m = script.GetType().GetMethod(method);
            if (m != null && (script.GetType().Name == target || script.gameObject.name == target))
            {
                ParameterInfo[] ps = m.GetParameters();
                m.Invoke(script, ps.Select((p, i) => i < args.Length ? Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture) : p.DefaultValue).ToArray());
                return;
            }
        }
        Console.WriteLine($"nothing here is {target} with {method}");
    }

    static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
