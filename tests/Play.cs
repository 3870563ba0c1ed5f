/*
 * What every test starts from: its own PlayerPrefs file, the game's static fields as at launch,
 * the host started, and its standard output caught. Tests run one at a time, since the engine
 * stand-in is static.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play : IDisposable
{
    readonly TextWriter console = Console.Out;
    readonly StringWriter output = new StringWriter();
    protected readonly string prefsFile = Path.GetTempFileName();

    /// <summary>
    /// Launches the game with these lines in the PlayerPrefs file.
    /// </summary>
    protected void Launch(params string[] prefs)
    {
        File.WriteAllLines(prefsFile, prefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS", prefsFile);
        PlayerPrefs.Reload();
        PanelsScript.surpriseCollect = false;
        PanelsScript.levelsEnter = false;
        LevelManager.countUnlockedLevel = 1;
        Time.timeScale = 1;
        UnityEngine.Random.InitState(7);
        Console.SetOut(output);
        Host.Start();
    }

    /// <summary>
    /// Launches the game, chooses the hero in the menu and loads level 1.
    /// </summary>
    protected void Level(int hero, params string[] prefs)
    {
        Launch(prefs);
        Do("click PanelsScript.CharactersMenu", "click CharactersManager.Hero0" + hero, "load 1");
    }

    protected void Do(params string[] commands)
    {
        foreach (string command in commands) Host.Execute(command);
    }

    /// <summary>
    /// Walks in steps of one frame until the check holds, at most for the given seconds.
    /// </summary>
    protected void WalkUntil(int direction, Func<bool> done) => Until("hold Horizontal " + direction + " 0.02", done);

    protected void WaitUntil(Func<bool> done) => Until("wait 0.02", done);

    void Until(string command, Func<bool> done)
    {
        for (int frame = 0; frame < 1500 && !done(); frame++) Do(command);
        Assert.True(done(), "not reached: " + command);
    }

    protected string Output => output.ToString();

    protected int Count(string text) => Regex.Matches(Output, Regex.Escape(text)).Count;

    /// <summary>
    /// What show prints for the active object at that path, or null.
    /// </summary>
    protected string Line(string path) => Host.Show().FirstOrDefault(line => line.StartsWith(path + " ("));

    protected bool Shown(string path) => Line(path) != null;

    protected float X(string path) => Coordinate(Line(path), 1);

    protected float Y(string path) => Coordinate(Line(path), 2);

    /// <summary>
    /// The x (group 1) or y (group 2) of a line that show printed.
    /// </summary>
    protected static float Coordinate(string line, int group)
    {
        Match match = Regex.Match(line, @"^\S+ \((-?[\d.]+), (-?[\d.]+)\)");
        return float.Parse(match.Groups[group].Value, CultureInfo.InvariantCulture);
    }

    protected int Hearts => Enumerable.Range(1, 5).Count(i => Shown("LivesBar/Heart" + i));

    protected string Saved => File.ReadAllText(prefsFile);

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefsFile);
        Assert.DoesNotContain("exception:", Output);
    }
}
