/// <summary>
/// A part of the game that pinballController runs: each tick it calls mode_tick, and it hands each
/// running mode the switches (sw_NAME_active, sw_NAME_inactive) and events (evt_NAME) that it has
/// methods for.
/// </summary>
public class Mode
{
	public int priority;
	public string Name;
	public string kind;
	public int ticks;

	/// <summary>The current player, for the modes that set it.</summary>
	public player player;

	public Mode(pinballController game, int priority, string name, string kind)
	{
		this.priority = priority;
		Name = name;
		this.kind = kind;
	}

	public virtual void mode_tick()
	{
		ticks++;
	}

	public virtual bool update_lamps()
	{
		return true;
	}
}
