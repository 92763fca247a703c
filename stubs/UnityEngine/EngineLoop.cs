// Stand-in for the game engine: the scene and its one frame loop, which the start and the tests both drive.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class EngineLoop
    {
        internal static readonly List<GameObject> m_Objects = new List<GameObject>();
        internal static readonly List<Object> m_Destroying = new List<Object>();
        internal static readonly List<string> m_Screen = new List<string>();
        internal static KeyCode m_KeyDown;

        static string m_szClick;
        static int m_nClickIndex;

        /// <summary>
        /// Touches held during the next frames, in pixels with the origin at the bottom left.
        /// </summary>
        public static readonly List<Vector2> m_Touches = new List<Vector2>();

        /// <summary>
        /// Set by Application.Quit; no frame runs after it.
        /// </summary>
        public static bool m_bQuit { get; internal set; }

        /// <summary>
        /// Destroys the old scene and starts an empty one on the given platform, as a new start would.
        /// </summary>
        public static void LoadScene(RuntimePlatform platform)
        {
            foreach (GameObject gameObject in m_Objects.ToList())
                gameObject.DestroyNow();
            m_Destroying.Clear();
            m_Screen.Clear();
            m_Touches.Clear();
            m_KeyDown = KeyCode.None;
            m_szClick = null;
            m_bQuit = false;
            Application.platform = platform;
            Advertisement.s_szGameId = null;
            PlayerPrefs.Reload();
        }

        /// <summary>
        /// Start on each new behaviour, then Update, LateUpdate and OnGUI on all, then the destroys.
        /// </summary>
        public static void Frame()
        {
            if (m_bQuit)
                return;
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.m_bStarted))
            {
                behaviour.m_bStarted = true;
                behaviour.SendMessage("Start", null);
            }
            foreach (MonoBehaviour behaviour in behaviours)
                behaviour.SendMessage("Update", null);
            foreach (MonoBehaviour behaviour in behaviours)
                behaviour.SendMessage("LateUpdate", null);
            m_Screen.Clear();
            foreach (MonoBehaviour behaviour in behaviours)
                behaviour.SendMessage("OnGUI", null);
            foreach (Object destroyed in m_Destroying)
                destroyed.DestroyNow();
            m_Destroying.Clear();
        }

        public static void Frames(int nFrames)
        {
            for (int i = 0; i < nFrames; i++)
                Frame();
        }

        public static void PressKey(KeyCode key)
        {
            m_KeyDown = key;
            Frame();
            m_KeyDown = KeyCode.None;
        }

        /// <summary>
        /// Aims a click at the nIndex-th button (from 1) drawn in the next frame whose caption or
        /// texture name is szName, runs that frame, and tells whether such a button was drawn.
        /// </summary>
        public static bool Click(string szName, int nIndex)
        {
            m_szClick = szName;
            m_nClickIndex = nIndex;
            Frame();
            bool bClicked = m_szClick == null;
            m_szClick = null;
            return bClicked;
        }

        internal static bool IsClicked(string szName)
        {
            if (szName != m_szClick || --m_nClickIndex > 0)
                return false;
            m_szClick = null;
            return true;
        }

        internal static void Draw(string szKind, Rect position, string szText)
        {
            m_Screen.Add(szKind + " " + position + " " + szText.Replace("\n", "\\n"));
        }

        /// <summary>
        /// Sends a message such as OnApplicationPause to every behaviour in the scene.
        /// </summary>
        public static void Send(string szMessage, object value)
        {
            foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                behaviour.SendMessage(szMessage, value);
        }

        /// <summary>
        /// The last frame's screen, then each object with a renderer: name, position, size, animator state.
        /// </summary>
        public static IEnumerable<string> Show()
        {
            foreach (string szLine in m_Screen)
                yield return szLine;
            foreach (Renderer renderer in Object.FindObjectsOfType<Renderer>())
            {
                Bounds bounds = renderer.bounds;
                Animator animator = renderer.GetComponent<Animator>();
                yield return string.Format("object {0} at ({1:0.00}, {2:0.00}) size ({3:0.00}, {4:0.00}) {5}", renderer.gameObject.name,
                    bounds.center.x, bounds.center.y, bounds.size.x, bounds.size.y, animator == null ? "" : animator.m_szState);
            }
        }
    }
}
