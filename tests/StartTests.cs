/*
 * Tests of start-up: the splash and title timing, the title and alert that follow the phone's
 * culture, the mood and point loss after time away, and the points earned by play. Tests that
 * change CultureInfo.CurrentCulture put it back in finally.
 */
using System.Globalization;
using Xunit;

public class StartTests {

	[Fact]
	public void SplashShowsThenTheTitleThenLevelOneLoads() {
		Session.Start("0");
		// The splash is still shown at 2.4 seconds and the title by 2.6, and level 1 loads between
		// 3.5 and 3.7 seconds.
		Session.Run("wait 2.4");
		Assert.Contains("SplashScreen/Splash/image_splash", Session.Show());
		Session.Run("wait 0.2");
		string screen = Session.Show();
		Assert.DoesNotContain("image_splash", screen);
		Assert.Contains("SplashScreen/Title/image_title: shown texture Title_english", screen);
		Session.Run("wait 0.9");
		Assert.DoesNotContain("level loaded: 1", Session.Output());
		Session.Run("wait 0.2");
		Assert.Contains("level loaded: 1", Session.Output());
	}

	[Theory]
	[InlineData("ja-JP", "Title_japanese", "お知らせ")]
	[InlineData("zh-TW", "Title_traditionallChinese", "提示")]
	[InlineData("fr-FR", "Title_english", "Alerte")]
	public void TitleAndPopupFollowThePhonesLanguage(string p_culture, string p_title, string p_alert) {
		CultureInfo culture = CultureInfo.CurrentCulture;
		try {
			// French has no title of its own and gets the English one, yet its alert is in French.
			CultureInfo.CurrentCulture = new CultureInfo(p_culture);
			Session.Start("0");
			Session.Run("wait 0.1");
			Assert.Contains("texture of image_title: " + p_title, Session.Output());
			Session.Run("wait 3.6");
			Assert.Contains("text of label_rate: " + p_alert, Session.Output());
		}
		finally {
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Theory]
	[InlineData(9, "angry", 287)]
	[InlineData(3, "sad", 296)]
	public void TimeAwayMakesHerAngryOrSadAndCostsPoints(int p_hours, string p_mood, int p_points) {
		// The extra 0.1 hour puts the time away just past the whole hour. 9.1 hours costs 13 of
		// 300 points and makes her angry; 3.1 hours costs 4 and makes her sad.
		Session.StartGame(300, Session.HoursAgo(p_hours + 0.1));
		Session.Run("wait 3.2");
		string output = Session.Output();
		Assert.Contains("sound: " + p_mood, output);
		Assert.Contains("texture of Emoticons: " + p_mood, output);
		Assert.Equal(p_points, Session.Points());
		Session.Run("wait 5");
		Assert.Contains("clip of Girl: idle", Session.Output());
	}

	[Fact]
	public void ShortAbsencePassesThroughTheRelationshipToNeutral() {
		Session.StartGame(150, Session.HoursAgo(0.5));
		string output = Session.Output();
		Assert.Contains("colour of Heart: RGBA(0, 1, 0, 1)", output);
		Assert.Contains("texture of heart2: Heart", output);
		Assert.Contains("clip of Girl: idle", output);
		Assert.Equal(150, Session.Points());
	}

	[Fact]
	public void EveryFiveMinutesOfPlayAddTwoPoints() {
		Session.StartGame(1);
		// There are no new points at 299 seconds and two by 301.
		Session.Run("wait 299");
		Assert.Equal(1, Session.Points());
		Session.Run("wait 2");
		Assert.Equal(3, Session.Points());
	}
}
