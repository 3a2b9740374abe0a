/*
 * Options screen state with a sound subpanel. Init loads the on and off button textures, reads the
 * saved mute flags from SoundSettings and paints the music and effects buttons to match. It then
 * disables the main panel while keeping the options button usable, so pressing it again can close
 * this screen. Run toggles the sound subpanel, switches music or effects on and off and saves the
 * settings, or opens an external page.
 */
using UnityEngine;

public class TORDAFEN_GUI_OptionsScreen : StateMachine.State {

	private UIEvent uiEvent;
	private UIManager m_uiManager;

	// sound stuff
	private BGMHandler m_bgm;
	private SfxHandler m_sfx;
	private bool m_bgmToggle;
	private bool m_sfxToggle;
	private Texture m_sfxEnabledTexture;
	private Texture m_sfxDisabledTexture;
	private Texture m_bgmEnabledTexture;
	private Texture m_bgmDisabledTexture;
	private UIButton btn_bgm;
	private UIButton btn_sfx;

	public override void Init (StateMachine p_machine)
	{
		m_sfxEnabledTexture = Resources.Load("textures/HUD/main panel/btn_sfxHit") as Texture;
		m_sfxDisabledTexture = Resources.Load("textures/HUD/main panel/btn_sfx") as Texture;
		m_bgmEnabledTexture = Resources.Load("textures/HUD/main panel/btn_bgmHit") as Texture;
		m_bgmDisabledTexture = Resources.Load ("textures/HUD/main panel/btn_bgm") as Texture;

		base.Init (p_machine);

		m_bgm = BGMHandler.S_INSTANCE;
		m_sfx = SfxHandler.S_INSTANCE;

		m_uiManager = Game.GetUIManager();
		m_uiManager.enableGroup("optionsgroup",true);

		SoundSettings.GetInstance().LoadSettings();
		// The toggle flags hold mute state, so a true flag selects the disabled texture.
		m_bgmToggle = SoundSettings.GetInstance().muteBgm;
		m_sfxToggle = SoundSettings.GetInstance().muteSfx;

		btn_bgm = m_uiManager.controls["soundspanel/btn_bgm"] as UIButton;
		// The same texture goes to the display, normal and hit states, so the button does not
		// change its look while pressed.
		btn_bgm.Display = btn_bgm.normalState = btn_bgm.hitState = m_bgmToggle ? m_bgmDisabledTexture : m_bgmEnabledTexture;

		btn_sfx = m_uiManager.controls["soundspanel/btn_sfx"] as UIButton;
		btn_sfx.Display = btn_sfx.normalState = btn_sfx.hitState = m_sfxToggle ? m_sfxDisabledTexture : m_sfxEnabledTexture;

		if(UIController.instance != null)
		{
			UIController.instance.DisableMainPanel();
			// Re-enabled only when a UIController exists, since DisableMainPanel has just turned
			// it off.
			m_uiManager.controls["mainpanel/btn_options"].enabled = true;
		}
		m_uiManager.controls["mainpanel/btn_info"].visible = false;

	}

	public override void Run (int p_depth)
	{
		uiEvent = m_uiManager.getEvent ();
		if (uiEvent != null && uiEvent.eventId == "click")
		{
			object[] parms = uiEvent.param as object[];

			switch(parms[0].ToString()){

			case "btn_soundoption":
				// The same button opens and closes the sound subpanel, depending on whether the
				// group is currently enabled.
				if(m_uiManager.groups["soundspanel"].enabled)
				{
					m_uiManager.enableGroup("soundspanel",false);
				}
				else
				{
					m_uiManager.enableGroup("soundspanel",true);
				}
				break;

			case "btn_bgm":
				m_bgmToggle = m_bgmToggle ? false : true;

				btn_bgm.Display = btn_bgm.normalState = btn_bgm.hitState = m_bgmToggle ? m_bgmDisabledTexture : m_bgmEnabledTexture;
				
				// A true flag means muted, so music is switched off.
				if(m_bgmToggle)
				{
					m_bgm.BGMOff();
				}
				else
				{
					m_bgm.BGMOn();
				}
				if(SoundSettings.GetInstance() != null)
				{
					SoundSettings.GetInstance().SaveSettings();
				}
				break;

			case "btn_sfx":
				m_sfxToggle = m_sfxToggle ? false : true;
				
				btn_sfx.Display = btn_sfx.normalState = btn_sfx.hitState = m_sfxToggle ? m_sfxDisabledTexture : m_sfxEnabledTexture;
				
				if(m_sfxToggle)
				{
					m_sfx.SfxOff();
				}
				else
				{
					m_sfx.SfxOn();
				}
				if(SoundSettings.GetInstance() != null)
				{
					SoundSettings.GetInstance().SaveSettings();
				}
				break;

			case "btn_more_games":
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
				break;
			}
		}
		
	}

}
