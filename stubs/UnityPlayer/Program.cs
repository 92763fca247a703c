// Stand-in for the engine's player: loads the scene the engine would load and runs its frames from
// commands read one a line (see the README).
using System;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        int nPlatform = Array.IndexOf(args, "--platform");
        Start(nPlatform < 0 ? RuntimePlatform.Editor : Enum.Parse<RuntimePlatform>(args[nPlatform + 1]));
        string szLine;
        while ((szLine = Console.ReadLine()) != null && Execute(szLine))
        {
        }
        EngineLoop.Send("OnApplicationQuit", null);
        return 0;
    }

    /// <summary>
    /// An orthographic "Main Camera" and a "MainEntry" object with the Main component, then the first frame.
    /// </summary>
    public static void Start(RuntimePlatform platform)
    {
        EngineLoop.LoadScene(platform);
        Camera camera = new GameObject("Main Camera").AddComponent<Camera>();
        camera.orthographic = true;
        camera.orthographicSize = 5f;
        new GameObject("MainEntry").AddComponent<Main>();
        EngineLoop.Frame();
    }

    /// <summary>
    /// Runs one command; false once the game should end.
    /// </summary>
    public static bool Execute(string szLine)
    {
        string[] words = szLine.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "frames":
                EngineLoop.Frames(int.Parse(words[1]));
                break;
            case "click":
                // A trailing number picks the K-th button of that name; the name itself may hold spaces.
                int nIndex = 1;
                if (words.Length > 2 && int.TryParse(words[words.Length - 1], out nIndex))
                    words = words.Take(words.Length - 1).ToArray();
                string szName = string.Join(" ", words.Skip(1));
                if (!EngineLoop.Click(szName, Math.Max(nIndex, 1)))
                    Console.WriteLine("no button " + szName);
                break;
            case "touch":
                for (int i = 1; i + 1 < words.Length - 1; i += 2)
                    EngineLoop.m_Touches.Add(new Vector2(float.Parse(words[i]), float.Parse(words[i + 1])));
                EngineLoop.Frames(int.Parse(words[words.Length - 1]));
                EngineLoop.m_Touches.Clear();
                break;
            case "key":
                EngineLoop.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "pause":
                EngineLoop.Send("OnApplicationPause", bool.Parse(words[1]));
                break;
            case "focus":
                EngineLoop.Send("OnApplicationFocus", bool.Parse(words[1]));
                break;
            case "show":
                foreach (string szShown in EngineLoop.Show())
                    Console.WriteLine(szShown);
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("unknown command " + szLine);
                break;
        }
        return !EngineLoop.m_bQuit;
    }
}
