/*
 * Shows a fixed how-to-play text centred over the whole screen, with a back button in the top-left
 * corner; that button or Escape sets the state Update returns to the menu.
 */
using UnityEngine;
using GameEngine;

namespace GameLogic
{
    public class HowToPlayState : BaseState
    {
        StateTypes m_ReturnState;

        Texture m_Back;

        public HowToPlayState()
            : base()
        {
            m_Type = StateTypes.HowToPlayState;
            m_ReturnState = m_Type;
        }

        public override void Init()
        {
            m_Back = (Texture)Resources.Load("back");
        }

        public override void OnGUI()
        {
            GUIStyle HowToPlayTextStyle = new GUIStyle();
            HowToPlayTextStyle.font = (Font)Resources.Load("Akashi");
            // The text size scales with a twenty-fifth of the screen width, and the label spans
            // the full screen so the lines stay centred.
            HowToPlayTextStyle.fontSize = (int)(Screen.width / 25.0f);
            HowToPlayTextStyle.alignment = TextAnchor.MiddleCenter;

            Rect HowToPlayTextRect = new Rect(0, 0, Screen.width, Screen.height);
            GUI.Label(HowToPlayTextRect, "HOW TO PLAY\nMove: Touch LEFT and RIGHT sides of screen\nAvoid spikes!\nWatch for health pickups", HowToPlayTextStyle);

            Rect BackButton = new Rect(0, 0, Screen.width / 15.0f, Screen.width / 15.0f);
            if (GUI.Button(BackButton, m_Back, GUIStyle.none))
            {
                m_ReturnState = StateTypes.MenuState;
            }
        }

        public override StateTypes Update(float fDelta)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                m_ReturnState = StateTypes.MenuState;
            }

            // Stays m_Type until a return to the menu is requested.
            return m_ReturnState;
        }

        public override void Exit()
        {
        }
    }

}
