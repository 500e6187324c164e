/// <summary>
/// The game's rules outside the modes: the mode wins and flags, combos, the shot checks and the
/// lamp effects. A new one is made at each game start.
/// </summary>
public class logicMode : Mode
{
	pinballController game;

	public int graveWins;
	public bool graveEnable = true;
	public int graveProgress;
	public bool woodsChaseEnable;
	public int modSpeedBooster;
	public bool modeProgress = true;
	public bool standupMaskSwitch;
	public bool playfieldModifierShotLit;

	public bool combosEnabled = true;
	public bool comboLampsEnabled = true;
	public int comboCount;
	public bool selectionPaused;
	public int modesCompleted;
	public int wizardChecks;
	public bool doorLit;

	public logicMode(pinballController game) : base(game, 10, "logicMode", "game")
	{
		this.game = game;
	}

	public string getCharacter()
	{
		return game.players[game.getCurrentPlayerIndex()].character;
	}

	/// <summary>A shot was made at the arrow's switch: runs the handler that a mode set on it.</summary>
	public void standardShotCheck(int arrow)
	{
		if (combosEnabled)
		{
			comboCount++;
		}
		game.arrows[arrow].shotMade();
	}

	/// <summary>Warns on the scoop's lamp, then fires the front scoop's eject coil.</summary>
	public void eject_front_scoop_warning()
	{
		pinAPI.blinkLight("front_scoop", game.TCMred);
		delaySystem.delay("frontScoopEject", Name, 1, () =>
		{
			coilControl.coils["front_scoop"].pulse(-1);
			pinAPI.led_disable("front_scoop");
		});
	}

	/// <summary>The new-record splash, when a mode total passes its record.</summary>
	public void scoreModeBeat(string mode, int total, string topName, long topScore)
	{
		game.display.splashTextChunky("modeBeatA", game.TCMyellow, game.TCMblack, 0f, 8, "NEW " + mode + " RECORD", 640, 300, 0, 0, 1999);
		game.display.splashTextChunky("modeBeatB", game.TCMwhite, game.TCMblack, 0f, 8, "BEAT " + topName + " " + game.convertScore(topScore), 640, 400, 0, 0, 1999);
		audioHelper.playSFX("mode_record");
	}

	public override bool update_lamps()
	{
		foreach (arrowInsert arrow in game.arrows)
		{
			arrow.show();
		}
		return true;
	}

	public void combo_settings(bool enable, bool lamps)
	{
		combosEnabled = enable;
		comboLampsEnabled = lamps;
	}

	public void killAllCombos()
	{
		comboCount = 0;
	}

	/// <summary>A dead-end target ends the running combo.</summary>
	public void combo_deadend_check()
	{
		comboCount = 0;
	}

	public void pauseSelection()
	{
		selectionPaused = true;
	}

	public void unpauseSelection()
	{
		selectionPaused = false;
	}

	public void progressDisable()
	{
		modeProgress = false;
	}

	public void progressEnable()
	{
		modeProgress = true;
	}

	public void checkForWizardModes()
	{
		wizardChecks++;
	}

	public void modeCompletedCheck()
	{
		modesCompleted++;
	}

	/// <summary>Lights the door scoop's insert while a mode start waits there and modes can progress.</summary>
	public void checkDoorAndFrenzyMode()
	{
		doorLit = modeProgress && game.doorMode.modeStarts.Count > 0;
		byte level = doorLit ? (byte)255 : (byte)0;
		game.arrows[10].setRGB(level, level, 0);
	}

	/// <summary>Repaints the front scoop's insert from the skill shot's state.</summary>
	public void updateFrontScoopInserts()
	{
		game.bbqMode.setFrontScoopSkillShot(game.bbqMode.frontScoopSkillShotActive);
	}

	public void backglass()
	{
		pinAPI.show("backglass", "on");
	}

	public void backglassFadeOut(double seconds, int level, float speed)
	{
		pinAPI.show("backglass", "fades to " + level + " in " + seconds + " s");
	}

	public void backglassBlink(double seconds)
	{
		pinAPI.show("backglass", "blinks for " + seconds + " s");
	}

	public void apron()
	{
		pinAPI.show("apron", "on");
	}

	public void apronDim(int level)
	{
		pinAPI.show("apron", "dimmed to " + level);
	}

	public void giFlash(int flashes, int high, int ticks, int low, bool restore)
	{
		pinAPI.show("gi", "flashes " + flashes + "x");
	}

	public void rgbKitMode0()
	{
		pinAPI.show("rgb_kit", "mode 0");
	}
}
