using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Xunit;

// Plays the game the way the start program does: through the host's Driver and what `show` prints.
public static class Play {
	/// A new player: a fresh prefs file, then the start program's own start.
	public static Driver Start () {
		TestPrefs.Fresh();
		return Restart();
	}

	/// Starts again on the same prefs file, as a second run of the program would.
	public static Driver Restart () {
		return Driver.Start();
	}

	public static string Line (this Driver driver, string prefix) {
		return driver.Run("show").Split('\n').FirstOrDefault(l => l.StartsWith(prefix));
	}

	public static bool Has (this Driver driver, string prefix) {
		return driver.Line(prefix) != null;
	}

	/// What the game prints while the action runs.
	public static string Output (Action action) {
		var kept = Console.Out;
		var text = new StringWriter();
		Console.SetOut(text);
		try { action(); } finally { Console.SetOut(kept); }
		return text.ToString();
	}

	/// Taps the thing whose `show` line starts with prefix, at the point printed.
	public static void TapOn (this Driver driver, string prefix, float wait = 1) {
		var line = driver.Line(prefix);
		Assert.True(line != null, "nothing shown as " + prefix);
		var at = Point(line);
		driver.Tap(at.x, at.y);
		driver.Wait(wait);
	}

	/// The screen point a `show` line prints after " at ".
	public static (float x, float y) Point (string line) {
		var at = line.Substring(line.IndexOf(" at ") + 4).Split(' ')[0].Split(',');
		return (float.Parse(at[0], CultureInfo.InvariantCulture), float.Parse(at[1], CultureInfo.InvariantCulture));
	}
}
