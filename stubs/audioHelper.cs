// Stand-in for the machine's sound (the Unity audio sources and their channels). It keeps what it
// is told in public state and prints one "sound:" line when that changes.
using System;
using System.Collections.Generic;

public static class audioHelper
{
	public static Dictionary<int, string> channels = new Dictionary<int, string>();
	public static Dictionary<string, float> fades = new Dictionary<string, float>();
	public static List<string> played = new List<string>();
	public static string music;
	public static string ambience;

	static void show(string line)
	{
		Console.WriteLine("sound: " + line);
	}

	public static void playSFX(string clip, int channel = -1, bool loop = false, float volume = 1, float fadeTime = 0.5f)
	{
		played.Add(clip);
		if (channel >= 0)
		{
			channels[channel] = clip;
		}
		show("sfx " + clip + (channel >= 0 ? " on channel " + channel : "") + (loop ? " looping" : ""));
	}

	public static void playVoice(string clip)
	{
		played.Add(clip);
		show("voice " + clip);
	}

	/// <summary>Plays one of the numbered clips prefix1 to prefixCount, picked at random.</summary>
	public static void speechRange(string prefix, int count, bool interrupt = false, bool duck = false, bool queue = false)
	{
		playVoice(prefix + UnityEngine.Random.Range(1, count + 1));
	}

	public static void playMusicChannel(string clip, float volume, float fadeTime, bool loop)
	{
		music = clip;
		show("music " + clip + (loop ? " looping" : ""));
	}

	public static void playAmbienceChannel(string clip, float volume, float fadeTime)
	{
		ambience = clip;
		show("ambience " + clip);
	}

	static void fade(string what, float volume, float seconds)
	{
		fades[what] = volume;
		show(what + " fades to " + volume + " in " + seconds + " s");
	}

	public static void fadeMusicChannelTo(float volume, float seconds)
	{
		fade("music", volume, seconds);
	}

	public static void fadeSFXChannelTo(int channel, float volume, float seconds)
	{
		fade("channel " + channel, volume, seconds);
	}

	public static void fadeAmbienceChannelOut()
	{
		if (ambience != null)
		{
			fade("ambience", 0, 1);
			ambience = null;
		}
	}

	public static void fadeStop()
	{
		if (music != null)
		{
			fade("music", 0, 1);
			music = null;
		}
	}

	public static void clearFades()
	{
		fades.Clear();
	}

	public static void stopSFX(int channel)
	{
		if (channels.Remove(channel))
		{
			show("channel " + channel + " stopped");
		}
	}

	public static void stopAllSFX()
	{
		channels.Clear();
		show("all sfx stopped");
	}

	public static void stopMusic()
	{
		music = null;
		show("music stopped");
	}
}
