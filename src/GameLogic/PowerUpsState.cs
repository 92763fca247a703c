/*
 * Shows the power-up shop: the player's spike count at the top right, and three rows for entries
 * 0, 1 and 2 of PowerUpsList.m_PowerUps, each with an icon, a cost in spikes and a Buy button.
 * Clicking Buy calls BuyPowerUp, which spends spikes from SpikeStrikeGlobals and adds one to that
 * entry's inventory when the player can afford it. Each row indexes the list directly, so it must
 * hold at least three entries. The back button or Escape sets the state Update returns to the
 * menu.
 */
using UnityEngine;
using GameEngine;

namespace GameLogic
{
    public class PowerUpsState : BaseState
    {
        StateTypes m_ReturnState;

        Texture m_Back;
        Texture m_Spike;

        /// <summary>
        /// Border texture drawn behind the first row's Buy button.
        /// </summary>
        Texture m_ButtonBorder;

        public PowerUpsState()
            : base()
        {
            m_Type = StateTypes.PowerUpsState;
            m_ReturnState = m_Type;
        }

        public override void Init()
        {
            m_Back = (Texture)Resources.Load("back");
            m_Spike = (Texture)Resources.Load("spikeIcon");

            m_ButtonBorder = (Texture)Resources.Load("BoxBorder");
        }

        public override void OnGUI()
        {
            // The back button is a square in the top-left corner, a fifteenth of the width on each
            // side.
            Rect BackButton = new Rect(0, 0, Screen.width / 15.0f, Screen.width / 15.0f);
            if (GUI.Button(BackButton, m_Back, GUIStyle.none))
            {
                m_ReturnState = StateTypes.MenuState;
            }

            GUIStyle SpikeCountStyle = new GUIStyle();
            SpikeCountStyle.font = (Font)Resources.Load("Akashi");
            SpikeCountStyle.fontSize = (int)(Screen.height / 10.0f);
            // The spike counter reads like "42 x " followed by a spike icon, right-aligned at the
            // top of the screen.
            Vector2 Sizes = SpikeCountStyle.CalcSize(new GUIContent(SpikeStrikeGlobals.m_nSpikesCollected.ToString() + " x "));
            // The label sits left of the spike icon, its right edge in from the screen's right
            // edge by the icon width plus a fortieth of the screen width.
            GUI.Label(new Rect { x = Screen.width - Sizes.x - (Screen.height / 10.0f) / 4.0f - (Screen.width / 40.0f), y = Screen.width / 65.0f, width = Sizes.x, height = Sizes.y }, SpikeStrikeGlobals.m_nSpikesCollected.ToString() + " x ", SpikeCountStyle);
            // The spike icon is a tenth of the screen height tall and a quarter of that wide.
            GUI.DrawTexture(new Rect { x = Screen.width - (Screen.height / 10.0f) / 4.0f - (Screen.width / 80.0f), y = Screen.width / 80.0f, width = (Screen.height / 10.0f) / 4.0f, height = Screen.height / 10.0f }, m_Spike);

            GUIStyle PowerUpNameStyle = new GUIStyle();
            PowerUpNameStyle.font = (Font)Resources.Load("Akashi");
            PowerUpNameStyle.fontSize = (int)(Screen.height / 16.0f);

            GUIStyle PowerUpCostStyle = new GUIStyle();
            PowerUpCostStyle.font = (Font)Resources.Load("Akashi");
            PowerUpCostStyle.fontSize = (int)(Screen.height / 8.0f);

            Rect PowerUpIconRect = new Rect();
            // Rows start at 20%, 40% and 60% of the height; each icon is a square an eighth of the
            // height on each side, a tenth of the width from the left.
            PowerUpIconRect.x = Screen.width / 10.0f;
            PowerUpIconRect.y = Screen.height * 0.2f;
            PowerUpIconRect.width = Screen.height / 8.0f;
            PowerUpIconRect.height = Screen.height / 8.0f;
            GUI.DrawTexture(PowerUpIconRect, (Texture)Resources.Load("PowerUps/Heart"));
            // Only the first row prints how many of that power-up are owned, just right of its
            // icon.
            GUI.Label(new Rect { x = PowerUpIconRect.x + PowerUpIconRect.width + (Screen.width / 40.0f), y = Screen.height * 0.2f }, PowerUpsList.m_PowerUps[0].m_nNumInInventory.ToString(), PowerUpNameStyle);

            Vector2 CostSize = PowerUpCostStyle.CalcSize(new GUIContent(PowerUpsList.m_PowerUps[0].m_nCost.ToString()));
            Rect CostRect = new Rect();
            // The cost starts a seventh of the width past the icon, and its measured width puts
            // the spike icon right after it with a gap of an eightieth of the width.
            CostRect.x = PowerUpIconRect.x + PowerUpIconRect.width + (Screen.width / 7.0f);
            CostRect.y = Screen.height * 0.2f;
            GUI.Label(CostRect, PowerUpsList.m_PowerUps[0].m_nCost.ToString(), PowerUpCostStyle);

            Rect SpikeIconRect = new Rect();
            SpikeIconRect.x = CostRect.x + CostSize.x + (Screen.width / 80.0f);
            SpikeIconRect.y = Screen.height * 0.2f;
            SpikeIconRect.width = (Screen.height / 8.0f) / 4.0f;
            SpikeIconRect.height = Screen.height / 8.0f;
            GUI.DrawTexture(SpikeIconRect, m_Spike);

            Vector2 BuySize = PowerUpCostStyle.CalcSize(new GUIContent("Buy"));
            Rect BuyRect = new Rect();
            BuyRect.x = SpikeIconRect.x + SpikeIconRect.width + (Screen.width / 10.0f);
            BuyRect.y = Screen.height * 0.2f;
            BuyRect.width = BuySize.x;
            BuyRect.height = BuySize.y;
            // The border is drawn before the button so the button text sits on top of it; only
            // this row gets a border.
            GUI.DrawTexture(BuyRect, m_ButtonBorder);
            if (GUI.Button(BuyRect, "Buy", PowerUpCostStyle))
            {
                BuyPowerUp(0);
            }

            PowerUpIconRect = new Rect();
            PowerUpIconRect.x = Screen.width / 10.0f;
            PowerUpIconRect.y = Screen.height * 0.4f;
            PowerUpIconRect.width = Screen.height / 8.0f;
            PowerUpIconRect.height = Screen.height / 8.0f;
            GUI.DrawTexture(PowerUpIconRect, (Texture)Resources.Load("PowerUps/Shield"));

            CostSize = PowerUpCostStyle.CalcSize(new GUIContent(PowerUpsList.m_PowerUps[1].m_nCost.ToString()));
            CostRect = new Rect();
            CostRect.x = PowerUpIconRect.x + PowerUpIconRect.width + (Screen.width / 7.0f);
            CostRect.y = Screen.height * 0.4f;
            GUI.Label(CostRect, PowerUpsList.m_PowerUps[1].m_nCost.ToString(), PowerUpCostStyle);

            SpikeIconRect = new Rect();
            SpikeIconRect.x = CostRect.x + CostSize.x + (Screen.width / 80.0f);
            SpikeIconRect.y = Screen.height * 0.4f;
            SpikeIconRect.width = (Screen.height / 8.0f) / 4.0f;
            SpikeIconRect.height = Screen.height / 8.0f;
            GUI.DrawTexture(SpikeIconRect, m_Spike);

            BuySize = PowerUpCostStyle.CalcSize(new GUIContent("Buy"));
            BuyRect = new Rect();
            BuyRect.x = SpikeIconRect.x + SpikeIconRect.width + (Screen.width / 10.0f);
            BuyRect.y = Screen.height * 0.4f;
            BuyRect.width = BuySize.x;
            BuyRect.height = BuySize.y;
            if (GUI.Button(BuyRect, "Buy", PowerUpCostStyle))
            {
                BuyPowerUp(1);
            }

            PowerUpIconRect = new Rect();
            PowerUpIconRect.x = Screen.width / 10.0f;
            PowerUpIconRect.y = Screen.height * 0.6f;
            PowerUpIconRect.width = Screen.height / 8.0f;
            PowerUpIconRect.height = Screen.height / 8.0f;
            GUI.DrawTexture(PowerUpIconRect, (Texture)Resources.Load("PowerUps/Bomb"));

            CostSize = PowerUpCostStyle.CalcSize(new GUIContent(PowerUpsList.m_PowerUps[2].m_nCost.ToString()));
            CostRect = new Rect();
            CostRect.x = PowerUpIconRect.x + PowerUpIconRect.width + (Screen.width / 7.0f);
            CostRect.y = Screen.height * 0.6f;
            GUI.Label(CostRect, PowerUpsList.m_PowerUps[2].m_nCost.ToString(), PowerUpCostStyle);

            SpikeIconRect = new Rect();
            SpikeIconRect.x = CostRect.x + CostSize.x + (Screen.width / 80.0f);
            SpikeIconRect.y = Screen.height * 0.6f;
            SpikeIconRect.width = (Screen.height / 8.0f) / 4.0f;
            SpikeIconRect.height = Screen.height / 8.0f;
            GUI.DrawTexture(SpikeIconRect, m_Spike);

            BuySize = PowerUpCostStyle.CalcSize(new GUIContent("Buy"));
            // The third Buy button is placed the same way as the other two, but its rectangle is
            // built inline.
            if (GUI.Button(new Rect { x = SpikeIconRect.x + SpikeIconRect.width + (Screen.width / 10.0f), y = Screen.height * 0.6f, width = BuySize.x, height = BuySize.y }, "Buy", PowerUpCostStyle))
            {
                BuyPowerUp(2);
            }
        }

        /// <summary>
        /// Takes the power-up's cost from the spikes collected and adds one to its inventory;
        /// with too few spikes nothing changes.
        /// </summary>
        void BuyPowerUp(int nIndex)
        {
            PowerUp powerUp = PowerUpsList.m_PowerUps[nIndex];
            // Spikes equal to the cost are enough: 5 spikes for a cost of 5 leave 0.
            if (SpikeStrikeGlobals.m_nSpikesCollected >= powerUp.m_nCost)
            {
                SpikeStrikeGlobals.m_nSpikesCollected -= powerUp.m_nCost;
                ++powerUp.m_nNumInInventory;
                // The updated entry is passed to PowerUpsList.SavePowerUp after each purchase.
                PowerUpsList.SavePowerUp(powerUp);
            }
        }

        public override StateTypes Update(float fDelta)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // Escape returns to the menu, like the back button.
                m_ReturnState = StateTypes.MenuState;
            }

            return m_ReturnState;
        }

        public override void Exit()
        {
        }
    }

}
