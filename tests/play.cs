using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xunit;

// The game's parts are static (delaySystem, highscoreHandler, the stand-ins), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives a game the way the host does, one command a line.</summary>
static class play
{
	/// <summary>Power-up, start, the target raised and a ball in the shooter lane.</summary>
	public static readonly string[] armed =
	{
		"switch drop_target 1", "tick 40", "switch start_button 1", "switch start_button 0", "switch drop_target 0", "tick 40", "switch shooter 1"
	};

	public static readonly string[] launch = { "switch launchbutton 1", "tick 5", "switch launchbutton 0", "switch shooter 0" };

	public static pinballController start(params string[] lines)
	{
		return run(new pinballController(), armed.Concat(lines).ToArray());
	}

	public static pinballController run(pinballController game, params string[] lines)
	{
		foreach (string line in lines)
		{
			host.command(game, line);
		}
		return game;
	}

	/// <summary>A game whose first skill shot was launched and missed: the BBQ letters are lit and the target up.</summary>
	public static pinballController afterSkillShot(params string[] lines)
	{
		return start(launch.Concat(new[] { "tick 250" }).Concat(lines).ToArray());
	}

	/// <summary>Grave robbing started from the door scoop, in its selection phase, the ball still held.</summary>
	public static pinballController grave(params string[] lines)
	{
		return afterSkillShot(new[] { "switch leftFlipper 1", "switch leftFlipper 0", "switch door_scoop 1", "tick 150" }.Concat(lines).ToArray());
	}

	public static graveMode graveOf(pinballController game)
	{
		return game.modes.OfType<graveMode>().SingleOrDefault();
	}

	public static long score(pinballController game)
	{
		return game.players[0].score;
	}

	public static string[] hit(string shot)
	{
		return new[] { "switch " + shot + " 1", "switch " + shot + " 0" };
	}

	public static int number(string shown)
	{
		return int.Parse(shown, NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
	}
}

/// <summary>A mode that records the BBQ events it hears.</summary>
class recorder : Mode
{
	public List<string> events = new List<string>();

	public recorder(pinballController game) : base(game, 0, "recorder", "test")
	{
		game.modes.Add(this);
	}

	public bool evt_BBQ_B1_hit() { events.Add("B1"); return true; }
	public bool evt_BBQ_B2_hit() { events.Add("B2"); return true; }
	public bool evt_BBQ_Q_hit() { events.Add("Q"); return true; }
	public bool evt_BBQ_complete() { events.Add("complete"); return true; }
}
