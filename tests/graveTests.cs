/*
 * Drives grave robbing from the door scoop to its end and checks its phases, the cop's walk, the
 * dig values, the countdown, the totals and the mode's high score record. play.grave gives a game
 * with the mode running, and play.graveOf gives its graveMode, or null once the mode has ended.
 * The assertions read the display's text layers, lamp strings, coil pulse counts, and the logic
 * state that decides whether the door can start the mode again.
 */
using System.Linq;
using Xunit;

public class graveTests
{
	/// <summary>
	/// Per shotArrows these are left orbit, left ramp 2, left ramp 1, door scoop, right ramp 1,
	/// right ramp 2 and right orbit.
	/// </summary>
	static readonly int[] yellowArrows = { 0, 1, 9, 10, 11, 2, 3 };

	[Fact]
	public void DoorScoopStartsGraveRobbing()
	{
		int ejects = coilControl.coils["door_scoop"].pulses;
		pinballController game = play.grave();
		graveMode grave = play.graveOf(game);

		Assert.Equal(1, grave.graveModePhase);
		// The ball is still held when the mode starts, so no eject pulse has fired yet.
		Assert.Equal(ejects, coilControl.coils["door_scoop"].pulses);
		Assert.All(yellowArrows, a => Assert.StartsWith("pulsing RGBA(255, 200, 0", pinAPI.lamps["arrow" + a]));
		Assert.Equal("YELLOW SHOTS SELECT GRAVE", game.statusmode.infoScreens[0][1]);

		// The ball is ejected 4.7 s in; the countdown starts only then.
		play.run(game, "tick 90");
		Assert.Equal(ejects + 1, coilControl.coils["door_scoop"].pulses);
		Assert.Equal("grave_select", game.display.baseVideo);
		Assert.Equal("45", game.display.baseTexts["timer_left"]);
		play.run(game, "tick 100");
		Assert.Equal("44", game.display.baseTexts["timer_left"]);

		// No flipper pressed this ball: no countdown.
		game = play.afterSkillShot("switch door_scoop 1", "tick 600");
		// The timer still reads 45 after 600 ticks, because flipperAllowCounter was never set.
		Assert.Equal("45", game.display.baseTexts["timer_left"]);
	}

	[Fact]
	public void DoorScoopWaitsForTheSkillShotToEnd()
	{
		int ejects = coilControl.coils["door_scoop"].pulses;
		pinballController game = play.start(play.launch.Concat(new[] { "switch door_scoop 1" }).ToArray());
		Assert.Null(play.graveOf(game));
		// A scoop entered during the skill shot only ejects the ball and starts nothing.
		Assert.Equal(ejects + 1, coilControl.coils["door_scoop"].pulses);

		play.run(game, "switch door_scoop 0", "tick 250", "switch door_scoop 1", "tick 300");
		Assert.NotNull(play.graveOf(game));
		Assert.Equal("grave_select", game.display.baseVideo);
	}

	[Fact]
	public void ShotsSelectDigAndStunTheCop()
	{
		pinballController game = play.grave("tick 100");
		graveMode grave = play.graveOf(game);

		play.run(game, play.hit("left_loop"));
		// The left loop is not a yellow shot, so it scores only 25,000 and selects no grave.
		Assert.Equal(25000, play.score(game));

		play.run(game, play.hit("left_ramp_1"));
		// Left ramp 1 selects grave 6 for 250,000 (25,000 to 275,000), moves the mode to phase 2,
		// and the cop stands at 11.
		Assert.Equal((2, 6, 11), (grave.graveModePhase, grave.currentGrave, grave.copLocation));
		Assert.Equal(275000, play.score(game));

		play.run(game, play.hit("left_ramp_1"));
		// Each dig shot on grave 6 adds 450,000 here, as does the final shot at 1250000.
		Assert.Equal(725000, play.score(game));
		play.run(game, play.hit("right_orbit"));
		Assert.Equal("COP STUNNED", game.display.splashTexts["copWarningAZZ1"]);
		// Stunning the cop from the right orbit adds 75,000.
		Assert.Equal(800000, play.score(game));
		play.run(game, play.hit("left_ramp_1"));
		Assert.Equal(1, grave.digsCompletedCount);
		Assert.Equal("DIG COMPLETE", game.display.splashTexts["theValueA"]);
		Assert.Equal(1250000, play.score(game));

		// The cop stepping onto the finished grave busts no one; selection starts again.
		(grave.copLocation, grave.copMoveTimer) = (5, 1);
		play.run(game, "tick 130");
		Assert.Equal((1, 6), (grave.graveModePhase, grave.copLocation));
		Assert.False(game.display.splashTexts.ContainsKey("theProgressBusted"));
	}

	[Fact]
	public void CopSweepsThenWalksToTheGraveAndBusts()
	{
		pinballController game = play.grave("tick 100");
		graveMode grave = play.graveOf(game);
		grave.copTimerMax = 300;
		(grave.copLocation, grave.copDir, grave.copMoveTimer) = (1, 0, 1);
		grave.copLogic();
		// Walking down from 1, the cop stops at 0 and turns up (dir 1).
		Assert.Equal((0, 1), (grave.copLocation, grave.copDir));
		(grave.copLocation, grave.copMoveTimer) = (10, 1);
		grave.copLogic();
		// Walking up from 10, the cop stops at 11 and turns down (dir 0).
		Assert.Equal((11, 0), (grave.copLocation, grave.copDir));

		game = play.grave("tick 100", "switch left_ramp_1 1", "tick 300");
		grave = play.graveOf(game);
		Assert.Equal(10, grave.copLocation);
		// The cop has moved from 11 to 10, one step nearer grave 6, and the next dig value rises
		// from 450,000 to 475,000.
		Assert.Equal("NEXT DIG: 475,000", game.display.baseTexts["graveSelectB2"]);

		play.run(game, "tick 1200");
		Assert.Equal("BUSTED", game.display.splashTexts["theProgressBusted"]);
		play.run(game, "tick 160");
		Assert.Null(play.graveOf(game));
		Assert.Equal("GRAVE ROBBING AVOID POLICE", game.showTotalsMode.modeStatus);
		Assert.Equal((99, true), (game.logicMode.graveProgress, game.logicMode.graveEnable));
		// A bust sets graveProgress to 99 and enables the grave again, so the door lists
		// subA_grave as startable.
		Assert.Contains("subA_grave", game.doorMode.modeStarts);
	}

	[Fact]
	public void DigValueAndWinRule()
	{
		pinballController game = play.grave("tick 100", "switch left_ramp_1 1");
		graveMode grave = play.graveOf(game);
		Assert.Equal(450000, grave.getDigValue(1));
		grave.copLocation = 6;
		// With the cop on grave 6 itself, the value is 575,000; with grave 0 and the cop at 11 it
		// is 150,000.
		Assert.Equal(575000, grave.getDigValue(1));
		(grave.currentGrave, grave.copLocation) = (0, 11);
		Assert.Equal(150000, grave.getDigValue(1));
		(game.logicMode.graveWins, grave.currentGrave) = (1, 6);
		// One earlier win raises grave 6 with the cop at 11 from 450,000 to 750,000.
		Assert.Equal(750000, grave.getDigValue(1));

		Assert.False(grave.modeWasWon());
		grave.digsCompletedCount = 1;
		// One dig is not enough to win once the mode has already been won.
		Assert.False(grave.modeWasWon());
		game.logicMode.graveWins = 0;
		// With no earlier win, one dig wins, which enables the woods chase as the only mode lit
		// next.
		Assert.True(grave.modeWasWon());
		Assert.True(game.logicMode.woodsChaseEnable);
		Assert.Equal("WOODS CHASE", game.showTotalsMode.nextLit.Single().name);
		game.tiltmode.tilted = true;
		// A tilt makes the mode count as lost whatever the digs.
		Assert.False(grave.modeWasWon());
	}

	[Fact]
	public void GraveyardCompleteWinsAndKeepsTheRecord()
	{
		mode_score record = highscoreHandler.getModeScoreObject("GRAVE ROBBING");
		(record.holder, record.score) = ("ACE", 1000000);
		pinballController game = play.grave("tick 100", "switch door_scoop 0");
		graveMode grave = play.graveOf(game);
		foreach (int dig in Enumerable.Range(0, 3))
		{
			play.run(game, play.hit("left_ramp_1"));
		}
		play.run(game, "tick 130");
		play.run(game, play.hit("door_scoop"));
		play.run(game, play.hit("door_scoop"));
		long before = play.score(game);
		// Read before the last hit, since the value depends on the cop's position: each of the
		// three finishing parts pays 1,000,000 plus one dig value.
		long finish = (1000000 + grave.getDigValue(2)) * 3;
		play.run(game, play.hit("door_scoop"));

		Assert.Equal(before + finish, play.score(game));
		Assert.Equal("GRAVEYARD COMPLETE", game.display.splashTexts["digprogressX"]);
		Assert.Equal("MASOLEUM ENDING BONUS", game.display.splashTexts["theProgressZ"]);

		play.run(game, "tick 180");
		Assert.Null(play.graveOf(game));
		Assert.Equal(1, game.logicMode.graveWins);
		Assert.DoesNotContain("subA_grave", game.doorMode.modeStarts);
		Assert.Equal("GRAVE ROBBING MODE COMPLETE", game.showTotalsMode.modeStatus);
		Assert.Equal("DIGS STARTED: 50,000", game.display.splashTexts["totals_0"]);
		long total = play.number(game.display.splashTexts["totals_3"].Replace("MODE TOTAL: ", ""));
		// The beaten record passes to the player with the shown mode total.
		Assert.Equal(("PLAYER 1", total), (record.holder, record.score));
		play.run(game, "tick 160");
		Assert.Equal("standard_BG", game.display.baseVideo);

		game = play.grave();
		// Because the holder is now the player, parseCurrentPlayer shows the record as "YOU".
		Assert.Equal("TOP: YOU " + game.convertScore(total), game.statusmode.infoScreens[0][4]);
	}

	[Fact]
	public void CountdownRunningOutEndsTheMode()
	{
		pinballController game = play.grave("tick 2420");
		// The mode is still running after 2420 ticks and ends within the next 20.
		Assert.NotNull(play.graveOf(game));
		play.run(game, "tick 20");

		Assert.Null(play.graveOf(game));
		Assert.Equal("GRAVE ROBBING YELLOW SHOTS SELECT GRAVE", game.showTotalsMode.modeStatus);
		// A run that ends by timing out pays no time bonus.
		Assert.Equal("TIME BONUS: 0", game.display.splashTexts["totals_2"]);
		Assert.Contains("subA_grave", game.doorMode.modeStarts);
	}

	[Fact]
	public void BallEndTiltAndTheGamesEvents()
	{
		pinballController game = play.grave("tick 150");
		int shown = play.number(game.display.baseTexts["timer_left"]);
		play.run(game, "event addTimeToModes", "tick 50");
		// addTimeToModes lifts the timer 22 above the reading taken before it, even after 50 more
		// ticks.
		Assert.Equal(shown + 22, play.number(game.display.baseTexts["timer_left"]));

		game.display.baseVideo = null;
		play.run(game, "event resume_game");
		Assert.Equal("grave_select", game.display.baseVideo);
		game.display.baseVideo = null;
		play.run(game, "switch start_button 1", "tick 40");
		Assert.Equal(2, game.players.Count);
		// Adding a second player on ball 1 keeps the grave screen.
		Assert.Equal("grave_select", game.display.baseVideo);

		play.run(game, "switch drain 1", "tick 1");
		Assert.Null(play.graveOf(game));
		Assert.Equal(99, game.logicMode.graveProgress);
		// A drain ends the mode and shows its totals in the quick run at the ball's end.
		Assert.Equal("mode_totals", game.display.splashVideo);
		Assert.StartsWith("MODE TOTAL", game.display.splashTexts["totals_3"]);
		play.run(game, "tick 200");
		Assert.Equal("red_map_BG", game.display.baseVideo);
		play.run(game, new[] { "switch shooter 1" }.Concat(play.launch).Concat(new[] { "tick 250", "switch leftFlipper 1", "switch door_scoop 0", "switch door_scoop 1", "tick 2600" }).ToArray());
		Assert.Null(play.graveOf(game));
		Assert.StartsWith("MODE TOTAL", game.display.splashTexts["totals_3"]);
		// Only four total lines appear the second time, because each run empties the list and the
		// splash video clears the old text.
		Assert.False(game.display.splashTexts.ContainsKey("totals_4"));

		game = play.grave("tick 100", "switch left_ramp_1 1", "switch tilt 1", "tick 1");
		Assert.Null(play.graveOf(game));
		Assert.Equal(99, game.logicMode.graveProgress);
		// A tilt ends the mode without showing totals.
		Assert.NotEqual("mode_totals", game.display.splashVideo);

		game = play.afterSkillShot();
		game.players[0].character = "hitchhiker";
		play.run(game, "switch door_scoop 1");
		Assert.Equal("CHARACTER BONUS: +30%", game.display.splashTexts["graveBonusB"]);
		Assert.Equal("HITCHHIKER BONUS 30%", game.basegamemode.scoreModifier);
		play.run(game, new[] { "tick 250" }.Concat(play.hit("left_ramp_1")).Concat(play.hit("left_ramp_1")).ToArray());
		// The hitchhiker's 30% turns a 450,000 dig into 450,000 × 1.3 = 585,000.
		Assert.Equal("585,000", game.display.splashTexts["theValue"]);
	}
}
