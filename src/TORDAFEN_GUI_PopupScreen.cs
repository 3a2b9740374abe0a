/*
 * Popup state that shows one of three panels chosen by UIController.s_type, which callers set
 * before switching here. Init hides all groups, keeps the main panel visible but disabled, and
 * fills the generic panel (rate or free app), the message panel (level up or down, with
 * UIController.s_message appended) or the gift panel. Run handles confirm, which may open an
 * external page, and cancel, which stores 5 under the open counter key; both return to the main
 * screen.
 */
using UnityEngine;

public class TORDAFEN_GUI_PopupScreen : StateMachine.State {
	
	private UIEvent uiEvent;
	private UIManager m_uiManager;
	private int m_type;

	public override void Init (StateMachine p_machine)
	{
		base.Init (p_machine);
		
		m_uiManager = Game.GetUIManager();
		m_uiManager.enableAllGroups(false);
		if (UIController.instance != null) {
			m_uiManager.enableGroup("mainpanel",true);
			UIController.instance.DisableMainPanel ();
		}
		
		// s_type is copied once, so a later change to UIController.s_type has no effect on this
		// popup until the state is entered again.
		m_type = UIController.s_type;

		switch (m_type) {
		// The rate and free app popups share the generic panel and differ only in the message
		// text.
		case UIController.POP_UP_RATEAPP:
		case UIController.POP_UP_FREEAPP:
			m_uiManager.enableGroup("genericpanel",true);
			(m_uiManager.controls["genericpanel/label_rate"] as UILabel).font = "ARIALUNI";
			(m_uiManager.controls["genericpanel/label_rate"] as UILabel).Value = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.ALERT_TITLE);
			(m_uiManager.controls["genericpanel/msg_rate"] as UILabel).font = "ARIALUNI";

			if(m_type == UIController.POP_UP_RATEAPP){
				(m_uiManager.controls["genericpanel/msg_rate"] as UILabel).Value = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.RATE_APP_MESSAGE);

			} else if(m_type == UIController.POP_UP_FREEAPP){
				(m_uiManager.controls["genericpanel/msg_rate"] as UILabel).Value = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.FREE_APP_MESSAGE);

			}
			break;

		// Level up and level down share the message panel: only the title differs, and the message
		// is the localized prefix, a space and s_message.
		case UIController.POP_UP_LEVEL_UP:
		case UIController.POP_UP_LEVEL_DOWN:
			m_uiManager.enableGroup("messagepanel",true);
			(m_uiManager.controls["messagepanel/label_title"] as UILabel).font = "ARIALUNI";
			(m_uiManager.controls["messagepanel/label_msg"] as UILabel).font = "ARIALUNI";

			if(m_type == UIController.POP_UP_LEVEL_UP){
				(m_uiManager.controls["messagepanel/label_title"] as UILabel).Value = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.LEVEL_UP_TITLE);

			} else if(m_type == UIController.POP_UP_LEVEL_DOWN){
				(m_uiManager.controls["messagepanel/label_title"] as UILabel).Value = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.LEVEL_DOWN_TITLE);

			}
			(m_uiManager.controls["messagepanel/label_msg"] as UILabel).Value = Game.GetLocalizationManager().GetString(_ILocalizedResource_Impl.LEVEL_MESSAGE) + " " + UIController.s_message;
			break;

		// The gift panel reads giftType from the live UIController instance, which
		// DisplayGiftPopup sets just before switching here.
		case UIController.POP_UP_GIFT:
			string giftpanel = "giftpanel";
			m_uiManager.enableGroup(giftpanel,true);
			
			(m_uiManager.controls[giftpanel + "/label_title"] as UILabel).font = "ARIALUNI";
			(m_uiManager.controls[giftpanel + "/label_msg"] as UILabel).font = "ARIALUNI";
			(m_uiManager.controls[giftpanel + "/label_title"] as UILabel).Value = "Random gift! #" + UIController.instance.giftType;
			(m_uiManager.controls[giftpanel + "/label_msg"] as UILabel).Value = "Give Gift ";
			break;
		}
	}

	private void ProcessGift(){
		if(m_type == UIController.POP_UP_GIFT){
			Debug.Log("gift type " + UIController.instance.giftType);
		}
	}

	private void ProcessConfirm()
	{
		if(m_type == UIController.POP_UP_RATEAPP)
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.companiongame");
		}
		else if(m_type == UIController.POP_UP_FREEAPP)
		{
			// Reaches the running Android activity through the Unity player class to read the
			// app's package name for the link.
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			string currPackageID = jo.Call<string>("getPackageName"); // returns name of current android package
			
			Application.OpenURL("http://promo.example/apps/info.php?pname=" + currPackageID);
		}
	}

	public override void Run (int p_depth)
	{
		uiEvent = m_uiManager.getEvent ();
		if (uiEvent != null && uiEvent.eventId == "click")
		{
			object[] parms = uiEvent.param as object[];

			switch(parms[0].ToString())
			{
			case "btn_confirm":
				ProcessConfirm();
				if (UIController.instance != null) {
					UIController.instance.uiMachine.GoToState (ScreenStates.TORDAFEN_STATE_MAIN_SCREEN);
				}
				break;
				
			case "btn_cancel":
				// Setting the counter to 5 moves it off 0, the value at which CheckAppStatus picks
				// the rate popup.
				PlayerPrefs.SetInt(Constants.OPEN_COUNTER, 5);
				PlayerPrefs.Save();
				if (UIController.instance != null) {
					UIController.instance.uiMachine.GoToState (ScreenStates.TORDAFEN_STATE_MAIN_SCREEN);
				}
				break;
			}
		}
		
	}

}
