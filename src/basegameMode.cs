/// <summary>The standard screen: the players' scores, and which screen the game is on.</summary>
public class basegameMode : Mode
{
	public enum gameStates
	{
		standard,
		modeActive,
		ending
	}

	pinballController game;

	public gameStates LCDstate = gameStates.standard;
	public string scoreModifier = "";

	public basegameMode(pinballController game) : base(game, 20, "basegamemode", "game")
	{
		this.game = game;
	}

	public void draw_base_scores()
	{
		// Draws one chunk per player, named score_1, score_2 and so on, 320 pixels apart at y 690:
		// players 1 to 4 sit at x 160, 480, 800 and 1120.
		for (int i = 0; i < game.players.Count; i++)
		{
			// The current player gets ">" and the others a space, so every score line starts at
			// the same width.
			string marker = i == game.getCurrentPlayerIndex() ? ">" : " ";
			game.display.baseTextChunky("score_" + (i + 1), game.TCMoffwhite, game.TCMblack, -10, 0, 5,
				marker + "P" + (i + 1) + " " + game.convertScore(game.players[i].score), 160 + 320 * i, 690);
		}
		if (scoreModifier != "")
		{
			game.display.baseTextChunky("score_modifier", game.TCMyellow, game.TCMblack, -10, 0, 4, scoreModifier, 640, 640);
		}
	}

	/// <summary>Draws the screen that LCDstate names; a running mode draws its own.</summary>
	public bool evt_update_display()
	{
		// Only the standard state draws here; modeActive and ending leave the screen alone.
		if (LCDstate == gameStates.standard)
		{
			game.display.videoBase("standard_BG");
			game.display.baseTextChunky("ball", game.TCMoffwhite, game.TCMblack, -10, 0, 5, "BALL " + game.getCurrentBall(), 1180, 40);
			draw_base_scores();
		}
		return true;
	}

	/// <summary>
	/// The text appears from the next draw_base_scores; passing "" stops the modifier line from
	/// being drawn.
	/// </summary>
	public void changeScoreModifier(string text)
	{
		scoreModifier = text;
	}
}
