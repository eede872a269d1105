using System;

/// <summary>
/// Starts the game (dotnet run --project player -- [game folder]) and reads commands from standard
/// input until quit or the end of input.
/// </summary>
public static class PlayerMain
{
	public static void Main (string[] args)
	{
		Commands.Start (args.Length > 0 ? args[0] : ".");
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				if (!Commands.Run (line)) {
					return;
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
				Console.WriteLine ("bad command: " + line);
			}
		}
		UnityEngine.Application.Quit ();
	}
}
