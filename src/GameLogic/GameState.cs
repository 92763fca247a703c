/*
 * Runs one play session of a falling-spike dodging game as a state. Init spawns the player and an
 * audio object and resets difficulty. Update spawns spikes at a rising rate, plus an occasional
 * heart or goodie box. LateUpdate removes objects that fell off screen and resolves hits, and
 * OnGUI draws the HUD, pause menu, goodie viewer and end screen. State is shared through the
 * fields and the static SpikeStrikeGlobals, which holds pause, mute, high score and the screen
 * size in world units. Losing the last life starts an end sequence; "Again" runs CleanupGameState
 * then Init, while leaving for the menu sets m_ReturnState, which Update returns.
 */
using System;
using System.Collections.Generic;
using GameEngine;

namespace GameLogic
{
	/// <summary>
	/// Assets loaded in the constructor are kept for the object's lifetime, while everything set in
	/// Init is per run; scene objects made during a run are owned here and are destroyed through
	/// CleanupGameState.
	/// </summary>
	public class GameState : BaseState {

        /// <summary>
        /// Update hands this value back every frame. Init sets it to this state's own type, and the
        /// Escape key and both Main Menu buttons set it to MenuState.
        /// </summary>
        private StateTypes m_ReturnState;
        private Player m_PlayerScript;
        private UnityEngine.GameObject m_Player;
        private LifeGUI m_LifeGUI;
        private UnityEngine.Texture m_Pause, m_Play;

        private UnityEngine.Texture m_DamageFlash;
        /// <summary>
        /// m_fDamageFlashTimeLeft is set to 0.3 on each spike hit and doubles as the flash alpha,
        /// so the overlay starts at 30% opacity and fades to nothing as Update counts it down.
        /// </summary>
        private float m_fDamageFlashTimeSet = 0.3f,m_fDamageFlashTimeLeft;

        private UnityEngine.AudioClip m_DamageTaken,m_PlayerDie,m_PickUpHealthSound;
        private UnityEngine.AudioSource m_AudioSource;

        /// <summary>
        /// Live spikes in spawn order. A spike leaves the list by falling past the bottom edge or
        /// by hitting the player, and both loops walk the list backwards so RemoveAt does not skip
        /// entries.
        /// </summary>
        private List<UnityEngine.GameObject> m_Spikes ;
        private UnityEngine.GameObject m_PickUpHealth;
        /// <summary>
        /// Counts spikes spawned, not dodged. It keeps rising while a heart is on screen or lives
        /// are full, so the next heart can appear as soon as both conditions clear.
        /// </summary>
        private int m_nSpikesSinceLastHealthDrop;
        private int m_nNumSpikesPerHealthDrop;
        private int m_nMaxLives;
        public int m_nScore;
        /// <summary>
        /// m_bEndSequence starts when the last life is lost; m_bShowEndMenu is set once the lose
        /// timer runs out.
        /// </summary>
        private bool m_bEndSequence;
        private bool m_bShowEndMenu;

        /// <summary>
        /// High score captured at Init, before this run's score can raise the global one, so the
        /// end screen can tell whether this run beat it.
        /// </summary>
        private int m_nPreviousHighScore;

        /// <summary>
        /// Spike emission rises from 1 per second by 0.2 per second up to a cap of 15, reaching the
        /// cap after 70 seconds of unpaused play. m_fSpikeTimer accumulates time toward the next
        /// spawn, and m_fLoseTimer is the 2.5 second delay between death and the end menu.
        /// </summary>
        private float m_fLoseTimer, m_fSpikesPerSecond, 
                      m_fMaxSpikesPerSecond, m_fSpikeTimer,m_fSpikesEmitIncreasePerSecond;

        private UnityEngine.Font m_Font;

        private UnityEngine.GameObject m_SpikeTemplate,m_PickUpHealthTemplate;

        /// <summary>
        /// Goodies picked up this run, in pickup order; the end-of-run viewer pages through them by
        /// m_nCurrentGoodie.
        /// </summary>
        private List<Goodie> m_CollectedGoodies;
        /// <summary>
        /// The goodie chosen when its box spawns; it is only added to m_CollectedGoodies if the
        /// player touches the box.
        /// </summary>
        private Goodie m_CurrentGoodie;
        private UnityEngine.GameObject m_CurrentGoodieBox,m_GoodieBoxTemplate;
        /// <summary>
        /// Unlike the health counter, the goodie counter is reset when the box falls off screen or
        /// is collected, not when the box spawns.
        /// </summary>
        private int m_nSpikesPerGoodieDrop;
        private int m_nSpikesSinceLastGoodieDrop;


        /// <summary>
        /// m_bAdShown limits the ad to once per run. m_bIsShowingGoodies puts OnGUI in the goodie
        /// viewer and is only set at death when at least one goodie was collected.
        /// </summary>
        private bool m_bAdShown;
        private bool m_bIsShowingGoodies;
        private int m_nCurrentGoodie;
        private UnityEngine.Texture m_Back,m_Left,m_Right;

		/// <summary>
		/// Loads the textures, font and clips that do not change between runs; a missing asset
		/// leaves its field null.
		/// </summary>
		public GameState()
		{
			m_Type = StateTypes.GameState;
            m_CollectedGoodies = new List<Goodie>();
            m_Spikes = new List<UnityEngine.GameObject>();
            m_Back = (UnityEngine.Texture)UnityEngine.Resources.Load("back");
            m_Left = (UnityEngine.Texture)UnityEngine.Resources.Load("Left");
            m_Right = (UnityEngine.Texture)UnityEngine.Resources.Load("Right");
            m_Font = (UnityEngine.Font)UnityEngine.Resources.Load("Akashi");
            m_Pause = (UnityEngine.Texture)UnityEngine.Resources.Load("pause");
            m_Play = (UnityEngine.Texture)UnityEngine.Resources.Load("play");

            m_DamageTaken = (UnityEngine.AudioClip)UnityEngine.Resources.Load("damagetaken");
            m_PlayerDie = (UnityEngine.AudioClip)UnityEngine.Resources.Load("playerdeath");
            m_PickUpHealthSound = (UnityEngine.AudioClip)UnityEngine.Resources.Load("health");
            m_DamageFlash = (UnityEngine.Texture)UnityEngine.Resources.Load("damageFlash");
		}

		/// <summary>
		/// Starts a fresh run: resets flags, timers and counters, instantiates the player and an
		/// audio-source object, and sets lives to 3 in both the Player component and the LifeGUI,
		/// which must stay equal. It is also called from the end screen's Again button right after
		/// CleanupGameState.
		/// </summary>
		public override void Init()
		{
			// Resetting this is needed because a previous run may have left MenuState here.
			m_ReturnState = m_Type;
            m_bAdShown = false;
            m_bIsShowingGoodies = false;
            m_bShowEndMenu = false;
            m_bEndSequence = false;
            m_fLoseTimer = 2.5f;
            m_nPreviousHighScore = SpikeStrikeGlobals.m_nHighScore;
            // Clears a pause left by the previous run or by Pause().
            SpikeStrikeGlobals.m_bIsPaused = false;
            m_fSpikesPerSecond = 1.0f;
            m_fMaxSpikesPerSecond = 15.0f;
            m_fSpikeTimer = 0.0f;
            m_fSpikesEmitIncreasePerSecond = 0.2f;
            m_nScore = 0;

            m_nSpikesPerGoodieDrop = 200;
            m_nSpikesSinceLastGoodieDrop = 0;
            m_nNumSpikesPerHealthDrop = 10;
            m_nSpikesSinceLastHealthDrop = 0;
            // The Player prefab must carry a Player component, which is read into m_PlayerScript
            // below.
            m_Player = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Player"));
            // The audio source lives on its own instantiated object, which CleanupGameState
            // destroys.
            m_AudioSource = ((UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("GameAudioSource"))).audio;
            m_SpikeTemplate = (UnityEngine.GameObject)UnityEngine.Resources.Load("Spike");
            m_PickUpHealthTemplate = (UnityEngine.GameObject)UnityEngine.Resources.Load("HeartPickup");
            m_GoodieBoxTemplate = (UnityEngine.GameObject)UnityEngine.Resources.Load("GoodieBox");
            m_nMaxLives = 3;
            m_PlayerScript = m_Player.GetComponent<Player>();
            m_PlayerScript.m_nMaxLives = m_nMaxLives;
            m_PlayerScript.m_nNumLives = m_nMaxLives;
            m_LifeGUI = new LifeGUI(m_PlayerScript.m_nNumLives,m_nMaxLives);
            // Music only starts when not muted; the pause and resume buttons make the same check.
            if (SpikeStrikeGlobals.m_bIsSoundMuted == false)
                m_AudioSource.Play();
		}
        /// <summary>
        /// Chooses one of three screens each GUI pass: the play HUD while neither end flag is set,
        /// the goodie viewer once the end sequence has begun with goodies in hand, and otherwise
        /// the score screen. Because the first test fails as soon as m_bEndSequence is true, the
        /// goodie or score screen shows during the lose timer, before m_bShowEndMenu is set.
        /// </summary>
        public override void OnGUI()
        {
             if (!m_bShowEndMenu && !m_bEndSequence)
             {
                 UnityEngine.Rect rScorePos = new UnityEngine.Rect();
                 // The score sits just right of the pause button: W/80 plus the button's W/15
                 // width, e.g. 15 + 80 = 95 px on a 1200 px wide screen.
                 rScorePos.x = UnityEngine.Screen.width / 80f + UnityEngine.Screen.width / 15f;
                 rScorePos.y = UnityEngine.Screen.width / 80f;
                 UnityEngine.GUIStyle style = new UnityEngine.GUIStyle();
                 style.font = m_Font;
                 // Font size scales with screen height, e.g. 90 px on a 720 px tall screen.
                 style.fontSize = UnityEngine.Screen.height / 8;
                 UnityEngine.GUI.Label(rScorePos, m_nScore + "", style);
                 m_LifeGUI.OnGUI();

                 // Pause / Play Game Button
                 if (!SpikeStrikeGlobals.m_bIsPaused)
                 {
                     // A square button of side W/15 in the top-left corner; its texture swaps
                     // between pause and play with the global pause flag.
                     UnityEngine.Rect rPauseButton = new UnityEngine.Rect(0, 0, UnityEngine.Screen.width / 15f, UnityEngine.Screen.width / 15f);
                     if (UnityEngine.GUI.Button(rPauseButton, m_Pause, UnityEngine.GUIStyle.none))
                     {
                         SpikeStrikeGlobals.m_bIsPaused = true;
                         if (SpikeStrikeGlobals.m_bIsSoundMuted == false)
                             m_AudioSource.Pause();
                     }
                 }
                 else
                 {
                     UnityEngine.Rect rPlayButton = new UnityEngine.Rect(0, 0, UnityEngine.Screen.width / 15f, UnityEngine.Screen.width / 15f);
                     if (UnityEngine.GUI.Button(rPlayButton, m_Play, UnityEngine.GUIStyle.none))
                     {
                         SpikeStrikeGlobals.m_bIsPaused = false;
                         if (SpikeStrikeGlobals.m_bIsSoundMuted == false)
                             m_AudioSource.Play();
                     }
                     // The Main Menu button appears only while paused and is centred on the screen
                     // using its measured text size.
                     UnityEngine.GUIStyle MainMenuButtonStyle = new UnityEngine.GUIStyle();
                     MainMenuButtonStyle.font = m_Font;
                     MainMenuButtonStyle.fontSize = UnityEngine.Screen.height / 8;

                     UnityEngine.Vector2 vMainMenu = MainMenuButtonStyle.CalcSize(new UnityEngine.GUIContent("Main Menu"));
                     UnityEngine.Rect MainMenuButtonPos = new UnityEngine.Rect();
                     MainMenuButtonPos.x = (UnityEngine.Screen.width - vMainMenu.x) / 2.0f;
                     MainMenuButtonPos.y = (UnityEngine.Screen.height - vMainMenu.y) / 2.0f;
                     MainMenuButtonPos.width = vMainMenu.x;
                     MainMenuButtonPos.height = vMainMenu.y;
                     // Unlike the end screen's Main Menu button, this one saves the high score,
                     // stops the music and cleans up immediately rather than leaving all of it to
                     // Exit.
                     if (UnityEngine.GUI.Button(MainMenuButtonPos, "Main Menu", MainMenuButtonStyle))
                     {
                         UnityEngine.PlayerPrefs.SetInt("High Score", SpikeStrikeGlobals.m_nHighScore);
                         UnityEngine.PlayerPrefs.Save();
                         m_ReturnState = StateTypes.MenuState;
                         m_AudioSource.Stop();
                         CleanupGameState();
                     }
                 }
                 // Drawn whether paused or not; the alpha is the remaining time, so 0.15 s left
                 // gives 15% opacity.
                 if (m_fDamageFlashTimeLeft > 0.0f)
                 {
                     // The rectangle is sized in world units from SpikeStrikeGlobals and centred
                     // on the origin; the source rect covers the whole texture, and the zero
                     // border arguments draw it without nine-slicing.
                     UnityEngine.Rect screenRect = new UnityEngine.Rect(-SpikeStrikeGlobals.m_fScreenWidthUnits / 2, -SpikeStrikeGlobals.m_fScreenHeightUnits / 2,
                         SpikeStrikeGlobals.m_fScreenWidthUnits, SpikeStrikeGlobals.m_fScreenHeightUnits);
                     UnityEngine.Rect sourceRect = new UnityEngine.Rect(0.0f, 0.0f, 1, 1);

                     UnityEngine.Color flashColor = new UnityEngine.Color(1.0f, 1.0f, 1.0f, m_fDamageFlashTimeLeft);
                     UnityEngine.Graphics.DrawTexture(screenRect, m_DamageFlash,
                      sourceRect, 0, 0, 0, 0, flashColor);
                 }




             }
           
            else if (m_bIsShowingGoodies)
            {
                UnityEngine.GUIStyle messageStyle = new UnityEngine.GUIStyle();
                messageStyle.font = (UnityEngine.Font)UnityEngine.Resources.Load("Akashi");
                messageStyle.fontSize = UnityEngine.Screen.height / 11;
                string szMessage;
                // Picks singular or plural wording; the count is at least 1 on this screen.
                if (m_CollectedGoodies.Count > 1)
                    szMessage = "You found " + m_CollectedGoodies.Count + " goodies!";
                else
                    szMessage = "You found " + m_CollectedGoodies.Count + " goodie!";
                UnityEngine.Vector2 vMessageSize = messageStyle.CalcSize(new UnityEngine.GUIContent(szMessage));

                UnityEngine.Rect rMessagePosition = new UnityEngine.Rect();
                rMessagePosition.x = UnityEngine.Screen.width / 2f - vMessageSize.x / 2;
                rMessagePosition.y = UnityEngine.Screen.height / 10f;
                rMessagePosition.width = vMessageSize.x;
                rMessagePosition.height = vMessageSize.y;
                UnityEngine.GUI.Label(rMessagePosition, szMessage, messageStyle);


                // Each arrow appears only when there is a goodie on that side of m_nCurrentGoodie,
                // which keeps the index within 0..Count-1; with 3 goodies at index 0, only the
                // right arrow shows.
                if (m_nCurrentGoodie > 0)
                {
                    UnityEngine.Rect rLeftArrow = new UnityEngine.Rect();
                    rLeftArrow.width = UnityEngine.Screen.width / 15f;
                    rLeftArrow.height = rLeftArrow.width * 2;
                    rLeftArrow.x = 0.0f;
                    rLeftArrow.y = UnityEngine.Screen.height / 2f - rLeftArrow.height / 2;
                    if (UnityEngine.GUI.Button(rLeftArrow, m_Left, UnityEngine.GUIStyle.none))
                    {
                        m_nCurrentGoodie--;
                        m_CurrentGoodie = GoodiesList.m_Goodies[m_nCurrentGoodie];
                    }
                }
                if (m_nCurrentGoodie < m_CollectedGoodies.Count - 1)
                {
                    UnityEngine.Rect rRightArrow = new UnityEngine.Rect();
                    rRightArrow.width = UnityEngine.Screen.width / 15f;
                    rRightArrow.height = rRightArrow.width * 2;
                    rRightArrow.x = UnityEngine.Screen.width - rRightArrow.width;
                    rRightArrow.y = UnityEngine.Screen.height / 2f - rRightArrow.height / 2;
                    if (UnityEngine.GUI.Button(rRightArrow, m_Right, UnityEngine.GUIStyle.none))
                    {
                        m_nCurrentGoodie++;
                        m_CurrentGoodie = GoodiesList.m_Goodies[m_nCurrentGoodie];
                    }
                }

                UnityEngine.GUIStyle nameStyle = new UnityEngine.GUIStyle();
                nameStyle.font = (UnityEngine.Font)UnityEngine.Resources.Load("Akashi");
                nameStyle.fontSize = UnityEngine.Screen.height / 11;
                // Indexing is safe here because this screen is only entered with at least one
                // collected goodie.
                UnityEngine.Vector2 vNameSize = nameStyle.CalcSize(new UnityEngine.GUIContent(m_CollectedGoodies[m_nCurrentGoodie].m_szName));

                UnityEngine.Rect rNamePosition = new UnityEngine.Rect();
                rNamePosition.x = UnityEngine.Screen.width / 2f - vNameSize.x / 2;
                rNamePosition.y = rMessagePosition.y + rMessagePosition.height + UnityEngine.Screen.height / 15f;
                rNamePosition.width = vNameSize.x;
                rNamePosition.height = vNameSize.y;
                UnityEngine.GUI.Label(rNamePosition, m_CollectedGoodies[m_nCurrentGoodie].m_szName, nameStyle);

                // A square image H/4 on a side, centred and stacked under the name with an H/15
                // gap.
                UnityEngine.Rect rTexPosition = new UnityEngine.Rect();
                rTexPosition.width = UnityEngine.Screen.height / 4f;
                rTexPosition.height = UnityEngine.Screen.height / 4f;
                rTexPosition.x = (UnityEngine.Screen.width - rTexPosition.width) / 2;
                rTexPosition.y = rNamePosition.y + rNamePosition.height + UnityEngine.Screen.height / 15f;
                UnityEngine.GUI.DrawTexture(rTexPosition, m_CollectedGoodies[m_nCurrentGoodie].m_Texture);


                UnityEngine.GUIStyle BackButtonStyle = new UnityEngine.GUIStyle();
                BackButtonStyle.font = m_Font;
                BackButtonStyle.fontSize = UnityEngine.Screen.height / 8;

                UnityEngine.Vector2 vBackSize = BackButtonStyle.CalcSize(new UnityEngine.GUIContent("Back"));
                UnityEngine.Rect BackButtonPos = new UnityEngine.Rect();
                BackButtonPos.x = (UnityEngine.Screen.width - vBackSize.x) / 2.0f;
                BackButtonPos.y = rTexPosition.y + rTexPosition.height + UnityEngine.Screen.height / 10f;
                BackButtonPos.width = vBackSize.x;
                BackButtonPos.height = vBackSize.y;
                // Back only leaves the viewer; the score screen in the last branch is drawn on the
                // next GUI pass.
                if (UnityEngine.GUI.Button(BackButtonPos, "Back", BackButtonStyle))
                {
                    m_bIsShowingGoodies = false;
                }
            }
            else
            {

                UnityEngine.GUIStyle scoreBonusMessageStyle = new UnityEngine.GUIStyle();
                scoreBonusMessageStyle.font = m_Font;
                scoreBonusMessageStyle.fontSize = UnityEngine.Screen.height / 10;
                UnityEngine.Vector2 vScoreBonusMessage;
                // Compares against the high score captured in Init, since the global one has
                // already been raised to this score during play.
                if (m_nScore > m_nPreviousHighScore)
                {
                    vScoreBonusMessage = scoreBonusMessageStyle.CalcSize(new UnityEngine.GUIContent("New High Score!"));
                }
                else
                {
                    vScoreBonusMessage = scoreBonusMessageStyle.CalcSize(new UnityEngine.GUIContent("Score"));
                }
                UnityEngine.Rect rScoreBonusMessagePos = new UnityEngine.Rect();
                rScoreBonusMessagePos.x = (UnityEngine.Screen.width - vScoreBonusMessage.x) / 2.0f;
                rScoreBonusMessagePos.y = UnityEngine.Screen.height / 10f;
                if (m_nScore > m_nPreviousHighScore)
                {
                    UnityEngine.GUI.Label(rScoreBonusMessagePos, "New High Score!", scoreBonusMessageStyle);
                }
                else
                {
                    UnityEngine.GUI.Label(rScoreBonusMessagePos, "Score", scoreBonusMessageStyle);
                }
                UnityEngine.GUIStyle scoreStyle = new UnityEngine.GUIStyle();
                scoreStyle.font = m_Font;
                scoreStyle.fontSize = UnityEngine.Screen.height / 8;
                UnityEngine.Vector2 vScore = scoreStyle.CalcSize(new UnityEngine.GUIContent(m_nScore + ""));
                UnityEngine.Rect rScorePos = new UnityEngine.Rect();
                rScorePos.x = (UnityEngine.Screen.width - vScore.x) / 2.0f;
                // Vertical layout stacks each element below the previous one using fractions of
                // screen height, so it scales with resolution.
                rScorePos.y = rScoreBonusMessagePos.y + UnityEngine.Screen.height / 10f + UnityEngine.Screen.height / 20f;
                UnityEngine.GUI.Label(rScorePos, m_nScore + "", scoreStyle);


                UnityEngine.GUIStyle againButtonStyle = new UnityEngine.GUIStyle();
                againButtonStyle.font = m_Font;
                againButtonStyle.fontSize = UnityEngine.Screen.height / 8;

                UnityEngine.Vector2 vAgainSize = againButtonStyle.CalcSize(new UnityEngine.GUIContent("Again"));
                UnityEngine.Rect rAgainButtonPos = new UnityEngine.Rect();
                rAgainButtonPos.x = (UnityEngine.Screen.width - vAgainSize.x) / 2.0f;
                rAgainButtonPos.y = rScorePos.y + UnityEngine.Screen.height / 8f + UnityEngine.Screen.height / 10f;
                rAgainButtonPos.width = vAgainSize.x;
                rAgainButtonPos.height = vAgainSize.y;
                // Destroys this run's objects and restarts in place without leaving the state.
                if (UnityEngine.GUI.Button(rAgainButtonPos, "Again", againButtonStyle))
                {
                    CleanupGameState();
                    Init();
                }

                UnityEngine.GUIStyle MainMenuButtonStyle = new UnityEngine.GUIStyle();
                MainMenuButtonStyle.font = m_Font;
                MainMenuButtonStyle.fontSize = UnityEngine.Screen.height / 8;

                UnityEngine.Vector2 vMainMenu = MainMenuButtonStyle.CalcSize(new UnityEngine.GUIContent("Main Menu"));
                UnityEngine.Rect MainMenuButtonPos = new UnityEngine.Rect();
                MainMenuButtonPos.x = (UnityEngine.Screen.width - vMainMenu.x) / 2.0f;
                MainMenuButtonPos.y = rAgainButtonPos.y + UnityEngine.Screen.height / 8f + UnityEngine.Screen.height / 20f;
                MainMenuButtonPos.width = vMainMenu.x;
                MainMenuButtonPos.height = vMainMenu.y;
                // Only changes the return value; object cleanup is left to Exit, which calls
                // CleanupGameState.
                if (UnityEngine.GUI.Button(MainMenuButtonPos, "Main Menu", MainMenuButtonStyle))
                {
                    m_ReturnState = StateTypes.MenuState;
                }
            }

        }
        /// <summary>
        /// Pauses gameplay and music without the mute check used elsewhere; the play button in
        /// OnGUI resumes.
        /// </summary>
        public override void Pause()
        {
            SpikeStrikeGlobals.m_bIsPaused = true;
            m_AudioSource.Pause();
        }
        public void ManageAudioVolume()
        {
           
        }
		/// <summary>
		/// Only while unpaused, advances spike spawning during play or the lose timer after death,
		/// then returns m_ReturnState so any switch requested by Escape or a GUI button is
		/// reported.
		/// </summary>
		public override StateTypes Update(float fDelta)
		{
            // Escape leaves for the menu from any screen; unlike the pause menu's button, it
            // unpauses but does not destroy objects here.
            if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
            {
                UnityEngine.PlayerPrefs.SetInt("High Score", SpikeStrikeGlobals.m_nHighScore);
                UnityEngine.PlayerPrefs.Save();
                SpikeStrikeGlobals.m_bIsPaused = false;
                m_ReturnState = StateTypes.MenuState;
                m_AudioSource.Stop();
            }
            if (!SpikeStrikeGlobals.m_bIsPaused)
            {
                if(!m_bEndSequence)
                {
                    // Linear ramp of the spawn rate, clamped at the cap.
                    m_fSpikesPerSecond += m_fSpikesEmitIncreasePerSecond * fDelta;
                    if (m_fSpikesPerSecond > m_fMaxSpikesPerSecond)
                        m_fSpikesPerSecond = m_fMaxSpikesPerSecond;
                    m_fSpikeTimer += fDelta;
                    // The loop can spawn several spikes in one long frame and carries the
                    // remainder. At 2 per second the interval is 0.5 s, so a timer of 0.4 plus a
                    // 0.3 s frame spawns one spike and leaves 0.2.
                    while(m_fSpikeTimer >= 1.0f/m_fSpikesPerSecond)
                    {
                        m_fSpikeTimer -= 1.0f/m_fSpikesPerSecond;
                        // Both drop counters count spawned spikes.
                        m_nSpikesSinceLastHealthDrop++;
                        m_nSpikesSinceLastGoodieDrop++;
                        m_Spikes.Add((UnityEngine.GameObject)UnityEngine.Object.Instantiate(m_SpikeTemplate));   
                    }
                    // A heart needs no heart on screen, at least 10 spikes since the last one and
                    // a missing life. Once destroyed, the field compares equal to null through
                    // Unity's overloaded equality, so it is never cleared by hand.
                    if(m_PickUpHealth == null && m_nSpikesSinceLastHealthDrop >= m_nNumSpikesPerHealthDrop && m_LifeGUI.GetNumLives() < m_nMaxLives)
                    {
                        m_nSpikesSinceLastHealthDrop = 0;
                        m_PickUpHealth = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(m_PickUpHealthTemplate);
                            
                    }
                    // The goodie is picked when the box spawns so the pickup knows what was
                    // inside; the counter is not reset here, so only the box's presence prevents a
                    // second one.
                    if (m_CurrentGoodieBox == null && m_nSpikesSinceLastGoodieDrop >= m_nSpikesPerGoodieDrop)
                    {
                        m_CurrentGoodie = GoodiesList.GetRandomGoodie();
                        m_CurrentGoodieBox = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(m_GoodieBoxTemplate);
                    }
                }
                else
                {
                    // Counts down the 2.5 s death delay; the pause check above also freezes it.
                    m_fLoseTimer -= fDelta;
                    if (m_fLoseTimer <= 0.0f)
                    {
                        // ADS
                        if (!m_bAdShown)
                        {
                            UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
                            options.pause = true;
                            // The ad is asked for once a run: the callback may come frames later
                            // or report Failed, and Show is not called again meanwhile.
                            m_bAdShown = true;
                            options.resultCallback = (UnityEngine.Advertisements.ShowResult result) =>
                            {
                                if (result != UnityEngine.Advertisements.ShowResult.Failed)
                                {
                                    m_bAdShown = true;
                                }

                            };
                            UnityEngine.Advertisements.Advertisement.Show(null, options);
                        }
                        // Set on every frame once the timer has run out; the ad branch above runs
                        // only once per run.
                        m_bShowEndMenu = true;
                    }
                }

            }
            // Counts down even while paused, using Unity's frame time directly.
            if (m_fDamageFlashTimeLeft > 0.0f)
            {
                m_fDamageFlashTimeLeft -= UnityEngine.Time.deltaTime;

            }

			return m_ReturnState;
		}
        /// <summary>
        /// Removes off-screen objects first, so a spike that already scored is not also tested for
        /// a hit, then resolves collisions only while the player is alive; nothing runs while
        /// paused.
        /// </summary>
        public override void LateUpdate()
        {
            if(!SpikeStrikeGlobals.m_bIsPaused)
            {
                HandleObjectDeleting();
                if (!m_bEndSequence)
                {
                    HandleCollision();
                }   
            }
            
        }
        /// <summary>
        /// A spike or goodie box counts as gone once its centre is more than half its height below
        /// the bottom edge, i.e. fully out of view; on a screen 10 units tall, a 1 unit spike goes
        /// below y = -5.5.
        /// </summary>
        public void HandleObjectDeleting()
        {
            for(int i = m_Spikes.Count-1; i >= 0; --i)
            {
                if (m_Spikes[i].transform.position.y < -SpikeStrikeGlobals.m_fScreenHeightUnits / 2 - m_Spikes[i].renderer.bounds.size.y / 2)
                {

                    UnityEngine.GameObject temp = m_Spikes[i];
                    m_Spikes.RemoveAt(i);
                    UnityEngine.Object.Destroy(temp);
                    // Spikes that fall after death are still destroyed but add no score.
                    if (m_PlayerScript.m_nNumLives > 0)
                    {
                        m_nScore++;
                        SpikeStrikeGlobals.m_nSpikesCollected++;
                        // The global high score tracks the live score, and it is written to
                        // PlayerPrefs only on Escape, Main Menu or death.
                        if (m_nScore > SpikeStrikeGlobals.m_nHighScore)
                            SpikeStrikeGlobals.m_nHighScore = m_nScore;
                    }
                }
              
                    
            }
            if(m_CurrentGoodieBox != null)
            {
                if (m_CurrentGoodieBox.transform.position.y < -SpikeStrikeGlobals.m_fScreenHeightUnits / 2 - m_CurrentGoodieBox.renderer.bounds.size.y / 2)
                {
                    // A missed box restarts the 200-spike count toward the next one.
                    m_nSpikesSinceLastGoodieDrop = 0;
                    UnityEngine.Object.Destroy(m_CurrentGoodieBox);
                    m_CurrentGoodieBox = null;
                }
            }
        }
        /// <summary>
        /// Clamps the player and any heart to the screen, then tests each spike's tip against the
        /// player's box, and finally tests the heart and goodie box by rectangle overlap.
        /// </summary>
        public void HandleCollision()
        {
            // Players parameters and checking that he is within the screen bounds  if he goes on the wall he cant progress towards that side
            if (m_Player.transform.position.x > (SpikeStrikeGlobals.m_fScreenWidthUnits / 2 - m_Player.renderer.bounds.size.x / 2))
            {
                // With a screen 10 units wide and a player 1 unit wide, x is held within
                // -4.5..4.5.
                m_Player.transform.position = new UnityEngine.Vector3(SpikeStrikeGlobals.m_fScreenWidthUnits / 2 - m_Player.renderer.bounds.size.x / 2, m_Player.transform.position.y, 0);  
            }
            else if (m_Player.transform.position.x < (-SpikeStrikeGlobals.m_fScreenWidthUnits / 2 + m_Player.renderer.bounds.size.x / 2))
            {
                m_Player.transform.position = new UnityEngine.Vector3(-SpikeStrikeGlobals.m_fScreenWidthUnits / 2 + m_Player.renderer.bounds.size.x / 2, m_Player.transform.position.y, 0);
            }

            if (m_PickUpHealth != null)
            {
                // Keeps the heart resting on the bottom edge instead of falling away, so it waits
                // there until collected or the run ends.
                if (m_PickUpHealth.transform.position.y < (-SpikeStrikeGlobals.m_fScreenHeightUnits / 2 + m_PickUpHealth.renderer.bounds.size.y / 2))
                {
                    m_PickUpHealth.transform.position = new UnityEngine.Vector3(m_PickUpHealth.transform.position.x, -SpikeStrikeGlobals.m_fScreenHeightUnits / 2 + m_PickUpHealth.renderer.bounds.size.y / 2, 0);
                }
            }


            // The hit box is half the player's width, centred on x, and the full height; a sprite
            // 2 units wide at x = 0 spans -0.5 to 0.5, so side grazes miss.
            UnityEngine.Rect rPlayerCollisonBox = new UnityEngine.Rect(m_Player.transform.position.x - m_Player.renderer.bounds.extents.x / 2,
                m_Player.transform.position.y - m_Player.renderer.bounds.extents.y, m_Player.renderer.bounds.size.x/2, m_Player.renderer.bounds.size.y);
            for (int i = m_Spikes.Count - 1; i >= 0; --i)
            {
                // Only the spike's bottom-centre point is tested.
                UnityEngine.Vector2 vObjectCollisionPoint = new UnityEngine.Vector2(m_Spikes[i].transform.position.x, m_Spikes[i].transform.position.y - m_Spikes[i].renderer.bounds.size.y / 2);
                if (rPlayerCollisonBox.Contains(vObjectCollisionPoint))
                {
                    UnityEngine.GameObject temp = m_Spikes[i];
                    m_Spikes.RemoveAt(i);
                    UnityEngine.Object.Destroy(temp);
                    // The Player component and LifeGUI are decremented together; death is judged
                    // from the former and heart drops from the latter.
                    m_PlayerScript.SubtractLife();

                    m_LifeGUI.SubtractLife();
                    if (SpikeStrikeGlobals.m_bIsSoundMuted == false)
                        UnityEngine.AudioSource.PlayClipAtPoint(m_DamageTaken, UnityEngine.Vector3.zero);
                    // Each hit restarts the flash at full duration.
                    m_fDamageFlashTimeLeft = m_fDamageFlashTimeSet;

                    // The death steps run once: the first hit that takes the last life ends this
                    // frame's collisions.
                    if (m_PlayerScript.m_nNumLives <= 0)
                    {
                        if (SpikeStrikeGlobals.m_bIsSoundMuted == false)
                           UnityEngine.AudioSource.PlayClipAtPoint(m_PlayerDie, UnityEngine.Vector3.zero);

                        m_Player.GetComponent<UnityEngine.Animator>().Play("death"); 

                        // The high score is saved at death so it survives quitting from the end
                        // screen.
                        UnityEngine.PlayerPrefs.SetInt("High Score", SpikeStrikeGlobals.m_nHighScore);
                        UnityEngine.PlayerPrefs.Save();
                         m_AudioSource.Stop();
                         m_bEndSequence = true;
                         // The goodie viewer is shown before the score screen only if something
                         // was collected.
                         if (m_CollectedGoodies.Count > 0)
                         {
                             m_bIsShowingGoodies = true;
                         }

                         if (m_PickUpHealth != null)
                         {
                             UnityEngine.Object.Destroy(m_PickUpHealth);
                         }
                         if (m_CurrentGoodieBox != null)
                         {
                             UnityEngine.Object.Destroy(m_CurrentGoodieBox);
                         }
                         // The destroys take effect at the end of the frame, so a heart or box
                         // touched in this frame would still be picked up after death.
                         return;
                    }
                }
            }
            if(m_PickUpHealth != null)
            {
                // A full-size bounds box around the heart's centre.
                UnityEngine.Rect rPickUpCollisionBox = new UnityEngine.Rect(m_PickUpHealth.transform.position.x -  m_PickUpHealth.renderer.bounds.extents.x,
                   m_PickUpHealth.transform.position.y - m_PickUpHealth.renderer.bounds.extents.y, m_PickUpHealth.renderer.bounds.size.x, m_PickUpHealth.renderer.bounds.size.y); 
                if(rPlayerCollisonBox.Overlaps(rPickUpCollisionBox))
                {
                    UnityEngine.Object.Destroy(m_PickUpHealth);
                    // No cap is checked here, because hearts only spawn while lives are below the
                    // maximum.
                    m_LifeGUI.AddLife();
                    m_PlayerScript.AddLife();
                    if (SpikeStrikeGlobals.m_bIsSoundMuted == false)
                        UnityEngine.AudioSource.PlayClipAtPoint(m_PickUpHealthSound, UnityEngine.Vector3.zero);
                }
            }
            if(m_CurrentGoodieBox != null)
            {
                UnityEngine.Rect rGoodieCollisionBox = new UnityEngine.Rect(m_CurrentGoodieBox.transform.position.x - m_CurrentGoodieBox.renderer.bounds.extents.x,
                   m_CurrentGoodieBox.transform.position.y - m_CurrentGoodieBox.renderer.bounds.extents.y, m_CurrentGoodieBox.renderer.bounds.size.x, m_CurrentGoodieBox.renderer.bounds.size.y);
                if (rPlayerCollisonBox.Overlaps(rGoodieCollisionBox))
                {
                    UnityEngine.Object.Destroy(m_CurrentGoodieBox);
                    m_CollectedGoodies.Add(m_CurrentGoodie);
                    // The per-name count in PlayerPrefs is written from the in-memory count plus
                    // one just before that count is incremented, so both end up equal.
                    UnityEngine.PlayerPrefs.SetInt(m_CurrentGoodie.m_szName, m_CurrentGoodie.m_nNumObtained + 1);
                    m_CurrentGoodie.m_nNumObtained++;
                    // Restarts the goodie count on pickup, as a missed box also does.
                    m_nSpikesSinceLastGoodieDrop = 0;
                    m_CurrentGoodie = null;
                    if (SpikeStrikeGlobals.m_bIsSoundMuted == false)
                        UnityEngine.AudioSource.PlayClipAtPoint(m_PickUpHealthSound, UnityEngine.Vector3.zero);
                }
            }
        }

        /// <summary>
        /// Destroys the player, the audio object, every spike and any heart or goodie box, then
        /// empties the run's lists and resets the viewer index. Counters, timers and most flags are
        /// left for Init, so Init must run before play resumes.
        /// </summary>
        public void CleanupGameState()
        {
            UnityEngine.Object.Destroy(m_Player);
            // The GameObject created for the AudioSource in Init goes with it; after the pause
            // menu's Main Menu this runs again on Exit, when the source is already gone.
            if (m_AudioSource != null)
            {
                UnityEngine.Object.Destroy(m_AudioSource.gameObject);
            }
            // Destroy is queued rather than immediate, and the list is cleared only after this
            // loop.
            foreach(UnityEngine.GameObject spike in m_Spikes)
            {
                UnityEngine.Object.Destroy(spike);
            }
            if (m_PickUpHealth != null)
            {
                UnityEngine.Object.Destroy(m_PickUpHealth);
            }
            if (m_CurrentGoodieBox != null)
            {
                UnityEngine.Object.Destroy(m_CurrentGoodieBox);
            }
            m_Spikes.Clear();
            m_bIsShowingGoodies = false;
            m_nCurrentGoodie = 0;
            m_CollectedGoodies.Clear();
        }
        /// <summary>
        /// Leaving the state destroys the run's scene objects, which covers exits by Escape or the
        /// end screen's Main Menu, as neither cleans up itself.
        /// </summary>
        public override void Exit()
        {
            CleanupGameState();
        }
	}
}
