using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start does, on a fresh PlayerPrefs file and a seeded Random, keeps what
/// the engine printed, and plays as the player would.
/// </summary>
public abstract class Play : IDisposable
{
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
    static readonly Dictionary<string, Vector3> ways = new Dictionary<string, Vector3>
    {
        ["b-t"] = new Vector3(0, 1, 0),
        ["l-r"] = new Vector3(1, 0, 0),
        ["r-l"] = new Vector3(-1, 0, 0),
        ["bl-tr"] = new Vector3(1, 1, 0),
        ["tr-bl"] = new Vector3(-1, -1, 0),
        ["tl-br"] = new Vector3(1, -1, 0),
        ["br-tl"] = new Vector3(-1, 1, 0),
    };
    readonly string prefs = Path.GetTempFileName();
    StringWriter printed = new StringWriter();

    protected string Printed => printed.ToString();

    protected string Saved => File.ReadAllText(prefs);

    /// <summary>
    /// A new start of the game, with these lines added to the saved game first.
    /// </summary>
    protected void Start(params string[] saved)
    {
        File.AppendAllLines(prefs, saved);
        Engine.Reset();
        GameManager.instance = null;
        Set(typeof(RewardBasedVideoAd), "instance", null);
        ((IDictionary)Get(typeof(PlayGamesPlatform), "best")).Clear();
        PlayerPrefs.path = prefs;
        UnityEngine.Random.InitState(7);
        Engine.Out = printed = new StringWriter();
        Scenes.Start();
    }

    public void Dispose()
    {
        Engine.Out = Console.Out;
        UnityPurchasing.paid = false;
        File.Delete(prefs);
    }

    protected static void Do(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static object Get(object owner, string field)
    {
        return (owner as Type ?? owner.GetType()).GetField(field, All).GetValue(owner);
    }

    protected static void Set(object owner, string field, object value)
    {
        (owner as Type ?? owner.GetType()).GetField(field, All).SetValue(owner, value);
    }

    /// <summary>
    /// Picks the weapon up, swipes through the start shield and holds the weapon aside, out of
    /// the shields' way.
    /// </summary>
    protected static void StartRun()
    {
        Do("press 0 -4", "drag 0 3", "drag 3 -4");
    }

    protected void WaitFor(string line)
    {
        for (int i = 0; i < 3000 && !Printed.Contains(line); i++)
        {
            Engine.Frame();
        }
        Assert.Contains(line, Printed);
    }

    /// <summary>
    /// Holds on until a shield that can still break is on screen.
    /// </summary>
    protected static Break NextShield()
    {
        for (int i = 0; i < 300; i++)
        {
            Break shield = UnityEngine.Object.FindObjectsOfType<Break>().FirstOrDefault(b => b.direction != "any" && b.GetComponent<BoxCollider2D>().enabled);
            if (shield != null)
            {
                return shield;
            }
            Engine.Frame();
        }
        throw new InvalidOperationException("no shield came");
    }

    /// <summary>
    /// Drags through the shield along its arrow, or against it, following it as it falls, then
    /// goes back aside.
    /// </summary>
    protected static void Swipe(Break shield, bool along = true)
    {
        Vector3 way = ways[shield.direction] * (along ? 0.5f : -0.5f);
        for (int step = -5; step <= 5; step++)
        {
            Input.mousePosition = shield.transform.position + way * step;
            Engine.Frame();
        }
        Input.mousePosition = new Vector3(3, -4, 0);
        Engine.Frame();
    }
}
