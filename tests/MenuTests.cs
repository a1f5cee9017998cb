/*
 * Walks the menus reachable from the title through the Driver's show text: world select, stage
 * list, settings, sound, FAQ and app info. Title waits out the opening and closes a daily gift if
 * one is shown, so each test starts on the bare title. TapOn finds a line by its prefix and taps
 * the point printed on it, so the asserted positions, such as a world tile at 320,480, come from
 * the same text. Tests that set stars or mute rely on Play.Restart keeping the prefs file. Culture
 * tests restore the culture in finally.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

// The title menu, world select, stage list, sound, FAQ and app info.
public class MenuTests {
	/// <summary>
	/// Prefix shared by every daily gift button, whatever its texture name ends with.
	/// </summary>
	const string Gift = "gui Button \"textures/Views/DailyItem/";

	// The title once its animation and the daily check are over (a gift, if any, closed).
	static Driver Title (Driver game) {
		game.Wait(3);
		// The gift is tapped only when shown, unlike EndTests.ToStageList, which fails without it.
		if (game.Has(Gift)) game.TapOn(Gift);
		return game;
	}

	[Fact]
	public void TitleMenuOpensWorldSelectSettingsAndTwitterAndBackStepsOneLevel() {
		var game = Title(Play.Start());
		game.TapOn("object StartBtn");
		// After StartBtn and the default one-second wait, the first world tile is expected at
		// 320,480.
		Assert.StartsWith("object spring(Clone) at 320,480", game.Line("object spring(Clone)"));
		game.TapOn("object spring(Clone)");
		Assert.True(game.Has("object Stage1 at"));
		game.TapOn("object BackBtn");
		Assert.False(game.Has("object Stage1 at"));
		Assert.True(game.Has("object spring(Clone) at 320,480"));
		// Back steps one level at a time: from the stage list to world select, then from world
		// select to the title.
		game.TapOn("object BackBtn");
		Assert.True(game.Has("object StartBtn at 320,570"));
		game.TapOn("object StartBtn");
		// Opening world select a second time must not add a second tile.
		Assert.Single(game.Show().Split('\n'), l => l.StartsWith("object spring(Clone)"));
		game.TapOn("object BackBtn");

		game.TapOn("object SettingBtn");
		Assert.True(game.Has("object RegisterButton"));
		game.TapOn("object CloseButton");
		Assert.False(game.Has("object RegisterButton"));
		// The TwitterBtn tap is checked through what the game prints to the console while it runs.
		Assert.Contains("OpenURL: http://localhost/twitter", Play.Output(() => game.TapOn("object TwitterBtn")));
	}

	[Fact]
	public void WorldSelectPagesByArrowsAfterAStageAndBySwipesAndStarsOpenWorldFive() {
		var game = Play.Start();
		// Three stars on all 36 stages of worlds 1 to 3 make 108, which the restart loads from
		// prefs.
		for (uint w = 1; w <= 3; w++)
			for (uint s = 1; s <= 12; s++) StageMaxStarDataService.UpdateIfNewRecord(w, s, 3);
		game = Title(Play.Restart());
		game.TapOn("object StartBtn");
		Assert.Equal("text TotalStars: \"108/288\"", game.Line("text TotalStars"));
		// The first world has no left arrow.
		Assert.False(game.Has("object LeftBtn"));
		game.TapOn("object spring(Clone)");
		game.TapOn("object Stage1 at");
		game.TapOn("gui Button \"textures/Views/Help/page1_");
		game.TapOn("gui Button \"BackButton\"");
		game.TapOn("object BackBtn");
		game.TapOn("object RightBtn");
		// World 2, summer, shows worldLock here, and tapping it opens no stage list.
		Assert.Equal("object summer(Clone) at 320,480 showing worldLock", game.Line("object summer(Clone)"));
		game.TapOn("object summer(Clone)");
		Assert.False(game.Has("object Stage1 at"));
		// Two swipes forward, one back and two forward again: a net three pages from summer,
		// landing on curry, whose list shows stageBg5.
		game.Run("drag 500 480 150 480");
		game.Run("drag 500 480 150 480");
		game.Run("drag 150 480 500 480");
		game.Run("drag 500 480 150 480");
		game.Run("drag 500 480 150 480");
		game.Wait(1);
		Assert.Equal("object curry(Clone) at 320,480 showing curry", game.Line("object curry(Clone)"));
		game.TapOn("object curry(Clone)");
		// In this world only stage 1 is open; stage 2 shows a lock.
		Assert.EndsWith("stageBg5", game.Line("object Stage1 at"));
		Assert.EndsWith("stageLock", game.Line("object Stage2 at"));
		game.TapOn("object BackBtn");
		game.TapOn("object RightBtn");
		// salad comes next and is locked. Three more arrows reach the comming tile, which has no
		// right arrow.
		Assert.Equal("object salad(Clone) at 320,480 showing worldLock", game.Line("object salad(Clone)"));
		game.TapOn("object RightBtn");
		game.TapOn("object RightBtn");
		game.TapOn("object RightBtn");
		Assert.True(game.Has("object comming(Clone) at 320,480"));
		Assert.False(game.Has("object RightBtn"));
	}

	[Fact]
	public void StageListShowsLocksAndBestStarsAndOnlyAnOpenStageStarts() {
		var game = Title(Play.Start());
		StageMaxStarDataService.UpdateIfNewRecord(1, 1, 2);
		game.TapOn("object StartBtn");
		game.TapOn("object spring(Clone)");
		var show = game.Show();
		// The trailing newline pins the whole line. Stage 1 shows its best of 2 stars, and stages
		// 2 to 12 show zero stars and a lock.
		Assert.Contains("object Stage1 at 152,228 showing Stage1 digit1 stars2 stageBg1\n", show);
		for (var i = 2; i <= 12; i++) Assert.Matches("object Stage" + i + " at .* stars0 stageLock\n", show);
		// Tapping a locked stage keeps the list and opens no help page, while stage 1 opens page1.
		game.TapOn("object Stage2 at");
		Assert.True(game.Has("object Stage2 at"));
		Assert.False(game.Has("gui Button \"textures/Views/Help/"));
		game.TapOn("object Stage1 at");
		Assert.False(game.Has("object Stage2 at"));
		Assert.True(game.Has("gui Button \"textures/Views/Help/page1_"));
	}

	[Fact]
	public void SoundButtonMutesEverySourceAndTheSettingIsKept() {
		var game = Title(Play.Start());
		game.TapOn("object SoundBtn");
		Assert.EndsWith("soundOff", game.Line("object SoundBtn"));
		Assert.Equal("sound titleBgm (muted)", game.Line("sound "));
		// The short 0.1 wait lets the button sound be checked while it is still listed.
		game.TapOn("object StartBtn", 0.1f);
		var sounds = game.Show().Split('\n').Where(l => l.StartsWith("sound ")).ToArray();
		Assert.Contains("sound button1 (muted)", sounds);
		// Every listed sound, not only the music, must be muted.
		Assert.All(sounds, l => Assert.EndsWith(" (muted)", l));

		// After a restart the mute is still on. Tapping again unmutes, and MuteDataService then
		// reports sound on.
		game = Title(Play.Restart());
		Assert.Equal("sound titleBgm (muted)", game.Line("sound "));
		Assert.EndsWith("soundOff", game.Line("object SoundBtn"));
		game.TapOn("object SoundBtn");
		Assert.Equal("sound titleBgm", game.Line("sound "));
		Assert.EndsWith("soundOn", game.Line("object SoundBtn"));
		Assert.False(MuteDataService.IsMute());
	}

	[Fact]
	public void FaqShowsArtOfTheLocaleOpensInquiryUrlAndClosesToTitle() {
		var kept = CultureInfo.CurrentCulture;
		try {
			// Fixed to en-US first, so the English art is expected whatever the machine's locale.
			CultureInfo.CurrentCulture = new CultureInfo("en-US");
			var game = Title(Play.Start());
			game.TapOn("object MailBtn");
			Assert.True(game.Has("gui Texture \"textures/Views/FAQ/back_en\""));
			Assert.Contains("OpenURL: http://localhost/inquiry", Play.Output(() => game.TapOn("gui Button \"textures/Views/FAQ/button_en\"")));
			game.TapOn("gui Button \"textures/Views/close\"");
			Assert.False(game.Has("gui Texture \"textures/Views/FAQ/"));
			// The culture changes without a restart, and reopening the FAQ is expected to pick the
			// Japanese art.
			CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
			game.TapOn("object MailBtn");
			Assert.True(game.Has("gui Texture \"textures/Views/FAQ/back_ja\""));
			Assert.True(game.Has("gui Button \"textures/Views/FAQ/button_ja\""));
		} finally { CultureInfo.CurrentCulture = kept; }
	}

	[Fact]
	public void AppInfoOpensFromTitleAndClosesToIt() {
		var game = Title(Play.Start());
		game.TapOn("object InfoBtn");
		Assert.True(game.Has("gui Button \"textures/Views/Appinfo/appinfo_"));
		game.TapOn("gui Button \"textures/Views/close\"");
		Assert.False(game.Has("gui Button \"textures/Views/Appinfo/"));
		game.TapOn("object InfoBtn");
		// After reopening, exactly one close button is listed, so closing and reopening leaves no
		// duplicate.
		Assert.Single(game.Run("show").Split('\n'), l => l.StartsWith("gui Button \"textures/Views/close\""));
		game.TapOn("gui Button \"textures/Views/close\"");
		game.TapOn("object StartBtn");
		Assert.True(game.Has("object spring(Clone) at 320,480"));
	}
}
