/*
 * Runs the grave-robbing pinball mode. The player first picks a grave by hitting a lit shot before
 * a countdown runs out, then hits that same shot digTarget times while a cop light walks toward
 * it. mode_tick drives the countdown and calls copLogic, which moves the cop one slot at a time.
 * The switch handlers all feed shotLogicCheck, which selects, digs or stuns the cop depending on
 * graveModePhase. Finishing gravesNeeded graves, being caught, the timer running out, tilt or ball
 * end all go through checkWinCondition or evt_ball_ending into endGraveMode, which restores the
 * game state and queues the mode for termination.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Linq;

public class graveMode : Mode
{
    pinballController game;
    public bool modestarted = false;

    /// <summary>
    /// 0 means no grave is active (intro, or the gap after a dig), 1 means choosing with the
    /// countdown running, and 2 means digging while the cop closes in. copLogic, shotLogicCheck and
    /// update_display all branch on it.
    /// </summary>
    public int graveModePhase = 0;

    /// <summary>
    /// Slot index 0..11 of the grave being dug. startPickAGrave sets it to 99 while a new grave is
    /// being chosen.
    /// </summary>
    public int currentGrave = 0;

    /// <summary>
    /// Shots landed on the current grave. startPickAGrave resets it to 0 for each new grave.
    /// </summary>
    public int digProgress = 0;
    public int digTarget = 0;
    int digsStarted = 0;
    /// <summary>
    /// Graves fully exhumed this mode. It counts toward the win test in modeWasWon, the exhumed
    /// bonus and the cop speed in graveSelected.
    /// </summary>
    public int digsCompletedCount = 0;

    /// <summary>
    /// Counts ticks up to 50 so that shotCounter drops once per second. resetTimer restarts it
    /// whenever a grave is selected or dug.
    /// </summary>
    public int shotTickTimer = 0;
    public int shotCounter = 0;

    /// <summary>
    /// Per-slot flags for the seven slots that hold graves. The constructor copies them into dugUp.
    /// </summary>
    private bool[] validGravesIndex = { true, true, false, false, false, false, true, true, true, false, true, true };

    /// <summary>
    /// True marks a grave that can still be chosen in phase 1. shotLogicCheck clears it on
    /// selection, so each grave can be picked at most once per mode.
    /// </summary>
    private bool[] dugUp = new bool[12];

    /// <summary>
    /// Base dig value for each slot. Zero marks a slot that is not a grave, and startPickAGrave and
    /// copLogic test for a value above 0 to decide whether an arrow should pulse.
    /// </summary>
    private int[] dangerPlier = { 150000, 100000, 0, 0, 0, 0, 300000, 75000, 300000, 0, 125000, 150000 };

    /// <summary>
    /// Maps a slot index (0..11, the order of the evt_ handlers) to the index into game.arrows that
    /// lights that shot.
    /// </summary>
    private byte[] graveLoc = { 0, 1, 4, 5, 6, 8, 9, 10, 11, 12, 2, 3 };

    public bool copSpawned = false;
    /// <summary>
    /// Slot the cop occupies. It stays 99 until the first selection spawns the cop, so no shot can
    /// match it in shotLogicCheck before then.
    /// </summary>
    public int copLocation = 99;
    public int copDir = 0;
    /// <summary>
    /// Ticks left before the cop's next step. copTimerMax is the reload value, and a dig or a stun
    /// refills the counter to push the next step back.
    /// </summary>
    public int copMoveTimer = 0;
    public int copTimerMax = 0;

    /// <summary>
    /// Ticks until the cop arrow's red/blue swap. Setting it to 1 forces a repaint on the very next
    /// tick.
    /// </summary>
    public int copColorTimer = 0;
    public int copColor = 0;

    /// <summary>
    /// Score multiplier for the hitchhiker character. It stays 1 for every other character and
    /// scales each getDigValue result.
    /// </summary>
    float hitchMux = 1f;

    int shotTotal = 0;

    bool busted = false;

    string player_name;

    mode_score modeScoreObject;
    string modeTopName;
    long modeTopScore;
    int modeTotalScore;

    string winStatusString;

    bool modeScoreBeatFlag;
    StringBuilder whatText = new StringBuilder();

    /// <summary>
    /// secondsTick counts ticks toward one second and secondsCounter holds the seconds left in the
    /// phase 1 countdown. Whatever is left at the end becomes the time bonus in sendModeTotals.
    /// </summary>
    int secondsTick;
    int secondsStart;
    int secondsCounter;

    bool timerActive;

    /// <summary>
    /// Index into corpseVideo for the next completed-dig splash.
    /// </summary>
    int whichCorpse = 0;

    int whichGraveVideo = 0;

    List<string> corpseVideo = new List<string>();

    private int copTextIndex = 0;
    private int copTextTimer = 0;
    /// <summary>
    /// The two colours that the "COP LIGHTS" text alternates between during phase 1.
    /// </summary>
    private Color32[] copTextColor = { new Color32(255, 000, 000, 255), new Color32(000, 000, 255, 255) };

    /// <summary>
    /// gravesNeeded is graveWins + 2. Reaching it in digComplete ends the mode with the graveyard
    /// bonus.
    /// </summary>
    private int gravesCompleted = 0;
    private int gravesNeeded = 0;

    /// <summary>
    /// Status line shown in the totals when the mode is lost. It reads the selection hint while
    /// choosing and "AVOID POLICE" once a grave has been picked.
    /// </summary>
    private string failReason = "YELLOW SHOTS SELECT GRAVE";

    public graveMode(pinballController game) : base(game, 100, "graveMode", "game")
    {
        this.game = game;
        game.modesStartedThisGame++;

        player_name = "PLAYER " + game.getCurrentPlayer().ToString();
        modeScoreObject = highscoreHandler.getModeScoreObject("GRAVE ROBBING");
        (modeTopName, modeTopScore) = highscoreHandler.getRecordsFromMode(modeScoreObject);
        winStatusString = "TOTAL WINS: " + game.logicMode.graveWins.ToString();

        modestarted = true;
        game.logicMode.killAllCombos();

        game.showTotalsMode.resetNextLit();

        game.combomode.endSlice(false);
        graveModePhase = 0;

        copSpawned = false;
        copColor = 0;
        audioHelper.fadeStop();

        game.logicMode.combo_settings(false, false);

        modeTotalScore = 0;

        game.logicMode.progressDisable();
        game.logicMode.pauseSelection();

        game.basegamemode.LCDstate = basegameMode.gameStates.modeActive;
        game.logicMode.update_lamps();
        update_lamps();

        game.display.videoSplash("graveModeStart", 100, 0.25);

        audioHelper.playSFX("graveStart");

        // Only the hitchhiker character gets a bonus. It grows with each earlier grave win and
        // applies through hitchMux to every dig value.
        if (game.logicMode.getCharacter() == "hitchhiker")
        {
            // Example: with one earlier win, hitchBonus = 0.3 * 2 = 0.6, so hitchMux = 1.6 and the
            // splash reads "+60%".
            float hitchBonus = (0.3f * (game.logicMode.graveWins + 1));
            hitchMux = 1f + hitchBonus;
            int bonusPercent = (int)(hitchBonus * 100f);

            game.display.splashTextChunky("graveBonusA", game.TCMyellow, game.TCMblack, 0f, 8, "HITCHHIKER", 640, 540, 0, 3, 1999);
            StringBuilder percentText = new StringBuilder(bonusPercent.ToString());
            percentText.Append("%");
            game.display.splashTextChunky("graveBonusB", game.TCMyellow, game.TCMblack, 0f, 8, "CHARACTER BONUS: +" + percentText.ToString(), 640, 630, 4, 3, 1999);
            game.basegamemode.changeScoreModifier("HITCHHIKER BONUS " + percentText.ToString());
        }

        // startPickAGrave runs with firstTime true and so skips drawing the screen. The
        // "first_video" delay one second later draws it once phase 1 is already set.
        delaySystem.delay("riseFromYourGwave", Name, 2.8, delegate ()
        {
            startPickAGrave(true);
        });
        delaySystem.delay("first_video", Name, 3.8, delegate ()
        {
            game.combomode.showTopModeScoreSlice(modeScoreObject.modeName, modeTopName, modeTopScore);
            update_display();
        });

        game.doorMode.rearScoopTimer(4.7, true, true, true, true);

        busted = false;

        // Each earlier win adds one shot per grave and modSpeedBooster removes shots. Example:
        // graveWins 1 and no booster gives 3 shots per grave.
        digTarget = (game.logicMode.graveWins + 2) - game.logicMode.modSpeedBooster;

        audioHelper.playMusicChannel("grave_env_m", 1f, 1f, true);
        audioHelper.speechRange("grave_start_", 3, false, false, false);

        corpseVideo.Add("grave_complete_0");
        corpseVideo.Add("grave_complete_1");
        corpseVideo.Add("grave_complete_2");
        corpseVideo.Add("grave_complete_3");
        corpseVideo.Add("grave_complete_4");
        corpseVideo.Add("grave_complete_5");

        whichCorpse = 0;

        corpseVideo.Shuffle();

        // Example: with no earlier wins the graveyard is complete after 2 graves, while modeWasWon
        // already counts 1 exhumed grave as a win.
        gravesNeeded = game.logicMode.graveWins + 2;
        gravesCompleted = 0;

        // Only the seven slots flagged in validGravesIndex become selectable. The rest stay false
        // from the array's default.
        for (int i = 0; i < 12; i++)
        {
            if (validGravesIndex[i])
            {
                dugUp[i] = true;
            }
        }

        game.logicMode.backglassFadeOut(6, 0, 10f);

        // Unity's integer Random.Range excludes the upper bound, so this picks 0 or 1.
        // graveSelected flips it before each grave, so consecutive graves alternate between the
        // two dig videos.
        whichGraveVideo = UnityEngine.Random.Range(0, 2);

        game.logicMode.apronDim(2);

    }

    public void updateGraveInfoPhase1()
    {
        game.statusmode.clearInfoScreens();
        game.statusmode.addInfoScreen(modeScoreObject.modeName, winStatusString);
        game.statusmode.addInfoDetail(1, "YELLOW SHOTS SELECT GRAVE", 2, 0);
        game.statusmode.addInfoDetail(3, "MODE SCORE:", game.convertScore(modeTotalScore));
        game.statusmode.addInfoDetail(4, "TOP: " + game.parseCurrentPlayer(player_name, modeTopName), game.convertScore(modeTopScore), 0, 0);
    }

    /// <summary>
    /// Called once per game tick. The existing comments assume 50 ticks per second, so each 50-tick
    /// count below is one second.
    /// </summary>
    public override void mode_tick()
    {
        if (!modestarted)
        {
            return;
        }

        if (timerActive)
        {
            if (game.countSeconds)
            {

                if (game.flipperAllowCounter)
                {
                    // The countdown only advances while both game flags allow counting.
                    // startPickAGrave starts secondsTick at -50, so the first second lasts 100
                    // counted ticks.
                    secondsTick++;
                    if (secondsTick == 50)
                    {
                        secondsTick = 0;
                        secondsCounter--;

                        // The counter may show 0 for a full second. Only when it drops below zero
                        // does the timeout end the mode through checkWinCondition.
                        if (secondsCounter < 0)
                        {
                            checkWinCondition();
                        }
                        else
                        {
                            updateTimerText();
                        }
                    }
                }
            }
        }

        shotTickTimer++;
        if (shotTickTimer == 50)
        {
            shotTickTimer = 0;
            if (shotCounter > 0)
            {
                shotCounter--;
            }
        }

        // copLogic runs only between the first selection and the mode's finish or bust, since
        // copSpawned gates it.
        if (copSpawned)
        {
            copLogic();

            if (graveModePhase == 1)
            {
                copTextTimer++;
                // The warning text swaps colour every 16 ticks, but only while a grave is being
                // chosen.
                if (copTextTimer > 15)
                {
                    copTextTimer = 0;

                    copTextIndex++;
                    if (copTextIndex > 1)
                    {
                        copTextIndex = 0;
                    }
                    game.display.update_chunky_color("copWarningB", copTextColor[copTextIndex]);
                }
            }
        }
    }

    /// <summary>
    /// Runs once per tick while the cop exists. It first handles the blinking colour of the cop's
    /// arrow, then steps the cop whenever copMoveTimer runs out.
    /// </summary>
    public void copLogic()
    {
        // Every 20 ticks the cop's arrow swaps between red and blue blinking. copColor records
        // which colour to use next.
        copColorTimer--;
        if (copColorTimer == 0)
        {
            copColorTimer = 20;

            if (copColor == 1)
            {
                game.arrows[graveLoc[copLocation]].modeSet(this, new Color32(255, 000, 000, 255), "blinking", 2);
                copColor = 2;
            }
            else
            {
                game.arrows[graveLoc[copLocation]].modeSet(this, new Color32(000, 000, 255, 255), "blinking", 2);
                copColor = 1;
            }
        }

        copMoveTimer--;

        if (copMoveTimer < 1)
        {
            copMoveTimer = copTimerMax;
            // Forces the new slot to be painted in cop colours on the next tick.
            copColorTimer = 1;

            // In phase 1 the cop patrols the whole row. Before moving, it restores the slot it
            // leaves: pulsing if that grave can still be chosen, dark otherwise.
            if (graveModePhase == 1)
            {
                if (dangerPlier[copLocation] > 0)
                {
                    if (dugUp[copLocation])
                    {
                        game.arrows[graveLoc[copLocation]].modeSet(this, game.arrowColorBuild, "pulsing", 1);
                    }
                    else
                    {
                        game.arrows[graveLoc[copLocation]].modeOff();
                    }

                }
                else
                {
                    game.arrows[graveLoc[copLocation]].modeOff();
                }

                // The cop bounces between slots 0 and 11. Example: heading down from slot 1 it
                // reaches 0 and turns to head up.
                if (copDir == 0)
                {
                    copLocation--;
                    if (copLocation < 1)
                    {
                        copLocation = 0;
                        copDir = 1;
                    }
                }
                else
                {
                    copLocation++;
                    if (copLocation > 10)
                    {
                        copLocation = 11;
                        copDir = 0;
                    }
                }
            }
            else
            {
                // Outside phase 1 the cop takes one step toward currentGrave. After a downward
                // step copLocation is still at least currentGrave, so the second test cannot also
                // move it.
                game.arrows[graveLoc[copLocation]].modeOff();

                if (currentGrave < copLocation)
                {
                    copLocation--;
                    copDir = 0;
                }


                if (currentGrave > copLocation)
                {
                    copLocation++;
                    copDir = 1;
                }


                // Being caught is only possible while digging. In phase 0 the cop keeps walking
                // toward the finished grave, but nothing happens when it arrives.
                if (graveModePhase == 2)
                {
                    if (copLocation == currentGrave)
                    {
                        busted = true;
                        youreBusted();
                        return;
                    }
                    else
                    {
                        // A step changes the cop's distance, so the next-dig value on screen is
                        // refreshed.
                        game.display.update_chunky_text("graveSelectB2", "NEXT DIG: " + game.convertScore(getDigValue(digProgress + 1)));
                        audioHelper.playSFX("cop_move");
                    }
                }

                game.lightShows.copArrows[copLocation].play(2, true);
            }

        }
    }

    /// <summary>
    /// Enters phase 1. Every grave still selectable pulses, the countdown restarts scaled by past
    /// wins, and the dig state is cleared for the new grave.
    /// </summary>
    public void startPickAGrave(bool firstTime)
    {

        lightShowManager.stop_all();
        failReason = "YELLOW SHOTS SELECT GRAVE";
        graveModePhase = 1;

        for (int i = 0; i < 12; i++)
        {
            if (dangerPlier[i] > 0)
            {
                if (dugUp[i])
                {
                    game.arrows[graveLoc[i]].modeSet(this, game.arrowColorBuild, "pulsing", 1);
                }
            }
        }

        // The first call comes before the intro delay has drawn anything, so only later calls
        // redraw the screen here.
        if (!firstTime)
        {
            update_display();
        }

        currentGrave = 99;
        digProgress = 0;

        secondsCounter = game.calculateSeconds(45, game.logicMode.graveWins, 3, 15);
        secondsTick = (-50);
        timerActive = true;
        updateGraveInfoPhase1();
    }

    /// <summary>
    /// Handles a shot at slot whichGraveShot, which the evt_ handlers supply in the same order as
    /// graveLoc.
    /// </summary>
    public void shotLogicCheck(int whichGraveShot)
    {
        // Hitting the cop's slot always stuns it and takes precedence over selecting or digging.
        // In phase 1 a grave under the cop cannot be picked until the cop moves on.
        if (copLocation == whichGraveShot)
        {
            stunCop();
            return;
        }

        switch (graveModePhase)
        {
            case 1:
                if (dugUp[whichGraveShot])
                {
                    currentGrave = whichGraveShot;
                    graveSelected(whichGraveShot);
                    dugUp[whichGraveShot] = false;
                }
                else
                {
                    // Hitting a grave that was already taken still scores 25,000 per (graveWins +
                    // 1).
                    addModeScore(25000 * (game.logicMode.graveWins + 1), 0.0, true);
                }
                break;
            case 2:
                if (currentGrave == whichGraveShot)
                {
                    progressDig(whichGraveShot);
                }
                break;

        }
    }

    public void stunCop()
    {
        game.display.videoSplash("cop_slowed", 100, 0);
        audioHelper.playSFX("cop_slowed");
        addModeScore(75000, 0, true);
        game.display.splashTextChunky("copWarningAZZ1", game.TCMred, game.TCMblack, 0f, 20, "COP STUNNED", 640, 360, 5, 0, 1999);
        game.display.splashTextChunky("copWarningAZZ2", game.TCMwhite, game.TCMblack, 0f, 8, "MORE TIME TO DIG", 640, 540, 0, 0, 1999);

        delaySystem.delay("cop_away_PUSH", Name, 1.0, delegate ()
        {
            audioHelper.playSFX("cop_got_away_1");
        });

        // The stun only delays the next step by half a cycle more than usual. Example: copTimerMax
        // 250 gives a 375-tick wait.
        copMoveTimer = (int)(copTimerMax * 1.5f);
    }

    public void graveSelected(int whichGraveShot)
    {
        // The cop speeds up with each earlier win and each grave dug in this mode, down to a floor
        // of 100 ticks. Example: graveWins 2 gives 250 ticks, about 5 s at 50 ticks per second.
        copTimerMax = 300 - (game.logicMode.graveWins * 25) - (digsCompletedCount * 15);
        if (copTimerMax < 100)
        {
            copTimerMax = 100;
        }

        // The new cop speed applies at once, and copColorTimer 1 repaints the cop's arrow on the
        // next tick.
        copMoveTimer = copTimerMax;
        copColorTimer = 1;

        failReason = "AVOID POLICE";

        digsStarted++;
        int digVal = (250000 * (game.logicMode.graveWins + 1));
        addModeScore(digVal, 0, true);

        // Stopping the timer freezes the countdown, so time left at selection carries into the
        // time bonus.
        timerActive = false;
        graveModePhase = 2;

        foreach (byte g in graveLoc)
        {
            game.arrows[g].modeOff();
        }

        // The blink count shrinks as digging advances. Example: digTarget 3 at progress 0 gives 5
        // blinks.
        byte lblinks = (byte)((digTarget + 2) - digProgress);

        if (lblinks < 1)
        {
            lblinks = 1;
        }

        game.arrows[graveLoc[currentGrave]].modeSet(this, game.arrowColorBuild, "blinking", lblinks);

        whichGraveVideo++;
        if (whichGraveVideo > 1)
        {
            whichGraveVideo = 0;
        }


        // The cop spawns only on the first selection, at the far end of the row from the chosen
        // grave. Later graves reuse wherever it already is.
        if (!copSpawned)
        {
            if (currentGrave < 7)
            {
                copLocation = 11;
                copDir = 0;
            }
            else
            {
                copLocation = 0;
                copDir = 1;
            }
            copSpawned = true;
            copColorTimer = 1;
            copColor = 1;
        }

        game.display.videoSplash("grave_found_" + whichGraveVideo.ToString(), 100, 0);

        audioHelper.playSFX("grave_selected");

        game.display.splashTextChunky("selectA", game.TCMyellow, game.TCMred, 0f, 12, "GRAVE SELECTED", 640, 100, 0, 0f, 1999f);
        game.display.splashTextChunky("selectB", game.TCMwhite, game.TCMred, 0f, 10, game.convertScore(digVal), 640, 230, 4, 0, 1999);

        game.display.splashTextChunky("selectZ", game.TCMyellow, game.TCMred, 0f, 10, getProgressText(), 640, 640, 0, 0, 1999);

        delaySystem.delay("updateUnder", Name, 0.5, delegate ()
        {
            update_display();
        });

        resetTimer();

        audioHelper.playAmbienceChannel("grave_ramp_1", 0.75f, 1.0f);
        audioHelper.fadeMusicChannelTo(0.1f, 0.75f);

        delaySystem.delay("resumeMusicMB", Name, 2.0, delegate ()
        {
            audioHelper.fadeAmbienceChannelOut();
            audioHelper.fadeMusicChannelTo(1f, 1f);
        });

        audioHelper.speechRange("grave_selected_", 4, false, false, false);

        // Six seconds later a random cop line (cop_start_0 to cop_start_3) plays.
        delaySystem.delay("copy_start", Name, 6.0, delegate ()
        {
            copVoice("cop_start_");
        });
    }

    public void copVoice(string which, int topRange = 3)
    {
        // The integer form of Range excludes its upper bound, so adding 1 makes topRange
        // reachable. Example: the default 3 picks a suffix from 0 to 3.
        int sfx = UnityEngine.Random.Range(0, topRange + 1);
        audioHelper.playSFX(which + sfx.ToString());
    }

    public void resetTimer()
    {
        shotTickTimer = 0;
        // Sets shotCounter to 20 minus 3 per earlier win, then to 0 once that falls below 10.
        // Example: graveWins 3 gives 11, graveWins 4 gives 0.
        shotCounter = 20 - game.logicMode.graveWins * 3;
        if (shotCounter < 10)
        {
            shotCounter = 0;
        }
    }

    public string getProgressText()
    {

        // Example: digTarget 3 after one dig gives "2 MORE SHOTS TO EXHUME".
        int shotsLeft = digTarget - digProgress;

        StringBuilder dialogText = new StringBuilder(shotsLeft.ToString());
        dialogText.Append(" MORE SHOT");
        if (shotsLeft > 1)
        {
            dialogText.Append("S TO EXHUME");
        }
        else
        {
            dialogText.Append(" TO EXHUME");
        }

        return dialogText.ToString();
    }

    public void progressDig(int whichLoc)
    {
        // busted is set before youreBusted's 3-second delay ends the mode, so shots in that window
        // cannot finish the dig.
        if (busted)
        {
            return;
        }

        digProgress++;

        updateGraveProgress();

        switch (digProgress)
        {

            case 1:
                game.arrows[graveLoc[whichLoc]].modeSet(this, game.arrowColorBuild, "blinking", 3);
                break;
            case 2:
                game.arrows[graveLoc[whichLoc]].modeSet(this, game.arrowColorBuild, "blinking", 2);
                break;
            default:
                game.arrows[graveLoc[whichLoc]].modeSet(this, game.arrowColorBuild, "blinking", 1);
                break;
        }

        // The final shot scores through digComplete, and every shot before it scores here.
        if (digProgress == digTarget)
        {
            digComplete(whichLoc);
        }
        else
        {
            // Each dig refills the cop's step timer, so steady digging slows its approach.
            copMoveTimer = copTimerMax;
            int theVal = getDigValue(digProgress);
            addModeScore(theVal, 0, true);

            game.display.videoSplash("dig_progress_" + whichGraveVideo.ToString(), 100, 0);

            audioHelper.playSFX("graveDig");
            game.display.splashTextChunky("theValue", game.TCMwhite, game.TCMred, 0f, 15, game.convertScore(theVal), 640, 590, 4, 0, 1999);

            byte lblinks = (byte)((digTarget + 2) - digProgress);

            if (lblinks < 1)
            {
                lblinks = 1;
            }

            game.arrows[graveLoc[currentGrave]].modeSet(this, game.arrowColorBuild, "blinking", lblinks);

            delaySystem.delay("updateUnder", Name, 0.5, delegate ()
            {
                update_display();
            });
        }

        resetTimer();

        audioHelper.fadeMusicChannelTo(0.1f, 0.75f);

        delaySystem.delay("resumeMusicMB", Name, 2.0, delegate ()
        {
            audioHelper.fadeAmbienceChannelOut();
            audioHelper.fadeMusicChannelTo(1f, 1f);
        });

    }

    public int getDigValue(int tempProgress)
    {
        // Value = dangerPlier * (graveWins + 1) + 275,000 - 25,000 * distance between cop and
        // grave. Example: grave 6, graveWins 0, cop at 11: 300,000 + 275,000 - 125,000 = 450,000.
        // The closer the cop, the lower the value. A hitchhiker's bonus (hitchMux) scales the sum.
        int theMulti = (dangerPlier[currentGrave] * (game.logicMode.graveWins + 1));
        int theVal = 275000;

        int copDistance = 0;

        if (copLocation > currentGrave)
        {
            copDistance = copLocation - currentGrave;
        }
        else
        {
            copDistance = currentGrave - copLocation;
        }

        // Each slot of distance costs 25,000, so the value rises as the cop gets closer. Distance
        // 1 costs 25,000, while distance 11 costs 275,000 and cancels the base.
        theVal -= copDistance * 25000;

        return Mathf.RoundToInt((theMulti + theVal) * hitchMux);


    }

    public void digComplete(int whichGraveShot)
    {
        // Leaving phase 2 keeps the cop from busting a finished grave, and further shots from
        // digging it, until startPickAGrave begins the next selection.
        graveModePhase = 0;
        gravesCompleted++;

        // Reaching gravesNeeded skips the normal payout and goes straight to the graveyard finish.
        if (gravesCompleted == gravesNeeded)
        {
            superWinGrave(whichGraveShot);
            return;
        }

        // The six corpse videos play in shuffled order, and the list is reshuffled after all six
        // have been shown.
        game.display.videoSplash(corpseVideo[whichCorpse], 100, 0);

        audioHelper.playSFX("flashWhine");

        int theVal = getDigValue(digProgress);
        game.display.splashTextChunky("theValueA", game.TCMyellow, game.TCMred, 0f, 15, "DIG COMPLETE", 640, 130, 0, 0, 1999);
        game.display.splashTextChunky("theValueB", game.TCMyellow, game.TCMred, 0f, 15, game.convertScore(theVal), 640, 590, 4, 0, 1999);

        addModeScore(theVal, 0, true);

        whichCorpse++;
        if (whichCorpse > 5)
        {
            whichCorpse = 0;
            corpseVideo.Shuffle();
        }

        digsCompletedCount++;

        // This speeds up the cop's patrol until the next selection, where graveSelected recomputes
        // copTimerMax from digsCompletedCount.
        if (copTimerMax > 100)
        {
            copTimerMax -= 15;
        }

        game.arrows[graveLoc[whichGraveShot]].modeSet(this, game.arrowColorModeActive, "solid", 1);
        game.logicMode.backglassFadeOut(1.5, 255, 10f);

        // This fires at 1.5 s, before startPickAGrave at 2.5 s sets currentGrave to 99, so it
        // still switches off the finished grave's arrow.
        delaySystem.delay("whoTurnedtheLightsOut", Name, 1.5, delegate ()
        {
            game.arrows[graveLoc[currentGrave]].modeOff();
        });

        lightShowManager.stop_all();

        audioHelper.playAmbienceChannel("grave_ramp_3", 0.75f, 1.0f);

        // A special voice line plays when the cop was one slot away at the moment of completion.
        if (copLocation == currentGrave - 1 || copLocation == currentGrave + 1)
        {
            audioHelper.playVoice("almost_got_caught");
        }

        audioHelper.speechRange("grave_success_", 4, false, false, false);

        delaySystem.delay("delay_shot_light", Name, 2.5, delegate ()
        {
            startPickAGrave(false);
        });
        delaySystem.delay("updateUnder", Name, 0.5, delegate ()
        {
            update_display();
        });
    }

    public void youreBusted()
    {
        // Clearing copSpawned stops copLogic, so the cop cannot act again during the 3-second wait
        // before the mode ends.
        copSpawned = false;
        game.display.videoSplash("grave_busted", 100, 0);
        audioHelper.playSFX("grave_busted");

        game.display.splashTextChunky("theProgressBusted", game.TCMoffwhite, game.TCMred, 0f, 24, "BUSTED", 640, 360, 0, 0, 1999);

        delaySystem.delay("cop_arrest", Name, 1.7, delegate ()
        {
            copVoice("cop_arrest_");
        });

        delaySystem.delay("busted", Name, 3.0, delegate ()
        {
            checkWinCondition();
        });

        // This delay is registered under "live_past_mode" rather than Name, so the
        // cancel_delayed_mode(Name) in endGraveMode does not target it and the line can play after
        // the mode has ended.
        delaySystem.delay("busted2", "live_past_mode", 6.0, delegate ()
        {
            audioHelper.playVoice("told_stay_away_from_graveyard");
        });
    }

    public void superWinGrave(int whichShot)
    {
        copSpawned = false;
        game.arrows[graveLoc[currentGrave]].modeSet(this, game.arrowColorModeActive, "solid", 1);

        delaySystem.delay("whoTurnedtheLightsOut", Name, 1.5, delegate ()
        {
            game.arrows[graveLoc[currentGrave]].modeOff();
        });

        lightShowManager.stop_all();

        // Example: graveWins 0, last grave slot 7, cop 3 slots away: 1,000,000 + (75,000 +
        // 200,000) = 1,275,000, tripled at slot 7 to 3,825,000.
        var sumBonus = (1000000 * (game.logicMode.graveWins + 1));
        sumBonus += getDigValue(digProgress);

        if (whichShot == 7)
        {
            sumBonus *= 3;
        }

        addModeScore(sumBonus, 0, true);

        game.display.videoSplash("grave_complete_last", 100, 0);
        audioHelper.playSFX("flashWhineLast");

        game.display.splashTextChunky("digprogressX", game.TCMoffwhite, game.TCMblack, 0f, 12, "GRAVEYARD COMPLETE", 640, 250, 0, 0, 1999);

        game.logicMode.backglassBlink(1.5);

        delaySystem.delay("cop_end", Name, 1.0, delegate ()
        {
            copVoice("cop_got_away_", 2);
        });

        if (whichShot == 7)
        {
            game.display.splashTextChunky("theProgressY", game.TCMred, game.TCMblack, 0f, 16, game.convertScore(sumBonus), 640, 450, 4, 0, 1999);
            game.display.splashTextChunky("theProgressZ", game.TCMred, game.TCMblack, 0f, 8, "MASOLEUM ENDING BONUS", 640, 600, 0, 0, 1999);
        }
        else
        {
            game.display.splashTextChunky("theProgressY", game.TCMred, game.TCMblack, 0f, 16, game.convertScore(sumBonus), 640, 450, 4, 0, 1999);
        }

        delaySystem.delay("modeComplete", Name, 3.5, delegate ()
        {
            checkWinCondition();
        });
    }

    /// <summary>
    /// Each handler reports one playfield shot as a fixed slot number from 0 to 11. That number
    /// indexes dangerPlier, dugUp and graveLoc.
    /// </summary>
    public bool evt_mode_left_orbit()
    {
        shotLogicCheck(0);
        return true;
    }

    public bool evt_mode_left_ramp_2()
    {
        shotLogicCheck(1);
        return true;
    }

    public bool evt_BBQ_Q_hit()
    {
        shotLogicCheck(2);
        return true;
    }

    public bool evt_BBQ_B2_hit()
    {
        shotLogicCheck(3);
        return true;
    }

    public bool evt_BBQ_B1_hit()
    {
        shotLogicCheck(4);
        return true;
    }
    public bool evt_mode_left_loop()
    {
        shotLogicCheck(5);
        return true;
    }

    public bool evt_mode_left_ramp_1()
    {
        shotLogicCheck(6);
        return true;
    }

    public bool evt_mode_door_scoop()
    {
        shotLogicCheck(7);
        return true;
    }

    public bool evt_mode_right_ramp_1()
    {
        shotLogicCheck(8);
        return true;
    }

    public bool evt_mode_right_loop()
    {
        shotLogicCheck(9);
        return true;
    }

    public bool evt_mode_right_ramp_2()
    {
        shotLogicCheck(10);
        return true;
    }

    public bool evt_mode_right_orbit()
    {
        shotLogicCheck(11);
        return true;
    }

    /// <summary>
    /// Example: "2/3" after two digs on a three-shot grave.
    /// </summary>
    public void updateGraveProgress()
    {
        StringBuilder dialogText = new StringBuilder(digProgress.ToString());
        dialogText.Append("/");
        dialogText.Append(digTarget.ToString());
        game.display.update_chunky_text("graveSelectC", dialogText.ToString());
    }

    /// <summary>
    /// Records the win. graveWins feeds every difficulty and score formula next time, and the grave
    /// start is removed from the door.
    /// </summary>
    public void setWinState()
    {
        game.logicMode.graveWins++;
        game.logicMode.graveEnable = false;
        game.logicMode.graveProgress = 0;
        game.doorMode.removeModeStart("subA_grave");

        game.logicMode.checkForWizardModes();
    }

    /// <summary>
    /// On a loss the grave start stays enabled so the mode can be played again.
    /// </summary>
    public void setRestartState()
    {
        game.logicMode.graveEnable = true;
        game.logicMode.graveProgress = 99;
    }

    public void sendModeTotals(string modeStatus = "MODE COMPLETE")
    {
        // Example: 12 seconds left gives 60,000. A countdown that ran below zero counts as 0.
        var timeBonus = (System.Math.Max(secondsCounter, 0) * 5000);
        addModeScore(timeBonus, 0, true);

        int exhumedBonus = digsCompletedCount * 100000;
        addModeScore(exhumedBonus, 0, true);

        var digsStartedBonus = (digsStarted * 25000);
        addModeScore(digsStartedBonus, 0, true);

        game.showTotalsMode.addModeTotal("GRAVE ROBBING", "DIGS STARTED", game.convertScore(digsStartedBonus), modeStatus);
        game.showTotalsMode.addModeTotal("GRAVE ROBBING", "GRAVES EXHUMED", game.convertScore(exhumedBonus), modeStatus);
        game.showTotalsMode.addModeTotal("GRAVE ROBBING", "TIME BONUS", game.convertScore(timeBonus), modeStatus);
        // All three bonuses are added through addModeScore before this line reads modeTotalScore,
        // so the total includes them.
        game.showTotalsMode.addModeTotal("GRAVE ROBBING", "MODE TOTAL", game.convertScore(modeTotalScore), modeStatus);

    }



    /// <summary>
    /// Shared by every ending. It saves a beaten mode record, cancels this mode's delays, restores
    /// lamps, combos and selection, darkens all twelve shot arrows and hands the mode to the
    /// terminate list.
    /// </summary>
    public bool endGraveMode(bool resetDisplay)
    {

        if (modeScoreBeatFlag)
        {
            highscoreHandler.setModeNewTopScore(modeScoreObject, game.getCurrentPlayerIndex(), player_name, modeTotalScore);
        }

        delaySystem.cancel_delayed_mode(Name);
        Debug.Log("----------------------------------------GRAVE MODE END");
        audioHelper.fadeAmbienceChannelOut();
        audioHelper.playMusicChannel("grave_ramp_4", 0.25f, 1.0f, false);
        game.logicMode.backglass();
        lightShowManager.stop_all();
        game.logicMode.apron();

        modestarted = false;

        copColor = 0;

        game.logicMode.combo_settings(true, true);

        if (!game.tiltmode.tilted)
        {
            // The ending screen state is set only when the machine is not tilted.
            game.basegamemode.LCDstate = basegameMode.gameStates.ending;
        }

        game.logicMode.unpauseSelection();
        game.logicMode.progressEnable();
        game.logicMode.update_lamps();

        foreach (int g in graveLoc)
        {
            game.arrows[g].setRGB(0, 0, 0);
            game.arrows[g].modeOff();
        }

        modestarted = false;
        game.addToTerminateList(Name, this);

        return true;
    }

    /// <summary>
    /// A win needs one more exhumed grave than the earlier win count. Example: graveWins 1 needs 2
    /// digs. A tilt always counts as a loss. Calling this on a win also lights Woods Chase if it is
    /// not lit yet.
    /// </summary>
    public bool modeWasWon()
    {
        if (game.tiltmode.tilted)
        {
            return false;
        }

        bool wasWon = false;
        if (digsCompletedCount > game.logicMode.graveWins)
        {
            wasWon = true;

            if (!game.logicMode.woodsChaseEnable)
            {
                game.logicMode.woodsChaseEnable = true;
                game.showTotalsMode.addNextLit("WOODS CHASE", "woods_thumb", "woodschaseModeReady");
            }


            game.logicMode.modeCompletedCheck();
        }
        return wasWon;
    }

    /// <summary>
    /// Called on timeout, bust, graveyard finish and tilt. Mode totals are added and run on a win,
    /// or on a loss without tilt.
    /// </summary>
    public void checkWinCondition()
    {
        if (modeWasWon())
        {
            setWinState();
            sendModeTotals("MODE COMPLETE");
            game.showTotalsMode.runModeTotals(false);
            endGraveMode(false);
        }
        else
        {
            setRestartState();
            if (!game.tiltmode.tilted)
            {
                sendModeTotals(failReason);
                game.showTotalsMode.runModeTotals(false);
            }
            endGraveMode(false);
        }
    }

    /// <summary>
    /// At ball end the delays are cancelled first so a pending checkWinCondition cannot run a
    /// second ending. Totals are queued but not run here.
    /// </summary>
    public bool evt_ball_ending()
    {
        delaySystem.cancel_delayed_mode(Name);
        if (modeWasWon())
        {
            sendModeTotals("MODE COMPLETE");
            setWinState();
        }
        else
        {
            setRestartState();
            sendModeTotals(failReason);
        }
        endGraveMode(false);
        return true;
    }

    public bool evt_tilt()
    {
        checkWinCondition();
        return true;
    }

    public bool evt_player_added()
    {

        delaySystem.delay("switchVideoPlayerAdd", Name, 0.75, delegate ()
        {
            update_display();
        });

        return true;
    }

    public override bool update_lamps()
    {

        return true;
    }

    public void updateTimerText()
    {
        game.display.update_chunky_text("timer_left", secondsCounter.ToString());
        game.display.update_chunky_text("timer_right", secondsCounter.ToString());
    }

    /// <summary>
    /// Redraws the base layer for the current phase. In phase 0 only the scores are drawn.
    /// </summary>
    public bool update_display() //updates display when mode is running
    {

        game.displayUpdateTimeCheck();

        switch (graveModePhase)
        {
            case 1: ////////////////////////////////////////////////SECTION PHASE 1

                game.display.videoBase("grave_select");

                game.display.baseTextChunky("graveSelectA1", game.TCMyellow, game.TCMred, -10, 0f, 9, "YELLOW SHOTS", 640, 080, 0, "TCM_1", "center");
                game.display.baseTextChunky("graveSelectB1", game.TCMwhite, game.TCMred, -10, 0f, 12, "SELECT A GRAVE", 640, 190, 0, "TCM_1", "center");

                game.display.baseTextChunky("timer_left", game.TCMoffwhite, game.TCMred, -10, 0f, 8, secondsCounter.ToString(), 095, 190, 0, "TCM_1", "center");
                game.display.baseTextChunky("timer_right", game.TCMoffwhite, game.TCMred, -10, 0f, 8, secondsCounter.ToString(), 1185, 190, 0, "TCM_1", "center");

                game.display.baseTextChunky("graveSelectC1", game.TCMyellow, game.TCMred, -10, 0f, 7, "GRAVES LEFT: " + (gravesNeeded - gravesCompleted), 640, 290, 0, "TCM_1", "center");

                // Before the first selection the screen announces the cop. Afterwards it shows the
                // warning text that mode_tick recolours.
                if (!copSpawned)
                {
                    game.display.baseTextChunky("copWarningZ", game.TCMwhite, game.TCMblack, -10, 0f, 7, "COP APPEARS AFTER SELECTION", 640, 487, 0, "TCM_1", "center");
                }
                else
                {
                    game.display.baseTextChunky("copWarningA", game.TCMwhite, game.TCMblack, -10, 0f, 8, "STAY AWAY FROM", 720, 487, 0, "TCM_1", "right");
                    game.display.baseTextChunky("copWarningB", game.TCMwhite, game.TCMblack, -10, 0f, 8, "COP LIGHTS", 760, 487, 0, "TCM_1", "left");
                }

                break;
            case 2: ////////////////////////////////////////////////SECTION PHASE 2
                game.display.videoBase("grave_danger");

                if (game.logicMode.modSpeedBooster > 0)
                {
                    game.display.baseTextChunky("LF_speed_boost", game.TCMyellow, game.TCMblack, -10, 0f, 5, "SPEED BOOST ACTIVE", 640, 53, 4, "TCM_1", "center");
                }


                game.display.baseTextChunky("graveSelectA2", game.TCMyellow, game.TCMred, -10, 0f, 9, "YELLOW SHOT DIGS", 640, 210, 4, "TCM_1", "center");
                game.display.addAnimatedText(new textAnimate(game, "graveSelectA2", "chunky", 640, 214, 205, 215, "vert", "single"), "base");

                // copLogic updates this text at each cop step, since the value depends on the
                // cop's distance.
                game.display.baseTextChunky("graveSelectB2", game.TCMoffwhite, game.TCMred, -10, 0f, 9, "NEXT DIG: " + game.convertScore(getDigValue(digProgress + 1)), 640, 306, 0, "TCM_1", "center");

                game.display.baseTextChunky("graveSelectZ2", game.TCMyellow, game.TCMred, -10, 0f, 9, getProgressText(), 640, 482, 0, "TCM_1", "center");
                game.display.addAnimatedText(new textAnimate(game, "graveSelectZ2", "chunky", 640, 482, 3, 3, "shake", "single"), "base");

                break;
        }

        game.basegamemode.draw_base_scores();
        return true;
    }

    /// <summary>
    /// Adds points to both the mode total and the game score. The first time the total passes the
    /// stored record it announces this once (if canShowRecord) and sets modeTopName to "YOU". From
    /// then on the shown top score follows the total.
    /// </summary>
    public int addModeScore(int points, double theDelay = 0.0, bool canShowRecord = true)
    {
        modeTotalScore += points;

        if (modeTotalScore > modeTopScore)
        {
            if (!modeScoreBeatFlag)
            {
                if (canShowRecord)
                {
                    game.logicMode.scoreModeBeat(modeScoreObject.modeName, modeTotalScore, modeTopName, modeTopScore);
                }
                modeScoreBeatFlag = true;
                modeTopName = "YOU";
            }
            modeTopScore = modeTotalScore;
        }

        game.addScore(points, theDelay, false);
        return points;
    }

    public bool evt_resume_game()
    {

        if (modestarted)
        {
            update_display();
        }

        return true;
    }

    public bool evt_addTimeToModes()
    {
        // Adds 23 seconds to the countdown. During digging the timer is stopped, so the added
        // seconds only raise the time bonus.
        secondsCounter = secondsCounter + 23;

        game.display.splashTextChunky("timerBonus", game.TCMyellow, game.TCMblack, 0f, 8, "20 SECONDS ADDED", 640, 80, 4, 0, 1999);
        return true;
    }
}
