/*
 * Holds one collectible: its display name, description, drop weight, rarity label, parent name,
 * texture name and loaded texture, and how many the player owns. The constructor leaves the
 * texture null and the owned count at zero.
 */
using UnityEngine;
using GameEngine;

namespace GameLogic
{
    public class Goodie
    {
	    public string m_szName;
	    public string m_szDescription;
		/// <summary>
		/// A relative weight, not a percent; GoodiesList sums all weights and draws against that
		/// total.
		/// </summary>
		public int m_nChanceOfDrop;
	    public int m_nNumObtained;
	    public string m_szTextureName;
	    public Texture m_Texture;
		public string m_szDropChanceText;
	    public string m_szParentGoodie;

        public Goodie(string szName, string szDescription, int nChanceOfDrop, string szParentGoodie, string szTextureName, string szDropChanceText)
        {
	        this.m_szName = szName;
			this.m_nChanceOfDrop = nChanceOfDrop;
			this.m_szParentGoodie = szParentGoodie;
	        this.m_szDescription = szDescription;
		    this.m_szTextureName = szTextureName;
			this.m_szDropChanceText = szDropChanceText;
		
	        this.m_nNumObtained = 0;
        }
    }
}
