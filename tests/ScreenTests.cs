/*
 * Tests of the menus and popups in the game scene: options, sounds, help, feedback, exit, the
 * first-start, rate and gift popups, and the back key. Each test starts the game through Session
 * and clicks buttons by their panel/name path or presses Escape. It then checks the UI state
 * machine's current state, the printout, the screen or the saved PlayerPrefs file.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ScreenTests {

	[Fact]
	public void OptionsToggleAndTheSoundPanelSavesMusicAndEffects() {
		Session.StartGame(1);
		Session.Run("click mainpanel/btn_options");
		Assert.Equal("optionspanel", Session.State());
		// The info button is hidden while the options panel is open.
		Assert.DoesNotContain("btn_info", Session.Show());
		Session.Run("click optionsgroup/btn_soundoption", "click soundspanel/btn_bgm", "click soundspanel/btn_sfx", "click optionsgroup/btn_more_games");
		string output = Session.Output();
		Assert.Contains("music stops: gameBgm", output);
		Assert.Contains("texture of btn_bgm: btn_bgm\n", output);
		Assert.Contains("open URL: https://play.google.com/store/apps/developer?id=Example+Studio", output);
		// The printout was not cleared after StartGame, so this count covers all five clicks of
		// the test.
		Assert.Equal(2, Regex.Matches(output, "sound: buttonClick").Count);
		// Reading the temporary prefs file shows that both mutes were saved to disk, each stored
		// as 1.
		string prefs = File.ReadAllText(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE"));
		Assert.Contains("BGM=1", prefs);
		Assert.Contains("SFX=1", prefs);
		Session.Run("click mainpanel/btn_options");
		Assert.Equal("mainpanel", Session.State());
	}

	[Fact]
	public void SavedMutesKeepMusicClicksAndHerVoiceSilent() {
		Session.StartGame(1, "BGM=1", "SFX=1");
		// With both saved as 1, neither music nor any sound plays, not even her feel-hot voice at
		// 16 seconds.
		Session.Run("click mainpanel/btn_options", "wait 16");
		string output = Session.Output();
		Assert.Contains("clip of Girl: feelhot", output);
		Assert.DoesNotContain("music plays", output);
		Assert.DoesNotContain("sound:", output);
		Session.Run("click optionsgroup/btn_soundoption", "click soundspanel/btn_bgm");
		Assert.Contains("music plays: gameBgm (loop)", Session.Output());
	}

	[Fact]
	public void MusicLoopsAndEveryClickSounds() {
		Session.StartGame(1);
		Assert.Contains("music plays: gameBgm (loop)", Session.Output());
		Session.Run("click mainpanel/btn_info");
		Assert.Contains("sound: buttonClick", Session.Output());
	}

	[Fact]
	public void HelpTurnsItsTwoPagesAndCancelReturnsToOptions() {
		Session.StartGame(1);
		Session.Run("click mainpanel/btn_options", "click optionsgroup/btn_show_tutorial");
		Assert.Equal("helppanel", Session.State());
		string screen = Session.Show();
		Assert.Contains("tutorialgroup/bg_page1", screen);
		// The first help page shows no previous button and hides the options group.
		Assert.DoesNotContain("bg_page2", screen);
		Assert.DoesNotContain("btn_prev_page", screen);
		Assert.DoesNotContain("optionsgroup", screen);
		// Two clicks on next still end on page 2, where the next button is gone.
		Session.Run("click tutorialgroup/btn_next_page", "click tutorialgroup/btn_next_page");
		screen = Session.Show();
		Assert.Contains("tutorialgroup/bg_page2", screen);
		Assert.Contains("tutorialgroup/btn_prev_page", screen);
		Assert.DoesNotContain("bg_page1", screen);
		Assert.DoesNotContain("btn_next_page", screen);
		Session.Run("click tutorialgroup/btn_prev_page");
		Assert.Contains("tutorialgroup/bg_page1", Session.Show());
		Session.Run("click tutorialgroup/btn_cancel");
		Assert.Equal("optionspanel", Session.State());
		Assert.DoesNotContain("tutorialgroup", Session.Show());
	}

	[Fact]
	public void FeedbackConfirmOpensTheEmailComposerAndCancelReturns() {
		Session.StartGame(1);
		Session.Run("click mainpanel/btn_info");
		Assert.Contains("text of label_feedback: Tell us what you think", Session.Output());
		Session.Run("click feedbackpanel/btn_confirm");
		// Confirm opens the composer and goes back to the main panel; cancel goes back without it.
		Assert.Contains("e-mail composer: to support@feedback.example", Session.Output());
		Assert.Equal("mainpanel", Session.State());
		Session.Run("click mainpanel/btn_info", "click feedbackpanel/btn_cancel");
		Assert.DoesNotContain("e-mail", Session.Output());
		Assert.Equal("mainpanel", Session.State());
	}

	[Fact]
	public void ExitScreenShowsItsTextAndSavingCountsTheSession() {
		Session.StartGame(1);
		Session.Run("click mainpanel/btn_exit");
		Assert.Contains("text of label_exit: Do you really want to leave her?", Session.Output());
		Session.Run("click exitpanel/btn_cancel");
		Assert.Equal("mainpanel", Session.State());
		TORDAFEN_GUI_ExitScreen.SaveSession();
		// With no counter saved, saving the session stores 4, and last_open holds the current time
		// as a .NET file time.
		Assert.Equal(4, PlayerPrefs.GetInt("id_opn_cntr"));
		DateTime saved = DateTime.FromFileTime(long.Parse(PlayerPrefs.GetString("last_open")));
		Assert.True(DateTime.Now - saved < TimeSpan.FromMinutes(1));
	}

	[Fact]
	public void FirstStartShowsTheFreeAppPopupWhoseConfirmOpensThePromoPage() {
		// Without id_1stopen the first-start popup appears, and that key is set to 1.
		Session.Start("Game");
		Session.Run("wait 0.1");
		Assert.Contains("text of msg_rate: Thank you for playing!", Session.Output());
		Assert.Equal(1, PlayerPrefs.GetInt("id_1stopen"));
		Session.Run("click genericpanel/btn_confirm");
		Assert.Contains("open URL: http://promo.example/apps/info.php?pname=com.example.companiongame", Session.Output());
		Assert.Equal("mainpanel", Session.State());
	}

	[Fact]
	public void OpenCounterAtZeroShowsTheRatePopup() {
		// A counter of 0 brings up the rate popup and cancel sets it to 5; a fresh start with 0
		// again then tests confirm.
		Session.StartGame(1, "id_opn_cntr=0");
		Assert.Contains("text of msg_rate: Do you like the game? Please rate it!", Session.Output());
		Session.Run("click genericpanel/btn_cancel");
		Assert.Equal(5, PlayerPrefs.GetInt("id_opn_cntr"));
		Assert.Equal("mainpanel", Session.State());
		Session.StartGame(1, "id_opn_cntr=0");
		Session.Run("click genericpanel/btn_confirm");
		Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.example.companiongame", Session.Output());
	}

	[Fact]
	public void GiftPopupNamesTheGift() {
		Session.StartGame(1);
		UIController.instance.DisplayGiftPopup(3);
		Assert.Contains("text of label_title: Random gift! #3", Session.Output());
		Session.Run("click giftpanel/btn_confirm");
		Assert.Equal("mainpanel", Session.State());
	}

	[Fact]
	public void BackKeyLeadsFromEachScreen() {
		Session.StartGame(1);
		Session.Run("key Escape");
		Assert.Equal("exitpanel", Session.State());
		Session.Run("key Escape");
		Assert.Equal("mainpanel", Session.State());
		Session.Run("click mainpanel/btn_options", "key Escape");
		Assert.Equal("mainpanel", Session.State());
		// The newline makes the match exact, so the options button is back to its plain texture.
		Assert.Contains("texture of btn_options: btn_option\n", Session.Output());
		Session.Run("click mainpanel/btn_options", "click optionsgroup/label_show_tutorial", "key Escape");
		Assert.Equal("optionspanel", Session.State());
		Session.Run("click mainpanel/btn_options", "click mainpanel/btn_info", "key Escape");
		Assert.Equal("mainpanel", Session.State());
		UIController.instance.DisplayGiftPopup(1);
		Session.Run("key Escape");
		Assert.Equal("mainpanel", Session.State());
	}
}
