// Stand-in for the machine's light shows: named blank placeholders whose play is shown as a line.
using System;
using System.Collections.Generic;

public class lightShow
{
	public static List<lightShow> all = new List<lightShow>();

	public string name;
	public bool playing;
	public bool loop;

	public lightShow(string name)
	{
		this.name = name;
		all.Add(this);
	}

	public void play(int priority, bool loop = false)
	{
		if (!playing || this.loop != loop)
		{
			Console.WriteLine("lamp: show " + name + " plays" + (loop ? " looping" : ""));
		}
		playing = true;
		this.loop = loop;
	}
}

public class lightShows
{
	public lightShow[] copArrows = new lightShow[12];
	public lightShow skillShotGet = new lightShow("skillShotGet");
	public lightShow skillShotGetSuper = new lightShow("skillShotGetSuper");
	public lightShow franklinBBQlite = new lightShow("franklinBBQlite");
	public lightShow BBQget = new lightShow("BBQget");
	public lightShow BBQgetINORDER = new lightShow("BBQgetINORDER");

	public lightShows()
	{
		for (int i = 0; i < copArrows.Length; i++)
		{
			copArrows[i] = new lightShow("copArrows" + i);
		}
	}
}

public static class lightShowManager
{
	public static void stop_all()
	{
		foreach (lightShow show in lightShow.all)
		{
			show.playing = false;
		}
		Console.WriteLine("lamp: light shows stopped");
	}
}
