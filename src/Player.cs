/*
 * Runs the player left or right from touch input, with acceleration, top speed and deceleration
 * all scaled to the screen width in world units, and plays a run or stand animation. Touches on
 * the right half run right, and touches on the left half outside a small bottom-left square run
 * left. Touches on both sides, or none, count as standing, and the velocity then decays to zero.
 * Nothing moves while the game is paused or lives are zero. Lives stay between zero and the
 * maximum.
 */
using UnityEngine;
using GameLogic;

public class Player : MonoBehaviour
{
    private float m_fMaxSpeed;
	public bool m_bIsRunning;
	public bool m_bIsRunningLeft;

    public int m_nNumLives;
    public int m_nMaxLives;

    private float m_fVelocityX;
	private float m_fAcceleration;
	private float m_fDeceleration;

	private bool m_bLastDirLeft;

    public Player()
    {
    }

	void Start()
	{
		m_bLastDirLeft = true;
	
		m_fVelocityX = 0.0f;
				
		// On a screen 10 units wide, top speed is 5 units/s, reached from rest in about 0.17 s at
		// 30 units/s², and lost in 0.25 s at 20 units/s².
		m_fMaxSpeed = SpikeStrikeGlobals.m_fScreenWidthUnits / 2.0f;
		
		m_fAcceleration = SpikeStrikeGlobals.m_fScreenWidthUnits * 3.0f;
		
		m_fDeceleration = SpikeStrikeGlobals.m_fScreenWidthUnits * 2.0f;
		
		transform.localScale *= (SpikeStrikeGlobals.m_fScreenHeightUnits / 5f) / renderer.bounds.size.y;
		
		// Puts the sprite's bottom edge on the bottom of the screen, horizontally centred.
		transform.position = new Vector3(0, -SpikeStrikeGlobals.m_fScreenHeightUnits / 2.0f + renderer.bounds.size.y / 2f);
	}

	void Update()
	{
		//if not paused and not dead
		if (!SpikeStrikeGlobals.m_bIsPaused && m_nNumLives > 0)
		{
			bool isRunningLeft = false;
			bool isRunningRight = false;
			
			//get left joystick boundry
			Rect joystick = new Rect(0, Screen.height - Screen.width/15f, Screen.width/15f, Screen.width/15f);
			
			for(int i = 0; i < Input.touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				if(touch.position.x > Screen.width/2f)
				{
					isRunningRight = true;
				}
				else if(touch.position.x <= Screen.width/2f && !joystick.Contains(touch.position))
				{
					isRunningLeft = true;
				}
			}
			
			// Exactly one side must be pressed; pressing both cancels out to standing.
			m_bIsRunning = isRunningLeft != isRunningRight;

	        // modify the velocity based on touch input. 
			if(m_bIsRunning)
			{
				if(isRunningLeft)
				{
					m_fVelocityX -= m_fAcceleration * Time.deltaTime;
					
					// The velocity was just lowered, so too large a magnitude here can only mean
					// too far left; it is clamped to -m_fMaxSpeed.
					if(Mathf.Abs(m_fVelocityX) > m_fMaxSpeed)
					{
						m_fVelocityX = -m_fMaxSpeed;
					}
					GetComponent<Animator>().Play("runLeft");
					m_bLastDirLeft = true;
				}
				else
				{
					m_fVelocityX += m_fAcceleration * Time.deltaTime;
					
					if(m_fVelocityX > m_fMaxSpeed)
					{
						m_fVelocityX = m_fMaxSpeed;
					}
					GetComponent<Animator>().Play("runRight");
					m_bLastDirLeft = false;
				}
			}
			else
			{
				if(m_bLastDirLeft)
				{
					GetComponent<Animator>().Play("standLeft");
				}
				else
				{
					GetComponent<Animator>().Play("standRight");
				}
				
				if(m_fVelocityX > 0)
				{
					m_fVelocityX -= m_fDeceleration * Time.deltaTime; 
					// Stops at zero so that deceleration does not push the player the other way.
					if(m_fVelocityX < 0)
					{
						m_fVelocityX = 0;
					}
				}
				else if(m_fVelocityX < 0)
				{
					m_fVelocityX += m_fDeceleration * Time.deltaTime; 
					if(m_fVelocityX > 0)
					{
						m_fVelocityX = 0;
					}				
				}
			}

	        // Move
			transform.Translate(Vector3.right * m_fVelocityX * Time.deltaTime);
		}
	}
	
	public void SubtractLife()
	{
		m_nNumLives = Mathf.Max(m_nNumLives - 1, 0);
	}
	
	public void AddLife()
	{
		m_nNumLives = Mathf.Min(m_nNumLives + 1, m_nMaxLives);		
	}
}
