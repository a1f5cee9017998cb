using System;

/// <summary>
/// The start: loads the game and plays the commands read from standard input, one a line.
/// </summary>
public static class Program {
	public static void Main () {
		var driver = Driver.Start();
		string line;
		while (!driver.Quit && (line = Console.ReadLine()) != null) {
			var command = line.Split('#')[0].Trim();
			if (command.Length == 0) continue;
			Console.WriteLine("> " + command);
			Console.Write(driver.Run(command));
		}
	}
}
