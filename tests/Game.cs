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

    public static string Prefs()
    {
        return File.ReadAllText(s_szPrefsPath);
    }
}
