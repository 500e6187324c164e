/// <summary>A mode's record: who holds it and with what score.</summary>
public class mode_score
{
	public string modeName;
	public string holder;
	public long score;

	public mode_score(string modeName, string holder, long score)
	{
		this.modeName = modeName;
		this.holder = holder;
		this.score = score;
	}
}
