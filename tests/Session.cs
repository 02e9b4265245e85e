// Plays the game through the host's scenes, as a fresh program each time: the scripts' static
// fields go back to their first values, and standard output is collected.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Session : IDisposable
{
    static List<(FieldInfo field, object value)> firstValues;

    public readonly StringWriter output = new StringWriter();
    public readonly string prefs = Path.GetTempFileName();

    public Session(int seed = 1, string prefsFile = null)
    {
        var fields = typeof(ScoreScript).Assembly.GetTypes()
            .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            .Where(f => !f.IsLiteral && !f.IsInitOnly);
        firstValues ??= fields.Select(f => (f, f.GetValue(null))).ToList();
        foreach (var (field, value) in firstValues) field.SetValue(null, value);
        if (prefsFile != null) prefs = prefsFile;
        else File.Delete(prefs);
        Console.SetOut(output);
        Console.SetError(TextWriter.Null);
        Player.Launch(seed, prefs);
    }

    /// <summary>Runs typed commands and returns what they printed.</summary>
    public string Do(params string[] commands)
    {
        int start = output.GetStringBuilder().Length;
        foreach (var command in commands) Player.Run(command);
        return output.ToString().Substring(start);
    }

    public static GameObject Find(string name) => Host.Objects.First(o => o.name == name && o.activeInHierarchy);

    public static string Text(string name) => Find(name).GetComponent<TextMesh>().text;

    public static GameObject[] Numbers(string tag = "clone") => Host.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

    /// <summary>
    /// Waits for the next falling number, then sets its digit and puts it in a lane, high or just
    /// above the lane's head.
    /// </summary>
    public GameObject Drop(Vector3 lane, string digit, float y = -3.3f, string tag = "clone")
    {
        GameObject number;
        while ((number = Numbers(tag).FirstOrDefault(n => n.transform.position.y > 4)) == null) Do("wait 0.05");
        Place(number, lane, y);
        number.transform.GetChild(0).GetComponent<TextMesh>().text = digit;
        return number;
    }

    /// <summary>Two falling numbers in one lane, the upper one 1.5 above the lower.</summary>
    public (GameObject lower, GameObject upper) Pair(Vector3 lane, string lowerDigit, string upperDigit, string tag = "clone")
    {
        var lower = Drop(lane, lowerDigit, 0, tag);
        var upper = Drop(lane, upperDigit, 1.5f, tag);
        Place(lower, lane, 0);
        return (lower, upper);
    }

    public static void Place(GameObject number, Vector3 lane, float y) => number.transform.position = new Vector3(lane.x, y, 0);

    public static void SetText(string name, string text) => Find(name).GetComponent<TextMesh>().text = text;

    /// <summary>Starts a round from the menu: the range and speed buttons, then the lanes' intro.</summary>
    public void StartRound(string range = "EasyRange", string speed = "SlowSpeed") =>
        Do("wait 1", "click StartButton", "wait 1", "click " + range, "wait 1", "click " + speed, "wait 3");

    public void Dispose() => File.Delete(prefs);
}
