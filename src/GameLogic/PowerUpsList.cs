/*
 * Keeps a static catalog of power-ups. InitPowerUps must run first, since the list is null until
 * then. It builds the list, loads each texture from Resources/PowerUps, and restores saved
 * inventory counts from PlayerPrefs keyed by name. The save methods write the counts back.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameLogic
{
	public class PowerUpsList
	{
		public static List<PowerUp> m_PowerUps;
		
		public PowerUpsList ()
		{
		}
		
		public static void InitPowerUps()
		{
			m_PowerUps = new List<PowerUp>();
			
			// IMPORTANT: texture names must match the textures in Resources/PowerUps
			m_PowerUps.Add(new PowerUp("Extra Life", "Use when you lose a life.", "Heart", 250));
			m_PowerUps.Add(new PowerUp("Shield", "Absorb damage from spikes.", "Shield", 500));
			m_PowerUps.Add(new PowerUp("Bomb", "Destroy all spikes on screen. Point bonus.", "Bomb", 750));
			
			GetUserPowerUps();
		}
		
		private static void GetUserPowerUps()
		{
			for (int i = 0; i < m_PowerUps.Count; i++)
			{
				PowerUp powerUp = m_PowerUps[i];
				
				// The as-cast leaves m_Texture null if the texture name does not match a resource.
				powerUp.m_Texture = Resources.Load ("PowerUps/" + powerUp.m_szTextureName) as Texture;
				
				// Goodies use bare names as PlayerPrefs keys too, so a goodie and a power-up with
				// the same name would share one saved value.
				if(PlayerPrefs.HasKey(m_PowerUps[i].m_szName))
				{
					powerUp.m_nNumInInventory = PlayerPrefs.GetInt(powerUp.m_szName);
				}
			}
		}
		
		public static void SavePowerUp(PowerUp powerUp)
		{
			PlayerPrefs.SetInt(powerUp.m_szName, powerUp.m_nNumInInventory);
		}
		
		public static void SaveUserPowerUps()
		{
			for (int i = 0; i < m_PowerUps.Count; i++)
			{
				PlayerPrefs.SetInt(m_PowerUps[i].m_szName, m_PowerUps[i].m_nNumInInventory);
			}		
		}
	}
}
