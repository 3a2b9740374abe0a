/*
 * Runs a two-page tutorial inside the UI state machine. Init shows the tutorial group on page one
 * and disables the options button. Run reads one click per call and flips between the bg_page1 and
 * bg_page2 backgrounds, or on cancel hides the group and returns to the options state.
 */
using UnityEngine;

public class TORDAFEN_GUI_HelpScreen : StateMachine.State {

	private const int MAX_PAGE_NUM = 2;
	private UIEvent uiEvent;
	private int pageNum;

	private UIManager m_uiManager;

	public override void Init (StateMachine p_machine)
	{
		base.Init (p_machine);
		m_uiManager = Game.GetUIManager();
		m_uiManager.enableGroup("tutorialgroup",true);

		pageNum = 1;
		m_uiManager.controls["tutorialgroup/bg_page1"].visible = true;
		m_uiManager.controls["tutorialgroup/bg_page2"].visible = false;
		
		// The options button stays disabled while the tutorial is open; the options state's Init
		// enables it again when cancel returns there.
		m_uiManager.controls["mainpanel/btn_options"].enabled = false;

		(m_uiManager.controls["tutorialgroup/btn_next_page"] as UIButton).visible = true;
		(m_uiManager.controls["tutorialgroup/btn_prev_page"] as UIButton).visible = false;

	}

	public override void Run (int p_depth)
	{
		uiEvent = m_uiManager.getEvent ();
		if (uiEvent != null && uiEvent.eventId == "click")
		{
			object[] parms = uiEvent.param as object[];
			switch(parms[0].ToString()){

			case "btn_cancel":
				m_uiManager.enableGroup("tutorialgroup",false);
				if(UIController.instance != null)
				{
					UIController.instance.uiMachine.GoToState(ScreenStates.TORDAFEN_STATE_OPTIONS_SCREEN);
				}
				break;

			case "btn_next_page":
				// With only two pages, a step forward always lands on the last page, so next is
				// hidden and prev shown; stepping back does the reverse.
				if(pageNum < MAX_PAGE_NUM)
				{
					(m_uiManager.controls["tutorialgroup/btn_next_page"] as UIButton).visible = false;
					(m_uiManager.controls["tutorialgroup/btn_prev_page"] as UIButton).visible = true;
					m_uiManager.controls["tutorialgroup/bg_page" + pageNum].visible = false;
					pageNum ++;
					m_uiManager.controls["tutorialgroup/bg_page" + pageNum].visible = true;
				}
				break;

			case "btn_prev_page":
				if(pageNum > 1)
				{
					(m_uiManager.controls["tutorialgroup/btn_next_page"] as UIButton).visible = true;
					(m_uiManager.controls["tutorialgroup/btn_prev_page"] as UIButton).visible = false;
					m_uiManager.controls["tutorialgroup/bg_page" + pageNum].visible = false;
					pageNum --;
					m_uiManager.controls["tutorialgroup/bg_page" + pageNum].visible = true;
				}
				break;

			}
		}
	}

}
