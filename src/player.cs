/// <summary>One player's state for the length of a game.</summary>
public class player
{
	public long score;
	public int skillShotBaseValue = 1000000;
	public int skillShotSuperBaseValue = 2000000;
	public int skillShotSupergets;
	public bool franklinStoryComplete;
	/// <summary>The character the player chose; choosing one is outside these files.</summary>
	public string character = "";
}
