// Stand-in for the game engine: assets under Resources/, the six prefabs, and PlayerPrefs kept in a text file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width { get; internal set; }
        public int height { get; internal set; }
    }

    public class Texture2D : Texture
    {
    }

    public class AudioClip : Object
    {
    }

    public class Font : Object
    {
    }

    public static class Resources
    {
        // The engine's prefabs are serialized objects; here each is the list of components it carries.
        static readonly Dictionary<string, string[]> s_Prefabs = new Dictionary<string, string[]>
        {
            { "MenuAudioSource", new[] { "UnityEngine.AudioSource" } },
            { "GameAudioSource", new[] { "UnityEngine.AudioSource" } },
            { "Player", new[] { "Player", "UnityEngine.Renderer", "UnityEngine.Animator" } },
            { "Spike", new[] { "Spike", "UnityEngine.Renderer" } },
            { "HeartPickup", new[] { "HeartPickup", "UnityEngine.Renderer" } },
            { "GoodieBox", new[] { "GoodieBox", "UnityEngine.Renderer" } },
        };

        /// <summary>
        /// Loads a prefab template, or a .png, .wav or .ttf under Resources/; null when there is none.
        /// </summary>
        public static Object Load(string path)
        {
            string szName = Path.GetFileName(path);
            string[] components;
            if (s_Prefabs.TryGetValue(path, out components))
            {
                GameObject template = new GameObject(szName, false);
                foreach (string szType in components)
                    template.AddComponent(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(szType)).First(t => t != null));
                return template;
            }
            string szFile = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (File.Exists(szFile + ".png"))
            {
                // A PNG's header holds the width and height as big-endian integers at bytes 16 and 20.
                byte[] header = File.ReadAllBytes(szFile + ".png");
                return new Texture2D { name = szName, width = ReadBigEndian(header, 16), height = ReadBigEndian(header, 20) };
            }
            if (File.Exists(szFile + ".wav"))
                return new AudioClip { name = szName };
            if (File.Exists(szFile + ".ttf"))
                return new Font { name = szName };
            return null;
        }

        static int ReadBigEndian(byte[] bytes, int nOffset)
        {
            return bytes[nOffset] << 24 | bytes[nOffset + 1] << 16 | bytes[nOffset + 2] << 8 | bytes[nOffset + 3];
        }
    }

    /// <summary>
    /// Kept in the text file that PLAYERPREFS_PATH names (PlayerPrefs.txt in the working folder by
    /// default), one "key=value" a line, read at first use and written by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> s_Values;

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "PlayerPrefs.txt"; } }

        static Dictionary<string, int> Values
        {
            get
            {
                if (s_Values == null)
                {
                    s_Values = new Dictionary<string, int>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string szLine in File.ReadAllLines(FilePath).Where(l => l.Contains('=')))
                        {
                            int nEquals = szLine.LastIndexOf('=');
                            s_Values[szLine.Substring(0, nEquals)] = int.Parse(szLine.Substring(nEquals + 1));
                        }
                    }
                }
                return s_Values;
            }
        }

        public static int GetInt(string key)
        {
            int nValue;
            Values.TryGetValue(key, out nValue);
            return nValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
        }

        // A new start reads the file again.
        internal static void Reload()
        {
            s_Values = null;
        }
    }
}
