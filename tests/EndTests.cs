/*
 * Plays stages through the Driver to their ends: a clear, time over, quitting, bonus items, and
 * progress kept across a restart. Shared helpers walk the menus (ToStageList, then Start11) and
 * then play a stage. PullSixTomatoes taps and drags on screen, while MeetQuotas reports the pulls
 * straight to the disappear point. Each helper leaves the game on the screen the next one taps, so
 * they must run in that order. Results are read from show's text with Numbers and Count. Saved
 * stars and item amounts are read through the data services before and after an action, so the
 * checks compare changes rather than fixed totals.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Ends of a stage (clear, time over), quitting and saved progress, played through the start program's driver.
public class EndTests {
	// Closes the daily gift, then title start, then the centred world tile: the stage list of world 1.
	internal static void ToStageList(Driver game) {
		// TapOn fails the test when nothing is shown with the prefix, so the gift must be up after
		// three seconds. The second argument of TapOn is the wait after the tap.
		game.Wait(3);
		game.TapOn("gui Button \"textures/Views/DailyItem/");
		game.TapOn("object StartBtn", 2);
		game.TapOn("object spring(Clone)", 2);
	}

	// From the stage list: 1-1, its tutorial page, the mission board's Start, then Ready-Go.
	internal static void Start11(Driver game) {
		game.TapOn("object Stage1 at", 2);
		game.TapOn("gui Button \"textures/Views/Help/page1");
		game.TapOn("gui Button \"StartButton\"", 3);
	}

	// A grow item, then six grown tomatoes pulled up and off: the last one meets 1-1's quota.
	internal static void PullSixTomatoes(Driver game) {
		// The grow item is used once, before any pull.
		game.TapOn("gui Button \"GrowButton\"");
		for (var i = 0; i < 6; i++) {
			// Each pull takes the first tomato that show lists. There is half a second between
			// pulls and no pause before the first.
			if (i > 0) game.Wait(0.5f);
			var at = Play.Point(game.Line("object Tomato(Clone)"));
			// Drags from the tomato's printed point to 200 units lower in y, which pulls it off.
			game.Drag(at.x, at.y, at.x, at.y - 200);
		}
	}

	// Meets every quota of the stage in play as pulled vegetables do (through the disappear point).
	internal static void MeetQuotas(short world, short stage) {
		// GetComponent(Type) returns a Component, hence the as cast. With no object tagged
		// DisappearPoint, FindWithTag gives null and this line throws.
		var point = GameObject.FindWithTag("DisappearPoint").GetComponent(typeof(DisappearPoint)) as DisappearPoint;
		// Each quota is met exactly: its vegetable is reported count times, so a quota of six
		// tomatoes gives six calls.
		foreach (var q in StageDataProvider.GetStageData(world, stage).quotas)
			for (var i = 0; i < q.count; i++) point.VegetablePulledOut(q.vegetable);
	}

	// The numbers on the front screen (drawn before its dark backdrop), rows from the top, each left to right: "1-1 180".
	internal static string Numbers(string show) {
		var marks = new List<(int x, int y, string c)>();
		// Reading stops at the first Black50 line. Each Digit or Hyphen texture before it becomes
		// a mark at its printed point, holding its digit or "-".
		foreach (var line in show.Split('\n').TakeWhile(l => !l.Contains("\"Black50\""))) {
			var m = Regex.Match(line, "^gui Texture \"(?:Digit(\\d)|Hyphen)\" at (\\d+),(\\d+)");
			if (m.Success) marks.Add((int.Parse(m.Groups[2].Value), int.Parse(m.Groups[3].Value), m.Groups[1].Success ? m.Groups[1].Value : "-"));
		}
		var rows = new List<List<(int x, int y, string c)>>();
		// A mark joins the current row when its y is within 10 of that row's first mark; otherwise
		// it starts a new row. For example, y 100, 106, 112 give rows {100, 106} and {112},
		// because 112 - 100 = 12.
		foreach (var mark in marks.OrderBy(m => m.y))
			if (rows.Count > 0 && mark.y - rows[^1][0].y <= 10) rows[^1].Add(mark); else rows.Add(new List<(int, int, string)> { mark });
		// Rows are joined with single spaces, and each row's characters run left to right. Marks 1
		// - 1 on one row and 1 8 0 on the next give "1-1 180".
		return string.Join(" ", rows.Select(r => string.Concat(r.OrderBy(m => m.x).Select(m => m.c))));
	}

	/// <summary>
	/// Counts the show lines that begin with the prefix, for example how many active stars are
	/// drawn.
	/// </summary>
	internal static int Count(string show, string prefix) {
		return show.Split('\n').Count(l => l.StartsWith(prefix));
	}

	/// <summary>
	/// The saved amounts are read again on every access, so a value taken before an action can be
	/// compared with the one after it.
	/// </summary>
	static int GrowAmt => ItemAmountDataService.GetAmount(ItemType.Grow);
	static int TimeAmt => ItemAmountDataService.GetAmount(ItemType.Time);

	[Fact]
	public void ClearShowsResultASecondLaterAndOpensTheNextStage() {
		var game = Play.Start();
		ToStageList(game);
		Start11(game);
		PullSixTomatoes(game);
		// Just after the last pull, the clear sound plays but the result is not shown yet; it
		// appears one second later.
		var now = game.Show();
		Assert.Contains("sound gameClear", now);
		Assert.DoesNotContain("\"Cleared\"", now);
		game.Wait(1);
		var result = game.Show();
		Assert.Contains("gui Texture \"Cleared\"", result);
		Assert.Equal("1-1 180", Numbers(result));
		Assert.Equal(3, Count(result, "gui Texture \"StarActive\""));
		Assert.Equal(3, StageMaxStarDataService.GetMaxStar(1, 1));

		game.TapOn("gui Button \"StageButton\"", 2);
		// Back in the list, the total counts the three new stars out of 288.
		Assert.Contains("text TotalStars: \"3/288\"", game.Show());
		// Stage 3 stays locked, so tapping it opens no help page, while stage 2 now opens page2.
		game.TapOn("object Stage3 at", 2);
		Assert.False(game.Has("gui Button \"textures/Views/Help/"));
		game.TapOn("object Stage2 at", 2);
		Assert.True(game.Has("gui Button \"textures/Views/Help/page2"));
	}

	[Fact]
	public void RetryReplaysTheStageAndNextGoesOn() {
		var game = Play.Start();
		ToStageList(game);
		Start11(game);
		PullSixTomatoes(game);
		game.Wait(1);
		game.TapOn("gui Button \"RetryButton\"");
		game.TapOn("gui Button \"textures/Views/Help/page1");
		// Retry leads to the same stage, whose front screen reads "1-1 6"; after Next, it reads
		// "1-2 12".
		Assert.Equal("1-1 6", Numbers(game.Show()));
		game.TapOn("gui Button \"StartButton\"", 3);
		PullSixTomatoes(game);
		game.Wait(1);
		game.TapOn("gui Button \"NextButton\"");
		game.TapOn("gui Button \"textures/Views/Help/page2");
		Assert.Equal("1-2 12", Numbers(game.Show()));
	}

	[Fact]
	public void AThreeStarClearSometimesGivesAnItemShownOnTheResult() {
		var game = Play.Start();
		ToStageList(game);
		Start11(game);
		// The item is given only sometimes, so up to 60 quick clears are tried. Amounts are taken
		// before each clear so the result can be compared.
		for (var tries = 0; tries < 60; tries++) {
			int grow = GrowAmt, time = TimeAmt;
			MeetQuotas(1, 1);
			game.Wait(1.5f);
			var result = game.Show();
			if (result.Contains("gui Texture \"Get\"")) {
				// The icon beside "Get" names the item given, one more of it is kept.
				bool growGot = result.Contains("gui Texture \"GrowButton\"");
				Assert.True(growGot || result.Contains("gui Texture \"TimeButton\""));
				// Exactly one item type rises by one. For example, grow 5 and time 3 before, with
				// a GrowButton icon shown, must give 6 and 3 after.
				Assert.Equal(growGot ? (grow + 1, time) : (grow, time + 1), (GrowAmt, TimeAmt));
				return;
			}
			// Without a Get mark, neither amount may change before the retry.
			Assert.Equal((grow, time), (GrowAmt, TimeAmt));
			game.TapOn("gui Button \"RetryButton\"");
			game.TapOn("gui Button \"textures/Views/Help/page1");
			game.TapOn("gui Button \"StartButton\"", 3);
		}
		Assert.Fail("no bonus item in 60 three-star clears");
	}

	[Fact]
	public void StarsOfAClearOpenTheWorldWhoseBarTheyReach() {
		var game = Play.Start();
		for (uint w = 2; w <= 4; w++)
			for (uint s = 1; s <= 12; s++) if (w < 4 || s < 12) StageMaxStarDataService.UpdateIfNewRecord(w, s, 3);
		ToStageList(game);
		Assert.True(StageUnlockLogic.IsWorldLocked(5));
		Start11(game);
		PullSixTomatoes(game);
		game.Wait(1);
		Assert.False(StageUnlockLogic.IsWorldLocked(5));
		game.TapOn("gui Button \"StageButton\"", 2);
		Assert.Contains("text TotalStars: \"108/288\"", game.Show());
	}

	[Fact]
	public void FirstClearOfAWorldsLastStageShowsItsBonusThenTheNextWorld() {
		var game = Play.Start();
		ToStageList(game);
		// showGameStage opens stage 12 of world 1 directly, without tapping through the stage
		// list.
		GameObject.Find("UIStageManerger").GetComponent<UIStageManerger>().showGameStage(1, 12);
		game.Wait(1);
		game.TapOn("gui Button \"StartButton\"", 3);
		// The clear bonus of world 1 is read first, because both item amounts are expected to rise
		// by it.
		int grow = GrowAmt, time = TimeAmt, bonus = StageDataProvider.GetClearBonusAmount(1);
		MeetQuotas(1, 12);
		game.Wait(1.5f);
		var result = game.Show();
		// This clear earns one star, and the result shows no TweetButton.
		Assert.Equal(1, Count(result, "gui Texture \"StarActive\""));
		Assert.DoesNotContain("TweetButton", result);
		Assert.Equal((grow + bonus, time + bonus), (GrowAmt, TimeAmt));
		game.TapOn("gui Button \"NextButton\"");
		// Next after a world's last stage shows the spring bonus screen; after that, the summer
		// tile leads to stage 2-1.
		Assert.True(game.Has("gui Button \"textures/Views/ClearedBonus/spring_clear\""));
		game.TapOn("gui Button \"textures/Views/ClearedBonus/spring_clear\"");
		game.TapOn("object summer(Clone)", 2);
		game.TapOn("object Stage1 at", 2);
		Assert.StartsWith("2-1 ", Numbers(game.Show()));
	}

	[Fact]
	public void TimeOverShowsTheFailureScreenWithRetryAndStage() {
		var game = Play.Start();
		ToStageList(game);
		Start11(game);
		// Waiting the stage's time limit plus one second goes past time over.
		game.Wait(StageDataProvider.GetStageData(1, 1).timeLimit + 1);
		var failed = game.Show();
		Assert.Contains("gui Texture \"Failed\"", failed);
		// The failure screen shows only the stage number, "1-1", with no second number.
		Assert.Equal("1-1", Numbers(failed));
		game.TapOn("gui Button \"RetryButton\"");
		Assert.True(game.Has("gui Button \"textures/Views/Help/page1"));
		game.TapOn("gui Button \"textures/Views/Help/page1");
		game.TapOn("gui Button \"StartButton\"", 3);
		game.Wait(StageDataProvider.GetStageData(1, 1).timeLimit + 1);
		// After the second time over, StageButton leads back to a list that shows stage 12 and no
		// failure screen.
		game.TapOn("gui Button \"StageButton\"", 2);
		var list = game.Show();
		Assert.Contains("object Stage12 at", list);
		Assert.DoesNotContain("\"Failed\"", list);
	}

	[Fact]
	public void QuitDialogPausesPlayNoResumesItYesQuits() {
		var game = Play.Start();
		ToStageList(game);
		Start11(game);
		// key q opens the quit dialog. While it is up, 60 seconds pass without time over, so play
		// is paused.
		game.Run("key q");
		game.Wait(0.5f);
		Assert.True(game.Has("gui Button \"textures/Views/Quit/no_en\""));
		game.Wait(60);
		Assert.False(game.Has("gui Texture \"Failed\""));
		game.TapOn("gui Button \"textures/Views/Quit/no_en\"");
		Assert.False(game.Has("gui Button \"textures/Views/Quit/"));
		// After No, play goes on, and one more full time limit is enough to reach failure.
		game.Wait(StageDataProvider.GetStageData(1, 1).timeLimit);
		Assert.True(game.Has("gui Texture \"Failed\""));
		// Quit stays false until Yes is tapped.
		Assert.False(game.Quit);
		game.Run("key q");
		game.TapOn("gui Button \"textures/Views/Quit/yes_en\"");
		Assert.True(game.Quit);
	}

	[Fact]
	public void QuitDialogIsJapaneseUnderAJapaneseLocale() {
		var kept = CultureInfo.CurrentCulture;
		try {
			// The culture is saved and restored in finally, so the Japanese locale does not carry
			// into other tests.
			CultureInfo.CurrentCulture = new CultureInfo("ja-JP");
			var game = Play.Start();
			game.Wait(3);
			game.Run("key q");
			game.Wait(0.5f);
			Assert.True(game.Has("gui Button \"textures/Views/Quit/yes_ja\""));
			Assert.False(game.Has("gui Button \"textures/Views/Quit/yes_en\""));
		} finally { CultureInfo.CurrentCulture = kept; }
	}

	[Fact]
	public void AQuitAskedAnyOtherWayIsCancelled() {
		var game = Play.Start();
		game.Wait(3);
		// A direct Application.Quit call is expected not to end the game: Quit stays false and the
		// title still starts.
		Application.Quit();
		game.Wait(1);
		Assert.False(game.Quit);
		game.TapOn("gui Button \"textures/Views/DailyItem/");
		game.TapOn("object StartBtn", 2);
		Assert.Contains("sound selectBgm", game.Show());
	}

	[Fact]
	public void ProgressSurvivesARestart() {
		var game = Play.Start();
		game.Wait(3);
		game.TapOn("gui Button \"textures/Views/DailyItem/");
		// The mute set here at the title is one of the settings the restart must keep.
		game.TapOn("object SoundBtn");
		game.TapOn("object StartBtn", 2);
		game.TapOn("object spring(Clone)", 2);
		GameObject.Find("UIStageManerger").GetComponent<UIStageManerger>().showGameStage(1, 12);
		game.Wait(1);
		game.TapOn("gui Button \"StartButton\"", 3);
		MeetQuotas(1, 12);
		game.Wait(1.5f);
		game.TapOn("gui Button \"StageButton\"", 2);
		// The amounts after the first clear of 1-12, bonus included, are kept for comparison after
		// the restart.
		int grow = GrowAmt, time = TimeAmt;

		// Restart, unlike Start, keeps the prefs file, so mute, items, stars and the opened world
		// should all survive.
		game = Play.Restart();
		game.Wait(3);
		Assert.Contains("sound titleBgm (muted)", game.Show());
		Assert.Equal((grow, time), (GrowAmt, TimeAmt));
		game.TapOn("object StartBtn", 2);
		// The total reads 1/288 because the one-star clear of 1-12 was kept.
		Assert.Contains("text TotalStars: \"1/288\"", game.Show());
		game.TapOn("object RightBtn", 2);
		game.TapOn("object summer(Clone)", 2);
		game.TapOn("object Stage1 at", 2);
		Assert.StartsWith("2-1 ", Numbers(game.Show()));
		game.TapOn("gui Button \"BackButton\"", 2);
		GameObject.Find("UIStageManerger").GetComponent<UIStageManerger>().showGameStage(1, 12);
		game.Wait(1);
		game.TapOn("gui Button \"StartButton\"", 3);
		// Clearing 1-12 again gives no second bonus, so the amounts stay the same.
		MeetQuotas(1, 12);
		game.Wait(1.5f);
		Assert.Equal((grow, time), (GrowAmt, TimeAmt));
		// Next after this second clear goes straight to 2-1, with no bonus screen to tap through.
		game.TapOn("gui Button \"NextButton\"", 2);
		Assert.StartsWith("2-1 ", Numbers(game.Show()));
	}
}
