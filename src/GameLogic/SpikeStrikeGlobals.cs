using UnityEngine;

namespace GameLogic
{
    /// <summary>
    /// Shared global values.
    /// </summary>
    public class SpikeStrikeGlobals
    {
        public static bool m_bIsPaused;

        public static float m_fDeltaTime;

	    public static int m_nHighScore;
		public static int m_nSpikesCollected;

        public static float m_fScreenWidthUnits;
        public static float m_fScreenHeightUnits;

		public static bool m_bIsSoundMuted;

        public SpikeStrikeGlobals()
        {
        }

        /// <summary>
        /// Needs Camera.main to be orthographic and present; call before any object sizes itself
        /// from these values.
        /// </summary>
        public static void InitScreenUnits()
        {
            //calculate # of world space units across screen, this will always be the same for a particular device
            m_fScreenWidthUnits = Camera.main.aspect * Camera.main.orthographicSize * 2f;
            // Full view height in world units, twice the orthographic size; e.g. size 5 at aspect
            // 1.5 gives 10 high by 15 wide.
            m_fScreenHeightUnits = Camera.main.orthographicSize * 2f;
        }
		
		/// <summary>
		/// Maps pixels to world units with origin at screen centre; y is flipped so pixel y grows
		/// downward, as in GUI coordinates.
		/// </summary>
		public static Vector2 ScreenPixelsToWorldUnits (float fX, float fY)
		{
			Vector2 v = new Vector2();
			v.x = fX / Screen.width * m_fScreenWidthUnits - m_fScreenWidthUnits / 2.0f;
			v.y = (fY / Screen.height * m_fScreenHeightUnits - m_fScreenHeightUnits / 2.0f) * -1.0f;
			return v;
		}
    }
}
