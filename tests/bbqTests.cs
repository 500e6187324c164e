/*
 * Plays the B-B-Q letter targets through the play helpers and checks scoring, the bonus
 * multiplier, arrow inserts, light shows and the drop target's coils. Each test starts a game past
 * the skill shot, feeds it switch and tick commands, and reads the results from the controller's
 * public state. Coil pulse counts are read before each step and compared as differences.
 */
using Xunit;

public class bbqTests
{
	/// <summary>B, B (the drop target), Q, then the relight and the target raised again.</summary>
	static void inOrder(pinballController game)
	{
		play.run(game, "switch standup_B 1", "switch standup_B 0", "switch drop_target 1", "switch standup_Q 1", "switch standup_Q 0",
			"tick 80", "switch drop_target 0", "tick 40");
	}

	[Fact]
	public void LettersInOrderRaiseTheMultiplierTwentyPercent()
	{
		pinballController game = play.afterSkillShot();
		recorder heard = new recorder(game);

		play.run(game, "switch standup_B 1", "switch standup_B 0", "switch drop_target 1");
		// Two letters at 25,000 each give 50,000, and arrows 6 and 5 are lit for them.
		Assert.Equal(50000, play.score(game));
		Assert.True(game.arrows[6].bbq && game.arrows[5].bbq);
		Assert.Equal("advance_BBQ", game.display.splashVideo);
		Assert.Equal(new[] { "B1", "B2" }, heard.events);

		int raises = coilControl.coils["drop_reset_up"].pulses;
		play.run(game, "switch standup_Q 1", "switch standup_Q 0");
		// The completion event is heard before the letter that completes the word.
		Assert.Equal(new[] { "B1", "B2", "complete", "Q" }, heard.events);
		// The Q that completes the word adds no points; it raises the multiplier from 100 to 120
		// instead.
		Assert.Equal(50000, play.score(game));
		Assert.Equal("120%", game.getBonusMuxAsString());
		Assert.True(game.bbqMode.BBQcompleteInOrder);

		play.run(game, "tick 80", "switch drop_target 0", "tick 40");
		// Exactly one lifting pulse raises the target again after it reopens.
		Assert.Equal(raises + 1, coilControl.coils["drop_reset_up"].pulses);
		Assert.Equal("up", game.bbqMode.dropTargetState);
		play.run(game, "switch standup_B 1");
		// The first letter of the next round scores 25,000, bringing the total to 75,000.
		Assert.Equal(75000, play.score(game));
	}

	[Fact]
	public void LettersOutOfOrderRaiseItTenPercent()
	{
		pinballController game = play.afterSkillShot("switch standup_Q 1", "switch standup_B 1", "switch drop_target 1");

		// Q, B, B out of order raise the multiplier from 100 to only 110, and no in-order count is
		// kept.
		Assert.Equal(110, game.bonusMultiplier);
		Assert.False(game.bbqMode.BBQcompleteInOrder);
		Assert.Equal(0, game.bbqMode.BBQinOrderCount);
	}

	[Fact]
	public void ThirdInOrderLightsThePlayfieldModifierThenAddsTime()
	{
		pinballController game = play.afterSkillShot();
		inOrder(game);
		inOrder(game);
		// Two in-order rounds are not yet enough to light the modifier shot.
		Assert.False(game.logicMode.playfieldModifierShotLit);
		inOrder(game);
		Assert.True(game.logicMode.playfieldModifierShotLit);
		Assert.True(game.arrows[22].rainbow);
		// The third round lights the shot with arrow 22 in rainbow but leaves the timer start at
		// 30.
		Assert.Equal(30, game.playfieldMultiplierTimerStart);

		inOrder(game);
		// Each later in-order round adds 5 s to the timer start.
		Assert.Equal(35, game.playfieldMultiplierTimerStart);

		game.playfieldMultiplierTimerStart = 60;
		long before = play.score(game);
		inOrder(game);
		Assert.Equal(60, game.playfieldMultiplierTimerStart);
		// Once the timer start is 60, a round adds no time and scores 1,000,000 on top of the
		// 50,000 from its letters.
		Assert.Equal(before + 50000 + 1000000, play.score(game));
	}

	[Fact]
	public void FirstLetterOfABallLightsFranklinUntilTheStoryIsDone()
	{
		pinballController game = play.afterSkillShot("switch standup_B 1");
		// The first letter of a ball lights arrow 22 for Franklin and starts the franklinBBQlite
		// show.
		Assert.True(game.arrows[22].franklin);
		Assert.True(game.lightShows.franklinBBQlite.playing);

		game = play.afterSkillShot();
		game.players[0].franklinStoryComplete = true;
		play.run(game, "switch standup_B 1");
		Assert.False(game.arrows[22].franklin);
	}

	[Fact]
	public void DropTargetRetriesThenGivesUp()
	{
		// The knock-down coil fires at power-up, but the switch never closes.
		int knocks = coilControl.coils["drop_knock_down"].pulses;
		pinballController game = play.run(new pinballController(), "tick 400");
		// Five knock-down pulses in all without the switch closing give the error, and the target
		// is recorded as up.
		Assert.Equal(knocks + 5, coilControl.coils["drop_knock_down"].pulses);
		Assert.Contains("Drop target KNOCK DOWN FAIL, check coil power and switch", game.errors);
		Assert.Equal("up", game.bbqMode.dropTargetState);

		// It goes down on the second try.
		knocks = coilControl.coils["drop_knock_down"].pulses;
		game = play.run(new pinballController(), "tick 60", "switch drop_target 1", "tick 100");
		// A target that drops after the second pulse takes no further pulses and logs no error.
		Assert.Equal(knocks + 2, coilControl.coils["drop_knock_down"].pulses);
		Assert.Equal("down", game.bbqMode.dropTargetState);
		Assert.Empty(game.errors);

		// The target never rises: it is recorded down, and a drop doesn't count.
		int lifts = coilControl.coils["drop_reset_up"].pulses;
		play.run(game, "switch start_button 1", "tick 400", "switch drop_target 0", "switch drop_target 1");
		// Five lifting pulses without the switch opening give the error, and the target stays
		// recorded as down.
		Assert.Equal(lifts + 5, coilControl.coils["drop_reset_up"].pulses);
		Assert.Contains("Drop target RESET UP FAIL, check coil power and switch", game.errors);
		Assert.Equal("down", game.bbqMode.dropTargetState);

		recorder heard = new recorder(game);
		play.run(game, play.launch);
		play.run(game, "tick 200", "switch drop_target 0", "switch drop_target 1");
		// With the target recorded as down, its drops raise no BBQ event.
		Assert.Empty(heard.events);
	}

	[Fact]
	public void PublicCallsForTheOtherParts()
	{
		pinballController game = play.afterSkillShot("switch standup_B 1", "switch standup_B 0");

		game.arrows[6].bbqOff();
		game.bbqMode.redrawCollectedBBQletters();
		// redrawCollectedBBQletters relights the letters collected so far, even on an arrow
		// switched off by hand.
		Assert.True(game.arrows[6].bbq);

		game.bbqMode.muxManualIncrease(15);
		Assert.Equal("115%", game.getBonusMuxAsString());
		// A manual increase of 15 gives "115%" and also clears the collected letters, so B can
		// score again.
		Assert.False(game.arrows[6].bbq);
		play.run(game, "switch standup_B 1", "switch standup_B 0");
		Assert.Equal(50000, play.score(game));

		game.bbqMode.clearBBQ();
		play.run(game, "switch standup_Q 1", "switch standup_Q 0");
		// After clearBBQ, a Q hit leaves the score unchanged.
		Assert.Equal(50000, play.score(game));

		game.bbqMode.endSkillShotResumeVideo();
		play.run(game, "tick 30");
		Assert.Equal("standard_BG", game.display.baseVideo);

		game = play.start();
		game.logicMode.modeProgress = false;
		game.bbqMode.endSkillShotSilent();
		play.run(game, "tick 60", "switch standup_B 1");
		Assert.False(game.bbqMode.skillShotActive);
		Assert.True(game.logicMode.modeProgress);
		Assert.NotEqual("skillshot_missed", game.display.splashVideo);
		// A silent end turns off the skill shot, turns mode progress back on and shows no missed
		// splash, and a letter still scores 25,000.
		Assert.Equal(25000, play.score(game));
	}
}
