// Stand-in for the Unity engine's loop and the pinball machine's switches. It creates the game's
// controller, then reads commands from standard input, one a line:
//   tick N             N fixed updates (50 a second)
//   switch NAME 1|0    the machine closes / opens switch NAME
//   event NAME         raises game event NAME, as the game's other parts do
//   # ...              a comment
// At the end of input it prints each player's score.
using System;

public static class host
{
	public static void Main()
	{
		pinballController game = new pinballController();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			command(game, line);
		}
		for (int i = 0; i < game.players.Count; i++)
		{
			Console.WriteLine("PLAYER " + (i + 1) + " SCORE: " + game.convertScore(game.players[i].score));
		}
	}

	public static void command(pinballController game, string line)
	{
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#"))
		{
			return;
		}
		Console.WriteLine("> " + line.Trim());
		if (words[0] == "tick" && words.Length == 2 && int.TryParse(words[1], out int ticks))
		{
			for (int i = 0; i < ticks; i++)
			{
				game.FixedUpdate();
			}
		}
		else if (words[0] == "switch" && words.Length == 3 && (words[2] == "0" || words[2] == "1"))
		{
			game.setSwitchState(words[1], int.Parse(words[2]));
		}
		else if (words[0] == "event" && words.Length == 2)
		{
			game.callEvent(words[1]);
		}
		else
		{
			Console.WriteLine("host: not a command: " + line.Trim());
		}
	}
}
