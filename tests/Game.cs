using System;
using System.IO;
using System.Linq;
using GameLogic;
using UnityEngine;
using Xunit;

// The game's state is static, as in the engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the start and runs its commands, keeping what it prints.
/// </summary>
static class Game
{
    static readonly string s_szPrefsPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Environment.ProcessId + ".txt");
    static StringWriter s_Output;

    /// <summary>
    /// A new start, with the saved prefs given as "key=value" lines, or the ones saved before when null.
    /// </summary>
    public static void Start(string szPrefs = "", RuntimePlatform platform = RuntimePlatform.Editor)
    {
        if (szPrefs != null)
            File.WriteAllText(s_szPrefsPath, szPrefs);
        Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", s_szPrefsPath);
        SpikeStrikeGlobals.m_bIsSoundMuted = false;
        s_Output = new StringWriter();
        Console.SetOut(s_Output);
        Program.Start(platform);
    }

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    public static string Run(params string[] commands)
    {
        int nStart = s_Output.GetStringBuilder().Length;
        foreach (string szCommand in commands)
            Program.Execute(szCommand);
        return s_Output.ToString().Substring(nStart);
    }

    public static string Show()
    {
        return Run("show");
    }

    public static int Hearts()
    {
        return Show().Split('\n').Count(l => l.StartsWith("texture") && l.EndsWith(") Heart"));
    }

    public static Player Player()
    {
        return UnityEngine.Object.FindObjectsOfType<Player>()[0];
    }

    /// <summary>
    /// Runs frames in a run, moving aside each spike that falls over the player, until the
    /// condition holds or nMaxFrames have run; tells whether it holds.
    /// </summary>
    public static bool Dodge(Func<bool> until, int nMaxFrames = 5000)
    {
        for (int i = 0; i < nMaxFrames && !until(); i++)
        {
            Run("frames 1");
            float fPlayerX = Player().transform.position.x;
            foreach (Spike spike in UnityEngine.Object.FindObjectsOfType<Spike>().Where(s => Math.Abs(s.transform.position.x - fPlayerX) < 1.5f))
                spike.transform.position = new Vector3(fPlayerX > 0f ? fPlayerX - 4f : fPlayerX + 4f, spike.transform.position.y);
        }
        return until();
    }

    /// <summary>
    /// Waits for a new spike at the top, puts its tip into the player's box and runs the frame
    /// in which it hits; returns what that frame printed.
    /// </summary>
    public static string Hit()
    {
        Func<Spike> newSpike = () => UnityEngine.Object.FindObjectsOfType<Spike>().FirstOrDefault(s => s.transform.position.y > 4f);
        Assert.True(Dodge(() => newSpike() != null));
        Vector3 player = Player().transform.position;
        newSpike().transform.position = new Vector3(player.x, player.y + 1f);
        return Run("frames 1");
    }

    /// <summary>
    /// Dodges until the named object has started to fall from the top, and returns it.
    /// </summary>
    public static Transform Falling(string szName)
    {
        Assert.True(Dodge(() => GameObject.Find(szName) != null && GameObject.Find(szName).transform.position.y > 4f));
        return GameObject.Find(szName).transform;
    }

    /// <summary>
    /// Waits for the goodie box, puts it over the player and dodges until the player catches it.
    /// </summary>
    public static void CatchGoodie()
    {
        Transform box = Falling("GoodieBox");
        box.position = new Vector3(Player().transform.position.x, box.position.y);
        Assert.True(Dodge(() => GoodiesList.m_Goodies.Exists(g => g.m_nNumObtained == 1)));
    }

    public static string Prefs()
    {
        return File.ReadAllText(s_szPrefsPath);
    }
}
