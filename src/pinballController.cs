/*
 * Runs the game loop and routes the machine's input to the modes. FixedUpdate advances delaySystem
 * by 0.02 s, ticks every entry of modes, and only then removes the modes queued through
 * addToTerminateList, so a mode can end itself mid-tick without breaking the loop. setSwitchState
 * records each change and dispatches sw_<name>_active or sw_<name>_inactive by reflection, and on
 * a closure switchClosed also feeds shots to logicMode and drives the start, drain, tilt and scoop
 * flow. Players are counted from 1 in currentPlayer, and the game ends when ball goes past 3.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game, as the engine calls it: FixedUpdate runs 50 times a second. It creates every part of
/// the game, hands the machine's switches and the game's events to the running modes, and runs the
/// game from the start button to the last drain.
/// </summary>
public class pinballController
{
	public logicMode logicMode;
	public basegameMode basegamemode;
	public showTotalsMode showTotalsMode;
	public combomode combomode;
	public doorMode doorMode;
	public statusmode statusmode;
	public tiltmode tiltmode;
	public trough trough;
	public knockershakermode knockershakermode;
	public skillShot_BBQ bbqMode;
	public display display;
	public lightShows lightShows;
	/// <summary>
	/// Inserts 0 to 22, each built with its own index; shotArrows maps the shot switches into this
	/// range.
	/// </summary>
	public arrowInsert[] arrows = new arrowInsert[23];

	/// <summary>
	/// Only bbqMode is added here, so it is the only mode that gets ticks and dispatched calls from
	/// this class; the other parts are called directly.
	/// </summary>
	public List<Mode> modes = new List<Mode>();
	/// <summary>
	/// Modes queued here stay in modes until the current FixedUpdate has ticked every mode, and are
	/// then removed.
	/// </summary>
	List<Mode> terminateList = new List<Mode>();
	/// <summary>
	/// A switch never reported reads as 0 (open) through getSwitchState.
	/// </summary>
	Dictionary<string, int> switches = new Dictionary<string, int>();

	public List<player> players = new List<player>();
	public int currentPlayer;
	public int ball;
	public bool gameRunning;
	public int modesStartedThisGame;
	/// <summary>
	/// A percentage: 100 is shown as "100%" by getBonusMuxAsString, and 120 as "120%".
	/// </summary>
	public int bonusMultiplier = 100;
	public int playfieldMultiplierTimerStart = 30;
	public bool flipperAllowCounter;
	public double lastDisplayUpdate;
	public List<string> errors = new List<string>();
	/// <summary>
	/// Counts delayed scores so that each pending delay gets its own name, such as "addScore1" or
	/// "addScore2", and two pending scores don't share one.
	/// </summary>
	int scoreDelays;

	/// <summary>Mode countdowns run except while the door scoop holds the ball.</summary>
	public bool countSeconds
	{
		get { return !doorMode.holding; }
	}

	// Settings. ballLaunchTimeoutSeconds 0 leaves a ball in the shooter lane until it is launched.
	public int ballLaunchTimeoutSeconds = 0;
	public int ball_launch_SS_holdTime = 3;
	public gameplaySettings gameplay_settings = new gameplaySettings();

	public Color32 TCMyellow = new Color32(255, 220, 0, 255);
	public Color32 TCMblack = new Color32(0, 0, 0, 255);
	public Color32 TCMred = new Color32(255, 0, 0, 255);
	public Color32 TCMwhite = new Color32(255, 255, 255, 255);
	public Color32 TCMoffwhite = new Color32(235, 230, 215, 255);
	public Color32 arrowColorBuild = new Color32(255, 200, 0, 255);
	public Color32 arrowColorModeActive = new Color32(0, 255, 0, 255);
	public Color32 arrowColorSuper = new Color32(255, 0, 255, 255);
	public Color32 arrowColorJackpot = new Color32(255, 0, 0, 255);
	public Color32 arrowBlack = new Color32(0, 0, 0, 255);

	/// <summary>The arrow insert in front of each shot's switch.</summary>
	static Dictionary<string, int> shotArrows = new Dictionary<string, int>
	{
		{ "left_orbit", 0 }, { "left_ramp_2", 1 }, { "right_ramp_2", 2 }, { "right_orbit", 3 }, { "left_loop", 8 },
		{ "left_ramp_1", 9 }, { "door_scoop", 10 }, { "right_ramp_1", 11 }, { "right_loop", 12 }
	};

	public pinballController()
	{
		// delaySystem is static, so this drops any delay queued by an earlier controller before
		// this one starts.
		delaySystem.clear();
		display = new display();
		lightShows = new lightShows();
		for (int i = 0; i < arrows.Length; i++)
		{
			arrows[i] = new arrowInsert(i);
		}
		// Rebuilt on every new game by startButton, which discards the previous game's progress.
		logicMode = new logicMode(this);
		basegamemode = new basegameMode(this);
		showTotalsMode = new showTotalsMode(this);
		combomode = new combomode(this);
		doorMode = new doorMode(this);
		statusmode = new statusmode(this);
		tiltmode = new tiltmode();
		trough = new trough(this);
		knockershakermode = new knockershakermode();
		bbqMode = new skillShot_BBQ(this);
		modes.Add(bbqMode);

		// The drop target's state is unknown at power-up. Knocking it down gives it one, so that the
		// first ball start's targetUp raises it and records it up.
		bbqMode.targetDown();
	}

	public void FixedUpdate()
	{
		// 0.02 s is one fiftieth of a second, matching the 50 calls a second.
		delaySystem.advance(0.02);
		// Iterating over a copy lets a mode add or remove modes during its tick; a mode added now
		// first ticks on the next call.
		foreach (Mode mode in modes.ToList())
		{
			mode.mode_tick();
		}
		foreach (Mode mode in terminateList)
		{
			modes.Remove(mode);
		}
		terminateList.Clear();
	}

	public int getSwitchState(string name)
	{
		return switches.TryGetValue(name, out int state) ? state : 0;
	}

	/// <summary>The machine closes (1) or opens (0) a switch.</summary>
	public void setSwitchState(string name, int state)
	{
		// A report of the state already held does nothing, so a bouncing switch raises no
		// duplicate events, and opening a switch never seen raises none either.
		if (getSwitchState(name) == state)
		{
			return;
		}
		switches[name] = state;
		// Modes hear the sw_ event before the controller's own handling in switchClosed runs.
		dispatch("sw_" + name + (state == 1 ? "_active" : "_inactive"));
		if (state == 1)
		{
			switchClosed(name);
		}
	}

	void switchClosed(string name)
	{
		// A closed door_scoop, for example, maps to arrow 10, so standardShotCheck(10) runs, then
		// evt_mode_door_scoop, and then the switch below still calls doorMode.scoopEntered.
		if (shotArrows.TryGetValue(name, out int arrow))
		{
			logicMode.standardShotCheck(arrow);
			callEvent("mode_" + name);
		}

		switch (name)
		{
			case "start_button":
				startButton();
				break;
			case "shooter":
				bbqMode.shooterLoaded();
				break;
			case "leftFlipper":
			case "rightFlipper":
				// The flag becomes true only during a game and stays true until ballStart clears
				// it; flipping outside a game leaves it false.
				flipperAllowCounter |= gameRunning;
				break;
			case "front_scoop":
				if (bbqMode.front_scoop_action_skillshot())
				{
					logicMode.eject_front_scoop_warning();
				}
				break;
			case "door_scoop":
				doorMode.scoopEntered();
				break;
			case "drain":
				drain();
				break;
			case "tilt":
				tiltmode.tilted = true;
				callEvent("tilt");
				break;
		}
	}

	public void callEvent(string name)
	{
		dispatch("evt_" + name);
	}

	void dispatch(string method)
	{
		foreach (Mode mode in modes.ToList())
		{
			// Type.EmptyTypes makes this match only methods taking no arguments; a mode without a
			// public method of exactly this name is skipped.
			MethodInfo handler = mode.GetType().GetMethod(method, Type.EmptyTypes);
			if (handler != null)
			{
				handler.Invoke(mode, null);
			}
		}
	}

	public void addToTerminateList(string name, Mode mode)
	{
		terminateList.Add(mode);
	}

	void startButton()
	{
		// The first press starts a game for one player; later presses add players only during ball
		// 1 and only up to four.
		if (!gameRunning)
		{
			gameRunning = true;
			players.Clear();
			players.Add(new player());
			currentPlayer = 1;
			ball = 1;
			modesStartedThisGame = 0;
			bonusMultiplier = 100;
			playfieldMultiplierTimerStart = 30;
			logicMode = new logicMode(this);
			doorMode.gameStarted();
			showTotalsMode.resetNextLit();
			ballStart();
		}
		else if (ball == 1 && players.Count < 4)
		{
			players.Add(new player());
			callEvent("player_added");
		}
	}

	void ballStart()
	{
		// Every ball starts untilted, with the flipper flag cleared and a skill shot armed.
		tiltmode.tilted = false;
		flipperAllowCounter = false;
		trough.firstlaunch = true;
		logicMode.progressDisable();
		bbqMode.startSkillShot();
		bbqMode.update_display();
	}

	void drain()
	{
		// A drain outside a game is ignored.
		if (!gameRunning)
		{
			return;
		}
		// Modes hear ball_ending first, so any totals they add are shown by the quick run below at
		// this same drain.
		callEvent("ball_ending");
		if (showTotalsMode.modeTotals.Count > 0)
		{
			showTotalsMode.runModeTotals(true);
		}

		// The turn passes in order of players before the ball count rises; with two players,
		// player 1 on ball 1 passes to player 2 on ball 1, then to player 1 on ball 2.
		if (currentPlayer < players.Count)
		{
			currentPlayer++;
		}
		else
		{
			currentPlayer = 1;
			ball++;
		}

		// Each player gets three balls; the drain that would start ball 4 ends the game.
		if (ball > 3)
		{
			gameRunning = false;
			bbqMode.endSkillShotManual();
			Debug.Log("GAME OVER");
			return;
		}
		ballStart();
	}

	public int getCurrentPlayer()
	{
		return currentPlayer;
	}

	public int getCurrentPlayerIndex()
	{
		return currentPlayer - 1;
	}

	public int getCurrentBall()
	{
		return ball;
	}

	/// <summary>Adds to the current player's score, after delay seconds when given; redraw shows it.</summary>
	public void addScore(int points, double delay = 0, bool redraw = true)
	{
		// The scorer is taken now, so delayed points still go to the player who earned them if the
		// turn has passed before the delay runs.
		player scorer = players[getCurrentPlayerIndex()];
		if (delay > 0)
		{
			delaySystem.delay("addScore" + ++scoreDelays, "pinballController", delay, () =>
			{
				addScore(scorer, points, redraw);
			});
		}
		else
		{
			addScore(scorer, points, redraw);
		}
	}

	void addScore(player scorer, int points, bool redraw)
	{
		scorer.score += points;
		if (redraw)
		{
			basegamemode.draw_base_scores();
		}
	}

	public string convertScore(long score)
	{
		// Groups digits with commas in every culture, so 1250000 becomes "1,250,000" and 0 stays
		// "0".
		return score.ToString("#,0", CultureInfo.InvariantCulture);
	}

	/// <summary>A mode's countdown: start less perWin for each win, never under minimum.</summary>
	public int calculateSeconds(int start, int wins, int perWin, int minimum)
	{
		// With start 45, two wins, 5 per win and minimum 30, this gives max(35, 30) = 35; after
		// four wins it gives 30.
		return Math.Max(start - wins * perWin, minimum);
	}

	public string parseCurrentPlayer(string playerName, string topName)
	{
		// Gives "YOU" when the record holder is the player asking, otherwise the holder's name.
		return topName == playerName ? "YOU" : topName;
	}

	public string getBonusMuxAsString()
	{
		return bonusMultiplier + "%";
	}

	public void displayUpdateTimeCheck()
	{
		lastDisplayUpdate = delaySystem.now;
	}

	public void errorLogger(string text)
	{
		// Kept in memory as well as logged, so callers can read every error this game has
		// recorded.
		errors.Add(text);
		Debug.Log("ERROR: " + text);
	}
}
