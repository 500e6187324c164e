using System.Collections.Generic;

public static class listExtensions
{
	/// <summary>Shuffles the list in place (Fisher-Yates) with UnityEngine.Random.</summary>
	public static void Shuffle<T>(this List<T> list)
	{
		for (int i = list.Count - 1; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			T swap = list[i];
			list[i] = list[j];
			list[j] = swap;
		}
	}
}
