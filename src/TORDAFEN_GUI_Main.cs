/*
 * Main screen state. Init hides every UI group, shows only the main panel, re-enables its buttons
 * through UIController when one exists, and makes the info and options buttons visible.
 */
using UnityEngine;

public class TORDAFEN_GUI_Main : StateMachine.State {

	private UIEvent uiEvent;
	private UIManager m_uiManager;

	public override void Init (StateMachine p_machine)
	{
		base.Init (p_machine);
		m_uiManager = Game.GetUIManager();

		// Hiding all groups first clears whatever the previous state left open, such as the
		// options or tutorial groups.
		m_uiManager.enableAllGroups(false);
		m_uiManager.enableGroup("mainpanel",true);
		if (UIController.instance != null) {
			UIController.instance.EnableMainPanel ();
		}

		m_uiManager.controls["mainpanel/btn_info"].visible = true;
		m_uiManager.controls["mainpanel/btn_options"].visible = true;
	}

	public override void Run (int p_depth)
	{
		uiEvent = m_uiManager.getEvent ();
		if (uiEvent != null && uiEvent.eventId == "click")
		{
			object[] parms = uiEvent.param as object[];
			switch(parms[0].ToString())
			{
			case "btn_exit":
				break;
			}
		}
		
	}

}
