using System.Collections.Generic;

/// <summary>The info screens that the player pages through: a title, a line of text and detail lines.</summary>
public class statusmode
{
	pinballController game;

	public List<SortedDictionary<int, string>> infoScreens = new List<SortedDictionary<int, string>>();

	public statusmode(pinballController game)
	{
		this.game = game;
	}

	public void clearInfoScreens()
	{
		infoScreens.Clear();
	}

	public void addInfoScreen(string title, string text)
	{
		infoScreens.Add(new SortedDictionary<int, string> { { -1, title }, { 0, text } });
	}

	public void addInfoDetail(int line, string text, int size, int color)
	{
		infoScreens[infoScreens.Count - 1][line] = text;
	}

	public void addInfoDetail(int line, string label, string value, int size = 0, int color = 0)
	{
		infoScreens[infoScreens.Count - 1][line] = label + " " + value;
	}
}
