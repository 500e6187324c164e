/// <summary>The screen slices that run over the base screen.</summary>
public class combomode
{
	pinballController game;

	/// <summary>
	/// The name of the text this class last showed, or null when none is shown.
	/// </summary>
	public string slice;

	public combomode(pinballController game)
	{
		this.game = game;
	}

	public void endSlice(bool animate)
	{
		if (slice != null)
		{
			game.display.remove_chunky_text_by_name(slice);
			slice = null;
		}
	}

	public void showTopModeScoreSlice(string mode, string topName, long topScore)
	{
		// Each call overwrites the name, so endSlice removes only the text from the latest call.
		slice = "topScoreSlice";
		game.display.splashTextChunky(slice, game.TCMyellow, game.TCMblack, 0, 6, mode + " TOP: " + topName + " " + game.convertScore(topScore), 640, 680);
	}
}
