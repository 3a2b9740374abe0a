/*
 * Tests of the girl's moods, talk requests and intimacy points. Each test starts the game scene
 * through Session with a set number of points. It then moves time and the microphone with wait,
 * click and mic commands, and checks the printout, the screen and GameStats. Session.Output
 * returns the printout and clears it, so a bare Output call drops what came before the steps under
 * test.
 */
using UnityEngine;
using Xunit;

public class GirlTests {

	[Fact]
	public void NeutralIdlesBlinksAndFeelsHotAfterFifteenSeconds() {
		Session.StartGame(1);
		string output = Session.Output();
		Assert.Contains("clip of Girl: idle", output);
		Assert.Contains("texture of Emoticons: neutral", output);
		Session.Run("wait 5.5");
		// After 5.5 seconds of idling, the blink clip has full weight.
		Assert.Equal(1f, GirlAnimation.S_INSTANCE.animation["blink"].weight);
		Session.Run("wait 10");
		output = Session.Output();
		Assert.Contains("clip of Girl: feelhot", output);
		Assert.Contains("sound: feelHot", output);
		Session.Run("wait 2");
		Assert.Contains("clip of Girl: idle", Session.Output());
	}

	[Fact]
	public void SheAsksToTalkWithinFiveMinutes() {
		Session.StartGame(1);
		// There is no request at 295 seconds but there is one by 301, so she asks to talk within
		// that window.
		Session.Run("wait 295");
		Assert.DoesNotContain("microphone on", Session.Output());
		Session.Run("wait 6");
		Assert.Contains("microphone on", Session.Output());
	}

	[Fact]
	public void TalkWaitRunningOutWhileTheMicIsOnIsCountedAgain() {
		Session.StartGame(1);
		// Turning the mic on at the request and off again after 10 seconds must not stop the next
		// request, which comes within another 301 seconds.
		Session.Run("wait 295", "click mainpanel/btn_mic", "wait 10", "click mainpanel/btn_mic");
		Session.Output();
		Session.Run("wait 301");
		Assert.Contains("microphone on", Session.Output());
	}

	[Fact]
	public void SpeechPleasesHerAndSilenceSaddensHer() {
		Session.StartGame(1);
		Session.Run("click mainpanel/btn_mic", "mic 20000", "wait 2");
		string output = Session.Output();
		Assert.Contains("music pauses: gameBgm", output);
		Assert.Contains("material of Emoticons: mic material", output);
		string screen = Session.Show();
		Assert.Contains("AudioAnalyzer/6", screen);
		Assert.DoesNotContain("AudioAnalyzer/7", screen);
		Session.Run("wait 4.5");
		// Loud input takes the points from 1 to 11, and after the second, silent talk they are
		// back at 1.
		Assert.Equal(11, Session.Points());
		output = Session.Output();
		Assert.Contains("microphone off", output);
		Assert.Contains("clip of hearts1: hearts_pop1_anim", output);
		Assert.Contains("_Cutoff of IntimacyBar", output);
		Assert.Matches("clip of Girl: (happy|giggle)", output);
		Session.Run("mic 0", "wait 8", "click mainpanel/btn_mic", "wait 32");
		Assert.Equal(1, Session.Points());
		Assert.Matches("sound: (sad|disgust)", Session.Output());
	}

	[Theory]
	[InlineData(110, "mic 20000", "Level up", "Acquaintances", "texture of heart2: Heart")]
	[InlineData(120, "mic 0", "Level down", "Strangers", "texture of heart2: Heart_black")]
	public void CrossingALevelShowsThePopupAndTheHearts(int p_points, string p_mic, string p_title, string p_status, string p_heart) {
		Session.StartGame(p_points);
		Session.Output();
		Session.Run("click mainpanel/btn_mic", p_mic, "wait 31");
		string output = Session.Output();
		Assert.Contains("text of label_title: " + p_title, output);
		Assert.Contains("text of label_msg: Your relationship is now: " + p_status, output);
		// The trailing newline stops "Heart" from also matching "Heart_black".
		Assert.Contains(p_heart + "\n", output);
		Assert.Equal("popuppanel", Session.State());
	}

	[Fact]
	public void PointsMakeLevelsButNeverGoBelowNothingOrPastTheTop() {
		// 115 points is level 1 and 116 is level 2. A decrease of 200 leaves the 116 untouched,
		// and 600 plus 10 stays at 600, which is Lovers.
		Session.StartGame(115);
		GameStats stats = GameStats.GetInstance();
		Assert.Equal(1, stats.GetCurrentLevel());
		stats.AddIntimacyPts(1);
		Assert.Equal(2, stats.GetCurrentLevel());
		stats.DecreaseIntimacyPts(200);
		Assert.Equal(116, Session.Points());
		Session.StartGame(600);
		stats = GameStats.GetInstance();
		stats.AddIntimacyPts(10);
		Assert.Equal(600, Session.Points());
		Assert.Equal("Lovers", stats.GetRelationshipStatus());
	}
}
