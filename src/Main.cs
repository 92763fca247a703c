using UnityEngine;
using UnityEngine.Advertisements;
using GameEngine;
using GameLogic;

public class Main : MonoBehaviour
{
	#region Variables/Constants
		private StateMachine m_StateMachine;
		private StateTypes	 m_UserStartState;

		private AudioSource m_MenuAudioSource;

		/// <summary>
	/// This is where the state machine for the game will be instantiated,
	/// the game will just automatically go to the menu
	/// </summary>
	#endregion	

	#region Init

	// Use this for initialization
	void Start ()
	{

		if (Advertisement.isSupported)
		{
			Advertisement.allowPrecache = true;
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
		}
		else
		{
			Debug.Log("Platform not supported");
		}



		//Initialize Goodies List
		GoodiesList.InitGoodies();
		
		//Initialize PowerUps List
		PowerUpsList.InitPowerUps();

		// The MenuAudioSource prefab must sit under Resources and carry an AudioSource, otherwise
		// the menu sound calls dereference null.
		m_MenuAudioSource = ((GameObject)Instantiate(Resources.Load("MenuAudioSource"))).audio;

		
		// GetInt returns 0 for a missing key, so a first run starts from zero; these key names
		// must match the ones saved below.
		SpikeStrikeGlobals.m_nHighScore = PlayerPrefs.GetInt("High Score");

		SpikeStrikeGlobals.m_nSpikesCollected = PlayerPrefs.GetInt("Spikes Collected");

		//Turn of vsync to make game run smoother
		QualitySettings.vSyncCount = 0;
			
		//All this imitation is so that drawn world units will scale with screen Width and Height
		SpikeStrikeGlobals.InitScreenUnits();

		m_StateMachine = new StateMachine(new StateChooser());

		//initailize state machine and add starting state
		m_StateMachine.Init(StateTypes.MenuState);

	}
	#endregion
	

	public void PlayMenuSound()
	{
		if(SpikeStrikeGlobals.m_bIsSoundMuted == false)
		{
			// Skipping Play while already playing keeps repeated calls from restarting the track.
			if(m_MenuAudioSource.isPlaying == false)
			{
				m_MenuAudioSource.Play();
			}
		}					
	}

	public void StopMenuSound()
	{
		m_MenuAudioSource.Stop();
	}


	#region Game Loop

	// Update is called once per frame
	void Update () 
	{
		int nUpdateResult = m_StateMachine.Update(Time.deltaTime);

		//Terminate Logic Called
		if(nUpdateResult == 0)
		{
		
			PlayerPrefs.SetInt("High Score", SpikeStrikeGlobals.m_nHighScore);
			PlayerPrefs.SetInt("Spikes Collected", SpikeStrikeGlobals.m_nSpikesCollected);
			PlayerPrefs.Save();
			//Catch terminate and just quit the app
			Application.Quit();
		}
	
	}


	void LateUpdate() {
		m_StateMachine.LateUpdate();
	}

	void OnGUI()
	{
		//all ui will be drawn at end of frame
		m_StateMachine.OnGUI();
	}

	
	#endregion
	
	void OnApplicationPause(bool bPaused)
	{
		// bPaused is not checked, so progress is saved on both pause and resume.
		PlayerPrefs.SetInt("High Score", SpikeStrikeGlobals.m_nHighScore);
		PlayerPrefs.SetInt("Spikes Collected", SpikeStrikeGlobals.m_nSpikesCollected);
		PlayerPrefs.Save();
		// Pause and focus callbacks can arrive before Start has built the state machine.
		if(m_StateMachine != null)
		{
			m_StateMachine.Pause();
		}
	}

	void OnApplicationQuit() {
		PlayerPrefs.SetInt("High Score", SpikeStrikeGlobals.m_nHighScore);
			PlayerPrefs.SetInt("Spikes Collected", SpikeStrikeGlobals.m_nSpikesCollected);
			PlayerPrefs.Save();
	}
		
	void OnApplicationFocus(bool focusStatus)
	{
		// focusStatus is ignored, so both gaining and losing focus pause the game.
		if(m_StateMachine != null)
		{
			m_StateMachine.Pause();
		}
	}

	

}
