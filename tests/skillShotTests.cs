/*
 * Drives a pinball game through scripted switch and tick steps and checks the skill-shot rules:
 * the locked value and hold countdown, launch power from the needle, the drop-target window, the
 * super skill shot on red arrows, the front scoop, the launch timeout and how drains advance
 * players and balls. Each test builds its game with play.start or play.run and then reads mode,
 * display, player and coil state. Coils are reached through coilControl rather than the game, so
 * pulse counts are compared with a count taken first.
 */
using System.Linq;
using Xunit;

public class skillShotTests
{
	[Fact]
	public void StartButtonReachesARunningSkillShot()
	{
		pinballController game = play.start();

		Assert.Equal(1, game.ball);
		Assert.Single(game.players);
		Assert.True(game.bbqMode.skillShotActive);
		Assert.Equal(1, game.bbqMode.skillShotState);
		Assert.True(game.bbqMode.shooterIsLoaded);
		Assert.Equal("up", game.bbqMode.dropTargetState);
		Assert.Equal("red_map_BG", game.display.baseVideo);
	}

	[Fact]
	public void DropTargetWithinTwoSecondsAwardsTheLockedValue()
	{
		// The locked value must be a multiple of ten from 100000 to 1000000, and ten ticks of
		// holding launch leave the hold timer at 3.
		pinballController game = play.start("tick 7", "switch launchbutton 1", "tick 10");
		int locked = play.number(game.display.baseTexts["value_SS"]);
		Assert.Equal(0, locked % 10);
		Assert.InRange(locked, 100000, 1000000);
		Assert.Equal("3", game.display.baseTexts["holdTimer"]);
		int fired = coilControl.coils["autofire"].pulses;

		// Releasing launch and the shooter pulses autofire once; the drop target 90 ticks later is
		// still in the window, so the locked value scores and the base value becomes 1200000,
		// where a miss leaves 1000000.
		play.run(game, "switch launchbutton 0", "switch shooter 0", "tick 90", "switch drop_target 1", "tick 20");

		Assert.Equal(fired + 1, coilControl.coils["autofire"].pulses);
		Assert.Equal(locked, play.score(game));
		Assert.Equal(1200000, game.players[0].skillShotBaseValue);
		Assert.Equal("skillshot_get", game.display.splashVideo);
		Assert.False(game.bbqMode.skillShotActive);
	}

	[Fact]
	public void DropTargetAfterTwoSecondsIsAMiss()
	{
		// After 102 ticks the window has closed, shown by state 99, so the later drop target
		// scores nothing.
		pinballController game = play.start(play.launch.Concat(new[] { "tick 102" }).ToArray());
		Assert.Equal(99, game.bbqMode.skillShotState);
		Assert.Equal("skillshot_missed", game.display.splashVideo);

		play.run(game, "switch drop_target 1", "tick 20");

		Assert.Equal(0, play.score(game));
		Assert.Equal(1000000, game.players[0].skillShotBaseValue);
	}

	[Fact]
	public void HoldingPastTheCountdownFiresTheBallAnyway()
	{
		// Sixty held ticks count the timer down to 2 without a launch; 150 more fire the ball at
		// power -1.
		pinballController game = play.start("switch launchbutton 1", "tick 60");
		Assert.Equal("2", game.display.baseTexts["holdTimer"]);
		Assert.False(game.bbqMode.skillShotLaunched);

		play.run(game, "tick 150");

		Assert.True(game.bbqMode.skillShotLaunched);
		Assert.Equal(-1, coilControl.coils["autofire"].lastPower);
	}

	[Fact]
	public void LaunchPowerFollowsTheNeedle()
	{
		pinballController game = play.start();
		int lowest = coilControl.launchLowest, highest = coilControl.launchHighest;
		// Integer midpoint of the launch range; with lowest 10 and highest 30 it gives 20.
		int mid = (highest - lowest) / 2 + lowest;
		// Sets the needle, calls the new or old launch method with the override and returns the
		// power the autofire coil last got.
		int power(float needle, int powerOverride = 0, bool old = false)
		{
			game.bbqMode.needle = needle;
			if (old)
			{
				game.bbqMode.skillShotLaunchOld(powerOverride);
			}
			else
			{
				game.bbqMode.skillShotLaunch(powerOverride);
			}
			return coilControl.coils["autofire"].lastPower;
		}

		// The new launch gives lowest at needle 0, mid at 104 and highest at 105; the old one
		// gives highest at 115 and mid at 57.5; an override of -1 comes through unchanged.
		Assert.Equal(lowest, power(0));
		Assert.Equal(mid, power(104));
		Assert.Equal(highest, power(105));
		Assert.Equal(-1, power(110, -1));
		Assert.Equal(highest, power(115, 0, true));
		Assert.Equal(mid, power(57.5f, 0, true));

		// Once the super skill shot is lit, the -1 override gives way to the lowest power.
		game.bbqMode.superSkillShotLit = true;
		Assert.Equal(lowest, power(110, -1));
	}

	[Fact]
	public void SuperSkillShotAwardsALitRedShot()
	{
		// Holding the left flipper before launch lights the super skill shot, so all four arrows
		// get handlers and arrow0 blinks red.
		pinballController game = play.start("switch leftFlipper 1");
		Assert.All(Enumerable.Range(0, 4), a => Assert.NotNull(game.arrows[a].handler));
		Assert.StartsWith("blinking RGBA(255, 0, 0", pinAPI.lamps["arrow0"]);

		play.run(game, play.launch);
		// The left orbit is a lit red shot, scoring 2000000 and raising the super base value to
		// 2250000.
		play.run(game, "switch leftFlipper 0", "tick 100", "switch left_orbit 1", "tick 20");

		Assert.Equal(coilControl.launchLowest, coilControl.coils["autofire"].lastPower);
		Assert.Equal(2000000, play.score(game));
		Assert.Equal(2250000, game.players[0].skillShotSuperBaseValue);
		Assert.Equal(1, game.players[0].skillShotSupergets);
		Assert.Equal("skillshot_get_super", game.display.splashVideo);

		// The next ball lights one red shot fewer.
		play.run(game, "switch drain 1", "switch drain 0", "switch shooter 1", "switch leftFlipper 1");
		Assert.Equal(3, Enumerable.Range(0, 4).Count(a => game.arrows[a].handler != null));
	}

	[Fact]
	public void SuperSkillShotEndsOnFlipperReleaseOrTimeout()
	{
		// Letting go of the flipper before launch unlights the super shot and lights the front
		// scoop instead.
		pinballController game = play.start("switch leftFlipper 1", "switch leftFlipper 0");
		Assert.False(game.bbqMode.superSkillShotLit);
		Assert.All(Enumerable.Range(0, 4), a => Assert.Null(game.arrows[a].handler));
		Assert.True(game.bbqMode.frontScoopSkillShotActive);
		Assert.Equal("HOLD LAUNCH", game.display.baseTexts["launch_do1"]);

		game = play.start("switch leftFlipper 1");
		play.run(game, play.launch);
		// After 510 ticks the super shot has timed out while the regular skill shot is still
		// active, so the orbit counts as a miss.
		play.run(game, "tick 490");
		Assert.True(game.bbqMode.skillShotActive);
		play.run(game, "tick 20", "switch left_orbit 1", "tick 20");
		Assert.Equal("skillshot_missed", game.display.splashVideo);
		Assert.Equal(0, play.score(game));
	}

	[Fact]
	public void FrontScoopSkillShot()
	{
		int ejects = coilControl.coils["front_scoop"].pulses;
		// A scoop hit before launch scores 4000000 and ejects once; with the left flipper held it
		// scores only 5000 and shows the miss.
		pinballController game = play.start("switch front_scoop 1", "tick 60");
		Assert.Equal(4000000, play.score(game));
		Assert.Equal(2250000, game.players[0].skillShotSuperBaseValue);
		Assert.Equal(ejects + 1, coilControl.coils["front_scoop"].pulses);

		game = play.start("switch leftFlipper 1", "switch front_scoop 1", "tick 60");
		Assert.Equal(5000, play.score(game));
		Assert.Equal("skillshot_missed", game.display.splashVideo);

		// The right flipper after the launch unlights the scoop; the ball is still ejected.
		game = play.start(play.launch);
		play.run(game, "switch rightFlipper 1", "switch front_scoop 1", "tick 60");
		Assert.Equal(0, play.score(game));
		Assert.True(game.bbqMode.skillShotActive);
		Assert.Equal(ejects + 3, coilControl.coils["front_scoop"].pulses);
	}

	[Fact]
	public void LaunchTimeoutLaunchesALeftBall()
	{
		// With a two-second timeout, the 59th tick after play.armed leaves the ball in place and
		// the 60th launches it.
		pinballController game = play.run(new pinballController { ballLaunchTimeoutSeconds = 2 }, play.armed);
		play.run(game, "tick 59");
		Assert.False(game.bbqMode.skillShotLaunched);
		play.run(game, "tick 1");
		Assert.True(game.bbqMode.skillShotLaunched);

		// Under the default timeout, 1000 ticks still do not launch.
		game = play.start("tick 1000");
		Assert.False(game.bbqMode.skillShotLaunched);
	}

	[Fact]
	public void DrainStartsTheNextBallUntilTheGameEnds()
	{
		// A second start press adds a player; each drain pair passes play on, and the ball count
		// rises after player 2.
		pinballController game = play.start("switch start_button 1", "switch start_button 0");
		Assert.Equal(2, game.players.Count);
		string[] drain = { "switch drain 1", "switch drain 0" };

		play.run(game, drain);
		Assert.Equal((2, 1), (game.currentPlayer, game.ball));
		play.run(game, drain);
		Assert.Equal((1, 2), (game.currentPlayer, game.ball));
		Assert.True(game.bbqMode.skillShotActive);
		Assert.Equal(1, game.bbqMode.skillShotState);

		// Four more drains finish balls 2 and 3 for both players, ending the game and putting the
		// base mode into its ending state.
		play.run(game, drain.Concat(drain).Concat(drain).Concat(drain).ToArray());
		Assert.False(game.gameRunning);
		Assert.False(game.bbqMode.skillShotActive);
		Assert.Equal(basegameMode.gameStates.ending, game.basegamemode.LCDstate);
	}
}
