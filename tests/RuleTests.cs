/*
 * Tests the game's rules by calling its static services and logic directly rather than through the
 * screen. Covered are the stage table and its order, star thresholds, best-star and unlock records
 * in PlayerPrefs, items, the growth-time draw, mute and tutorial flags, UIComponent layout, number
 * textures, planet faces and saved Twitter credentials. xUnit makes a new instance for each test,
 * so the constructor's TestPrefs.Fresh runs before every test and no stored value carries over.
 * Tests that replace a StageDataProvider.stages entry put it back in finally, because that table
 * is shared static state.
 */
using System;
using UnityEngine;
using Xunit;

// Rule tests through the game's own code: each test starts on a clean engine and its own prefs file.
public class RuleTests {
	public RuleTests() { TestPrefs.Fresh(); }

	// Best stars of 3 on stages in order from 1-1 until the total reaches n.
	static void GiveStars(int n) {
		// Worlds 1 to 8 with 12 stages each allow at most 288 stars.
		for (uint w = 1; w <= 8 && n > 0; w++)
			for (uint s = 1; s <= 12 && n > 0; s++) {
				// For n = 107, 35 stages get 3 each (all of worlds 1 and 2, then 3-1 to 3-11) and
				// 3-12 gets 2. Because records only rise, calling it again with 108 raises just
				// 3-12 to 3.
				uint star = (uint)Math.Min(3, n);
				StageMaxStarDataService.UpdateIfNewRecord(w, s, star);
				n -= (int)star;
			}
	}

	static void SetItems(int grow, int time) {
		ItemAmountDataService.Update(ItemType.Grow, (uint)grow);
		ItemAmountDataService.Update(ItemType.Time, (uint)time);
	}

	static int GrowAmt => ItemAmountDataService.GetAmount(ItemType.Grow);
	static int TimeAmt => ItemAmountDataService.GetAmount(ItemType.Time);

	// ---- Stage navigation and data ----

	[Fact]
	public void WorldAndStageSizes() {
		Assert.Equal(8, StageDataProvider.GetWorldSize());
		Assert.Equal(12, StageDataProvider.GetStageSize(1));
		Assert.Equal(12, StageDataProvider.GetStageSize(8));
		Assert.Equal(0, StageDataProvider.GetStageSize(0));
		Assert.Equal(0, StageDataProvider.GetStageSize(9));
		// 8 worlds times 12 stages times 3 stars gives 288.
		Assert.Equal(288, StageMaxStarDataService.GetTotalMaxStars());
	}

	[Fact]
	public void NextStageWithinWorld() {
		Assert.Equal(3, StageDataProvider.GetNextWorld(3, 5));
		Assert.Equal(6, StageDataProvider.GetNextStage(3, 5));
		Assert.True(StageDataProvider.IsNextStageExists(3, 5));
	}

	[Fact]
	public void NextStageAfterLastOfWorldIsFirstOfNextWorld() {
		Assert.Equal(4, StageDataProvider.GetNextWorld(3, 12));
		Assert.Equal(1, StageDataProvider.GetNextStage(3, 12));
		Assert.True(StageDataProvider.IsNextStageExists(3, 12));
	}

	[Fact]
	public void NothingFollowsLastStageOfLastWorld() {
		Assert.Equal(0, StageDataProvider.GetNextWorld(8, 12));
		Assert.Equal(0, StageDataProvider.GetNextStage(8, 12));
		Assert.False(StageDataProvider.IsNextStageExists(8, 12));
		Assert.True(StageDataProvider.IsNextStageExists(8, 11));
	}

	[Fact]
	public void StarBarsAndClearBonusPerWorld() {
		// World 4 has no star bar (-1). Worlds 5 to 8 rise by 36, which is one world's full 12
		// times 3 stars, and numbers outside 1 to 8 give 9999.
		Assert.Equal(-1, StageDataProvider.GetStarsToUnlock(4));
		Assert.Equal(new short[] { 108, 144, 180, 216 },
			new[] { StageDataProvider.GetStarsToUnlock(5), StageDataProvider.GetStarsToUnlock(6), StageDataProvider.GetStarsToUnlock(7), StageDataProvider.GetStarsToUnlock(8) });
		Assert.Equal(9999, StageDataProvider.GetStarsToUnlock(0));
		Assert.Equal(9999, StageDataProvider.GetStarsToUnlock(9));
		Assert.Equal(3, StageDataProvider.GetClearBonusAmount(3));
		Assert.Equal(5, StageDataProvider.GetClearBonusAmount(8));
		Assert.Equal(0, StageDataProvider.GetClearBonusAmount(0));
		Assert.Equal(0, StageDataProvider.GetClearBonusAmount(9));
	}

	[Fact]
	public void StageDataIsACopyOfTheTable() {
		StageData d = StageDataProvider.GetStageData(1, 1);
		Assert.Equal(40, d.timeLimit);
		Assert.Equal(CharacterType.Tomato, Assert.Single(d.quotas).vegetable);
		Assert.Equal(6, d.quotas[0].count);
		Assert.Equal(13, d.hiddenVegetables.Length);
		Assert.Empty(d.ngVegetables);
		Assert.Equal(new[] { CharacterType.Daikon }, StageDataProvider.GetStageData(1, 7).ngVegetables);
		// Changing the returned quota does not change the next lookup, so GetStageData hands out a
		// copy.
		d.quotas[0].count = 0;
		Assert.Equal(6, StageDataProvider.GetStageData(1, 1).quotas[0].count);
	}

	[Fact]
	public void StageDataTimeLimitIsCappedAt99() {
		var kept = StageDataProvider.stages[2, 3];
		try {
			StageDataProvider.stages[2, 3] = new StageData(120, new[] { new Quota(CharacterType.Onion, 1) });
			// The cap applies only to what is read out; the stored entry keeps 120.
			Assert.Equal(99, StageDataProvider.GetStageData(2, 3).timeLimit);
			Assert.Equal(120, StageDataProvider.stages[2, 3].timeLimit);
		} finally { StageDataProvider.stages[2, 3] = kept; }
	}

	// ---- Stars for a score ----

	[Fact]
	public void StarsFollowThirdsOfFourTimesClearScore() {
		// 2-1: 9 tomatoes of 10 points: clear score 90, bar 360, thirds at 120 and 240.
		Assert.Equal(90u, ScoreDataService.GetClearScore(2, 1));
		// 100 is below the first third of 120; 200 is past 120 but below 240; exactly 240 already
		// earns 2, so the bound is inclusive.
		Assert.Equal(0u, ScoreDataService.HowManyStars(2, 1, 100));
		Assert.Equal(1u, ScoreDataService.HowManyStars(2, 1, 200));
		Assert.Equal(2u, ScoreDataService.HowManyStars(2, 1, 240));
		Assert.Equal(3u, ScoreDataService.HowManyStars(2, 1, 360));
	}

	[Fact]
	public void FirstTwoStagesAlwaysGiveThreeStars() {
		Assert.Equal(3u, ScoreDataService.HowManyStars(1, 1, 0));
		Assert.Equal(3u, ScoreDataService.HowManyStars(1, 2, 0));
		// Stage 1-3 follows the normal thresholds, so a score of 0 earns nothing there.
		Assert.Equal(0u, ScoreDataService.HowManyStars(1, 3, 0));
	}

	[Fact]
	public void StageWithoutQuotasGivesNoStars() {
		var kept = StageDataProvider.stages[1, 1];
		try {
			StageDataProvider.stages[1, 1] = new StageData();
			// An empty StageData gives 0 stars even for a score of 1000.
			Assert.Equal(0u, ScoreDataService.HowManyStars(1, 1, 1000));
		} finally { StageDataProvider.stages[1, 1] = kept; }
	}

	// ---- Best and total stars ----

	[Fact]
	public void BestStarsOnlyRise() {
		Assert.Equal(0, StageMaxStarDataService.GetMaxStar(1, 1));
		StageMaxStarDataService.UpdateIfNewRecord(1, 1, 2);
		// A lower result leaves the record of 2 unchanged.
		StageMaxStarDataService.UpdateIfNewRecord(1, 1, 1);
		Assert.Equal(2, StageMaxStarDataService.GetMaxStar(1, 1));
		StageMaxStarDataService.UpdateIfNewRecord(1, 1, 3);
		Assert.Equal(3, StageMaxStarDataService.GetMaxStar(1, 1));
		StageMaxStarDataService.UpdateIfNewRecord(1, 2, 0);
		// The default of -1 shows that a record of 0 is still written under the key made from the
		// prefix and "1_2".
		Assert.Equal(0, PlayerPrefs.GetInt(StageMaxStarDataService.MAX_STAR_WORLD_STAGE_PREFIX + "1_2", -1));
	}

	[Fact]
	public void TotalStarsSumPerWorldAndOverall() {
		StageMaxStarDataService.UpdateIfNewRecord(1, 1, 3);
		StageMaxStarDataService.UpdateIfNewRecord(1, 12, 2);
		StageMaxStarDataService.UpdateIfNewRecord(8, 5, 1);
		Assert.Equal(5u, StageMaxStarDataService.GetTotalStars(1));
		Assert.Equal(0u, StageMaxStarDataService.GetTotalStars(2));
		// World 1 holds 3 + 2 = 5, and the star in 8-5 brings the total to 6.
		Assert.Equal(6u, StageMaxStarDataService.GetTotalStars());
	}

	// ---- Locks and unlocks ----

	[Fact]
	public void StageBitsLockAndUnlockIndependently() {
		Assert.True(StageUnlockDataService.IsStageLocked(2, 3));
		// Each world's unlocked stages are stored as one int under the prefix plus the world
		// number, starting at 0.
		Assert.Equal(0, PlayerPrefs.GetInt(StageUnlockDataService.UNLOCKED_STAGE_KEY_PREFIX + 2, -1));
		StageUnlockDataService.UnlockStage(2, 3);
		StageUnlockDataService.UnlockStage(2, 4);
		StageUnlockDataService.LockStage(2, 3);
		Assert.True(StageUnlockDataService.IsStageLocked(2, 3));
		Assert.False(StageUnlockDataService.IsStageLocked(2, 4));
		// Row 1 of the matrix is world 2, where only stage 4 is still unlocked.
		Assert.Equal("[0,0,0,1,0,0,0,0,0,0,0,0]", StageUnlockDataService.LockStatusMatrixString().Split('\n')[1]);
	}

	[Fact]
	public void WorldOpensWithAnyStageAndWorldOneIsAlwaysOpen() {
		Assert.False(StageUnlockLogic.IsWorldLocked(1));
		Assert.True(StageUnlockLogic.IsWorldLocked(2));
		Assert.True(StageUnlockLogic.IsStageLocked(2, 1));
		StageUnlockDataService.UnlockStage(2, 5);
		// Unlocking any one stage opens world 2, while its other stages stay locked.
		Assert.False(StageUnlockLogic.IsWorldLocked(2));
		Assert.True(StageUnlockLogic.IsStageLocked(2, 1));
		Assert.False(StageUnlockLogic.IsStageLocked(2, 5));
	}

	[Fact]
	public void OldFormatOpensWorldsUpToTheRecordedOne() {
		// The old format stores only the most recent world, and every world up to it counts as
		// open.
		PlayerPrefs.SetInt(StageUnlockDataService.RECENT_UNLOCKED_WORLD_KEY, 3);
		Assert.False(StageUnlockLogic.IsWorldLocked(3));
		Assert.True(StageUnlockLogic.IsWorldLocked(4));
	}

	[Fact]
	public void OldFormatStageUnlockIsMigratedOnRead() {
		PlayerPrefs.SetInt(StageUnlockDataService.RECENT_UNLOCKED_WORLD_KEY, 2);
		PlayerPrefs.SetInt(StageUnlockDataService.RECENT_UNLOCKED_WORLD_STAGE_PREFIX + 2, 5);
		// The data service alone does not read the old key. Once the logic reads it, the stage is
		// written in the new format and the service also reports it open.
		Assert.True(StageUnlockDataService.IsStageLocked(2, 5));
		Assert.False(StageUnlockLogic.IsStageLocked(2, 5));
		Assert.False(StageUnlockDataService.IsStageLocked(2, 5));
		// Only the recorded stage moves over, not the ones after it.
		Assert.True(StageUnlockLogic.IsStageLocked(2, 6));
		Assert.False(StageUnlockLogic.IsStageLocked(1, 1));
		Assert.False(StageUnlockDataService.IsStageLocked(1, 1));
	}

	[Fact]
	public void ProgressingUnlockOpensStarFreeWorldsAtOnce() {
		Assert.True(StageUnlockLogic.ProgressingUnlock(1, 2));
		Assert.False(StageUnlockLogic.IsStageLocked(1, 2));
		// A repeat call on an open stage still returns true.
		Assert.True(StageUnlockLogic.ProgressingUnlock(1, 2));
		// World 2 has no star bar, so moving into its first stage opens it at once.
		Assert.True(StageUnlockLogic.ProgressingUnlock(2, 1u));
		Assert.False(StageUnlockLogic.IsStageLocked(2, 1));
	}

	[Fact]
	public void ProgressingUnlockIntoStarWorldNeedsItsBar() {
		GiveStars(107);
		// With 107 stars, one short of world 5's 108, nothing opens.
		Assert.False(StageUnlockLogic.ProgressingUnlock(5, 1));
		Assert.True(StageUnlockLogic.IsStageLocked(5, 1));
		GiveStars(108);
		Assert.True(StageUnlockLogic.ProgressingUnlock(5, 1));
		Assert.False(StageUnlockLogic.IsStageLocked(5, 1));
		// Only the stage reached opens, not the rest of world 5.
		Assert.True(StageUnlockLogic.IsStageLocked(5, 2));
	}

	[Fact]
	public void StarsUnlockOpensFirstStageOfEachWorldWithinReach() {
		GiveStars(107);
		Assert.False(StageUnlockLogic.StarsUnlock());
		Assert.True(StageUnlockLogic.IsWorldLocked(5));
		GiveStars(144);
		// 144 stars reach the bars of worlds 5 (108) and 6 (144) but not world 7 (180).
		Assert.True(StageUnlockLogic.StarsUnlock());
		Assert.False(StageUnlockLogic.IsStageLocked(5, 1));
		Assert.False(StageUnlockLogic.IsStageLocked(6, 1));
		Assert.True(StageUnlockLogic.IsWorldLocked(7));
		// Worlds without a bar, such as world 2, are not opened by StarsUnlock.
		Assert.True(StageUnlockLogic.IsWorldLocked(2));
	}

	// ---- Items ----

	[Fact]
	public void ItemAmountsStartAtTwoAndCapAt99() {
		Assert.Equal(2, GrowAmt);
		// The default of -1 shows that reading the amount also stored the starting value of 2.
		Assert.Equal(2, PlayerPrefs.GetInt(ItemAmountDataService.ITEM_AMOUNT_GROW_KEY, -1));
		SetItems(98, 120);
		// True means an amount was cut: 98 stays and 120 becomes 99.
		Assert.False(ItemAmountDataService.CheckMaxAndModify(ItemType.Grow));
		Assert.True(ItemAmountDataService.CheckMaxAndModify(ItemType.Time));
		Assert.Equal(98, GrowAmt);
		Assert.Equal(99, TimeAmt);
	}

	[Fact]
	public void DailyItemOncePerDayToItemsBelowFour() {
		SetItems(4, 3);
		// Only an item below four is given, so time goes from 3 to 4 and grow stays at 4.
		Assert.Equal(ItemType.Time, ItemProvideLogic.ProvideDailyItemIfNewDay());
		Assert.Equal(4, TimeAmt);
		SetItems(4, 0);
		// The day's item has been given, so a second call gives nothing.
		Assert.Equal(ItemType.None, ItemProvideLogic.ProvideDailyItemIfNewDay());
		Assert.Equal(0, TimeAmt);
		// Setting the last provided day to yesterday opens a new day.
		PlayerPrefs.SetString(ItemProvideDataService.ITEM_RECENT_PROVIDED_DAY_KEY, DateTime.Now.Date.AddDays(-1).ToString());
		Assert.Equal(ItemType.Time, ItemProvideLogic.ProvideDailyItemIfNewDay());
		Assert.Equal(1, TimeAmt);
		Assert.Equal(4, GrowAmt);
	}

	[Fact]
	public void NoDailyItemWhenBothAtFourAndTheDayStaysOpen() {
		SetItems(4, 5);
		Assert.Equal(ItemType.None, ItemProvideLogic.ProvideDailyItemIfNewDay());
		// When nothing is given, the day stays unused, so a later call that day can still give an
		// item.
		Assert.True(ItemProvideDataService.IsNowNewDay());
		SetItems(3, 5);
		Assert.Equal(ItemType.Grow, ItemProvideLogic.ProvideDailyItemIfNewDay());
		Assert.False(ItemProvideDataService.IsNowNewDay());
	}

	[Fact]
	public void TutorialBonusOnceAndCapped() {
		SetItems(98, 10);
		// The tutorial bonus adds 2 of each up to 99: grow 98 becomes 99 and time 10 becomes 12.
		Assert.True(ItemProvideLogic.ProvideTutorialBonusItemIfFirstTime());
		Assert.Equal(99, GrowAmt);
		Assert.Equal(12, TimeAmt);
		Assert.False(ItemProvideLogic.ProvideTutorialBonusItemIfFirstTime());
		Assert.Equal(12, TimeAmt);
	}

	[Fact]
	public void WorldClearedBonusOncePerWorldAndCapped() {
		SetItems(97, 2);
		// The bonus is the world's clear amount, 5 for world 5: time 2 becomes 7, and grow 97 is
		// capped at 99.
		Assert.True(ItemProvideLogic.ProvideWorldClearedBonusIfFirstTime(5));
		Assert.Equal(99, GrowAmt);
		Assert.Equal(7, TimeAmt);
		Assert.False(ItemProvideLogic.ProvideWorldClearedBonusIfFirstTime(5));
		Assert.Equal(7, TimeAmt);
		// Each world pays once on its own, and world 3 adds 3 (7 to 10).
		Assert.True(ItemProvideLogic.ProvideWorldClearedBonusIfFirstTime(3));
		Assert.Equal(10, TimeAmt);
	}

	[Fact]
	public void BonusItemOnlyForItemsBelowCap() {
		SetItems(99, 99);
		// When both items are at 99, no draw ever gives an item.
		for (int i = 0; i < 50; i++) Assert.Equal(ItemType.None, ItemProvideLogic.ProvideBonusItem());
		SetItems(99, 5);
		ItemType got = ItemType.None;
		// A draw can come back empty, so up to 500 tries are made to get the one item below the
		// cap.
		for (int i = 0; i < 500 && got == ItemType.None; i++) got = ItemProvideLogic.ProvideBonusItem();
		Assert.Equal(ItemType.Time, got);
		Assert.Equal(6, TimeAmt);
		Assert.Equal(99, GrowAmt);
	}

	// ---- Growth ----

	[Fact]
	public void GrowthTimeDrawReachesEveryListedTime() {
		var times = new System.Collections.Generic.SortedSet<int>();
		// 2000 draws collect every time the draw can return; the sorted set makes the comparison
		// independent of draw order.
		for (int i = 0; i < 2000; i++) times.Add(VegetableParameters.GetTimeToBeAdult());
		Assert.Equal(new[] { 6, 7, 8, 10, 12 }, times);
	}

	// ---- Mute and tutorial progress ----

	[Fact]
	public void MuteDefaultsOffAndAnyOtherValueMutes() {
		Assert.False(MuteDataService.IsMute());
		// Reading the mute state also writes the default of 0.
		Assert.Equal(0, PlayerPrefs.GetInt(MuteDataService.MUTE_KEY, -1));
		MuteDataService.Mute();
		Assert.True(MuteDataService.IsMute());
		MuteDataService.UnMute();
		Assert.False(MuteDataService.IsMute());
		PlayerPrefs.SetInt(MuteDataService.MUTE_KEY, 7);
		// Any stored value other than 0 counts as muted, for example 7.
		Assert.True(MuteDataService.IsMute());
	}

	[Fact]
	public void TutorialStepsImplyEarlierOnes() {
		Assert.False(TutorialDataService.IsFirstTutorialFinished());
		Assert.Equal(0, PlayerPrefs.GetInt(TutorialDataService.TUTORIAL_PROGRESS_KEY, -1));
		TutorialDataService.FinishFirstTutorial();
		Assert.True(TutorialDataService.IsFirstTutorialFinished());
		Assert.False(TutorialDataService.IsGrowItemTutorialFinished());
		TutorialDataService.FinishGrowItemTutorial();
		Assert.True(TutorialDataService.IsGrowItemTutorialFinished());
		Assert.False(TutorialDataService.IsTimeItemTutorialFinished());
		TutorialDataService.FinishTimeItemTutorial();
		// Finishing the third step still leaves all three reported as finished.
		Assert.True(TutorialDataService.IsFirstTutorialFinished() && TutorialDataService.IsGrowItemTutorialFinished() && TutorialDataService.IsTimeItemTutorialFinished());
	}

	// ---- UIComponent layout ----

	class Probe : UIComponent {
		/// <summary>
		/// Exposes the protected GetWorldRect for checks.
		/// </summary>
		public Rect Rect => GetWorldRect();
	}

	static Probe Box(float w, float h, SnapPoint from, SnapPoint to) {
		var p = new Probe();
		p.size = new Vector2(w, h);
		p.snapFrom = from;
		p.snapTo = to;
		return p;
	}

	[Fact]
	public void RootSnapsToScreenPoints() {
		var c = Box(100, 50, SnapPoint.Center, SnapPoint.Center);
		c.pos = new Vector2(10, 0);
		var lr = Box(100, 50, SnapPoint.LowerRight, SnapPoint.LowerRight);
		var ur = Box(100, 50, SnapPoint.UpperMiddle, SnapPoint.UpperRight);
		c.Apply(); lr.Apply(); ur.Apply();
		// The screen is 640 by 960: a centred 100 by 50 box at x 10 lands at (640-100)/2+10 = 280
		// and y (960-50)/2 = 455.
		Assert.Equal(new Rect(280, 455, 100, 50), c.Rect);
		Assert.Equal(new Rect(540, 910, 100, 50), lr.Rect);
		// The box's UpperMiddle meets the screen's UpperRight, so x is 640-50 = 590.
		Assert.Equal(new Rect(590, 0, 100, 50), ur.Rect);
	}

	[Fact]
	public void ChildSnapsInsideScaledParent() {
		var parent = Box(200, 100, SnapPoint.UpperLeft, SnapPoint.UpperLeft);
		parent.pos = new Vector2(20, 30);
		parent.scale = new Vector2(2, 2);
		var rel = Box(50, 20, SnapPoint.LowerRight, SnapPoint.LowerRight);
		var abs = Box(50, 20, SnapPoint.MiddleLeft, SnapPoint.MiddleRight);
		abs.uiScaleMode = UIScaleMode.Absolute;
		parent.AddChild(rel);
		parent.AddChild(abs);
		parent.Apply();
		// Parent box: 400x200 at (40,60) (pos is scaled too).
		Assert.Equal(new Rect(40, 60, 400, 200), parent.Rect);
		// In relative mode the child is scaled to 100 by 40 and its lower right meets the
		// parent's: 40+400-100 = 340 and 60+200-40 = 220.
		Assert.Equal(new Rect(40 + 300, 60 + 160, 100, 40), rel.Rect);
		// In absolute mode the child keeps 50 by 20, and its MiddleLeft meets the parent's
		// MiddleRight: x 40+400 = 440 and y 60+100-10 = 150.
		Assert.Equal(new Rect(40 + 400, 60 + 90, 50, 20), abs.Rect);
	}

	[Fact]
	public void LayoutChangesShowOnlyAfterApply() {
		var p = Box(10, 10, SnapPoint.UpperLeft, SnapPoint.UpperLeft);
		p.texture = new Texture2D(30, 40);
		p.textureSizeForSize = true;
		p.Apply();
		// textureSizeForSize replaces the size of 10 by 10 with the texture's 30 by 40.
		Assert.Equal(new Rect(0, 0, 30, 40), p.Rect);
		p.pos = new Vector2(5, 6);
		Assert.Equal(0, p.Rect.x);
		p.Apply();
		Assert.Equal(new Rect(5, 6, 30, 40), p.Rect);
	}

	// ---- Number textures ----

	static TextureProvider Digits() {
		Engine.BeginBuild();
		var tp = new GameObject().AddComponent<TextureProvider>();
		var tex = new Texture[12];
		for (int i = 0; i < 12; i++) {
			// Each texture has a distinct size: digit i is 10+i wide and 20+i high, index 10 is
			// named "-" and index 11 "x".
			tex[i] = new Texture2D(10 + i, 20 + i);
			tex[i].name = i < 10 ? i.ToString() : i == 10 ? "-" : "x";
		}
		tp.scoreNumberTextures = tex;
		Engine.EndBuild();
		return tp;
	}

	// Digit textures of a built number, left to right.
	static UITexture[] Children(UINumberTexture n, int count) {
		var r = new UITexture[count];
		// PopChild returns children from the last one backwards, so the array is filled from its
		// end.
		for (int i = count - 1; i >= 0; i--) r[i] = (UITexture)n.PopChild();
		return r;
	}

	[Fact]
	public void NumberBecomesItsDigitTexturesPackedLeftToRight() {
		var f = new UINumberTextureFactory(NumberTextureIDs.Score);
		UINumberTexture n = f.Build(305, Digits());
		// Widths: "3" 13, "0" 10, "5" 15; heights 23, 20, 25.
		Assert.Equal(new Vector2(38, 25), n.size);
		var d = Children(n, 3);
		Assert.Equal(new[] { "3", "0", "5" }, Array.ConvertAll(d, t => t.texture.name));
		// Each digit starts where the one before it ended: 0, then 13, then 13+10 = 23.
		Assert.Equal(new[] { 0f, 13f, 23f }, Array.ConvertAll(d, t => t.pos.x));
		Assert.Equal(SnapPoint.MiddleLeft, d[2].snapFrom);
		// Zero still builds a single "0" digit.
		Assert.Equal("0", ((UITexture)f.Build(0).PopChild()).texture.name);
	}

	[Fact]
	public void ScaledNumberSizeIncludesScale() {
		var f = new UINumberTextureFactory(NumberTextureIDs.Time);
		f.textureProvider = Digits();
		UINumberTexture n = f.Build(12, 2f);
		Assert.Equal(new Vector2(2, 2), n.scale);
		// 12 uses "1" (11 by 21) and "2" (12 by 22): the width 23 and the height 22 are both
		// doubled by the scale.
		Assert.Equal(new Vector2((11 + 12) * 2, 22 * 2), n.size);
	}

	[Fact]
	public void DigitIndexPastTheSetClampsToLast() {
		var tp = Digits();
		Assert.Equal("-", tp.GetNumberTexture(NumberTextureIDs.Quota, TextureProvider.HYPHEN).name);
		// Index 40 lies past the 12 textures and falls back to the last one, "x".
		Assert.Equal("x", tp.GetNumberTexture(NumberTextureIDs.Score, 40).name);
	}

	// ---- Planet faces ----

	[Fact]
	public void PlaneContextMapsAxesToFacesAndMeasuresAngles() {
		Assert.Equal(PlanePosition.Top, new PlaneContext(Vector3.up).basePosition);
		Assert.Equal(PlanePosition.Left, new PlaneContext(Vector3.right).basePosition);
		Assert.Equal(PlanePosition.Right, new PlaneContext(Vector3.forward).basePosition);
		Assert.Equal(PlanePosition.LeftBack, new PlaneContext(-Vector3.forward).basePosition);
		Assert.Equal(PlanePosition.RightBack, new PlaneContext(-Vector3.right).basePosition);
		Assert.Equal(PlanePosition.Bottom, new PlaneContext(-Vector3.up).basePosition);
		// A diagonal between up and right resolves to Top.
		Assert.Equal(PlanePosition.Top, new PlaneContext(new Vector3(1, 1, 0)).basePosition);
		var top = new PlaneContext(PlaneContext.TOP);
		Assert.Equal(30f, top.angleDiffToTarget(Quaternion.AngleAxis(30, Vector3.forward) * Vector3.up), 3);
		// The angle difference has no sign, so tilting either way by 30 degrees gives 30.
		Assert.Equal(30f, top.angleDiffToTarget(Quaternion.AngleAxis(-30, Vector3.forward) * Vector3.up), 3);
	}

	[Fact]
	public void PlaneStateBaseAnglesAndIdling() {
		var moving = new PlaneState(PlanePosition.Left, PlanePosition.Right, 30);
		// Base angles step by 60 degrees: Top 0, RightBack 60, Right 120, Bottom 180, Left 240,
		// LeftBack 300.
		Assert.Equal(240, moving.currentBaseAngle);
		Assert.Equal(120, moving.nextBaseAngle);
		Assert.False(moving.isIdling());
		PlanePosition[] faces = { PlanePosition.Top, PlanePosition.RightBack, PlanePosition.Bottom, PlanePosition.LeftBack };
		Assert.Equal(new double[] { 0, 60, 180, 300 }, Array.ConvertAll(faces, f => new PlaneState(f, f, 0).currentBaseAngle));
		Assert.True(new PlaneState(PlanePosition.Bottom, PlanePosition.Bottom, 0).isIdling());
	}

	[Fact]
	public void CubePlaneTracksTiltThenSettlesOnNewFace() {
		Engine.BeginBuild();
		new GameObject().tag = "PlanetCore";
		var go = new GameObject();
		var plane = go.AddComponent<CubePlane>();
		Engine.EndBuild();
		plane.currentState = new PlaneState(PlanePosition.Top, PlanePosition.Top, 0);
		go.transform.rotation = Quaternion.AngleAxis(45, Vector3.forward);
		// At a 45 degree tilt about z the plane still counts as Top and upper, on its way to
		// RightBack.
		plane.Update();
		Assert.Equal(PlanePosition.Top, plane.currentState.currentPosition);
		Assert.Equal(PlanePosition.RightBack, plane.currentState.nextPosition);
		Assert.Equal(45, plane.currentState.cubeDiffAngle, 2);
		Assert.True(plane.IsUpper());
		go.transform.rotation = Quaternion.AngleAxis(90, Vector3.forward);
		plane.Update();
		// A full 90 degree turn settles the plane on RightBack, idling and no longer upper.
		Assert.True(plane.currentState.isIdling());
		Assert.Equal(PlanePosition.RightBack, plane.currentState.currentPosition);
		Assert.False(plane.IsUpper());
	}

	// ---- Twitter credentials ----

	static Twitter.AccessTokenResponse Auth(string token) =>
		new Twitter.AccessTokenResponse { UserId = "42", ScreenName = "farmer", Token = token, TokenSecret = "s" };

	[Fact]
	public void TwitterCredentialsRoundTripAndDelete() {
		// With fresh prefs no credentials are stored, so loading gives null.
		Assert.Null(TwitterFeature.LoadAuthInfo());
		TwitterFeature.SaveAuthInfo(Auth("t"));
		var got = TwitterFeature.LoadAuthInfo();
		Assert.Equal(new[] { "42", "farmer", "t", "s" }, new[] { got.UserId, got.ScreenName, got.Token, got.TokenSecret });
		TwitterFeature.DeleteAuthInfo();
		Assert.Null(TwitterFeature.LoadAuthInfo());
	}

	[Fact]
	public void TwitterCredentialsWithoutTokenDoNotLoad() {
		TwitterFeature.SaveAuthInfo(Auth(""));
		// Credentials with an empty token or an empty secret are not loaded, and the result is
		// null.
		Assert.Null(TwitterFeature.LoadAuthInfo());
		var noSecret = Auth("t");
		noSecret.TokenSecret = "";
		TwitterFeature.SaveAuthInfo(noSecret);
		Assert.Null(TwitterFeature.LoadAuthInfo());
	}
}
