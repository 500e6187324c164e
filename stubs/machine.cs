// Stand-in for the pinball machine's hardware: its lamps (pinAPI, Warden's launch button light,
// rgbMode) and its coils (coilControl). It keeps what it is told in public state and prints one
// "lamp:" or "coil:" line when that changes. It moves nothing: the switches that a coil would move
// are closed and opened by whoever drives the host.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class pinAPI
{
	public static Dictionary<string, string> lamps = new Dictionary<string, string>();

	public static void show(string lamp, string state)
	{
		if (!lamps.TryGetValue(lamp, out string old) || old != state)
		{
			lamps[lamp] = state;
			Console.WriteLine("lamp: " + lamp + " " + state);
		}
	}

	public static void led_color(object lamp, Color32 color)
	{
		show(lamp.ToString(), "solid " + color);
	}

	public static void blinkLight(object lamp, Color32 color)
	{
		show(lamp.ToString(), "blinking " + color);
	}

	public static void led_disable(object lamp)
	{
		show(lamp.ToString(), "off");
	}
}

public static class Warden
{
	public static void set_launch_light(bool on)
	{
		pinAPI.show("launch_button", on ? "on" : "off");
	}
}

public static class rgbMode
{
	public static void setFlash(string lamp, int times, int ticks, Color32 color)
	{
		pinAPI.show(lamp, "flash " + times + "x " + color);
	}
}

public class coil
{
	public string name;
	public int pulses;
	public int lastPower;

	public coil(string name)
	{
		this.name = name;
	}

	/// <summary>Fires the coil; -1 stands for the coil's default power.</summary>
	public void pulse(int power)
	{
		pulses++;
		lastPower = power;
		Console.WriteLine("coil: " + name + " pulse " + (power == -1 ? "default" : power.ToString()));
	}
}

public static class coilControl
{
	public static int launchLowest = 12;
	public static int launchHighest = 30;
	public static int softKnockerPulse = 8;

	public static Dictionary<string, coil> coils = new Dictionary<string, coil>();

	static coilControl()
	{
		foreach (string name in new[] { "autofire", "drop_reset_up", "drop_knock_down", "knocker", "shaker", "front_scoop", "door_scoop" })
		{
			coils[name] = new coil(name);
		}
	}
}
