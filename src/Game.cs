using UnityEngine;

/// <summary>
/// The game's shared services: the UI manager and the localization manager live on the persistent
/// "_Game" object, made on first call or reused when it exists.
/// </summary>
public class Game {

	private static UIManager s_uiManager = null;
	private static _ILocalizedResource_Impl s_localization = null;

	private static GameObject GetGameObject() {
		GameObject _g = GameObject.Find("_Game");

		if (_g == null) {
			_g = new GameObject("_Game");
		}

		Object.DontDestroyOnLoad(_g);
		return _g;
	}

	public static UIManager GetUIManager() {
		if (s_uiManager == null) {
			s_uiManager = GetGameObject().AddComponent<UIManager>();
		}
		return s_uiManager;
	}

	public static ILocalizedResource GetLocalizationManager() {
		if (s_localization == null) {
			s_localization = GetGameObject().AddComponent<_ILocalizedResource_Impl>();
		}
		return s_localization;
	}
}
