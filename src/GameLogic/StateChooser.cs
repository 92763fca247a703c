using UnityEngine;
using GameEngine;


//simple class which returns specific instances of the state classes defined in enum StateTypes
namespace GameLogic
{
	public class StateChooser
	{

		public StateChooser()
	{}

		/// <summary>
		/// Any StateTypes value without a case here yields null, so each new state type needs its
		/// own case before the state machine can reach it.
		/// </summary>
		public BaseState getState(StateTypes state)
		{
			BaseState RetState;
			switch (state)
			{
				case StateTypes.MenuState: 			RetState = new MenuState(); break;				
				case StateTypes.GameState: 			RetState = new GameState(); break;
				case StateTypes.HowToPlayState: 	RetState = new HowToPlayState(); break;
				case StateTypes.GoodiesState:  		RetState = new GoodiesState(); break;
				case StateTypes.PowerUpsState:		RetState = new PowerUpsState(); break;
				default: 							RetState = null; break;
			}
		
		return RetState;
		}




	}
}
