using System.Collections.Generic;
using System.Linq;

/// <summary>The door (rear) scoop: it starts the modes that wait there, and holds and ejects the ball.</summary>
public class doorMode
{
	pinballController game;

	public List<string> modeStarts = new List<string>();
	public bool holding;

	public doorMode(pinballController game)
	{
		this.game = game;
	}

	public void gameStarted()
	{
		modeStarts = new List<string> { "subA_grave" };
	}

	public void removeModeStart(string name)
	{
		modeStarts.Remove(name);
	}

	/// <summary>A ball entered the scoop: a waiting mode starts when modes progress and none is running, then the ball is ejected.</summary>
	public void scoopEntered()
	{
		if (game.logicMode.modeProgress && game.modes.All(m => m == game.bbqMode) && modeStarts.Contains("subA_grave"))
		{
			game.modes.Add(new graveMode(game));
		}
		if (!holding)
		{
			eject();
		}
	}

	/// <summary>Holds the ball for the given seconds; mode countdowns stop while it does.</summary>
	public void rearScoopTimer(double seconds, params bool[] options)
	{
		holding = true;
		delaySystem.delay("rearScoop", "doorMode", seconds, eject);
	}

	void eject()
	{
		holding = false;
		coilControl.coils["door_scoop"].pulse(-1);
	}
}
