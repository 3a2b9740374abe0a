/*
 * Owns the UI state machine and routes shared input to it. Awake starts a persistent TimeChecker
 * object, decides through PlayerPrefs whether a first-launch or rate popup is due, and spawns a
 * particle system. Start registers the six screen states and enters either the main screen or the
 * popup. Update runs the current state, while LateUpdate handles the options, info, exit, tutorial
 * and mic buttons plus the Escape key. The static s_type and s_message pass popup details to the
 * popup state.
 */
using UnityEngine;

public class UIController : MonoBehaviour {

	public static UIController instance = null;

	/// <summary>
	/// Popup kinds stored in s_type; -1 means no popup is due, which sends Start to the main
	/// screen.
	/// </summary>
	public const int POP_UP_RATEAPP = 0;
	public const int POP_UP_FREEAPP = 1;
	public const int POP_UP_LEVEL_UP = 2;
	public const int POP_UP_LEVEL_DOWN = 3;
	public const int POP_UP_GIFT = 4;

	public StateMachine uiMachine;
	public static bool s_UiMode;

	private UIManager m_uiManager;


	private UIButton m_optionsBtn;
	private Texture m_optsBtnNormal;
	private Texture m_optsBtnHit;

	private Texture m_btnMicNormal;
	private Texture m_btnMicHit;
	private UIButton m_btnMic;

	/// <summary>
	/// Written before entering the popup state, whose Init reads it to pick the panel.
	/// </summary>
	public static int s_type;
	public static string s_message;

	public int m_giftType;
	public int giftType {
		get{ 
			return m_giftType;
		}
		set {
			m_giftType = value;
		}
	}

	private bool m_isMic;
	public bool isMic{
		get{
			return m_isMic;
		}
		set{
			m_isMic = value;
		}
	}

	private bool m_micToggle;
	public bool micToggle{
		get{
			return m_micToggle;
		}
		set{
			m_micToggle = value;
		}
	}

	public void CheckAppStatus()
	{
		// Reset first so a launch with no due popup leaves -1. The rate check runs second, so when
		// both apply the rate popup wins.
		s_type = -1;

		int firstOpen = PlayerPrefs.GetInt(Constants.FIRST_OPEN);// get this from player prefs, handle nonexistence of settings file
		// A missing FIRST_OPEN key reads as 0, so the first launch shows the free app popup and
		// then stores 1.
		if(firstOpen == 0)
		{
			s_type = POP_UP_FREEAPP;
			PlayerPrefs.SetInt(Constants.FIRST_OPEN, 1);
			PlayerPrefs.Save();
		}
		// A missing counter defaults to 5, so only a stored 0 triggers the rate popup; the popup's
		// cancel writes 5 back.
		int ctr = PlayerPrefs.GetInt(Constants.OPEN_COUNTER,5);
		if(ctr == 0)
		{
			s_type = POP_UP_RATEAPP;
		}
	}

	void Awake() {
		GameObject timeGO = new GameObject("TimeChecker");
		timeGO.AddComponent<TimeChecker>();
		DontDestroyOnLoad(timeGO);

		CheckAppStatus ();

		Instantiate(Resources.Load("prefabs/ParticleSystem"));

		m_micToggle = false;
		
	}

	void Start () {
		// The first instance is kept; later copies replace it only once it is destroyed.
		instance = (instance != null) ? instance : this;

		m_optsBtnNormal = Resources.Load ("textures/HUD/main panel/btn_option") as Texture;
		m_optsBtnHit = Resources.Load ("textures/HUD/main panel/btn_optionHit") as Texture;

		m_btnMicNormal = Resources.Load ("textures/HUD/main panel/btn_mic") as Texture;
		m_btnMicHit = Resources.Load ("textures/HUD/main panel/btn_micOn") as Texture;

		m_uiManager = Game.GetUIManager();
		uiMachine = new StateMachine();
		uiMachine.Add(ScreenStates.TORDAFEN_STATE_OPTIONS_SCREEN,new TORDAFEN_GUI_OptionsScreen());
		uiMachine.Add(ScreenStates.TORDAFEN_STATE_FEEDBACK_SCREEN,new TORDAFEN_GUI_FeedbackScreen());
		uiMachine.Add(ScreenStates.TORDAFEN_STATE_EXIT_SCREEN,new TORDAFEN_GUI_ExitScreen());
		uiMachine.Add(ScreenStates.TORDAFEN_STATE_MAIN_SCREEN, new TORDAFEN_GUI_Main ());
		uiMachine.Add(ScreenStates.TORDAFEN_STATE_HELP_SCREEN, new TORDAFEN_GUI_HelpScreen ());
		uiMachine.Add (ScreenStates.TORDAFEN_STATE_POPUP_SCREEN, new TORDAFEN_GUI_PopupScreen());

		m_uiManager.enableAllGroups(false);
		if (s_type == -1) {
			uiMachine.GoToState (ScreenStates.TORDAFEN_STATE_MAIN_SCREEN);
		} else {
			uiMachine.GoToState (ScreenStates.TORDAFEN_STATE_POPUP_SCREEN);
		}


		m_optionsBtn = m_uiManager.controls["mainpanel/btn_options"] as UIButton;
		m_btnMic = Game.GetUIManager ().controls ["mainpanel/btn_mic"] as UIButton;

		s_UiMode = false;
	}

	/// <summary>
	/// Turns off the four main panel buttons; the options and popup states call this, and the main
	/// state undoes it through EnableMainPanel.
	/// </summary>
	public void DisableMainPanel()
	{
		m_uiManager.controls["mainpanel/btn_exit"].enabled = false;
		m_uiManager.controls["mainpanel/btn_info"].enabled = false;
		m_uiManager.controls["mainpanel/btn_options"].enabled = false;
		m_uiManager.controls ["mainpanel/btn_mic"].enabled = false;
	}

	public void EnableMainPanel()
	{
		m_uiManager.controls["mainpanel/btn_exit"].enabled = true;
		m_uiManager.controls["mainpanel/btn_info"].enabled = true;
		m_uiManager.controls["mainpanel/btn_options"].enabled = true;
		m_uiManager.controls ["mainpanel/btn_mic"].enabled = true;
	}

	public void HideMic(bool p_hide){
		// Only the main panel shows or hides the mic button; elsewhere it is only shown again.
		if(uiMachine.GetCurrentState() == ScreenStates.TORDAFEN_STATE_MAIN_SCREEN){
			m_uiManager.controls["mainpanel/btn_mic"].enabled = !p_hide;
			m_uiManager.controls["mainpanel/btn_mic"].visible = !p_hide;
		}
		
		else if(!p_hide && !MicListener.S_INSTANCE.isListening){
			m_uiManager.controls["mainpanel/btn_mic"].visible = !p_hide;
		}
	}

	/// <summary>
	/// Stores the gift kind before switching, because the popup's Init reads s_type and giftType as
	/// soon as GoToState runs.
	/// </summary>
	public void DisplayGiftPopup(int p_giftType){
		s_type = POP_UP_GIFT;
		m_giftType = p_giftType;
		instance.uiMachine.GoToState (ScreenStates.TORDAFEN_STATE_POPUP_SCREEN);
	}

	public void DisplayMessage(bool p_isLevelUp, string p_relationshipStatus)
	{
		s_type = p_isLevelUp? POP_UP_LEVEL_UP : POP_UP_LEVEL_DOWN;
		s_message = p_relationshipStatus;
		instance.uiMachine.GoToState (ScreenStates.TORDAFEN_STATE_POPUP_SCREEN);
	}

	void Update(){
		uiMachine.Run (0);
	}

	void LateUpdate () {
		// Reads a UI event for the buttons handled in every state; any click plays the click sound
		// when an effects handler exists.
		UIEvent uiEvent = m_uiManager.getEvent ();	
		if (uiEvent != null && uiEvent.eventId == "click")
		{
			if(SfxHandler.S_INSTANCE != null)
			{
				SfxHandler.S_INSTANCE.PlayClickSound();
			}
			object[] parms = uiEvent.param as object[];
			switch(parms[0].ToString())
			{
			case "btn_options":
				// The options button acts as a toggle: in the options state it returns to main and
				// restores the normal texture, otherwise it shows the hit texture and opens
				// options.
				if(uiMachine.GetCurrentState() == ScreenStates.TORDAFEN_STATE_OPTIONS_SCREEN)
				{
					uiMachine.GoToState(ScreenStates.TORDAFEN_STATE_MAIN_SCREEN);
					s_UiMode = false;
					m_optionsBtn.Display = m_optionsBtn.normalState = m_optsBtnNormal;
				}
				else
				{
					m_optionsBtn.Display = m_optionsBtn.normalState = m_optsBtnHit;
					s_UiMode = true;
					uiMachine.GoToState(ScreenStates.TORDAFEN_STATE_OPTIONS_SCREEN);
				}
				break;
			case "btn_info":
				s_UiMode = true;
				uiMachine.GoToState(ScreenStates.TORDAFEN_STATE_FEEDBACK_SCREEN);
				break;
			case "btn_exit":
				s_UiMode = true;
				uiMachine.GoToState(ScreenStates.TORDAFEN_STATE_EXIT_SCREEN);
				break;

			// The tutorial button and its label both open help; the options and sound groups are
			// closed first because the help state does not hide them.
			case "btn_show_tutorial":
			case "label_show_tutorial":
				m_uiManager.enableGroup("optionsgroup",false);
				m_uiManager.enableGroup("soundspanel",false);
				s_UiMode = true;
				uiMachine.GoToState(ScreenStates.TORDAFEN_STATE_HELP_SCREEN);
				break;

			case "btn_mic":
				// m_micToggle flips on each press and decides both the button texture and whether
				// listening starts or stops.
				m_micToggle = m_micToggle ? false : true;
				if(m_micToggle)
				{
					m_btnMic.Display = m_btnMic.normalState = m_btnMic.hitState = m_btnMicHit;
					MicListener.S_INSTANCE.StartMicListener();
					GirlEmoticon.S_INSTANCE.ShowMic(true);
				}
				else
				{
					m_btnMic.Display = m_btnMic.normalState = m_btnMic.hitState = m_btnMicNormal;
					MicListener.S_INSTANCE.StopMicListener();
					GirlEmoticon.S_INSTANCE.ShowMic(false);
				}
				break;
			}
		}

		// Escape steps back one level: main opens the exit screen, help returns to options, and
		// every other listed screen returns to main.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			switch(uiMachine.GetCurrentState()){
			case ScreenStates.TORDAFEN_STATE_MAIN_SCREEN:
				s_UiMode = true;
				uiMachine.GoToState(ScreenStates.TORDAFEN_STATE_EXIT_SCREEN);
				break;
				
			case ScreenStates.TORDAFEN_STATE_POPUP_SCREEN:
			case ScreenStates.TORDAFEN_STATE_FEEDBACK_SCREEN:
			case ScreenStates.TORDAFEN_STATE_EXIT_SCREEN:
				s_UiMode = false;
				uiMachine.GoToState(ScreenStates.TORDAFEN_STATE_MAIN_SCREEN);
				break;

			case ScreenStates.TORDAFEN_STATE_OPTIONS_SCREEN:
				m_optionsBtn.Display = m_optionsBtn.normalState = m_optsBtnNormal;
				s_UiMode = false;
				uiMachine.GoToState(ScreenStates.TORDAFEN_STATE_MAIN_SCREEN);
				break;

			case ScreenStates.TORDAFEN_STATE_HELP_SCREEN:
				m_uiManager.enableGroup("tutorialgroup",false);
				s_UiMode = true;
				uiMachine.GoToState(ScreenStates.TORDAFEN_STATE_OPTIONS_SCREEN);
				break;
			}
		}
	}

	/// <summary>
	/// Only repaints the mic button; unlike the btn_mic case it leaves m_micToggle and the listener
	/// unchanged.
	/// </summary>
	public void ToggleMic(bool p_micToggle){
		if(p_micToggle)
		{
			m_btnMic.Display = m_btnMic.normalState = m_btnMic.hitState = m_btnMicHit;
		}
		else
		{
			m_btnMic.Display = m_btnMic.normalState = m_btnMic.hitState = m_btnMicNormal;
		}
	}
}
