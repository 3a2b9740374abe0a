/*
 * Runs the opening sequence. Awake picks a title texture for the current language, and Start puts
 * it on the title image while the Title group stays hidden. A coroutine then waits 2.5 seconds,
 * swaps the Splash group for the Title group, waits one more second and loads scene index 1
 * asynchronously.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {
	
	private float m_waitTime = 2.5f;
	private Texture m_bgTitle;

	private UIManager m_uiManager;

	void Awake() {
		m_uiManager = Game.GetUIManager();

		// Language codes not listed here fall back to the English title; ZH and ZH_TW share one
		// texture, as do HE and IW.
		switch (Game.GetLocalizationManager ().GetLanguage ()) {
		case "AR":
			m_bgTitle = Resources.Load ("textures/titles/Title_arabic") as Texture;
			break;
		case "EL":
			m_bgTitle = Resources.Load ("textures/titles/Title_greek") as Texture;
			break;
		case "HI":
			m_bgTitle = Resources.Load ("textures/titles/Title_hindi") as Texture;
			break;
		case "JA":
			m_bgTitle = Resources.Load ("textures/titles/Title_japanese") as Texture;
			break;
		case "KO":
			m_bgTitle = Resources.Load ("textures/titles/Title_korea") as Texture;
			break;
		case "RU":
			m_bgTitle = Resources.Load ("textures/titles/Title_russian") as Texture;
			break;
		case "ZH_CN":
			m_bgTitle = Resources.Load ("textures/titles/Title_simplifiedChinese") as Texture;
			break;
		case "ZH":
			m_bgTitle = Resources.Load ("textures/titles/Title_traditionallChinese") as Texture;
		break;
		case "ZH_TW":
			m_bgTitle = Resources.Load ("textures/titles/Title_traditionallChinese") as Texture;
			break;
		case "TH":
			m_bgTitle = Resources.Load ("textures/titles/Title_thai") as Texture;
			break;
		case "HE":
			m_bgTitle = Resources.Load ("textures/titles/Title_hebrew") as Texture;
			break;
		case "IW":
			m_bgTitle = Resources.Load ("textures/titles/Title_hebrew") as Texture;
			break;
		default:
			m_bgTitle = Resources.Load ("textures/titles/Title_english") as Texture;
			break;
		}
	}

	void Start () {
		// Awake has already filled m_bgTitle, so the title image carries the right texture before
		// the Title group is first shown.
		m_uiManager.controls["Title/image_title"].gameObject.renderer.material.SetTexture ("_MainTex", m_bgTitle);
		m_uiManager.enableGroup("Title", false);
		StartCoroutine (ShowTitle ());
	}

	IEnumerator ShowTitle(){

		yield return new WaitForSeconds(m_waitTime);

		m_uiManager.enableGroup("Splash", false);
		m_uiManager.enableGroup("Title", true);
		(m_uiManager.controls["Title/version_number"] as UILabel).font = "ARIALUNI";

		yield return new WaitForSeconds(1);
		// Yielding the load operation keeps the coroutine running until scene 1 has finished
		// loading.
		yield return Application.LoadLevelAsync(1);
	}
}
