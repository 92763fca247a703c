using UnityEngine;
using GameEngine;
using GameLogic;

namespace GameEngine
{
	/// <summary>
	/// Base for one state run by StateMachine; each subclass sets m_Type so the machine can tell a
	/// request to stay from a request to switch.
	/// </summary>
	public abstract class BaseState
	{
		protected StateTypes m_Type;

	    public BaseState()
	    {
	    }

		public StateTypes GetStateType()
		{
			return m_Type;
		}
		
	    // Called once when this state is switched to
	    // Also called when the game starts up
		public virtual void Init() 
		{
			// do nothing
		}
		
	    // Called once per frame to deal with updating the game, checking button presses, etc. 
	    // Returns a StateTypes to tell what state to switch to, or Exit if we are done.
	    // Return m_Type if we want to stay in the same state (to not switch)
		public virtual StateTypes Update(float fDelta)
		{
			// Default returns Exit, so a subclass that does not override Update ends the machine
			// on its first frame.
			return StateTypes.Exit;
		}

	    // Called once per frame after Update.
	    // Do not check user input in LateUpdate
		public virtual void LateUpdate()
		{
			// do nothing
		}
		
	    // Called when the state machine is paused.
	    // Use this to pause timers, save state, etc.
		public virtual void Pause()
		{
			// do nothing
		}
		
	    // Any OnGUI rendering code should be here
		public virtual void OnGUI()
		{
			// do nothing
		}
		
	    // Called when switching out of this state.
	    // Reclaim resources, set member variables to null, and do whatever else needs to be done to prepare this state to be destroyed, if necessary.
		public virtual void Exit()
		{
			// do nothing
		}
	}
}
