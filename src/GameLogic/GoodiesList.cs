/*
 * Keeps a static catalog of goodies and draws random ones weighted by drop chance. InitGoodies
 * must run before any other member, since m_Goodies is null until then; it builds the list and
 * then calls GetUserGoodies, which loads each texture and saved count and computes the weight
 * total that GetRandomGoodie scales by. Owned counts are stored in PlayerPrefs as ints keyed by
 * the goodie's name, so each name doubles as its save key.
 */
using System.Collections.Generic;
using UnityEngine;

namespace GameLogic
{
    public class GoodiesList
    {
		public static List<Goodie> m_Goodies;
		/// <summary>
		/// Sum of every goodie's drop weight, set by GetUserGoodies; 277 for the built-in list.
		/// </summary>
		public static float m_fTotalPercent;
		private static System.Random m_Random = new System.Random();

        public GoodiesList()
        {
        }
		
		public static void InitGoodies()
		{
			// A new list on each call replaces the old goodie objects, so any count not yet
			// written to PlayerPrefs is lost when the counts are reloaded at the end.
			m_Goodies = new List<Goodie>();
			
			// Weights sum to 277 (11*20 + 3*10 + 4*5 + 2 + 5*1), so a weight-20 goodie drops about
			// 7.2% of the time and a weight-1 goodie about 0.4%.
			m_Goodies.Add(new Goodie("Participation Award", "A generic trophy that every kid gets and means nothing.", 20, string.Empty, "icon_participation", "High"));
			m_Goodies.Add(new Goodie("Battery", "The battery in your device makes this game possible. Be thankful for batteries.", 20, string.Empty, "icon_battery", "High"));
			m_Goodies.Add(new Goodie("Shark Tooth", "Not quite as pointy as a spike, but still pretty pointy.", 20, string.Empty, "icon_shark_tooth", "High"));
			m_Goodies.Add(new Goodie("House Key", "That's so punny!", 20, string.Empty, "icon_house_key", "High"));
			m_Goodies.Add(new Goodie("Crescent Moon", "All I can think of is crescent rolls now. Mmmm.", 20, string.Empty, "icon_moon_crescent", "High"));
			m_Goodies.Add(new Goodie("Full Moon", "Is the moon made out of cheese?", 20, string.Empty, "icon_moon_full", "High"));
			m_Goodies.Add(new Goodie("The Stick", "This is a stick. Your long lost canine friend, Spike, loved to play fetch with it.", 20, string.Empty, "icon_stick", "High"));
			m_Goodies.Add(new Goodie("Iron Shield", "The stick dude could use this, but that would make the game too easy.", 20, string.Empty, "icon_iron_shield", "High"));
			m_Goodies.Add(new Goodie("Iron Sword", "You found an iron sword! Yay?", 20, string.Empty, "icon_iron_sword", "High"));
			m_Goodies.Add(new Goodie("Boot", "A dusty cowboy boot. This has wrangled many a steer.", 20, string.Empty, "icon_boot", "High"));
			m_Goodies.Add(new Goodie("Flower Power", "What did one unbloomed flower say to another unbloomed flower? Hey bud!", 20, string.Empty, "icon_flower", "High"));
			
			m_Goodies.Add(new Goodie("Bacon", "It's bacon. Nuff' said.", 10, string.Empty, "icon_bacon", "Medium"));
			m_Goodies.Add(new Goodie("Ghosty", "A cute apparition.", 10, string.Empty, "icon_ghosty", "Medium"));
			m_Goodies.Add(new Goodie("Hand-Knit Sweater", "From your grandma. Stitched with love and far too big.", 10, string.Empty, "icon_sweater", "Medium"));
			
			m_Goodies.Add(new Goodie("Warm Cookies", "Fresh-baked cookies from your grandma. Tell her you love her.", 5, string.Empty, "icon_cookies", "Low"));
			m_Goodies.Add(new Goodie("Pot O' Gold", "Why put gold in a pot?", 5, string.Empty, "icon_gold", "Low"));
			m_Goodies.Add(new Goodie("Half-chewed Gum", "Someone has done most of the work for you. Enjoy!", 5, string.Empty, "icon_gum", "Low"));
			m_Goodies.Add(new Goodie("Hot Dog", "Nevermind the bite taken out of it.", 5, string.Empty, "icon_hotdog_bite", "Low"));
			
			m_Goodies.Add(new Goodie("Spike's Peak", "You have scaled Spike's Peak!", 2, string.Empty, "icon_peak", "Rare!"));
			
			m_Goodies.Add(new Goodie("Baby Monkey", "Who wouldn't want a baby monkey?", 1, string.Empty, "icon_baby_monkey", "Rare!"));
			m_Goodies.Add(new Goodie("The Golden Spike", "The most revered spike in all Spikington.", 1, string.Empty, "icon_gold_spike", "Rare!"));
			m_Goodies.Add(new Goodie("Spike Crown", "You are the king of the spikes. All spikes fear you.", 1, string.Empty, "icon_iron_crown", "Rare!"));
			m_Goodies.Add(new Goodie("Marshmallow Bunny", "Do you feel bad every time you bite off a marshmallow bunny's head?", 1, string.Empty, "icon_marshmellow_bunny", "Rare!"));
			m_Goodies.Add(new Goodie("Spike the Dog", "You have found your long lost canine friend, Spike. He wags his tail with excitement.", 1, string.Empty, "icon_spike", "Rare!"));
			
			GetUserGoodies();
		}
		
		private static void GetUserGoodies()
		{
			// Reset before summing so that calling InitGoodies again does not add the weights
			// twice.
			m_fTotalPercent = 0.0f;
			
			for (int i = 0; i < m_Goodies.Count; i++)
			{
				Goodie goodie = m_Goodies[i];
				
				m_fTotalPercent += goodie.m_nChanceOfDrop;
				
				// The as-cast leaves m_Texture null when no texture exists at that Resources path.
				goodie.m_Texture = Resources.Load ("Goodies/" + goodie.m_szTextureName) as Texture;
				
				// Without a saved key the count keeps the constructor's zero.
				if(PlayerPrefs.HasKey(m_Goodies[i].m_szName))
				{
					goodie.m_nNumObtained = PlayerPrefs.GetInt(goodie.m_szName);
				}
			}
		}
		
		/// <summary>
		/// Uses the same name key that GetUserGoodies reads back.
		/// </summary>
		public static void SaveGoodie(Goodie goodie)
		{
			PlayerPrefs.SetInt(goodie.m_szName, goodie.m_nNumObtained);
		}
		
		public static void SaveUserGoodies()
		{
			for (int i = 0; i < m_Goodies.Count; i++)
			{
				PlayerPrefs.SetInt(m_Goodies[i].m_szName, m_Goodies[i].m_nNumObtained);
			}
		}
		
		/// <summary>
		/// Picks a goodie with probability weight / m_fTotalPercent by laying the weights end to
		/// end and finding the range the random value falls in; returns null if the list is empty.
		/// </summary>
		public static Goodie GetRandomGoodie()
		{
			// One Random serves every draw, so draws close together do not share a clock seed.
			double randVal = m_Random.NextDouble () * m_fTotalPercent;
			double counter = 0;
			
			for (int i = 0; i < m_Goodies.Count; i++) {
				// Each goodie owns the open range from the running total to the running total plus
				// its weight. Example: randVal 230.5 passes the eleven weight-20 goodies (0 to
				// 220) and Bacon (220 to 230), then lands in Ghosty's range, 230 to 240.
				if (counter < randVal && counter + m_Goodies[i].m_nChanceOfDrop > randVal) {
					return m_Goodies[i];
				}
				counter += m_Goodies[i].m_nChanceOfDrop;
			}
			
			return null;
		}
    }
}
