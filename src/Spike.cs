/*
 * Sizes a spike to a seventh of the screen height and places it at a random x just above the top
 * edge. It then falls with speed growing by 9.8 units/s every second, using smoothDeltaTime, and
 * is frozen while the game is paused.
 */
using UnityEngine;
using GameLogic;

public class Spike : MonoBehaviour
{
    /// <summary>
    /// Starts at zero; only y is used, and it grows more negative each unpaused frame.
    /// </summary>
    private Vector2 m_Velocity;

    public Spike()
    {
    }
	
	void Start()
	{
		// Scales the spike so its rendered height becomes a seventh of the screen height in world
		// units.
		transform.localScale *= (SpikeStrikeGlobals.m_fScreenHeightUnits / 7f) / renderer.bounds.size.y;
		
		Vector2 v = new Vector2();
		v.x = Random.Range(-SpikeStrikeGlobals.m_fScreenWidthUnits / 2f + renderer.bounds.size.x / 2f, SpikeStrikeGlobals.m_fScreenWidthUnits / 2f - renderer.bounds.size.x / 2f);
		v.y = SpikeStrikeGlobals.m_fScreenHeightUnits / 2.0f + renderer.bounds.size.y / 2f;
		
		transform.position = new Vector3(v.x, v.y);
	}

	void Update()
	{
		//If not paused
		if(!SpikeStrikeGlobals.m_bIsPaused)
		{
			//Apply "gravity"
			m_Velocity.y -= Time.smoothDeltaTime * 9.8f;
			
			//Move
			transform.Translate(Vector3.up * m_Velocity.y * Time.smoothDeltaTime);
		}
	}
}
