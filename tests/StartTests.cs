/*
 * Plays the game from Play.Start and checks the scene text that the driver's Show and Line return
 * at set times. The first test expects the title buttons to be missing at start, in place after
 * one second, and the daily gift only after three. The second expects the gift to bring one item
 * type to 3 of 5 items and not to come back after a restart.
 */
using System;
using System.IO;
using Xunit;

// The start up to the title, and the daily gift.
public class StartTests {
	const string Gift = "gui Button \"textures/Views/DailyItem/";

	static int Items => ItemAmountDataService.GetAmount(ItemType.Grow) + ItemAmountDataService.GetAmount(ItemType.Time);

	[Fact]
	public void LoadingSceneOpensTitleThatAnimatesInBeforeTheDailyCheck() {
		var game = Play.Start();
		var first = game.Show();
		Assert.Contains("sound titleBgm\n", first);
		Assert.DoesNotContain("object StartBtn", first);  // still scaled to nothing
		Assert.DoesNotContain("object SoundBtn", first);  // still above the screen
		Assert.DoesNotContain("object InfoBtn", first);   // the footer still below it
		Assert.DoesNotContain(Gift, first);
		game.Wait(1);
		Assert.StartsWith("object StartBtn at 320,570", game.Line("object StartBtn"));
		Assert.StartsWith("object SoundBtn at 572,102", game.Line("object SoundBtn"));
		Assert.StartsWith("object InfoBtn at 140,762", game.Line("object InfoBtn"));
		Assert.False(game.Has(Gift));
		game.Wait(2);
		Assert.True(game.Has(Gift));
	}

	[Fact]
	public void DailyGiftOnFirstStartOfTheDayOnlyAndATapClosesIt() {
		var game = Play.Start();
		game.Wait(3);
		var gift = game.Line(Gift);
		Assert.Equal(5, Items);
		// A gift whose texture path ends in /grow" is checked as the grow item; any other gift is
		// checked as the time item.
		Assert.Equal(3, ItemAmountDataService.GetAmount(gift.Contains("/grow\"") ? ItemType.Grow : ItemType.Time));
		game.TapOn(Gift);
		Assert.False(game.Has(Gift));
		Assert.Contains("OpenURL: http://localhost/twitter", Play.Output(() => game.TapOn("object TwitterBtn")));

		game = Play.Restart();
		game.Wait(3);
		Assert.False(game.Has(Gift));
		Assert.Equal(5, Items);
		Assert.Contains("OpenURL: http://localhost/twitter", Play.Output(() => game.TapOn("object TwitterBtn")));
	}
}
