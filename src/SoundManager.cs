/*
 * Holds a global sound on/off flag that ToggleSound flips; a static bool starts false.
 */
using UnityEngine;
using GameEngine;
using GameLogic;

public class SoundManager
{
	public static bool m_bIsSoundOn;
	
    public SoundManager()
    {
    }

	public static void ToggleSound()
	{
		m_bIsSoundOn = !m_bIsSoundOn;
	}
}
