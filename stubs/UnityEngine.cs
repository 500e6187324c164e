// Stand-in for the Unity engine: the few UnityEngine types that the game's code calls (Color32,
// GameObject, Mathf, Debug, Random). The engine's loop is in host.cs.
using System;

namespace UnityEngine
{
	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color32 Lerp(Color32 from, Color32 to, float t)
		{
			t = Mathf.Clamp(t, 0f, 1f);
			// This stub rounds each channel to the nearest value, whereas Unity's Color32.Lerp
			// truncates with a byte cast.
			return new Color32((byte)Mathf.RoundToInt(Mathf.Lerp(from.r, to.r, t)), (byte)Mathf.RoundToInt(Mathf.Lerp(from.g, to.g, t)),
				(byte)Mathf.RoundToInt(Mathf.Lerp(from.b, to.b, t)), (byte)Mathf.RoundToInt(Mathf.Lerp(from.a, to.a, t)));
		}

		public override string ToString()
		{
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public class GameObject
	{
		public string name;
		/// <summary>
		/// Unity keeps position and rotation on the Transform; this stub keeps them as plain
		/// fields.
		/// </summary>
		public int x;
		public int y;
		public float rotation;
		public float alpha = 1f;

		public GameObject(string name)
		{
			this.name = name;
		}
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return Math.Min(Math.Max(value, min), max);
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f, MidpointRounding.ToEven);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("log: " + message);
		}
	}

	public static class Random
	{
		public static System.Random source = new System.Random();

		/// <summary>Integer range: the maximum is excluded.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : source.Next(min, max);
		}
	}
}
