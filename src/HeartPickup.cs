/*
 * Sizes a heart pickup to a ninth of the screen height, places it at a random x just above the top
 * edge, and moves it down at a constant 3 units per second unless the game is paused.
 */
using UnityEngine;
using GameLogic;

public class HeartPickup : MonoBehaviour
{
    private float m_fSpeed;

    public HeartPickup()
    {
    }
	
	void Start()
	{
		m_fSpeed = 3.0f;
		
		// Scales the heart so its rendered height becomes a ninth of the screen height in world
		// units.
		transform.localScale *= (SpikeStrikeGlobals.m_fScreenHeightUnits / 9f) / renderer.bounds.size.y;
		
		Vector2 v = new Vector2();
		// The sprite's bottom edge starts on the top of the screen, and the x range keeps the
		// whole heart inside the screen width.
		v.x = Random.Range(-SpikeStrikeGlobals.m_fScreenWidthUnits / 2f + renderer.bounds.size.x / 2f, SpikeStrikeGlobals.m_fScreenWidthUnits / 2f - renderer.bounds.size.x / 2f);
		v.y = SpikeStrikeGlobals.m_fScreenHeightUnits / 2.0f + renderer.bounds.size.y / 2f;
		
		transform.position = new Vector3(v.x, v.y);
	}

	void Update()
	{
		//if not paused
		if(!SpikeStrikeGlobals.m_bIsPaused)
		{
			//Move
			transform.Translate(Vector3.down * m_fSpeed * Time.deltaTime);
		}
	}
}
