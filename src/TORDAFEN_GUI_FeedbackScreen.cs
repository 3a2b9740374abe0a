/*
 * UI screen state for the feedback prompt. Init shows the feedback panel with a localized message,
 * disables the main panel and hides the options button. Run polls the UI manager each frame for
 * click events. Confirm opens the Android email composer, and both buttons close the panel and
 * return to the main screen.
 */
using UnityEngine;

public class TORDAFEN_GUI_FeedbackScreen : StateMachine.State {

	UIEvent uiEvent;
	UIManager m_uiManager;

	//Init
	public override void Init (StateMachine p_machine) {
		base.Init(p_machine);

		m_uiManager = Game.GetUIManager();

		m_uiManager.enableGroup("feedbackpanel", true);
		((UILabel)m_uiManager.controls["feedbackpanel/label_feedback"]).font = "ARIALUNI";
		m_uiManager.controls["feedbackpanel/label_feedback"].Value = Game.GetLocalizationManager().GetString(UIStrings.feedback_msg);

		if (UIController.instance != null) {
			UIController.instance.DisableMainPanel();
		}
		// This screen hides the options button, and neither button path here shows it again.
		m_uiManager.controls["mainpanel/btn_options"].visible = false;
	}

	//Check to see which button is clicked
	public override void Run (int p_depth) {
		// Runs once per frame; a null event or any event other than a click is ignored.
		uiEvent = m_uiManager.getEvent();
		
		if (uiEvent != null && uiEvent.eventId == "click") 
		{
			// The first parameter names the clicked control, and it is compared by its string
			// form.
			object[] param = uiEvent.param as object[];
			
			switch (param[0].ToString())
			{
			case "btn_confirm":
				// Opens a prefilled email draft with a fixed recipient and subject and an empty
				// body; the panel closes right after the call.
				EtceteraAndroid.showEmailComposer("support@feedback.example", "User Feedback: My Giggling Girlfriend", "", true);
				
				m_uiManager.enableGroup("feedbackpanel", false);

				if (UIController.instance != null) {
					UIController.instance.uiMachine.GoToState(ScreenStates.TORDAFEN_STATE_MAIN_SCREEN);
				}
				break;
			
			case "btn_cancel":
				m_uiManager.enableGroup("feedbackpanel", false);

				if (UIController.instance != null) {
					UIController.instance.uiMachine.GoToState(ScreenStates.TORDAFEN_STATE_MAIN_SCREEN);
				}
				break;

			}
		}
	}

}
