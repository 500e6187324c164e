using System;
using UnityEngine;

/// <summary>
/// One playfield insert (the arrow in front of a shot). Each caller paints its own layer, and the
/// top lit layer is what the lamp shows: a short modeTemp flash, then a mode handler, the mode
/// colour, the rainbow and franklin effects, the BBQ letter and last the plain RGB colour.
/// </summary>
public class arrowInsert
{
	public int index;

	public Action<int, int, int> handler;
	public int handlerWhich;
	public string handlerLayer;

	public Mode modeOwner;
	public string modeLayer;

	public string tempLayer;
	public bool rainbow;
	public bool franklin;
	public bool bbq;
	public Color32 rgb;

	public arrowInsert(int index)
	{
		this.index = index;
	}

	static string layer(Color32 color, string style, int speed)
	{
		return style + " " + color + " speed " + speed;
	}

	/// <summary>Shows the top lit layer through the lamp.</summary>
	public void show()
	{
		string top = tempLayer ?? handlerLayer ?? modeLayer;
		if (top == null)
		{
			top = rainbow ? "rainbow" : franklin ? "franklin" : bbq ? "bbq" : rgb.r + rgb.g + rgb.b > 0 ? "solid " + rgb : "off";
		}
		pinAPI.show("arrow" + index, top);
	}

	/// <summary>The insert's shot was made: runs the handler that modeHandler set, if any.</summary>
	public void shotMade()
	{
		if (handler != null)
		{
			handler(handlerWhich, index, 0);
		}
	}

	public void modeSet(Mode owner, Color32 color, string style, int speed)
	{
		modeOwner = owner;
		modeLayer = layer(color, style, speed);
		show();
	}

	public void modeOff()
	{
		modeOwner = null;
		modeLayer = null;
		show();
	}

	public void setRGB(byte r, byte g, byte b)
	{
		rgb = new Color32(r, g, b, 255);
		show();
	}

	public void bbqOn()
	{
		bbq = true;
		show();
	}

	public void bbqOff()
	{
		bbq = false;
		show();
	}

	public void rainbowOn()
	{
		rainbow = true;
		show();
	}

	public void franklinOn()
	{
		franklin = true;
		show();
	}

	public void modeHandler(Color32 color, string style, int speed, Action<int, int, int> handler, bool repaint, int which)
	{
		this.handler = handler;
		handlerWhich = which;
		handlerLayer = layer(color, style, speed);
		if (repaint)
		{
			show();
		}
	}

	public void modeHandlerOff(bool repaint)
	{
		handler = null;
		handlerLayer = null;
		if (repaint)
		{
			show();
		}
	}

	/// <summary>Flashes the insert over its other layers for the given number of ticks.</summary>
	public void modeTemp(byte r, byte g, byte b, string style, byte speed, int ticks)
	{
		tempLayer = layer(new Color32(r, g, b, 255), style, speed);
		show();
		delaySystem.delay("modeTemp", "arrow" + index, ticks * 0.02, () =>
		{
			tempLayer = null;
			show();
		});
	}
}
