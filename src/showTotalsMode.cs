/*
 * Collects the totals of a finished mode as "label: value" lines along with one status line, then
 * shows them over the mode_totals splash video and empties the list. A full run puts the base
 * screen back to its standard state after 3 s, while the quick run used at a drain leaves the
 * screen to the ball's end. It also keeps a separate list of what is lit next, which runNextLit
 * shows as numbered "NEXT:" lines.
 */
using System.Collections.Generic;

/// <summary>The screens between modes: a finished mode's totals, and what is lit next.</summary>
public class showTotalsMode
{
	pinballController game;

	public List<string> modeTotals = new List<string>();
	public string modeStatus;
	public List<(string name, string thumb, string eventName)> nextLit = new List<(string, string, string)>();

	public showTotalsMode(pinballController game)
	{
		this.game = game;
	}

	public void addModeTotal(string mode, string label, string value, string status)
	{
		modeTotals.Add(label + ": " + value);
		// The status is overwritten rather than collected, so only the last mode's status is
		// shown.
		modeStatus = mode + " " + status;
	}

	/// <summary>Shows the collected totals and clears them; unless quick (a ball's end), goes back to the standard screen.</summary>
	public void runModeTotals(bool quick)
	{
		game.display.videoSplash("mode_totals", 100);
		game.display.splashTextChunky("totals_status", game.TCMyellow, game.TCMblack, 0, 8, modeStatus, 640, 80);
		for (int i = 0; i < modeTotals.Count; i++)
		{
			// Rows go down the screen at y 200, 310, 420 and so on, named totals_0, totals_1 and
			// onward.
			game.display.splashTextChunky("totals_" + i, game.TCMoffwhite, game.TCMblack, 0, 6, modeTotals[i], 640, 200 + 110 * i);
		}
		// Emptied after each showing, so one mode's lines never appear again with the next mode's.
		modeTotals.Clear();
		if (quick)
		{
			return;
		}

		// The 3 s delay lets the totals stay on screen before the standard screen redraws.
		delaySystem.delay("totalsDone", "showTotalsMode", 3, () =>
		{
			game.basegamemode.LCDstate = basegameMode.gameStates.standard;
			game.basegamemode.evt_update_display();
		});
	}

	public void addNextLit(string name, string thumb, string eventName)
	{
		nextLit.Add((name, thumb, eventName));
	}

	public void resetNextLit()
	{
		nextLit.Clear();
	}

	public void runNextLit()
	{
		for (int i = 0; i < nextLit.Count; i++)
		{
			game.display.splashImage(nextLit[i].thumb, 640, 360, -5);
			game.display.splashTextChunky("nextLit_" + i, game.TCMyellow, game.TCMblack, 0, 8, "NEXT: " + nextLit[i].name, 640, 560 + 90 * i);
		}
	}
}
