using GameLogic;

namespace GameEngine
{	
	/// <summary>
	/// Holds one state at a time; states are created through the StateChooser on every switch.
	/// </summary>
	public class StateMachine
	{
		private BaseState		m_CurrentState;
		private StateChooser	m_StateChooser;
		
		public StateMachine(StateChooser stateChooser)
		{
			m_StateChooser = stateChooser;
		}
		
		public void Init(StateTypes state)
		{
			SetState(state);
		}
		
		/// <summary>
		/// Exit runs on the old state before the new one is fetched, so the old state can release
		/// what it holds first.
		/// </summary>
		public void SetState(StateTypes state)
		{
			if (m_CurrentState != null)
				m_CurrentState.Exit();
				
	        // set to new state
	        m_CurrentState = m_StateChooser.getState(state);
			
			// inits needs to be called right after changing states
			m_CurrentState.Init();
		}
		
	    // Returns 0 when the current state asks to exit, -1 otherwise.
		public int Update(float fDelta)
		{
			if (m_CurrentState != null)
			{
				StateTypes nextState = m_CurrentState.Update(fDelta);
				
				// check for quitting
				if (nextState == StateTypes.Exit)
				{
					return 0;
				}
	
				// switch when the current state asks for a different one
				if (nextState != m_CurrentState.GetStateType()) 
				{
					// Comparison is by StateTypes, so returning the current type keeps the same
					// instance without re-running Init.
					SetState(nextState);
				}
	        }
			
			return -1;
		}
		
		public void LateUpdate()
		{
			if (m_CurrentState != null)
				m_CurrentState.LateUpdate();
		}
		
		public void Pause()
		{
			if (m_CurrentState != null)
				m_CurrentState.Pause();
		}
		
		public void OnGUI()
		{
			if (m_CurrentState != null)
				m_CurrentState.OnGUI();
		}
	}
}
