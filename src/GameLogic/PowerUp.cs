/*
 * Holds one buyable power-up: name, description, cost, texture name and loaded texture, and how
 * many the player holds, which starts at zero.
 */
using UnityEngine;
using GameEngine;

namespace GameLogic
{
    public class PowerUp
    {
		public string m_szName;
	   	public string m_szDescription;
		public int m_nNumInInventory;
		public int m_nCost;
		public string m_szTextureName;
		public Texture m_Texture;
		
		public PowerUp(string szName, string szDescription, string szTextureName, int nCost)
		{
			m_szName = szName;
			m_szDescription = szDescription;
			m_szTextureName = szTextureName;
			m_nCost = nCost;
			
			m_nNumInInventory = 0;
		}
	}
}
