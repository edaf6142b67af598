// Stand-in for the Unity engine's services: scene loading, saved settings, pointer, time, sound, sprites and
// texts, random numbers. Nothing is drawn or heard: a sound that plays and a page that opens are printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>
		/// The scene loads at the end of this frame.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("opens " + url);
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the working directory, one key=value a line.
	/// </summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> values;

		static Dictionary<string, int> Values()
		{
			if (values == null)
			{
				values = File.Exists(file)
					? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
					: new Dictionary<string, int>();
			}
			return values;
		}

		public static int GetInt(string key)
		{
			int value;
			Values().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values().Clear();
			Save();
		}

		static void Save()
		{
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>
	/// The host sets the pointer and whether its button is held; down and up hold for one frame.
	/// </summary>
	public static class Input
	{
		public static Vector3 mousePosition;

		public static bool mouseButtonHeld;

		static bool heldLastFrame;

		public static bool GetMouseButtonDown(int button)
		{
			return mouseButtonHeld && !heldLastFrame;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return !mouseButtonHeld && heldLastFrame;
		}

		internal static void EndFrame()
		{
			heldLastFrame = mouseButtonHeld;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Component
	{
		public string clip;

		public void Play()
		{
			Console.WriteLine("plays " + clip);
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name)
		{
			this.name = name;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;

		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUIText : Component
	{
		public string text;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		/// <summary>
		/// The upper bound is left out.
		/// </summary>
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}
	}
}
