/*
 * Plays stages as a player would through a Driver. Each test starts a game with Play.Start,
 * reaches a stage with Open, and passes the mission board with Begin. It then acts with taps, key
 * runs and drags, and checks the result two ways. One way parses the text of game.Show(): Row
 * rebuilds a number from the digit, hyphen and times glyphs drawn near a labelled line. The other
 * reads scene objects directly: Clock reads the Sun's digit planes. Every action is followed by a
 * fixed wait, because each assert reads the state only after that much game time has passed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Playing a stage (board, growth, turning, pulling, timer, items, pause, score sheet) through the start program's Driver, as a player.
public class PlayTests {
	/// <summary>
	/// Matches a drawn GUI line and captures the element name in group 1 and its x and y in groups
	/// 2 and 3, which may be negative or decimal; for example, a Digit4 texture drawn at 120.5,-8
	/// yields Digit4, 120.5 and -8.
	/// </summary>
	static readonly Regex Drawn = new Regex("^gui \\w+ \"(\\w+)\" at (-?[\\d.]+),(-?[\\d.]+)");
	// The types world 1 never grows from stage 3 on.
	static readonly string[] World1Hidden = { "Garlic", "GreenChili", "Chili", "Broccoli", "Paprica", "Imo", "Carrot", "Cabbage" };

	// From a new start: the gift closed, the title's start tapped, then the stage started as the stage list does.
	static void Open (Driver game, ushort world, ushort stage) {
		// The DailyItem prefix has no closing quote, so any button whose name starts with it
		// matches. The stage list is skipped by calling showGameStage directly, and the last wait
		// lets the stage appear before the board is read.
		game.Wait(3);
		game.TapOn("gui Button \"textures/Views/DailyItem");
		game.TapOn("object StartBtn", 2);
		GameObject.Find("UIStageManerger").GetComponent<UIStageManerger>().showGameStage(world, stage);
		game.Wait(1.5f);
	}

	// The mission board's Start, then Ready-Go.
	static void Begin (Driver game) {
		// The 2.5 s wait covers Ready-Go: in the first test the pause button is still missing 0.5
		// s after Start and is present 2 s later.
		game.TapOn("gui Button \"StartButton\"", 2.5f);
	}

	static float[] Point (Match m) {
		// The invariant culture makes the decimal point parse the same way on any machine locale.
		return new[] { float.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture), float.Parse(m.Groups[3].Value, CultureInfo.InvariantCulture) };
	}

	// Digits, hyphens and times signs the GUI drew around the first line starting with prefix, left to right.
	static string Row (string show, string prefix, float dx = 150, float dy = 6) {
		// The anchor is the first line with the prefix. First throws if no line has it, and
		// float.Parse throws if that line is not a positioned GUI line.
		var at = Point(Drawn.Match(show.Split('\n').First(l => l.StartsWith(prefix))));
		var marks = new Dictionary<string, string> { { "Hyphen", "-" }, { "Times", "x" } };
		for (var i = 0; i < 10; i++) marks["Digit" + i] = i.ToString();
		// Keeps glyphs within dx horizontally and dy vertically of the anchor and joins them by x.
		// The anchor itself counts when it is a glyph, which is how a Hyphen anchor reads back as
		// "1-1". For example, a ScoreBack at 300,20 with Digit1 at 310,20 and Digit0 at 322,21
		// gives "10".
		return string.Concat(show.Split('\n').Select(l => Drawn.Match(l)).Where(m => m.Success && marks.ContainsKey(m.Groups[1].Value))
			.Where(m => Math.Abs(Point(m)[0] - at[0]) <= dx && Math.Abs(Point(m)[1] - at[1]) <= dy)
			.OrderBy(m => Point(m)[0]).Select(m => marks[m.Groups[1].Value]));
	}

	/// <summary>
	/// An empty row makes int.Parse throw, so the score counter must be drawn.
	/// </summary>
	static int Score (Driver game) { return int.Parse(Row(game.Show(), "gui Texture \"ScoreBack\"")); }
	/// <summary>
	/// The 48-unit box on both axes reads only the count drawn on that button.
	/// </summary>
	static string Items (Driver game, string button) { return Row(game.Show(), "gui Button \"" + button + "\"", 48, 48); }

	// The sun's number: two digit planes, the tens one hidden below 10.
	static int Clock () {
		var number = GameObject.FindWithTag("Sun").GetComponent<Sun>().number;
		// A digit is the last character of its plane's texture name, and a disabled plane counts
		// as 0. With the tens plane hidden and a ones texture ending in 9, the clock reads 9.
		Func<DigitModel, int> digit = d => d.renderer.enabled ? d.renderer.material.mainTexture.name.Last() - '0' : 0;
		return digit(number.dTen) * 10 + digit(number.dOne);
	}

	// The vegetables `show` lists: adults in sight (seeds and sprouts have no collider).
	static List<string> Vegetables (Driver game) {
		// The text after " showing" is cut off, so entries compare as object names only, in the
		// order Show lists them.
		return game.Show().Split('\n').Where(l => l.StartsWith("object ") && l.Contains("(Clone)")).Select(l => l.Split(" showing")[0]).ToList();
	}

	static void Drag (Driver game, string line, float dx, float dy) {
		var at = Play.Point(line);
		game.Drag(at.x, at.y, at.x + dx, at.y + dy);
		// Half a second lets the drag take effect before the next read.
		game.Wait(0.5f);
	}

	/// <summary>
	/// The swipe test calls this -40 move on y dragging up.
	/// </summary>
	static void Pull (Driver game, string line) { Drag(game, line, 0, -40); }

	[Fact]
	public void Stage1_1ShowsItsTutorialThenTheBoardThenReadyGoThenPlay () {
		var game = Play.Start();
		game.Wait(3);
		game.TapOn("gui Button \"textures/Views/DailyItem");
		game.TapOn("object StartBtn", 2);
		// Unlike Open, this goes through the stage list by tapping the world object and then the
		// stage.
		game.TapOn("object spring(Clone)", 2);
		game.TapOn("object Stage1", 2);
		Assert.False(game.Has("gui Button \"StartButton\""));
		game.TapOn("gui Button \"textures/Views/Help/page1_en\"");
		var board = game.Show();
		Assert.Equal("1-1", Row(board, "gui Texture \"Hyphen\""));
		Assert.Equal("x6", Row(board, "gui Texture \"TomatoIcon\""));
		game.Wait(2);
		Assert.Equal(40, Clock());
		game.TapOn("gui Button \"StartButton\"", 0.5f);
		Assert.True(game.Has("sound readyGo"));
		Assert.False(game.Has("gui Button \"PauseButton\""));
		game.Wait(2);
		Assert.True(game.Has("gui Button \"PauseButton\""));
		Assert.Equal("x6", Row(game.Show(), "gui Texture \"TomatoIcon\""));
		var clock = Clock();
		game.Wait(2);
		// The range of one to two seconds allows for where the clock's tick falls within the
		// two-second wait.
		Assert.InRange(Clock(), clock - 2, clock - 1);
	}

	[Fact]
	public void TutorialsComeFirstOnTheirStagesAndStage1_9GivesItsBonusOnce () {
		var game = Play.Start();
		Open(game, 1, 1);
		// Maps a stage to its help page. Stages 4, 6, 8 and 10 have no page and open straight on
		// the board.
		var pages = new Dictionary<ushort, int> { { 1, 1 }, { 2, 2 }, { 3, 3 }, { 5, 4 }, { 7, 5 }, { 9, 6 } };
		var stages = GameObject.Find("UIStageManerger").GetComponent<UIStageManerger>();
		int grow = ItemAmountDataService.GetAmount(ItemType.Grow), time = ItemAmountDataService.GetAmount(ItemType.Time);
		for (ushort stage = 1; stage <= 10; stage++) {
			// BackButton returns to the stage list each time, so every stage after the first is
			// reopened.
			if (stage > 1) { stages.showGameStage(1, stage); game.Wait(1.5f); }
			if (pages.ContainsKey(stage)) {
				Assert.False(game.Has("gui Button \"StartButton\""));
				game.TapOn("gui Button \"textures/Views/Help/page" + pages[stage] + "_en\"");
			}
			var board = game.Show();
			// The narrower reach of 60 limits the row to the stage label, for example "1-10".
			Assert.Equal("1-" + stage, Row(board, "gui Texture \"Hyphen\"", 60));
			Assert.Equal(stage == 7 || stage == 8, board.Contains("MissionNGBack"));
			if (stage == 8) Assert.Contains("gui Texture \"EggplantIcon\"", board);
			game.TapOn("gui Button \"BackButton\"", 1.5f);
			Assert.True(game.Has("object Stage12"));
		}
		// Going through the tutorial stages added 2 of each item, and reopening 1-9 afterwards
		// adds nothing.
		Assert.Equal(grow + 2, ItemAmountDataService.GetAmount(ItemType.Grow));
		Assert.Equal(time + 2, ItemAmountDataService.GetAmount(ItemType.Time));
		stages.showGameStage(1, 9);
		game.Wait(1.5f);
		Assert.Equal(grow + 2, ItemAmountDataService.GetAmount(ItemType.Grow));
	}

	[Fact]
	public void SeedsOnTheTopFaceGrowIntoAdultsOfShownTypesOnly () {
		var game = Play.Start();
		Open(game, 1, 4);
		Begin(game);
		// The 54 slots are 9 on each of the six faces, matching the 9 adults later counted on one
		// face.
		Assert.Equal(54, GameObject.FindGameObjectsWithTag("Vegetable").Length);
		Assert.Empty(Vegetables(game));
		game.Wait(4);
		Assert.Contains(GameObject.FindGameObjectsWithTag("VegetableInstance"), o => o.name == "Tane(Clone)");
		// The 14 s in total exceeds the longest growth time, 12, that VegetableParameters can
		// draw.
		game.Wait(10);
		var adults = Vegetables(game);
		Assert.Equal(9, adults.Count);
		Assert.DoesNotContain(adults, l => World1Hidden.Any(t => l.StartsWith("object " + t + "(")));
		// Checks the adult type of every slot, on all faces, not just the ones in sight.
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Vegetable"), o => World1Hidden.Contains(o.GetComponent<Vegetable>().GetAdultType().ToString()));
	}

	[Fact]
	public void KeysAndSwipesTurnThePlanetAndOnlyTheTopFaceIsPulled () {
		var game = Play.Start();
		Open(game, 1, 1);
		game.TapOn("gui Button \"textures/Views/Help/page1_en\"");
		Begin(game);
		var core = GameObject.FindWithTag("PlanetCore").GetComponent<PlanetCore>();
		game.TapOn("gui Button \"GrowButton\"", 1.5f);
		var grown = Vegetables(game);
		Assert.Equal(9, grown.Count);
		// Key t turns the Left face up, and key g turns the planet back.
		game.Run("key t");
		game.Wait(0.5f);
		Assert.Equal("Left", core.GetUpperPlane().name);
		// The grown face went round to the back, out of sight; the face that came up grows and is pulled.
		Assert.Empty(Vegetables(game));
		game.TapOn("gui Button \"GrowButton\"", 1.5f);
		var fresh = Vegetables(game);
		Assert.Equal(9, fresh.Count);
		Pull(game, fresh[0]);
		Assert.Equal(10, Score(game));
		game.Run("key g");
		game.Wait(0.5f);
		Assert.Equal("Top", core.GetUpperPlane().name);
		var shown = Vegetables(game);
		// The first nine entries listed are the originally grown face back on top; further entries
		// come from the side face now in view.
		Assert.Equal(grown, shown.Take(9));
		// Dragging up on the side face is a swipe there: nothing is pulled and that face comes up.
		Pull(game, shown.Last());
		Assert.Equal(10, Score(game));
		Assert.Equal("Left", core.GetUpperPlane().name);
		// The entries are sorted because the listing order can change after a turn.
		Assert.Equal(fresh.Skip(1).OrderBy(l => l), Vegetables(game).OrderBy(l => l));
	}

	[Fact]
	public void PullingScoresWithCombosAndCountsDownTheQuotaWhileASidewaysDragCancels () {
		var game = Play.Start();
		Open(game, 1, 1);
		game.TapOn("gui Button \"textures/Views/Help/page1_en\"");
		Begin(game);
		game.TapOn("gui Button \"GrowButton\"", 1.5f);
		var tomatoes = Vegetables(game);
		Assert.All(tomatoes, l => Assert.StartsWith("object Tomato(Clone)", l));
		// A sideways drag of 40 leaves the score, the quota and the vegetables unchanged.
		Drag(game, tomatoes[0], 40, 0);
		Assert.Equal(0, Score(game));
		Assert.Equal("x6", Row(game.Show(), "gui Texture \"TomatoIcon\""));
		Assert.Equal(tomatoes, Vegetables(game));
		var scores = new List<int>();
		for (var i = 0; i < 5; i++) {
			Pull(game, tomatoes[i]);
			scores.Add(Score(game));
		}
		// Each pull adds 10, 20, 30, 40 and then 40 again, so the combo bonus stops rising after
		// the fourth pull.
		Assert.Equal(new[] { 10, 30, 60, 100, 140 }, scores);
		Assert.Equal("x1", Row(game.Show(), "gui Texture \"TomatoIcon\""));
		Assert.Equal(tomatoes.Skip(5), Vegetables(game));
	}

	[Fact]
	public void PullingAnNGTypeCostsFiveSecondsAndShowsTheNGEffect () {
		var game = Play.Start();
		Open(game, 8, 5);
		// Nine grows are enough to try every one of the six faces.
		ItemAmountDataService.Update(ItemType.Grow, 9);
		Begin(game);
		string tomato = null;
		for (var face = 0; tomato == null && face < 6; face++) {
			var before = Vegetables(game);
			game.TapOn("gui Button \"GrowButton\"", 1.5f);
			// Only a tomato that this grow added counts, because vegetables grown earlier may
			// still be in sight.
			tomato = Vegetables(game).Except(before).FirstOrDefault(l => l.StartsWith("object Tomato("));
			if (tomato == null) { game.Run("key t"); game.Wait(0.5f); }
		}
		Assert.NotNull(tomato);
		// The vertical reach of 100 takes in the stage's quota rows below the ChiliIcon.
		var quotas = Row(game.Show(), "gui Texture \"ChiliIcon\"", 150, 100);
		var clock = Clock();
		Pull(game, tomato);
		// The 5 s penalty plus at most one normal tick during the pull's wait gives 5 to 6.
		Assert.InRange(clock - Clock(), 5, 6);
		Assert.True(game.Has("sound ng"));
		Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType(typeof(ScoreNgEffect)));
		Assert.Equal(quotas, Row(game.Show(), "gui Texture \"ChiliIcon\"", 150, 100));
	}

	[Fact]
	public void TheSunCountsDownGrowsBelowTenAndTimeRunsOut () {
		var game = Play.Start();
		Open(game, 1, 6);
		Begin(game);
		var sun = GameObject.FindWithTag("Sun").transform;
		var clock = Clock();
		Assert.InRange(clock, 33, 35);
		game.Wait(1.1f);
		Assert.Equal(clock - 1, Clock());
		// Above ten the sun keeps a scale of 0.27, and below ten it grows past that.
		Assert.Equal(0.27f, sun.localScale.x, 3);
		while (Clock() > 9) game.Wait(0.1f);
		game.Wait(0.5f);
		Assert.Equal(9, Clock());
		Assert.True(sun.localScale.x > 0.27f);
		Assert.False(game.Has("gui Texture \"Failed\""));
		// Ten more seconds run the clock from 9 to 0, which shows the Failed screen with Retry.
		game.Wait(10);
		Assert.Equal(0, Clock());
		Assert.True(game.Has("gui Texture \"Failed\""));
		Assert.True(game.Has("gui Button \"RetryButton\""));
	}

	[Fact]
	public void ItemsGrowTheTopAndAddTimeOnlyWhileLeftAndAreCutTo99AtStart () {
		var game = Play.Start();
		Open(game, 1, 6);
		ItemAmountDataService.Update(ItemType.Grow, 1);
		ItemAmountDataService.Update(ItemType.Time, 150);
		// Leaving and reopening the stage makes the new amounts apply at stage start, where a time
		// count of 150 is cut to 99.
		game.TapOn("gui Button \"BackButton\"", 1.5f);
		GameObject.Find("UIStageManerger").GetComponent<UIStageManerger>().showGameStage(1, 6);
		game.Wait(1.5f);
		Begin(game);
		Assert.Equal("1", Items(game, "GrowButton"));
		Assert.Equal("99", Items(game, "TimeButton"));
		Assert.Empty(Vegetables(game));
		var rainbow = GameObject.FindWithTag("Rainbow");
		game.TapOn("gui Button \"GrowButton\"", 0.3f);
		// The rainbow and the glow plane show while the grow item works, within 0.3 s.
		Assert.True(rainbow.renderer.enabled);
		Assert.True(GameObject.FindWithTag("GlowPlane").transform.localScale.x > 0);
		game.Wait(1.5f);
		Assert.Equal(9, Vegetables(game).Count);
		Assert.Equal("0", Items(game, "GrowButton"));
		Assert.False(rainbow.renderer.enabled);
		var clock = Clock();
		game.TapOn("gui Button \"TimeButton\"", 0.2f);
		Assert.Equal(clock + 5, Clock());
		Assert.Equal("98", Items(game, "TimeButton"));
		// With no grow items left, a tap gives no rainbow and no growItem sound.
		game.TapOn("gui Button \"GrowButton\"", 0.3f);
		Assert.False(rainbow.renderer.enabled);
		Assert.False(game.Has("sound growItem"));
		Assert.Equal(0, ItemAmountDataService.GetAmount(ItemType.Grow));
		// Stored amounts match the display: 150 was cut to 99 at start, then one time item was
		// used.
		Assert.Equal(98, ItemAmountDataService.GetAmount(ItemType.Time));
	}

	[Fact]
	public void PauseStopsPlayAndResumesHelpsMutesRetriesAndLeavesForTheStageList () {
		var game = Play.Start();
		Open(game, 1, 8);
		Begin(game);
		game.TapOn("gui Button \"PauseButton\"");
		var clock = Clock();
		var paused = game.Show();
		Assert.Contains("gui Texture \"Paused\"", paused);
		Assert.Equal("1-8", Row(paused, "gui Texture \"Hyphen\""));
		Assert.DoesNotContain("gui Button \"PauseButton\"", paused);
		game.Wait(2);
		// While paused the clock does not move at all.
		Assert.Equal(clock, Clock());
		game.TapOn("gui Button \"NextButton\"", 1.2f);
		Assert.True(game.Has("gui Button \"PauseButton\""));
		Assert.InRange(Clock(), clock - 2, clock - 1);

		game.TapOn("gui Button \"PauseButton\"");
		game.TapOn("gui Button \"Audio\"", 0.2f);
		Assert.True(MuteDataService.IsMute());
		Assert.True(game.Has("gui Button \"NoAudio\""));
		Assert.True(game.Has("sound bgm (muted)"));
		game.TapOn("gui Button \"NoAudio\"", 0.2f);
		Assert.False(MuteDataService.IsMute());
		Assert.True(game.Has("gui Button \"Audio\""));
		game.TapOn("gui Button \"HelpButton\"");
		// Going through all six help pages ends the help and returns to play.
		for (var page = 1; page <= 6; page++) game.TapOn("gui Button \"textures/Views/Help/page" + page + "_en\"", 0.3f);
		clock = Clock();
		game.Wait(1.2f);
		Assert.True(game.Has("gui Button \"PauseButton\""));
		Assert.InRange(Clock(), clock - 2, clock - 1);

		game.TapOn("gui Button \"PauseButton\"");
		game.TapOn("gui Button \"RetryButton\"", 1.5f);
		Assert.True(game.Has("gui Button \"StartButton\""));
		// Retry brings back the mission board with the full limit of 1-8, which is 50.
		Assert.Equal(50, Clock());
		Begin(game);
		game.TapOn("gui Button \"PauseButton\"");
		game.TapOn("gui Button \"StageButton\"", 1.5f);
		// StageButton leaves play for the stage list, so the pause button is gone.
		Assert.True(game.Has("object Stage12"));
		Assert.False(game.Has("gui Button \"PauseButton\""));
	}

	[Fact]
	public void TheStarButtonShowsTheScoreSheetUntilATap () {
		var game = Play.Start();
		Open(game, 1, 4);
		Begin(game);
		game.TapOn("gui Button \"StarButton\"");
		var clock = Clock();
		Assert.True(game.Has("gui Button \"textures/Views/ScoreSheet/back\""));
		Assert.False(game.Has("gui Button \"PauseButton\""));
		game.Wait(2);
		// The score sheet stops the clock just as pause does.
		Assert.Equal(clock, Clock());
		game.TapOn("gui Button \"textures/Views/ScoreSheet/back\"", 1.2f);
		Assert.False(game.Has("gui Button \"textures/Views/ScoreSheet/back\""));
		Assert.True(game.Has("gui Button \"PauseButton\""));
		Assert.InRange(Clock(), clock - 2, clock - 1);
	}
}
