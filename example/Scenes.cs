using System;
using UnityEngine;

/// <summary>
/// Builds the objects that the game's scenes and its prefab hold, as the scene files would.
/// </summary>
public class Scenes {

	public static void Register() {
		Engine.AddScene(0, "Splash", BuildSplash);
		Engine.AddScene(1, "Game", BuildGame);
		Engine.AddScene(2, "GUIScreen", BuildGUIScreen);
		Engine.AddScene(3, "Loading", BuildLoading);
		Engine.AddScene(4, "RecorderTest", BuildRecorderTest);
		Engine.AddScene(5, "Debug", BuildDebug);
		Engine.AddPrefab("prefabs/ParticleSystem", BuildParticles);
	}

	private static GameObject Make(string p_name, GameObject p_parent, params Type[] p_components) {
		GameObject go = new GameObject(p_name, p_components);
		go.transform.parent = (p_parent != null) ? p_parent.transform : null;
		return go;
	}

	// Buttons and images are drawn by a renderer, labels by a GUIText.
	private static GameObject Group(GameObject p_parent, string p_name, params string[] p_controls) {
		GameObject group = Make(p_name, p_parent);
		foreach (string control in p_controls) {
			if (control.StartsWith("btn_")) {
				Make(control, group, typeof(Renderer), typeof(UIButton));
			}
			else if (control.StartsWith("bg_") || control.StartsWith("image_")) {
				Make(control, group, typeof(Renderer), typeof(UIControl));
			}
			else {
				Make(control, group, typeof(GUIText), typeof(UILabel));
			}
		}
		return group;
	}

	// The first clip is the default one; loops are named so.
	private static GameObject Clips(GameObject p_go, params string[] p_clips) {
		Animation anim = p_go.AddComponent<Animation>();
		foreach (string name in p_clips) {
			AnimationClip clip = new AnimationClip();
			clip.name = name;
			clip.length = 1.5f;
			clip.wrapMode = (name.Contains("loop") || name == "idle") ? WrapMode.Loop : WrapMode.Once;
			anim.AddClip(clip, name);
			anim.clip = anim.clip ?? clip;
		}
		return p_go;
	}

	private static void BuildSplash() {
		GameObject splash = Make("SplashScreen", null, typeof(SplashScreen));
		Group(splash, "Splash", "image_splash");
		Group(splash, "Title", "image_title", "version_number").transform.FindChild("version_number").guiText.text = "v1.0";
	}

	private static void BuildGame() {
		Make("Constants", null, typeof(Constants));
		Clips(Make("Girl", null, typeof(Renderer), typeof(GirlBase), typeof(GirlAnimation), typeof(GirlSfxHandler), typeof(GirlEmoticon)),
			"idle", "feelhot", "angry", "angryloop", "happy", "happyloop", "sad", "sadloop", "disgust", "disgustloop", "giggle", "blink");
		Make("Sound", null, typeof(BGMHandler), typeof(SfxHandler));
		Make("Mic", null, typeof(MicListener));
		GameObject emoticon = Clips(Make("Emoticon", null), "emot_pop_anim", "emot_popout2_anim", "emot_popin_anim");
		emoticon.tag = "Emoticon";
		Make("Emoticons", emoticon, typeof(Renderer), typeof(EmoticonAnimation));
		Make("Heart", null, typeof(Renderer), typeof(HeartObject));
	}

	private static void BuildGUIScreen() {
		GameObject ui = Make("GUI", null, typeof(UIController));
		Clips(Group(ui, "mainpanel", "btn_exit", "btn_info", "btn_options", "btn_mic", "bg_intimacy").transform.FindChild("bg_intimacy").gameObject, "intimacy_anim");
		Group(ui, "optionsgroup", "btn_soundoption", "btn_show_tutorial", "label_show_tutorial", "btn_more_games");
		Group(ui, "soundspanel", "btn_bgm", "btn_sfx");
		Group(ui, "tutorialgroup", "bg_page1", "bg_page2", "btn_next_page", "btn_prev_page", "btn_cancel");
		Group(ui, "feedbackpanel", "label_feedback", "btn_confirm", "btn_cancel");
		Group(ui, "exitpanel", "label_exit", "btn_confirm", "btn_cancel");
		Group(ui, "genericpanel", "label_rate", "msg_rate", "btn_confirm", "btn_cancel");
		Group(ui, "messagepanel", "label_title", "label_msg", "btn_confirm");
		Group(ui, "giftpanel", "label_title", "label_msg", "btn_confirm");
		GameObject hearts = Make("HeartGroup", null, typeof(HeartGroup));
		for (int i = 2; i <= 5; i++) {
			Make("heart" + i, hearts, typeof(Renderer));
		}
		Make("IntimacyBar", null, typeof(Renderer), typeof(IntimacyBarController));
		GameObject analyzer = Make("AudioAnalyzer", null, typeof(AudioAnalyzer));
		for (int i = 1; i <= 10; i++) {
			Make("" + i, analyzer, typeof(Renderer));
		}
	}

	private static GameObject BuildParticles() {
		GameObject system = Make("ParticleSystem", null, typeof(ParticlesSystem));
		GameObject hearts = Make("hearts", system);
		for (int i = 1; i <= 15; i++) {
			Clips(Make("hearts" + i, hearts, typeof(Renderer)), "hearts_throb_anim", "hearts_pop" + i + "_anim", "hearts" + i + "_anim");
		}
		return system;
	}

	private static void BuildLoading() {
		LoadingScript loading = Make("Loading", null, typeof(LoadingScript)).GetComponent<LoadingScript>();
		loading.bgTexture = Resources.Load("textures/loading/background") as Texture2D;
		loading.smokeAndGlowTexture = Resources.Load("textures/loading/smokeAndGlow") as Texture2D;
	}

	private static void BuildRecorderTest() {
		Make("RecorderTest", null, typeof(AudioRecorderTestScript));
	}

	private static void BuildDebug() {
		Make("FPS", null, typeof(GUIText), typeof(FPSChecker));
		Make("Graphics", null, typeof(GUIText), typeof(GraphicsChecker));
		Make("Emoticons", Make("EmoticonTest", null, typeof(EmoticonTest)), typeof(Renderer));
		Make("LoadingIndicator", null, typeof(Renderer), typeof(LoadingIndicator)).GetComponent<LoadingIndicator>().spinSpeed = 90f;
		Make("HeartBar", null, typeof(Renderer), typeof(HeartBar));
		Make("Test", null, typeof(Test));
	}
}
