using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state (PlayerPrefs, the Instance singletons): one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game through the host, as a player types commands, on a profile of its own.</summary>
static class Play
{
    /// <summary>A first run: a new profile in a temporary folder, the garage open.</summary>
    public static void NewProfile()
    {
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "garage-tests", Guid.NewGuid().ToString());
        PlayerPrefs.DeleteAll();
        Restart();
    }

    /// <summary>The program started again on the same profile.</summary>
    public static void Restart()
    {
        Engine.Reset();
        UnityPurchasing.approvesPurchases = false;
        LastOutput = Capture(Host.Start);
    }

    public static string LastOutput { get; private set; }

    /// <summary>Runs host commands and returns what they printed.</summary>
    public static string Run(params string[] commands) =>
        LastOutput = Capture(() => { foreach (string command in commands) Host.Execute(command); });

    static string Capture(Action action)
    {
        var output = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(output);
        try { action(); } finally { Console.SetOut(console); }
        return output.ToString();
    }

    public static GameObject Find(string name) => Engine.AllObjects.First(o => o.name == name);

    public static bool On(string name) => Find(name).activeInHierarchy;

    public static string Text(string name) => Find(name).GetComponent<Text>().text;

    public static float Width(string name) => Find(name).GetComponent<Image>().rectTransform.rect.width;

    public static int Cash => NewPersistentPlayerData.Instance.GetPlayerCash();

    public static Color Colour(string part, string material) =>
        Find(part).GetComponent<MeshRenderer>().materials.First(m => m.name == material + " (Instance)").GetColor("_BaseColor");

    /// <summary>A seed whose first draw of Random.Range(0, max) satisfies the test.</summary>
    public static int SeedWhere(int max, Func<int, bool> firstDraw) =>
        Enumerable.Range(0, 100000).First(seed => firstDraw(new System.Random(seed).Next(0, max)));
}
