using System;
using System.Collections.Generic;

/// <summary>
/// Named delayed actions, advanced by pinballController once per tick. A delay is known by its name
/// and owner: a new delay with the same pair replaces the old one.
/// </summary>
public static class delaySystem
{
	class delayed
	{
		public string name;
		public string owner;
		public double due;
		public Action action;
	}

	static List<delayed> pending = new List<delayed>();
	public static double now;

	public static void delay(string name, string owner, double seconds, Action action)
	{
		cancel_delayed(name, owner);
		pending.Add(new delayed { name = name, owner = owner, due = now + seconds, action = action });
	}

	public static void cancel_delayed(string name, string owner)
	{
		pending.RemoveAll(d => d.name == name && d.owner == owner);
	}

	public static void cancel_delayed_mode(string owner)
	{
		pending.RemoveAll(d => d.owner == owner);
	}

	/// <summary>Moves the clock on and runs, earliest first, each delay that has come due.</summary>
	public static void advance(double seconds)
	{
		now += seconds;
		while (true)
		{
			delayed next = null;
			foreach (delayed d in pending)
			{
				// The clock is a sum of 0.02 s steps, so a due time may sit a rounding error above it.
				if (d.due <= now + 1e-9 && (next == null || d.due < next.due))
				{
					next = d;
				}
			}
			if (next == null)
			{
				return;
			}
			pending.Remove(next);
			next.action();
		}
	}

	/// <summary>Drops every pending delay: a machine that powers up has none.</summary>
	public static void clear()
	{
		pending.Clear();
	}
}
