/*
 * Drives Twitter registration and tweeting through the Driver's tap, type and show commands. The
 * helpers type a name and password into the register screen, open the title's settings once the
 * daily gift is closed, and play 1-1 to its result screen through the EndTests helpers. The tests
 * check that TwitterFeature.LoadAuthInfo follows register and revoke, that an empty name or an
 * overlong tweet shows a failure status and saves or posts nothing, and that a posted tweet
 * carries the name, stars, stage and score.
 */
using System;
using System.IO;
using Xunit;

// The Twitter settings and tweeting a result, played through the start program's driver.
public class TwitterTests {
	// On the register screen: user name and password typed into their fields, then Register.
	static void Register(Driver game, string name, string password) {
		// Each field is tapped before its type command, so the text lands in that field.
		game.TapOn("object UsernameField", 0);
		game.Run("type " + name);
		game.TapOn("object PasswordField", 0);
		game.Run("type " + password);
		game.TapOn("object RegisterButton");
	}

	// The title's settings button, after the daily gift is closed.
	static void OpenSettings(Driver game) {
		// The gift shows after three seconds and must be tapped away before the settings button is
		// tapped.
		game.Wait(3);
		game.TapOn("gui Button \"textures/Views/DailyItem/");
		game.TapOn("object SettingBtn");
	}

	// A 3-star clear of 1-1 played from the title: the result screen with the Tweet button.
	static void ClearFirstStage(Driver game) {
		game.TapOn("object StartBtn", 2);
		game.TapOn("object spring(Clone)", 2);
		EndTests.Start11(game);
		EndTests.PullSixTomatoes(game);
		// The 1.5 second wait gives the result screen time to show its Tweet button before the
		// tests look for it.
		game.Wait(1.5f);
	}

	[Fact]
	public void RegisterLinksTheAccountAndRevokeForgetsIt() {
		var game = Play.Start();
		OpenSettings(game);
		Assert.Contains("text Title: \"Register your Twitter account\"", game.Show());
		Register(game, "alice", "secret");
		Assert.Equal("alice", TwitterFeature.LoadAuthInfo().ScreenName);
		var linked = game.Show();
		Assert.Contains("text Account: \"alice\"", linked);
		Assert.DoesNotContain("field UsernameField", linked);
		game.TapOn("object CloseButton");
		Assert.DoesNotContain("text Title:", game.Show());
		game.TapOn("object SettingBtn");
		Assert.Contains("text Account: \"alice\"", game.Show());
		game.TapOn("object RevokeButton");
		Assert.Null(TwitterFeature.LoadAuthInfo());
		Assert.Contains("text Title: \"Register your Twitter account\"", game.Show());
		game.TapOn("object CloseButton");
		game.TapOn("object StartBtn", 2);
		Assert.Contains("sound selectBgm", game.Show());
	}

	[Fact]
	public void EmptyUserNameFailsAndSavesNothing() {
		var game = Play.Start();
		OpenSettings(game);
		// Only the password is typed; the six-character password shows as six asterisks, and the
		// user name stays empty.
		game.TapOn("object PasswordField", 0);
		game.Run("type secret");
		Assert.Contains("field PasswordField: \"******\"", game.Show());
		game.TapOn("object RegisterButton");
		Assert.Contains("text Status: \"failed to register account.\"", game.Show());
		Assert.Null(TwitterFeature.LoadAuthInfo());
	}

	[Fact]
	public void AThreeStarResultIsTweetedAfterRegistering() {
		var game = Play.Start();
		game.Wait(3);
		game.TapOn("gui Button \"textures/Views/DailyItem/");
		ClearFirstStage(game);
		// With no account saved, Tweet opens the register screen first; after registering, the
		// tweet field is filled with the name, stars, stage, score and star total.
		game.TapOn("gui Button \"TweetButtonEn\"");
		Register(game, "alice", "secret");
		Assert.Contains("field TweetField: \"alice got ★★★ at 1-1(score:180)! Now[★3/288]!", game.Show());
		Assert.Contains("Tweet posted: alice got ★★★ at 1-1(score:180)! Now[★3/288]!", Play.Output(() => game.TapOn("object SubmitButton")));
		var result = game.Show();
		Assert.Contains("gui Texture \"Cleared\"", result);
		Assert.DoesNotContain("TweetButton", result);
	}

	[Fact]
	public void AnOverlongTweetFailsAndCancelReturnsToTheResult() {
		var game = Play.Start();
		OpenSettings(game);
		// A 90-character name makes the filled-in tweet overlong, so submitting fails, and Cancel
		// goes back to a result that still has its Tweet button.
		Register(game, new string('a', 90), "secret");
		game.TapOn("object CloseButton");
		ClearFirstStage(game);
		game.TapOn("gui Button \"TweetButtonEn\"");
		Assert.Contains("text Title: \"Tweet\"", game.Show());
		game.TapOn("object SubmitButton");
		Assert.Contains("text Status: \"failed to tweet.\"", game.Show());
		game.TapOn("object CancelButton");
		var result = game.Show();
		Assert.Contains("gui Button \"TweetButtonEn\"", result);
		Assert.DoesNotContain("text Title:", result);
	}
}
