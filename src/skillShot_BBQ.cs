/*
 * Runs the ball-launch skill shot and the B-B-Q letter targets. startSkillShot resets the shared
 * state and sets skillShotActive last. From then on mode_tick, which counts 50 ticks as one
 * second, ramps the shot value, shakes the gauge and swings the needle. The launch button switches
 * drive skillShotState: pressing starts the needle, and releasing fires the autofire coil through
 * skillShotLaunch. After launch, the standup and drop-target handlers send hits to skillShotHit;
 * otherwise they advance the letters through checkBBQ. Every end path clears the active flags, and
 * some also relight the letters on a delay. The drop-target methods pulse coils, re-check the
 * switch after 0.75 s and retry until five attempts have failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class skillShot_BBQ : Mode
{
	public bool relightBBQEnable = true;
	/// <summary>
	/// Skill shot stage: 0 means the launch button was already held at start, 1 means ready for a
	/// press, 2 means pressed with the needle swinging, 3 means released and launched, and 99 means
	/// finished.
	/// </summary>
	public int skillShotState = 99;

	pinballController game;

	bool timerActive;
	int secondsRollover;
	int launchedTicks;

	/// <summary>
	/// Holds "up", "down", "rising" or "manualDropping"; sw_drop_target_active reacts only while it
	/// is "up".
	/// </summary>
	public string dropTargetState;
	int dropTries;
	int liftTries;

	int BBQorderCounter;
	public bool skillShotActive;
	public bool skillShotMoving;
	public bool skillShotLaunched;

	/// <summary>
	/// Per-letter state for B1, B2 and Q: 0 is unlit, 1 is lit and waiting, 2 is collected, and 10
	/// means all three were completed and no more hits count until resetBBQ runs.
	/// </summary>
	int[] BBQ = new int[3];
	/// <summary>
	/// The 1-based position in which each letter was collected; checkBBQ treats 1, 2, 3 as in
	/// order.
	/// </summary>
	int[] BBQorder = new int[3];
	/// <summary>
	/// Maps letter index to arrow index (B1 to 6, B2 to 5, Q to 4), matching the arrows each switch
	/// handler lights.
	/// </summary>
	int[] BBQtoArrow = new int[3] { 6, 5, 4 };

	bool maddenKick;
	float shakeX;
	float shakeY;
	/// <summary>
	/// Needle angle, kept between 0 and 115 while swinging; it is drawn at -47 plus this value, and
	/// skillShotLaunch turns it into coil power.
	/// </summary>
	public float needle = 10f;

	int maddenReleaseTicks;
	double maddenReleaseSeconds;

	bool revUp;
	int skillShotMaxValue;
	int skillShotCurrentValue;
	int skillShotLowValue;
	int skillShotChangeBy;

	GameObject skillShotArrow;
	bool changeDirection;

	int launchLightTimer;

	bool skillShotSuccess;

	public bool BBQcompleteVideo;
	public bool BBQcompleteInOrder;
	public int BBQinOrderCount;

	public bool targetUpSuppress;

	public bool shooterIsLoaded;

	bool maddenDir = true;
	bool shakeDir = true;

	float needleSpeedAdjust = 1.75f;
	float xMax = 2f;
	float yMax = 3f;

	int[,] arrowLocSS = new int[3, 2] { { 901, 456 }, { 889, 329 }, { 876, 201 } };
	int[] arrowValue = new int[3];

	public int maddenPower = 10;

	float arrowAlpha = 1f;
	float changeSpeed = 0.02f;

	bool launchLight = true;
	/// <summary>
	/// Number of ticks between launch-light toggles: 20 when the skill shot starts and 5 once the
	/// launch button is pressed.
	/// </summary>
	int launchLightTimerStart = 20;

	int[] skillShotSwitch = new int[3];

	bool timeOutActive;
	int timeOutTicks;
	int timeOutSeconds;


	public int franklinState;
	public bool superSkillShotLit;
	/// <summary>
	/// Arrow indexes 0 to 3 in shuffled order, less the first few for each super skill shot the
	/// player has already collected.
	/// </summary>
	List<int> superSkillShots = new List<int>();
	/// <summary>
	/// The superSkillShotTime setting converted from seconds to ticks (times 50).
	/// </summary>
	int superSkillShotTimerTicks;

	public bool frontScoopSkillShotActive;

	public bool leftRampSuperSkillShotSuppress;

	public skillShot_BBQ(pinballController game) : base(game, 100, "bbqMode", "game")
	{
		this.game = game;

	}
	/// <summary>
	/// Does nothing until startSkillShot sets skillShotActive; each end method clears it again.
	/// </summary>
	public override void mode_tick()
	{
		if (!skillShotActive)
		{
			return;
		}

		// Handle Dust And Shake
		if (shakeDir)
		{
			// Moves shakeY by yMax/2 each tick and reverses past yMax or below 1-yMax. For
			// example, with yMax 2 it steps 0,1,2,3, turns, then steps down to -2 and turns again.
			shakeX += xMax / 3;
			shakeY += yMax / 2;
			if (shakeY > yMax)
			{
				shakeDir = false;
			}
		}
		else
		{
			shakeX -= xMax / 3;
			shakeY -= yMax / 2;
			if (shakeY < 1 - yMax)
			{
				shakeDir = true;
			}
		}

		// After a launch-button press, xMax and yMax start at 8 and 10 and shrink 0.5 per tick.
		// After 11 ticks xMax reaches 2.5, and both settle at 2.5 and 3.5.
		if (revUp)
		{
			xMax -= 0.5f;
			yMax -= 0.5f;
			if (xMax <= 2.5f)
			{
				revUp = false;
				xMax = 2.5f;
				yMax = 3.5f;
			}
		}

		// Handle Launch Button Lights

		if (!skillShotLaunched)
		{
			// The post-decrement means a toggle happens only after the timer passes below zero, so
			// a start of 20 gives one toggle every 22 ticks and a start of 5 gives one every 7.
			if (launchLightTimer-- < 0)
			{
				launchLightTimer = launchLightTimerStart;
				launchLight = !launchLight;
				Warden.set_launch_light(launchLight);
			}
		}

		// Handle Timer

		if (timerActive)
		{
			// value is counting up/down
			if (skillShotMoving && !superSkillShotLit)
			{
				// The direction flips only when arrowAlpha hits 0 or 1; the value is just clamped
				// at its limits. Because changeSpeed and skillShotChangeBy both divide by the same
				// tick count, the arrow fade and the value sweep stay in step.
				if (changeDirection)
				{
					arrowAlpha += changeSpeed;
					if (arrowAlpha > 1)
					{
						arrowAlpha = 1;
						changeDirection = false;
					}

					skillShotCurrentValue += skillShotChangeBy;

					if (skillShotCurrentValue > skillShotMaxValue)
					{
						skillShotCurrentValue = skillShotMaxValue;
					}
				}
				else
				{
					arrowAlpha -= changeSpeed;
					if (arrowAlpha < 0)
					{
						arrowAlpha = 0;
						changeDirection = true;
					}

					skillShotCurrentValue -= skillShotChangeBy;

					if (skillShotCurrentValue < skillShotLowValue)
					{
						skillShotCurrentValue = skillShotLowValue;
					}
				}

				// Integer division then multiplication truncates to a multiple of 10, so 123457
				// becomes 123450.
				skillShotCurrentValue /= 10;
				skillShotCurrentValue *= 10;

				game.display.setImageAlpha(skillShotArrow, arrowAlpha);
				game.display.update_chunky_text("value_SS", game.convertScore(skillShotCurrentValue));
				pinAPI.led_color(55, Color32.Lerp(game.arrowBlack, game.arrowColorSuper, arrowAlpha));
			}

			// After launch, the shot is missed if no hit arrives within 100 ticks (2 s), or within
			// superSkillShotTimerTicks while the super skill shot is lit.
			if (skillShotLaunched)
			{
				if (superSkillShotLit)
				{
					if (++launchedTicks > superSkillShotTimerTicks)
					{
						skillShotState = 99;
						endSkillShot(false);
					}
				}
				else
				{
					if (++launchedTicks > 100)
					{
						skillShotState = 99;
						endSkillShot(false);
					}
				}
			}
		}

		// SS channel launch button press
		if (maddenKick)
		{
			// The value from getCurrentBall scales the needle step to 1.75 × (1 + value); it is
			// 3.5 per tick when it returns 1.
			float ballSpeed = game.getCurrentBall();

			if (maddenDir)
			{
				needle += needleSpeedAdjust + (ballSpeed * needleSpeedAdjust);
				if (needle > 115)
				{
					maddenDir = false;
					needle = 115;
				}
			}
			else
			{
				needle -= needleSpeedAdjust + (ballSpeed * needleSpeedAdjust);
				if (needle < 0)
				{
					maddenDir = true;
					needle = 0;
				}
			}

			// Maps the needle linearly to 5 to 13, e.g. needle 0 gives 5 and needle 115 gives 8 +
			// 5 = 13.
			maddenPower = (int)(needle / 14) + 5;
			// Counts maddenReleaseSeconds down once every 50 ticks. When it drops below zero, the
			// ball is launched with override -1 without waiting for the button release.
			if (++maddenReleaseTicks == 50)
			{
				maddenReleaseTicks = 0;
				if (--maddenReleaseSeconds < 0)
				{
					audioHelper.speechRange("shoot_prompt_", 6);
					skillShotLaunch(-1);
				}
				else
				{
					game.display.update_chunky_text("holdTimer", maddenReleaseSeconds.ToString());
				}
			}
		}

		// Draw Stuff
		game.display.update_image("skillshot_needle", 408 + (int)shakeX, (int)(261 + shakeY), -47 + needle);
		// The gauge background and glass use the same shake offsets as the needle so they move
		// together.
		game.display.update_image("skillshot_BG", 640 + (int)shakeX, 360 + (int)(-15 + shakeY), 0);
		game.display.update_image("skillshot_glass", (int)shakeX, (int)(-15 + shakeY));


		// Delay the timeout until player drops the knob
		if (timeOutActive && skillShotState == 1)
		{
			// Counts only in state 1, before the button is pressed. At ballLaunchTimeoutSeconds it
			// fakes a press and release, which moves the state 1→2→3 and launches, but only if
			// shooterIsLoaded; otherwise both handlers return early. Clearing timeOutActive makes
			// the fake happen once.
			if (++timeOutTicks == 50)
			{
				timeOutTicks = 0;

				if (++timeOutSeconds == game.ballLaunchTimeoutSeconds)
				{
					timeOutActive = false;
					sw_launchbutton_active();
					sw_launchbutton_inactive();
				}
			}
		}
	}

	/// <summary>
	/// Below 105, the needle maps linearly from 0–105 onto lowest–midpoint power; at 105 or more it
	/// gets full power. For example, with lowest 10 and highest 30 the midpoint is 20, and needle
	/// 52.5 gives 15. Only -1 has any effect as an override.
	/// </summary>
	public void skillShotLaunch(int powerOverride = 0)
	{
		int launchCalc;

		int launchMid = ((coilControl.launchHighest - coilControl.launchLowest) / 2) + coilControl.launchLowest;

		if (needle < 105)
		{
			launchCalc = ScaleFloatToRange(needle, 0f, 105f, coilControl.launchLowest, launchMid);

			game.display.Text("SS: Fake Scaled Launch Value: " + launchCalc);
		}
		else
		{
			launchCalc = coilControl.launchHighest;
			game.display.Text("SS: Win launch power");
		}
		// limit boundaries
		if (launchCalc > coilControl.launchHighest)
		{
			launchCalc = coilControl.launchHighest;
		}
		if (launchCalc < coilControl.launchLowest)
		{
			launchCalc = coilControl.launchLowest;
		}

		// for coming from the trough or test mode
		if (powerOverride == -1)
		{
			launchCalc = powerOverride;
		}

		// Checked after the override, so a lit super skill shot always fires at the lowest power,
		// even when the override is -1.
		if (superSkillShotLit)
		{
			launchCalc = coilControl.launchLowest;
		}

		coilControl.coils["autofire"].pulse(launchCalc);
		game.trough.postLaunchChecks(0.2);

		audioHelper.playSFX("ball_launched_SS", -1, false, 1, 0.5f);

		audioHelper.clearFades();
		skillShotStopNagging();
		audioHelper.stopSFX(7);
		audioHelper.fadeSFXChannelTo(8, 0, 0.5f);

		// Clearing maddenKick stops the needle swing and the release countdown in mode_tick.
		// Resetting launchedTicks starts the miss timer from zero.
		maddenKick = false;
		launchedTicks = 0;
		skillShotLaunched = true;
	}

	/// <summary>
	/// Maps the full 0–115 needle range straight onto lowest–highest power, with no midpoint split
	/// and no super skill shot check.
	/// </summary>
	public void skillShotLaunchOld(int powerOverride = 0)
	{
		int launchCalc = ScaleFloatToRange(needle, 0f, 115f, coilControl.launchLowest, coilControl.launchHighest);

		// limit boundaries
		if (launchCalc > coilControl.launchHighest)
		{
			launchCalc = coilControl.launchHighest;
		}
		if (launchCalc < coilControl.launchLowest)
		{
			launchCalc = coilControl.launchLowest;
		}
		game.display.Text("Scaled Launch Value: " + launchCalc + " parsecs");

		// for coming from the trough or test mode
		if (powerOverride == -1)
		{
			launchCalc = powerOverride;
		}

		coilControl.coils["autofire"].pulse(launchCalc);
		game.trough.postLaunchChecks(0.2);

		audioHelper.playSFX("ball_launched_SS", -1, false, 1, 0.5f);

		audioHelper.clearFades();
		skillShotStopNagging();
		audioHelper.stopSFX(7);
		audioHelper.fadeSFXChannelTo(8, 0, 0.5f);

		maddenKick = false;
		launchedTicks = 0;
		skillShotLaunched = true;
	}

	/// <summary>
	/// Clamps the input, takes its fraction of the input span, then lerps and rounds to int. For
	/// example, 57.5 in 0–115 onto 10–30 gives fraction 0.5, which yields 20.
	/// </summary>
	static int ScaleFloatToRange(float value, float minInput, float maxInput, int minOutput, int maxOutput)
	{
		// Ensure the value is within the input range
		value = Mathf.Clamp(value, minInput, maxInput);

		// Calculate the scale factor
		float scaleFactor = (value - minInput) / (maxInput - minInput);

		// Scale the value to the output range
		return Mathf.RoundToInt(Mathf.Lerp(minOutput, maxOutput, scaleFactor));
	}


	/// <summary>
	/// Reschedules itself under "shootPrompt" with a delay of 20 to 59 s (the int overload of
	/// Random.Range excludes the maximum). It keeps prompting until skillShotStopNagging cancels
	/// that name.
	/// </summary>
	public void shootBallPrompt(bool playIt = true)
	{
		if (playIt)
		{
			audioHelper.speechRange("shoot_prompt_", 6);
		}

		double promptDelay = UnityEngine.Random.Range(20, 60);
		delaySystem.delay("shootPrompt", Name, promptDelay, () =>
		{
			shootBallPrompt();
		});
	}

	public void skillShotStopNagging()
	{
		delaySystem.cancel_delayed("shootPrompt", Name);
	}

	/// <summary>
	/// Clears the active, launched, lit and timer flags first, so mode_tick stops and the switch
	/// handlers go back to the letter path. Score, splash and sound follow, then staggered delays
	/// restore the display at 0.5 s, relight the letters at 1 s and show the next lit feature at 2
	/// s.
	/// </summary>
	public void endSkillShot(bool success, int value = 0, bool isSuper = false)
	{
		Warden.set_launch_light(false);
		superSkillShotLit = false;
		skillShotActive = false;
		skillShotLaunched = false;
		timerActive = false;

		delaySystem.delay("skillShotDelay", Name, 0.1, () =>
		{
			setFrontScoopSkillShot(false);
		});

		// On a super skill shot the logicMode progress update is deferred 0.5 s; otherwise it runs
		// at once.
		if (isSuper)
		{
			game.display.Text("SUPER SKILL SHOT GET!");
			delaySystem.delay("progressDelay", Name, 0.5, () =>
			{
				game.logicMode.modeProgress = true;
				game.logicMode.checkDoorAndFrenzyMode();
				game.logicMode.updateFrontScoopInserts();
				game.logicMode.update_lamps();
			});
		}
		else
		{
			game.logicMode.modeProgress = true;
			game.logicMode.checkDoorAndFrenzyMode();
			game.logicMode.updateFrontScoopInserts();
			game.logicMode.update_lamps();
		}

		// Arrows 4–6 are the letter arrows and 0–3 the super skill shot arrows; both sets are
		// switched off here.
		game.arrows[4].bbqOff();
		game.arrows[5].bbqOff();
		game.arrows[6].bbqOff();

		game.arrows[0].modeHandlerOff(true);
		game.arrows[1].modeHandlerOff(true);
		game.arrows[2].modeHandlerOff(true);
		game.arrows[3].modeHandlerOff(true);

		if (success)
		{
			game.logicMode.backglassBlink(2);
			if (isSuper)
			{
				game.display.videoSplash("skillshot_get_super");
				audioHelper.playSFX("skillShotSuccessSuper", -1, false, 1, 0.5f);
			}
			else
			{
				game.display.videoSplash("skillshot_get");
				audioHelper.playSFX("skillShotSuccess", -1, false, 1, 0.5f);
			}
			// value is the score awarded: the locked ramp value on a normal hit, or the super base
			// value on a super hit.
			game.display.splashTextFlat("skillshot_value", game.TCMblack, 3, 24, game.convertScore(value), 660, 507, 2, 0.4, textDuration:1999);
			game.addScore(value, 0.25);
			coilControl.coils["knocker"].pulse(coilControl.softKnockerPulse);
			game.knockershakermode.shakeItBaby(250, 15);
			game.logicMode.giFlash(1, 255, 1, 255, true);
			rgbMode.setFlash("speakers", 1, 30, game.TCMwhite);
			delaySystem.delay("SSvoiceDelayA", Name, 1, () =>
			{
				audioHelper.speechRange("skill_shot_", 6);
				game.logicMode.rgbKitMode0();
			});
		}
		else
		{
			game.display.videoSplash("skillshot_missed");
			audioHelper.playSFX("skillShotMissed", -1, false, 1, 0.5f);
			delaySystem.delay("SSvoiceDelayB", Name, 0.5, () =>
			{
				audioHelper.speechRange("skill_miss_", 7);
			});
		}

		game.basegamemode.LCDstate = basegameMode.gameStates.standard;
		delaySystem.delay("stockBG", Name, 0.5, () =>
		{
			game.basegamemode.evt_update_display();
		});

		// resetBBQ(1) relights the letters and raises the drop target one second later, so the
		// target comes up about two seconds after the end.
		delaySystem.delay("regularBBQ", Name, 1, () =>
		{
			relightBBQEnable = true;
			resetBBQ(1);
		});

		delaySystem.delay("showNextUp", Name, 2f, () =>
		{
			game.showTotalsMode.runNextLit();
		});
	}

	/// <summary>
	/// Same flag reset and letter relight as endSkillShot, but with no score, splash, sound or
	/// display restore.
	/// </summary>
	public void endSkillShotSilent()
	{
		Warden.set_launch_light(false);
		superSkillShotLit = false;
		skillShotActive = false;
		skillShotLaunched = false;
		timerActive = false;
		game.logicMode.modeProgress = true;
		game.logicMode.update_lamps();

		game.arrows[4].bbqOff();
		game.arrows[5].bbqOff();
		game.arrows[6].bbqOff();

		delaySystem.delay("regularBBQ", Name, 1, () =>
		{
			relightBBQEnable = true;
			resetBBQ(1);
		});
	}

	/// <summary>
	/// Only the display-restore and next-lit steps of endSkillShot, for callers that finished the
	/// shot another way.
	/// </summary>
	public void endSkillShotResumeVideo()
	{
		game.basegamemode.LCDstate = basegameMode.gameStates.standard;
		delaySystem.delay("stockBG", Name, 0.5, () =>
		{
			game.basegamemode.evt_update_display();
		});

		delaySystem.delay("showNextUp", Name, 2f, () =>
		{
			game.showTotalsMode.runNextLit();
		});
	}

	/// <summary>
	/// Stops the shot, the prompts, all sounds and the music, and sets the LCD to the ending state;
	/// the letters are not relit.
	/// </summary>
	public void endSkillShotManual()
	{
		Warden.set_launch_light(false);
		game.trough.firstlaunch = false;
		skillShotStopNagging();
		superSkillShotLit = false;
		skillShotActive = false;
		skillShotLaunched = false;
		timerActive = false;

		game.arrows[4].bbqOff();
		game.arrows[5].bbqOff();
		game.arrows[6].bbqOff();

		game.basegamemode.LCDstate = basegameMode.gameStates.ending;
		audioHelper.stopAllSFX();
		audioHelper.stopMusic();
	}

	/// <summary>
	/// Only index 5, the middle B sent by checkMiddleB, scores; hits on the standups (4 and 6)
	/// during a launched shot neither score nor advance a letter.
	/// </summary>
	public void skillShotHit(int whichOne)
	{
		if (whichOne == 5 && !superSkillShotLit)
		{
			game.display.Text("SKILL SHOT GOT!");
			skillShotSuccess = true;
			skillShotPostCheck();
		}
	}

	/// <summary>
	/// On success the base value rises by 200000, which becomes skillShotMaxValue at the next
	/// startSkillShot. The award is the value locked when the launch button was pressed.
	/// </summary>
	public void skillShotPostCheck()
	{
		skillShotState = 99;
		if (skillShotSuccess)
		{
			player.skillShotBaseValue += 200000;

			game.lightShows.skillShotGet.play(2);

			endSkillShot(true, skillShotCurrentValue);
		}
		else
		{
			endSkillShot(false);
		}
	}

	/// <summary>
	/// The award uses the super base value before it is raised by 250000, so each later super is
	/// worth 250000 more. The higher skillShotSupergets also removes one more arrow from the next
	/// shuffled list.
	/// </summary>
	public void skillShotSuperGet(int which)
	{
		if (which == 1)
		{
			leftRampSuperSkillShotSuppress = true;
		}

		player.skillShotBaseValue += 250000;
		player.skillShotSupergets++;
		game.lightShows.skillShotGetSuper.play(2);
		endSkillShot(true, player.skillShotSuperBaseValue, true);
		player.skillShotSuperBaseValue += 250000;
	}

	/// <summary>
	/// Setting the letters to 0 makes the switch handlers skip them, since they only advance a
	/// letter in state 1.
	/// </summary>
	public void clearBBQ()
	{
		BBQ[0] = 0;
		BBQ[1] = 0;
		BBQ[2] = 0;
		for (int i = 4; i < 7; i++)
		{
			game.arrows[i].bbqOff();
		}
	}

	/// <summary>
	/// A lag of -1 relights the letters without scheduling targetUp.
	/// </summary>
	public void resetBBQ(double dropTargetLag)
	{
		BBQ[0] = 1;
		BBQ[1] = 1;
		BBQ[2] = 1;
		BBQorder[0] = 0;
		BBQorder[1] = 0;
		BBQorder[2] = 0;
		BBQorderCounter = 0;

		for (int i = 4; i < 7; i++)
		{
			game.arrows[i].bbqOff();
		}

		if (dropTargetLag != -1)
		{
			delaySystem.delay("targetUpDog", Name, dropTargetLag, () =>
			{
				targetUp();
			});
		}
	}

	/// <summary>
	/// During a launched, non-super skill shot the hit goes to skillShotHit; otherwise B1 advances
	/// if lit. standardShotCheck and the event run on every path.
	/// </summary>
	public bool sw_standup_B_active()
	{
		if (skillShotActive && skillShotLaunched && !superSkillShotLit)
		{
			skillShotHit(6);
		}
		else
		{
			game.logicMode.combo_deadend_check();
			if (BBQ[0] == 1)
			{
				BBQorderCounter++;
				BBQ[0] = 2;
				game.arrows[6].bbqOn();

				BBQorder[0] = BBQorderCounter;
				checkBBQ(0);
			}
		}

		game.logicMode.standardShotCheck(6);

		game.callEvent("BBQ_B1_hit");

		return true;
	}

	/// <summary>
	/// A drop-target fall goes through the same routing as the standups, as letter index 1 on arrow
	/// 5.
	/// </summary>
	public bool evt_drop_target_dropped()
	{
		checkMiddleB();
		return true;
	}

	public void checkMiddleB()
	{
		if (skillShotActive && skillShotLaunched && !superSkillShotLit)
		{
			skillShotHit(5);
		}
		else
		{
			game.logicMode.combo_deadend_check();
			if (BBQ[1] == 1)
			{
				BBQorderCounter++;
				BBQ[1] = 2;
				game.arrows[5].bbqOn();

				BBQorder[1] = BBQorderCounter;
				checkBBQ(1);
			}
		}

		game.logicMode.standardShotCheck(5);

		game.callEvent("BBQ_B2_hit");
	}


	public bool sw_standup_Q_active()
	{
		if (skillShotActive && skillShotLaunched && !superSkillShotLit)
		{
			skillShotHit(4);
		}
		else
		{
			game.logicMode.combo_deadend_check();
			if (BBQ[2] == 1)
			{
				BBQorderCounter++;
				BBQ[2] = 2;
				game.arrows[4].bbqOn();

				BBQorder[2] = BBQorderCounter;
				checkBBQ(2);
			}
		}

		game.logicMode.standardShotCheck(4);

		game.callEvent("BBQ_Q_hit");

		return true;
	}

	/// <summary>
	/// The first letter collected after startSkillShot lights the franklin arrow if that story is
	/// unfinished. franklinState stops it from repeating until the next startSkillShot.
	/// </summary>
	public void checkBBQ(int which)
	{
		if (!player.franklinStoryComplete && franklinState == 0)
		{
			franklinState = 1;
			game.lightShows.franklinBBQlite.play(2);
			game.arrows[22].franklinOn();
		}

		int[,] splashArrowPos = new int[3, 2] { { 27, 80 }, { 44, 292 }, { 60, 504 } };
		int[,] splashLetterPos = new int[3, 2] { { 260, 23 }, { 277, 243 }, { 297, 456 } };

		int BBQdone = 0;

		for (int x = 0; x < 3; x++)
		{
			if (BBQ[x] == 2)
			{
				BBQdone++;
			}
		}

		// Setting all three to 10 blocks re-collection until resetBBQ runs.
		if (BBQdone == 3)
		{
			BBQ[0] = 10;
			BBQ[1] = 10;
			BBQ[2] = 10;

			// In order means B1 first, B2 second and Q third; hitting Q first gives [2,3,1] and
			// the smaller increase of 10.
			if (BBQorder[0] == 1 && BBQorder[1] == 2 && BBQorder[2] == 3)
			{
				BBQcomplete_InOrder(20);
			}
			else
			{
				BBQcomplete(10);
			}

			BBQorder[0] = 0;
			BBQorder[1] = 0;
			BBQorder[2] = 0;
			BBQorderCounter = 0;

			for (int i = 4; i < 7; i++)
			{
				game.arrows[i].bbqOff();
				game.arrows[i].modeTemp(255, 255, 255, "blinking", 1, 50);
			}

			// Relights only while relightBBQEnable is set; otherwise the letters stay at 10 until
			// something else calls resetBBQ.
			if (relightBBQEnable)
			{
				delaySystem.delay("relightBBQEnable_delay", Name, 1.5, () =>
				{
					resetBBQ(0.1);
				});
			}

			delaySystem.delay("repaintBBQlights", Name, 1.5, () =>
			{
				game.callEvent("BBQ_paintover");
			});
		}
		else
		{
			game.addScore(25000);
			audioHelper.playSFX("BBQ_letter", -1, false, 1, 0.5f);

			// The overlays are drawn only when the splash actually plays. The letter just hit is
			// drawn with palette 4 and the other collected letters with palette 0.
			if (!game.logicMode.standupMaskSwitch && game.display.videoSplash("advance_BBQ", 70, 0))
			{
				StringBuilder s = new StringBuilder("CURRENT MULTIPLIER: ");
				s.Append(game.getBonusMuxAsString());

				game.display.splashTextChunky("current%", game.TCMoffwhite, game.TCMblack, 0, 6, s.ToString(), 862, 465, 0, 0.4, textDuration: 1999);

				for (int i = 0; i < 3; i++)
				{
					if (BBQ[i] == 2)
					{
						game.display.splashImage("BBQ_arrow", splashArrowPos[i, 0], splashArrowPos[i, 1], -5);

						int letterPalette = 0;
						if (which == i)
						{
							letterPalette = 4;
						}
						if (i == 2)
						{
							game.display.splashImage("BBQ_Q", splashLetterPos[i, 0], splashLetterPos[i, 1], -5, palNumber:letterPalette);
						}
						else
						{
							game.display.splashImage("BBQ_B", splashLetterPos[i, 0], splashLetterPos[i, 1], -5, palNumber: letterPalette);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Adds theIncrease to the bonus multiplier. BBQcompleteVideo records whether the collected
	/// splash played.
	/// </summary>
	public bool BBQcomplete(int theIncrease)
	{
		audioHelper.playSFX("BBQ_collected", -1, false, 1, 0.5f);

		BBQcompleteInOrder = false;
		game.lightShows.BBQget.play(2);

		StringBuilder str = new StringBuilder("+" + theIncrease.ToString() + "% PER COMPLETION");
		game.bonusMultiplier += theIncrease;

		BBQcompleteVideo = false;

		if (!game.logicMode.standupMaskSwitch && game.display.videoSplash("collected_BBQ", 80))
		{

			game.display.splashTextChunky("mod_prompt0", game.TCMoffwhite, game.TCMblack, 0, 10, "NEW", 862, 100);
			game.display.splashTextChunky("mod_prompt1", game.TCMoffwhite, game.TCMblack, 0, 10, "BONUS MODIFIER", 862, 200);
			game.display.splashTextChunky("mod_prompt2", game.TCMoffwhite, game.TCMblack, 0, 20, game.getBonusMuxAsString(), 862, 385);

			game.display.addAnimatedText(new textAnimate(game, "mod_prompt2", "chunky", 862, 380, 4, 4, "shake", "single"), "splash");

			game.display.splashTextChunky("mod_prompt3", game.TCMoffwhite, game.TCMblack, 0, 7, str.ToString(), 862, 570);

			BBQcompleteVideo = true;
		}

		game.callEvent("BBQ_complete");

		return true;
	}

	/// <summary>
	/// Each in-order completion adds to the bonus multiplier and the in-order count. The third one
	/// lights the playfield modifier on arrow 22, and after that each completion adds
	/// playfield-modifier time or points.
	/// </summary>
	public bool BBQcomplete_InOrder(int theIncrease)
	{
		audioHelper.playSFX("BBQ_collected", -1, false, 1, 0.5f);

		game.lightShows.BBQgetINORDER.play(2);

		BBQcompleteInOrder = true;

		BBQinOrderCount++;
		game.bonusMultiplier += theIncrease;

		if (!game.logicMode.standupMaskSwitch && game.display.videoSplash("collected_BBQ_order", 80))
		{
			game.display.splashTextChunky("mod_prompt0", game.TCMoffwhite, game.TCMblack, 0, 10, "NEW", 862, 100);
			game.display.splashTextChunky("mod_prompt1", game.TCMoffwhite, game.TCMblack, 0, 10, "BONUS MODIFIER", 862, 200);
			game.display.splashTextChunky("mod_prompt2", game.TCMoffwhite, game.TCMblack, 0, 20, game.getBonusMuxAsString(), 862, 385);

			game.display.addAnimatedText(new textAnimate(game, "mod_prompt2", "chunky", 862, 380, 4, 4, "shake", "single"), "splash");

			// BBQinOrderCount is already incremented but playfieldModifierShotLit is not yet set,
			// so the third completion shows "IS LIT" and the first shows "2 MORE TO LITE".
			if (game.logicMode.playfieldModifierShotLit)
			{
				game.display.splashTextChunky("mod_prompt3", game.TCMoffwhite, game.TCMblack, 0, 7, "PLAYFIELD MODIFIER", 862, 555);
				game.display.splashTextChunky("mod_prompt4", game.TCMoffwhite, game.TCMblack, 0, 7, "NOW " + game.playfieldMultiplierTimerStart + " SECONDS", 862, 625);
			}
			else if (BBQinOrderCount == 3)
			{
				game.display.splashTextChunky("mod_prompt3", game.TCMoffwhite, game.TCMblack, 0, 8, "PLAYFIELD MODIFIER", 862, 550);
				game.display.splashTextChunky("mod_prompt4", game.TCMoffwhite, game.TCMblack, 0, 8, "IS LIT", 862, 635, colorOffset: 5);
			}
			else if (BBQinOrderCount < 3)
			{
				int moreToLite = 3 - BBQinOrderCount;
				game.display.splashTextChunky("mod_prompt3", game.TCMoffwhite, game.TCMblack, 0, 7, moreToLite + " MORE TO LITE", 862, 555);
				game.display.splashTextChunky("mod_prompt4", game.TCMoffwhite, game.TCMblack, 0, 7, "PLAYFIELD MODIFIER", 862, 625);
			}

			BBQcompleteVideo = true;
		}
		
		// While the modifier is lit, 5 s is added whenever the start is below 60 (e.g. 55 becomes
		// 60); at 60 or more the player gets 1,000,000 points instead.
		if (game.logicMode.playfieldModifierShotLit)
		{
			//adds time, but caps at 1 minute
			if (game.playfieldMultiplierTimerStart < 60)
			{
				game.playfieldMultiplierTimerStart += 5;
			}
			else
			{
				game.addScore(1000000);
			}
		}
		else if (BBQinOrderCount == 3)
		{
			game.arrows[22].rainbowOn();
			game.logicMode.playfieldModifierShotLit = true;
		}

	

		game.callEvent("BBQ_complete");

		return true;
	}

	/// <summary>
	/// Raises the multiplier with the splash always shown, then relights the letters and raises the
	/// target 0.1 s later.
	/// </summary>
	public bool muxManualIncrease(int theIncrease)
	{
		audioHelper.playSFX("BBQ_collected", -1, false, 1, 0.5f);
		game.bonusMultiplier += theIncrease;

		game.display.videoSplash("collected_BBQ", 100);

		game.display.splashTextChunky("mod_prompt0", game.TCMoffwhite, game.TCMblack, 0, 10, "NEW", 862, 100, 4);
		game.display.splashTextChunky("mod_prompt1", game.TCMoffwhite, game.TCMblack, 0, 10, "SCORE MODIFIER", 862, 200);
		game.display.splashTextChunky("mod_prompt2", game.TCMoffwhite, game.TCMblack, 0, 20, game.getBonusMuxAsString(), 862, 380);

		game.display.addAnimatedText(new textAnimate(game, "mod_prompt2", "chunky", 862, 380, 4, 4, "shake", "single"), "splash");
		resetBBQ(0.1);

		return true;
	}


	/// <summary>
	/// Switch closures are ignored unless the state is "up", so a coil knockdown ("manualDropping")
	/// or an already-down target does not count as a hit.
	/// </summary>
	public bool sw_drop_target_active()
	{
		if (dropTargetState != "up")
		{
			return true;
		}
		dropTargetState = "down";

		game.callEvent("drop_target_dropped");
		return true;
	}

	/// <summary>
	/// Pulses only when the switch reads 1 (target down), first cancelling pending checks and
	/// retries in both directions. It returns false when the target is already up and true when
	/// suppressed.
	/// </summary>
	public bool targetUp()
	{
		if (targetUpSuppress)
		{
			return true;
		}

		if (game.getSwitchState("drop_target") == 1)
		{
			delaySystem.cancel_delayed("targetDownCheck", Name);
			delaySystem.cancel_delayed("targetUpCheck", Name);
			delaySystem.cancel_delayed("targetDownReTry", Name);
			delaySystem.cancel_delayed("targetUpReTry", Name);
			targetPulseUp();
			return true;
		}
		return false;
	}

	public void targetPulseUp()
	{
		dropTargetState = "rising";
		coilControl.coils["drop_reset_up"].pulse(-1);

		delaySystem.delay("targetUpCheck", Name, 0.75, () =>
		{
			targetUpCheck();
		});
	}

	/// <summary>
	/// If the switch still reads down, it retries after 1 s. The fifth failure logs, sets the state
	/// to "down" and resets the count; liftTries is otherwise cleared only in startSkillShot.
	/// </summary>
	public void targetUpCheck()
	{
		if (game.getSwitchState("drop_target") == 1)
		{
			if (++liftTries == 5)
			{
				game.errorLogger("Drop target RESET UP FAIL, check coil power and switch");
				dropTargetState = "down";
				liftTries = 0;
			}
			else
			{
				game.display.Text("Drop target still down, trying lift again #" + liftTries);
				delaySystem.delay("targetUpReTry", Name, 1, () =>
				{
					targetPulseUp();
				});
			}
		}
		else
		{
			dropTargetState = "up";
		}
	}

	/// <summary>
	/// Cancels all pending lift and drop checks first, so a lift retry cannot undo this knockdown.
	/// </summary>
	public bool targetDown()
	{
		delaySystem.cancel_delayed("targetDownCheck", Name);
		delaySystem.cancel_delayed("targetUpCheck", Name);
		delaySystem.cancel_delayed("targetDownReTry", Name);
		delaySystem.cancel_delayed("targetUpReTry", Name);

		if (game.getSwitchState("drop_target") == 1)
		{
			game.display.Text("Drop target already down, taking no action");
			dropTargetState = "down";
			return true;
		}

		targetPulseDown();
		return true;
	}

	public void targetPulseDown()
	{
		dropTargetState = "manualDropping";
		coilControl.coils["drop_knock_down"].pulse(-1);

		delaySystem.delay("targetDownCheck", Name, 0.75, () =>
		{
			targetDownCheck();
		});
	}

	/// <summary>
	/// Mirrors targetUpCheck: switch reading 0 means still up, retry after 1 s, give up as "up" on
	/// the fifth failure.
	/// </summary>
	public void targetDownCheck()
	{
		if (game.getSwitchState("drop_target") == 0)
		{
			if (++dropTries == 5)
			{
				game.errorLogger("Drop target KNOCK DOWN FAIL, check coil power and switch");
				dropTargetState = "up";
				dropTries = 0;
			}
			else
			{
				game.display.Text("Drop target not down, trying drop again #" + dropTries);
				delaySystem.delay("targetDownReTry", Name, 1, () =>
				{
					targetPulseDown();
				});
			}
		}
		else
		{
			dropTargetState = "down";
		}
	}

	/// <summary>
	/// Re-lights the arrow of each collected letter (state 2) through BBQtoArrow.
	/// </summary>
	public void redrawCollectedBBQletters()
	{
		for (int i = 0; i < 3; i++)
		{
			if (BBQ[i] == 2)
			{
				game.arrows[BBQtoArrow[i]].bbqOn();
			}
		}
	}

	/// <summary>
	/// Acts only with a ball in the shooter and in state 1. It freezes the value ramp, speeds up
	/// the launch lights, starts the rev shake and swings the needle from 60 while the hold
	/// countdown runs.
	/// </summary>
	public bool sw_launchbutton_active()
	{
		if (!shooterIsLoaded)
		{
			return true;
		}

		if (skillShotState != 1)
		{
			return true;
		}
		else
		{
			skillShotState = 2;
		}

		if (skillShotMoving)
		{
			skillShotMoving = false;
		}

		// Launch lights speed up
		launchLightTimerStart = 5;
		launchLightTimer = launchLightTimerStart;

		game.display.murderOverlays();
		game.display.remove_chunky_text_by_name("launch_do1");
		game.display.remove_chunky_text_by_name("launch_do2");

		pinAPI.blinkLight(55, game.arrowColorSuper);

		revUp = true;
		xMax = 8;
		yMax = 10;

		maddenKick = true;
		maddenDir = true;
		needle = 60;
		maddenPower = 10;
		maddenReleaseSeconds = game.ball_launch_SS_holdTime;
		maddenReleaseTicks = 0;

		game.display.baseTextChunky("holdTimerZ", game.TCMoffwhite, game.TCMblack, -10, 0, 12, "RELEASE", 1027, 215);
		game.display.baseTextChunky("holdTimer", game.TCMoffwhite, game.TCMblack, -10, 0, 12, maddenReleaseSeconds.ToString(), 1027, 337);

		game.display.addAnimatedText(new textAnimate(game, "holdTimer", "chunky", 1027, 337, 4, 4, "shake", "single"), "base");

		audioHelper.playSFX("chainsaw_button_rev", -1, false, 1, 0.5f);
		audioHelper.clearFades();
		audioHelper.stopSFX(7);
		audioHelper.playSFX("chainsaw_idle_louder", 8, true, 0, 0.5f);
		audioHelper.fadeSFXChannelTo(8, 0.75f, 0.25f);

		return true;
	}

	public bool sw_launchbutton_inactive()
	{
		if (!skillShotActive)
		{
			return true;
		}

		if (skillShotLaunched)
		{
			return true;
		}

		// The button was held when the skill shot started, so this release only arms the press.
		if (skillShotState == 0)
		{
			skillShotState = 1;
			return true;
		}

		if (skillShotState != 2)
		{
			return true;
		}
		else
		{
			skillShotState = 3;
		}

		skillShotLaunch();
		Warden.set_launch_light(true);
		return true;
	}

	/// <summary>
	/// Only before launch and before the launch button is pressed. Holding the flipper lights the
	/// super skill shot: the remaining arrows blink, each calls skillShotSuperGet on a hit, and
	/// mode_tick stops the value ramp.
	/// </summary>
	public bool sw_leftFlipper_active()
	{
		if (!skillShotActive)
		{
			return true;
		}

		if (skillShotLaunched || maddenKick)
		{
			return true;
		}

		superSkillShotLit = true;
		foreach (int arrow in superSkillShots)
		{
			game.arrows[arrow].modeHandler(game.arrowColorJackpot, "blinking", 1, (which, p1, p2) =>
			{
				skillShotSuperGet(which);
			}, true, arrow);
		}
		game.display.update_chunky_text("launch_do1", "RED SHOTS");
		game.display.update_chunky_color("launch_do1", game.TCMred);
		game.display.update_chunky_text("launch_do2", "SCORE SUPER");
		game.display.update_chunky_text("value_SS", game.convertScore(player.skillShotSuperBaseValue));

		setFrontScoopSkillShot(false);

		return true;
	}

	public bool sw_leftFlipper_inactive()
	{
		if (!skillShotActive)
		{
			return true;
		}

		if (skillShotLaunched || maddenKick)
		{
			return true;
		}

		superSkillShotLit = false;

		// Turns off all four arrows 0–3, covering whichever ones were left in the shuffled list.
		game.arrows[0].modeHandlerOff(true);
		game.arrows[1].modeHandlerOff(true);
		game.arrows[2].modeHandlerOff(true);
		game.arrows[3].modeHandlerOff(true);

		game.display.update_chunky_text("launch_do1", "HOLD LAUNCH");
		game.display.update_chunky_color("launch_do1", game.TCMoffwhite);
		game.display.update_chunky_text("launch_do2", "LOCKS VALUE");
		game.display.update_chunky_text("value_SS", game.convertScore(skillShotCurrentValue));

		setFrontScoopSkillShot(true);

		return true;
	}


	public bool sw_rightFlipper_active()
	{
		if (!skillShotActive)
		{
			return true;
		}

		if (skillShotLaunched)
		{
			setFrontScoopSkillShot(false);			
		}
		return true;
	}

	public void setFrontScoopSkillShot(bool state)
	{
		frontScoopSkillShotActive = state;

		if (frontScoopSkillShotActive)
		{
			pinAPI.blinkLight("mystery_scoop", game.arrowColorSuper);
		}
		else
		{
			pinAPI.led_disable("mystery_scoop");
		}
	}

	/// <summary>
	/// A lit super skill shot makes the scoop a miss worth 5000; otherwise an active scoop skill
	/// shot pays double the super base value, e.g. 500000 becomes 1,000,000. Every path while
	/// active returns false.
	/// </summary>
	public bool front_scoop_action_skillshot()
	{
		if (!skillShotActive)
		{
			return true;
		}

		if (superSkillShotLit)
		{
			game.addScore(5000);
			endSkillShot(false);
			game.logicMode.eject_front_scoop_warning();
			return false;
		}
		else if (frontScoopSkillShotActive)
		{
			player.skillShotBaseValue += 250000;
			player.skillShotSupergets++;
			game.lightShows.skillShotGetSuper.play(2);
			endSkillShot(true, player.skillShotSuperBaseValue * 2, true);
			game.logicMode.eject_front_scoop_warning();
			player.skillShotSuperBaseValue += 250000;
			return false;
		}

		game.logicMode.eject_front_scoop_warning();
		return false;
	}

	/// <summary>
	/// player must be assigned before its base values and supergets are read. skillShotActive is
	/// set last, so mode_tick and the switch handlers see complete state.
	/// </summary>
	public void startSkillShot()
	{
		BBQinOrderCount = 0;
		superSkillShotLit = false;
		superSkillShotTimerTicks = (int)game.gameplay_settings.superSkillShotTime.value;
		superSkillShotTimerTicks *= 50;

		player = game.players[game.getCurrentPlayer() - 1];
		franklinState = 0;

		if (game.ballLaunchTimeoutSeconds > 0)
		{
			timeOutActive = true;
			timeOutTicks = 0;
			timeOutSeconds = 0;
		}
		else
		{
			timeOutActive = false;
		}

		dropTries = 0;
		liftTries = 0;

		if (game.getSwitchState("shooter") == 1)
		{
			shooterIsLoaded = true;
		}
		else
		{
			shooterIsLoaded = false;
		}

		game.display.Text("Setting up SKILL SHOT");
		needle = 60;
		targetUp();

		skillShotSwitch[0] = 0;
		skillShotSwitch[1] = 0;
		skillShotSwitch[2] = 0;

		launchLightTimerStart = 20;
		launchLightTimer = launchLightTimerStart;
		launchLight = true;
		Warden.set_launch_light(true);

		skillShotMoving = true;
		skillShotLaunched = false;
		skillShotSuccess = false;

		shakeDir = true;
		shakeX = 0;
		shakeY = 0;

		revUp = false;
		xMax = 1.5f;
		yMax = 2f;

		int ballCalc = game.getCurrentBall();
		if (ballCalc > 3)
		{
			ballCalc = 3;
		}
		// Ball 1 gives 50 and ball 3 or later gives 30.
		secondsRollover = 60 - (ballCalc * 10);

		superSkillShots.Clear();
		superSkillShots.Add(0);
		superSkillShots.Add(1);
		superSkillShots.Add(2);
		superSkillShots.Add(3);
		superSkillShots.Shuffle();

		// At most three of the four shuffled arrows are removed, so one or more remain; with 2
		// supergets two arrows stay lit.
		int quantityRemoved = player.skillShotSupergets;
		if (quantityRemoved > 3)
		{
			quantityRemoved = 3;
		}
		for (int i = 0; i < quantityRemoved; i++)
		{
			superSkillShots.RemoveAt(0);
		}

		timerActive = true;

		audioHelper.playSFX("chainsaw_idle", 7, true, 0, 0.5f);
		audioHelper.fadeSFXChannelTo(7, 0.5f, 0.25f);

		shootBallPrompt(false);

		// The ramp runs from 10% of the base value up to the full value in 50 - ball*7 ticks. For
		// example, base 1,000,000 on ball 1 gives a low of 100,000 and steps of 900000/43 = 20930.
		skillShotMaxValue = game.players[game.getCurrentPlayer() - 1].skillShotBaseValue;
		skillShotLowValue = (int)(skillShotMaxValue * 0.1f);
		skillShotChangeBy = (skillShotMaxValue - skillShotLowValue) / (50 - (game.ball * 7));
		arrowAlpha = 1f;
		changeSpeed = (1f / (50 - (game.ball * 7)));
		changeDirection = false;

		pinAPI.led_disable("mystery_scoop");
		setFrontScoopSkillShot(true);

		// A launch button already held at start gives state 0, so its first release only arms the
		// shot.
		if (game.getSwitchState("launchbutton") == 1)
		{
			skillShotState = 0;
		}
		else
		{
			skillShotState = 1;
		}

		skillShotActive = true;		
	}

	/// <summary>
	/// Marks the shooter loaded only before a launch press has been accepted.
	/// </summary>
	public void shooterLoaded()
	{
		if (skillShotState < 2)
		{
			shooterIsLoaded = true;
		}
	}

	public bool evt_ball_ending()
	{
		return true;
	}

	/// <summary>
	/// Builds the skill shot screen. skillShotArrow is kept so mode_tick can fade it, and the image
	/// and text names match the ones mode_tick and the flipper handlers update.
	/// </summary>
	public void update_display()
	{
		game.display.videoBase("red_map_BG");

		game.display.baseImage("skillshot_BG", "skillshot_BG", 640, 360, -1);
		game.display.baseImage("skillshot_needle", "skillshot_needle", 408, 261, -2, needle);
		game.display.baseImage("skillshot_glass", "skillshot_glass", 0, -15, -3);

		game.display.baseTextChunky("letta_B", game.TCMoffwhite, game.TCMblack, -7, 3, 6, "B", 854, 468);
		skillShotArrow = game.display.baseImage("skillshot_arrow_color", "skillShotArrow", 818, 469, -6);
		game.display.baseImage("skillShotArrowBlack", "skillShotArrowBlack_", 818, 469, -5);
		game.display.baseTextChunky("value_SS", game.TCMoffwhite, game.TCMblack, -5, 3, 8, game.convertScore(skillShotCurrentValue), 917, 462, 0, "TCM_1", "left");

		game.display.baseTextChunky("skillshot", game.TCMoffwhite, game.TCMblack, -10, 0, 10, "SKILL SHOT", 1010, 72);
		game.display.addAnimatedText(new textAnimate(game, "skillshot", "chunky", 1000, 72, 5, 5, "shake", "single"), "base");

		game.display.baseTextChunky("launch_do1", game.TCMoffwhite, game.TCMblack, -10, 0, 8, "HOLD LAUNCH", 1027, 247);
		game.display.baseTextChunky("launch_do2", game.TCMoffwhite, game.TCMblack, -10, 0, 8, "LOCKS VALUE", 1027, 332);

		game.display.baseTextChunky("launch_do-Y", game.TCMoffwhite, game.TCMblack, -10, 0, 6, "HOLD LEFT FOR", 250, 70);
		game.display.baseTextChunky("launch_do-Z", game.TCMoffwhite, game.TCMblack, -10, 0, 6, "SUPER SKILLSHOT", 250, 130);

		game.basegamemode.draw_base_scores();
	}
}
