/*
 * Tests of single parts: localization, the state machine, the loading screen, the recorder test
 * screen and the debug scene. Most tests start a scene through Session and read the printout or
 * the screen. The state machine test builds its machine directly, and the loading test advances
 * single engine frames with Frames instead of waiting.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

public class PartsTests {

	[Fact]
	public void LocalizationReadsTheStringsAndResourcesOfTheLanguage() {
		Session.Start("RecorderTest");
		ILocalizedResource localization = Game.GetLocalizationManager();
		Assert.Equal("Do you really want to leave her?", localization.GetString(UIStrings.exit_msg));
		// An id with no string gives the marker text rather than throwing.
		Assert.Equal("!string-not-found", localization.GetString(10));
		Assert.NotNull(localization.getFont("ARIALUNI"));
		Assert.Null(localization.getFont("NOFONT"));
		Assert.Equal("English", localization.LoadResource<TextAsset>("strings").text.Split('\u0001')[0]);
	}

	[Fact]
	public void OtherLanguagesEncodeByTheirCharmapAndFallBackToTheEnglishFont() {
		string resources = Engine.resourcesPath;
		CultureInfo culture = CultureInfo.CurrentCulture;
		// A temporary resources folder holds only a Japanese charmap and an English font. The
		// finally block restores the folder and the culture for the tests that follow.
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(folder, "localization/JA"));
		Directory.CreateDirectory(Path.Combine(folder, "localization/EN/Fonts"));
		File.WriteAllText(Path.Combine(folder, "localization/JA/charmap.txt"), "72,105,");
		File.WriteAllText(Path.Combine(folder, "localization/EN/Fonts/ARIALUNI.ttf"), "");
		try {
			Engine.resourcesPath = folder;
			CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
			Session.Start("RecorderTest");
			ILocalizedResource localization = Game.GetLocalizationManager();
			Assert.Equal("\u0000\u0001", localization.encode("Hi"));
			Assert.Equal("JA", localization.GetLanguage());
			// The font is found although no JA font file exists, which shows the fallback to the
			// English font folder.
			Assert.NotNull(localization.getFont("ARIALUNI"));
		}
		finally {
			Engine.resourcesPath = resources;
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void StateMachineNamesTheStateByItsKeyAndKeepsItOnUnknownNames() {
		StateMachine machine = new StateMachine();
		machine.Add("first", new StateMachine.State());
		machine.Add("second", new StateMachine.State());
		machine.GoToState("second");
		// The unknown name leaves the machine in "second".
		machine.GoToState("missing");
		Assert.Equal("second", machine.GetCurrentState());
	}

	[Fact]
	public void LoadingScreenShowsAnAdAndStepsThroughTheSmokeSheet() {
		Session.Start("Loading");
		Assert.Contains("ad shown", Session.Output());
		Frames(8);
		string screen = Session.Show();
		Assert.Contains("GUI texture background at (x:0, y:0, width:320, height:480)", screen);
		// The sheet is 8 screens wide and 8 high, 2560 by 3840, and after 8 frames it has moved
		// one row down, so it steps one cell per frame across each row of 8. After 55 frames it is
		// at row 6, column 7 (x -2240, y -2880). Frame 56 starts row 7, and frame 64 wraps back to
		// the origin.
		Assert.Contains("GUI texture smokeAndGlow at (x:0, y:-480, width:2560, height:3840)", screen);
		Frames(47);
		Assert.Contains("smokeAndGlow at (x:-2240, y:-2880,", Session.Show());
		Frames(1);
		Assert.Contains("smokeAndGlow at (x:0, y:-3360,", Session.Show());
		Frames(8);
		Assert.Contains("smokeAndGlow at (x:0, y:0,", Session.Show());
	}

	[Fact]
	public void RecorderTestScreenShowsTheAmplitudeAndQuitsOnBack() {
		Session.Start("RecorderTest");
		Session.Run("wait 0.1", "click Start", "mic 5400", "wait 0.1");
		string output = Session.Output();
		Assert.Contains("microphone on", output);
		Assert.Contains("GUI shows: box \"2\", button \"Stop\"", output);
		// Pausing and resuming the app turns the microphone on again.
		Session.Run("pause", "resume");
		Assert.Contains("microphone on", Session.Output());
		Session.Run("click Stop");
		Assert.Contains("microphone off", Session.Output());
		Session.Run("key Escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void DebugPartsRunOnTheirObjects() {
		Session.Start("Debug");
		Session.Run("wait 1.1");
		Assert.Contains("_Cutoff of HeartBar: 0", Session.Output());
		string screen = Session.Show();
		Assert.Contains("FPS: text \"" + string.Format("{0:F2} FPS", 30f) + "\"", screen);
		Assert.Contains("Name none (stand-in)", screen);
		Assert.Contains("EmoticonTest/Emoticons: shown", screen);
		// The loading indicator has turned to -99 degrees, compared to two decimal places.
		Assert.Equal(-99f, GameObject.Find("LoadingIndicator").transform.eulerAngles.z, 2);
		Assert.NotNull(GameObject.Find("Test").GetComponent<Test>());
	}

	private static void Frames(int p_count) {
		for (int i = 0; i < p_count; i++) {
			Engine.Frame();
		}
	}
}
