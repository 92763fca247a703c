/*
 * Draws the main menu: a logo; stacked PLAY, HOW TO PLAY, GOODIES and POWER UPS buttons that each
 * set the state Update returns; the high score; a Facebook button; and a sound toggle. Init looks
 * up the Main component on the MainEntry object, which OnGUI later uses to start and stop the menu
 * sound. Init also starts that sound unless SpikeStrikeGlobals says sound is muted, and
 * initialises the Facebook SDK. The Facebook button logs in first and, once logged in, posts a
 * feed story with the high score. m_bFBIsLoggingIn blocks repeat login requests while one is
 * pending.
 */
using UnityEngine;
using GameEngine;
using Facebook;

namespace GameLogic
{
    public class MenuState : BaseState
    {
        StateTypes m_ReturnState;

        Texture m_SoundOn;
        Texture m_SoundOff;
        Texture m_FB;

        Main m_Main;

        /// <summary>
        /// Set when a login request is sent and cleared by the login callback; while it is set,
        /// clicks on the Facebook button are ignored.
        /// </summary>
        bool m_bFBIsLoggingIn;

        public MenuState()
            : base()
        {
            m_Type = StateTypes.MenuState;
            m_ReturnState = m_Type;
        }

        private void SetInit()
        {
        }

        void OnHideUnity(bool isGameShown)
        {
        }

        /// <summary>
        /// Login callback; it only clears the pending flag, so sharing happens on a later click
        /// once FB.IsLoggedIn is true.
        /// </summary>
        private void PostHiScore(FBResult result)
        {
            m_bFBIsLoggingIn = false;
        }

        public override void Init()
        {
            m_SoundOn = (Texture)Resources.Load("sound2");
            m_SoundOff = (Texture)Resources.Load("nosound2");
            m_FB = (Texture)Resources.Load("FBSmall");

            // Needs an object named MainEntry that carries a Main component in the scene; OnGUI
            // uses it for the menu sound calls.
            m_Main = GameObject.Find("MainEntry").GetComponent<Main>();
            if (!SpikeStrikeGlobals.m_bIsSoundMuted)
            {
                m_Main.PlayMenuSound();
            }

            // Both callbacks are empty; the SDK is initialised here ahead of the Login and Feed
            // calls in OnGUI.
            FB.Init(SetInit, OnHideUnity);

            m_bFBIsLoggingIn = false;
        }
        
        public override void OnGUI()
        {
            Rect LogoRect = new Rect();
            // The logo keeps a 4:1 shape and is 4/3 of the screen height wide, capped at the
            // screen width: 1920x1080 gives 1440x360 centred at x 240, while an 800-wide screen
            // gives 800x200.
            LogoRect.width = (Screen.height / 3.0f) * 4.0f;
            if (LogoRect.width > Screen.width)
            {
                LogoRect.width = Screen.width;
            }
            LogoRect.height = LogoRect.width / 4.0f;
            LogoRect.x = (Screen.width - LogoRect.width) / 2.0f;
            LogoRect.y = 0;
            GUI.DrawTexture(LogoRect, (Texture)Resources.Load("logosharp"));

            GUIStyle PlayStyle = new GUIStyle();
            PlayStyle.font = (Font)Resources.Load("Akashi");
            PlayStyle.fontSize = (int)(Screen.height / 8.0f);

            Vector2 Sizes = PlayStyle.CalcSize(new GUIContent("PLAY"));
            Rect PlayRect = new Rect();
            PlayRect.x = Screen.width / 20.0f;
            // The buttons are stacked from 40% of the height down, each directly under the
            // previous one, and staggered across the screen at the left, centre, three quarters
            // and 80%.
            PlayRect.y = Screen.height * 0.40f;
            PlayRect.width = Sizes.x;
            PlayRect.height = Sizes.y;
            if (GUI.Button(PlayRect, "PLAY", PlayStyle))
            {
                // The menu music stops before the game state is requested.
                m_Main.StopMenuSound();

                m_ReturnState = StateTypes.GameState;
            }

            GUIStyle HowToPlayStyle = new GUIStyle();
            HowToPlayStyle.font = (Font)Resources.Load("Akashi");
            HowToPlayStyle.fontSize = (int)(Screen.height / 8.0f);

            Sizes = HowToPlayStyle.CalcSize(new GUIContent("HOW TO PLAY"));
            Rect HowToPlayRect = new Rect();
            HowToPlayRect.x = Screen.width * 0.5f - Sizes.x / 2.0f;
            HowToPlayRect.y = PlayRect.y + PlayRect.height;
            HowToPlayRect.width = Sizes.x;
            HowToPlayRect.height = Sizes.y;

            if (GUI.Button(HowToPlayRect, "HOW TO PLAY", HowToPlayStyle))
            {
                m_ReturnState = StateTypes.HowToPlayState;
            }

            GUIStyle GoodiesStyle = new GUIStyle();
            GoodiesStyle.font = (Font)Resources.Load("Akashi");
            GoodiesStyle.fontSize = (int)(Screen.height / 8.0f);

            Sizes = GoodiesStyle.CalcSize(new GUIContent("GOODIES"));
            Rect GoodiesRect = new Rect();
            GoodiesRect.x = Screen.width * 0.75f - Sizes.x / 2.0f;
            GoodiesRect.y = HowToPlayRect.y + HowToPlayRect.height;
            GoodiesRect.width = Sizes.x;
            GoodiesRect.height = Sizes.y;
            if (GUI.Button(GoodiesRect, "GOODIES", GoodiesStyle))
            {
                m_ReturnState = StateTypes.GoodiesState;
            }

            GUIStyle PowerUpsStyle = new GUIStyle();
            PowerUpsStyle.font = (Font)Resources.Load("Akashi");
            PowerUpsStyle.fontSize = (int)(Screen.height / 8.0f);

            Sizes = PowerUpsStyle.CalcSize(new GUIContent("POWER UPS"));
            Rect PowerUpsRect = new Rect();
            PowerUpsRect.x = Screen.width * 0.80f - Sizes.x / 2.0f;
            // Keeps POWER UPS inside a right margin of a twentieth of the width when its text
            // would run past it.
            if (PowerUpsRect.x + Sizes.x > Screen.width - Screen.width / 20.0f)
            {
                PowerUpsRect.x = Screen.width - Sizes.x - (Screen.width / 20.0f);
            }
            PowerUpsRect.y = GoodiesRect.y + GoodiesRect.height;
            PowerUpsRect.width = Sizes.x;
            PowerUpsRect.height = Sizes.y;
            if (GUI.Button(PowerUpsRect, "POWER UPS", PowerUpsStyle))
            {
                m_ReturnState = StateTypes.PowerUpsState;
            }

            Rect HiScoreRect = new Rect();
            HiScoreRect.x = Screen.width / 20.0f;
            // The high score label sits a ninth of the screen height above the bottom edge.
            HiScoreRect.y = Screen.height - ((Screen.height / 9.0f) * 1.0f);
            HiScoreRect.width = 100;
            HiScoreRect.height = 100;
            GUIStyle HiScoreStyle = new GUIStyle();
            HiScoreStyle.font = (Font)Resources.Load("Akashi");
            HiScoreStyle.fontSize = (int)(Screen.height / 8.0f);
            Sizes = HiScoreStyle.CalcSize(new GUIContent("HI SCORE: " + SpikeStrikeGlobals.m_nHighScore.ToString()));
            GUI.Label(HiScoreRect, "HI SCORE: " + SpikeStrikeGlobals.m_nHighScore.ToString(), HiScoreStyle);

            Rect FBRect = new Rect(Screen.width / 80.0f, Screen.height / 80.0f, Screen.height / 10.0f, Screen.height / 10.0f);
            // GUI.Button is evaluated first, so the button is still drawn while a login is
            // pending; only the click is ignored.
            if (GUI.Button(FBRect, m_FB, GUIStyle.none) && !m_bFBIsLoggingIn)
            {
                if (!FB.IsLoggedIn)
                {
                    m_bFBIsLoggingIn = true;
                    // Asks for email and publishing permissions; PostHiScore runs when the login
                    // finishes.
                    FB.Login("email,publish_actions", PostHiScore);
                }
                else
                {
                    // Shares the current high score, for example "My high score is 120!".
                    string szDesc = "My high score is " + SpikeStrikeGlobals.m_nHighScore.ToString() + "!";
                    FB.Feed(
                        string.Empty,
                        "https://play.google.com/store/apps/details?id=YOUR_APP_ID",
                        "Can you beat my high score?",
                        szDesc,
                        string.Empty,
                        "http://www.game-site.example/images/LogoMedium.png");
                }
            }

            // The toggle shows the current sound state; a click flips the global mute flag and
            // stops or restarts the menu sound to match.
            if (!SpikeStrikeGlobals.m_bIsSoundMuted)
            {
                Rect SoundOnButton = new Rect(Screen.width - Screen.width / 15.0f, 0, Screen.width / 15.0f, Screen.width / 15.0f);
                if (GUI.Button(SoundOnButton, m_SoundOn, GUIStyle.none))
                {
                    SpikeStrikeGlobals.m_bIsSoundMuted = true;

                    m_Main.StopMenuSound();
                }
            }
            else
            {
                Rect SoundOffButton = new Rect(Screen.width - Screen.width / 15.0f, 0, Screen.width / 15.0f, Screen.width / 15.0f);
                if (GUI.Button(SoundOffButton, m_SoundOff, GUIStyle.none))
                {
                    SpikeStrikeGlobals.m_bIsSoundMuted = false;

                    m_Main.PlayMenuSound();
                }
            }
        }
        
        public override StateTypes Update(float fDelta)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // On the menu, Escape asks for StateTypes.Exit instead of another screen.
                m_ReturnState = StateTypes.Exit;
            }
            
            return m_ReturnState;
        }
        
        public override void Exit()
        {
        }
    }

}
