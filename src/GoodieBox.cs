/*
 * Sizes a goodie box to a tenth of the screen height, places it at a random x just above the top
 * edge, and moves it down at a constant 3 units per second unless the game is paused.
 */
using UnityEngine;
using GameLogic;

public class GoodieBox : MonoBehaviour
{
    private float m_fSpeed;

    public GoodieBox()
    {
    }
	
	void Start()
	{
		m_fSpeed = 3.0f;
		
		// Scales the box so its rendered height becomes a tenth of the screen height; on a
		// 10-unit-tall screen that is 1 unit.
		transform.localScale *= (SpikeStrikeGlobals.m_fScreenHeightUnits / 10f) / renderer.bounds.size.y;
		
		Vector2 v = new Vector2();
		// The x range is narrowed by half the sprite width on each side, so the whole box stays on
		// screen.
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
