// Stand-in for the game engine: screen, time, input, platform and logging.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        Editor,
        Android,
        IPhonePlayer,
        WebPlayer
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public struct Touch
    {
        public Vector2 position;
    }

    public static class Screen
    {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    public static class Time
    {
        public static float deltaTime { get { return 1f / 60f; } }
        public static float smoothDeltaTime { get { return deltaTime; } }
    }

    public static class Input
    {
        public static int touchCount { get { return EngineLoop.m_Touches.Count; } }

        public static Touch GetTouch(int index)
        {
            return new Touch { position = EngineLoop.m_Touches[index] };
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return EngineLoop.m_KeyDown == key;
        }
    }

    public static class Application
    {
        public static RuntimePlatform platform { get; internal set; }

        public static void Quit()
        {
            EngineLoop.m_bQuit = true;
        }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
