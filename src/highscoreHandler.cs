using System.Collections.Generic;

/// <summary>Keeps one record a mode for as long as the machine runs.</summary>
public static class highscoreHandler
{
	public static string defaultHolder = "ACE";
	public static long defaultScore = 1000000;

	static Dictionary<string, mode_score> records = new Dictionary<string, mode_score>();

	/// <summary>The record of the mode, starting from the default record the first time.</summary>
	public static mode_score getModeScoreObject(string modeName)
	{
		if (!records.TryGetValue(modeName, out mode_score record))
		{
			record = new mode_score(modeName, defaultHolder, defaultScore);
			records[modeName] = record;
		}
		return record;
	}

	public static (string, long) getRecordsFromMode(mode_score record)
	{
		return (record.holder, record.score);
	}

	public static void setModeNewTopScore(mode_score record, int playerIndex, string playerName, long score)
	{
		record.holder = playerName;
		record.score = score;
	}
}
