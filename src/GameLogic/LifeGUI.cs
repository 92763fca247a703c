/*
 * Tracks a life count kept between zero and a maximum, and draws one heart texture per life along
 * the top-right edge of the screen. The constructor sizes the rect array to the maximum and adds
 * the starting lives one at a time through AddLife, so a starting count above the maximum is
 * capped. OnGUI recomputes heart size from the current screen height on every call.
 */
using UnityEngine;

namespace GameLogic
{
    public class LifeGUI
    {
        private int m_nNumLives;
        private int m_nMaxLives;
       
        private float m_fHeartWidth;
        private Texture m_HeartTexture;
        private Rect[] m_Hearts;

        public LifeGUI(int nNumLives, int nMaxLives)
        {
            m_nMaxLives = nMaxLives;
            m_Hearts = new Rect[m_nMaxLives];
            m_HeartTexture = Resources.Load("PowerUps/Heart") as Texture;

            for(; nNumLives > 0; nNumLives--)
            {
                AddLife();
            }
        }

        public void OnGUI()
        {
            // Each heart is a ninth of the screen height wide, and its height keeps the texture's
            // aspect ratio.
            m_fHeartWidth = Screen.height / 9f;

            for (int i = 0; i < m_nNumLives; i++) 
            {
                // Heart i sits i+1 widths in from the right edge. Example: on a 720-pixel-tall
                // screen a heart is 80 wide, so heart 0 starts at Screen.width - 80 and heart 1 at
                // Screen.width - 160.
                m_Hearts[i] = new Rect(Screen.width - (i + 1) * m_fHeartWidth, 0.0f, m_fHeartWidth, ((float)m_HeartTexture.height / (float)m_HeartTexture.width)*m_fHeartWidth);

                //draw a filled heart for each counted heart
                GUI.DrawTexture(m_Hearts[i], m_HeartTexture);
            }
        }

        public int GetNumLives()
        {
            return m_nNumLives;
        }

        public void SubtractLife()
        {
            // The count never goes below zero.
            if (m_nNumLives <= 0)
            {
                m_nNumLives = 0;
                return;
            }

            m_nNumLives--;
        }

        public void AddLife()
        {
	        if (m_nNumLives >= m_nMaxLives)
	        {
                m_nNumLives = m_nMaxLives;
                return;
	        }

            m_nNumLives++;
		}
	}
}
