// Stand-in for the machine's screen (the Unity video, text and image layers). It keeps what it is
// told in public state and prints one "screen:" line when that changes. update_image and
// setImageAlpha run every tick and print nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public class display
{
	public string baseVideo;
	public string splashVideo;
	public Dictionary<string, string> baseTexts = new Dictionary<string, string>();
	public Dictionary<string, string> splashTexts = new Dictionary<string, string>();
	public Dictionary<string, Color32> textColors = new Dictionary<string, Color32>();
	public Dictionary<string, GameObject> images = new Dictionary<string, GameObject>();
	public Dictionary<string, string> animations = new Dictionary<string, string>();
	public List<string> messages = new List<string>();

	static void show(string line)
	{
		Console.WriteLine("screen: " + line);
	}

	public void Text(string message)
	{
		messages.Add(message);
		show(message);
	}

	public bool videoSplash(string video, int priority = 100, double delay = 0)
	{
		splashVideo = video;
		splashTexts.Clear();
		show("splash video " + video);
		return true;
	}

	public void videoBase(string video)
	{
		baseVideo = video;
		baseTexts.Clear();
		images.Clear();
		animations.Clear();
		show("base video " + video);
	}

	void setText(Dictionary<string, string> layer, string name, Color32 color, string text)
	{
		textColors[name] = color;
		if (!layer.TryGetValue(name, out string old) || old != text)
		{
			layer[name] = text;
			show(name + " \"" + text + "\"");
		}
	}

	public void splashTextChunky(string name, Color32 color, Color32 shadowColor, float shadowOffset, int size, string text, int x, int y,
		int animation = 0, double delay = 0, double textDuration = 0, int colorOffset = 0)
	{
		setText(splashTexts, name, color, text);
	}

	public void splashTextFlat(string name, Color32 color, int shadowOffset, int size, string text, int x, int y, int animation = 0,
		double delay = 0, double textDuration = 0)
	{
		setText(splashTexts, name, color, text);
	}

	public void baseTextChunky(string name, Color32 color, Color32 shadowColor, int layer, float shadowOffset, int size, string text, int x,
		int y, int animation = 0, string font = "TCM_1", string align = "center")
	{
		setText(baseTexts, name, color, text);
	}

	public void update_chunky_text(string name, string text)
	{
		foreach (Dictionary<string, string> layer in new[] { baseTexts, splashTexts })
		{
			if (layer.TryGetValue(name, out string old) && old != text)
			{
				layer[name] = text;
				show(name + " \"" + text + "\"");
			}
		}
	}

	public void update_chunky_color(string name, Color32 color)
	{
		if (textColors.TryGetValue(name, out Color32 old) && !old.Equals(color))
		{
			textColors[name] = color;
			show(name + " color " + color);
		}
	}

	public void remove_chunky_text_by_name(string name)
	{
		if (baseTexts.Remove(name) | splashTexts.Remove(name))
		{
			show(name + " removed");
		}
	}

	public void murderOverlays()
	{
		splashVideo = null;
		splashTexts.Clear();
		show("overlays cleared");
	}

	public void addAnimatedText(textAnimate animation, string layer)
	{
		animations[animation.name] = animation.effect;
		show(animation.name + " animated " + animation.effect);
	}

	public GameObject baseImage(string name, string image, int x, int y, int layer, float rotation = 0)
	{
		images[name] = new GameObject(image);
		update_image(name, x, y, rotation);
		show("image " + name);
		return images[name];
	}

	public void splashImage(string image, int x, int y, int layer, int palNumber = 0)
	{
		show("splash image " + image + " palette " + palNumber);
	}

	public void update_image(string name, int x, int y, float rotation = 0)
	{
		if (images.TryGetValue(name, out GameObject moved))
		{
			moved.x = x;
			moved.y = y;
			moved.rotation = rotation;
		}
	}

	public void setImageAlpha(GameObject image, float alpha)
	{
		image.alpha = alpha;
	}
}
