using UnityEngine;
using System.Diagnostics;

public class TORDAFEN_GUI_ExitScreen : StateMachine.State {

	UIEvent uiEvent;
	UIManager m_uiManager;

	//Init
	public override void Init (StateMachine p_machine) {
		base.Init(p_machine);
		
		if (UIController.instance != null) {
			UIController.instance.DisableMainPanel();
		}

		m_uiManager = Game.GetUIManager();

		m_uiManager.enableGroup("exitpanel", true);
		((UILabel)m_uiManager.controls["exitpanel/label_exit"]).fontColor = Color.white;
		((UILabel)m_uiManager.controls["exitpanel/label_exit"]).font = "ARIALUNI";
		m_uiManager.controls["exitpanel/label_exit"].Value = Game.GetLocalizationManager().GetString(UIStrings.exit_msg);
		
	}
	
	//Check to see which button is clicked
	public override void Run (int p_depth) {
		uiEvent = m_uiManager.getEvent();
		
		if (uiEvent != null && uiEvent.eventId == "click") 
		{	
			// The first element of the click params names the clicked button.
			object[] param = uiEvent.param as object[];
			
			switch (param[0].ToString())
			{
			case "btn_cancel":
				m_uiManager.enableGroup("exitpanel", false);

				if (UIController.instance != null) {
					UIController.instance.uiMachine.GoToState(ScreenStates.TORDAFEN_STATE_MAIN_SCREEN);
				}
				break;

			case "btn_confirm":
				SaveSession();
				// Session is saved before the process is killed, since nothing after the kill is
				// guaranteed to run.
				Process.GetCurrentProcess().Kill();
				Application.Quit();
				break;
			}
		}
	}

	//Save idle time for back to neutral state
	public static void SaveSession () {
		//Opening Value Db
		// Defaults to 5 when unset; each exit lowers it by one while it is still 0 or more.
		int openCounter = PlayerPrefs.GetInt(Constants.OPEN_COUNTER, 5);

		if (openCounter >= 0) {
			PlayerPrefs.SetInt(Constants.OPEN_COUNTER, openCounter - 1);
			PlayerPrefs.Save();
		}

		//Save time for intro anim
		PlayerPrefs.SetString(TimeChecker.LAST_OPEN, "" + System.DateTime.Now.ToFileTime());
		PlayerPrefs.Save();
	}

}
