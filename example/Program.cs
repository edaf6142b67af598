using System;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the engine player's part: builds the scenes, runs the frames, moves the pointer from typed
/// commands (click NAME, frames N) and prints what the screen shows after each.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Begin();
		Console.Write(Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 2);
			int count;
			if (words[0] == "click" && words.Length == 2)
			{
				Click(words[1]);
			}
			else if (words[0] == "frames" && words.Length == 2 && int.TryParse(words[1], out count))
			{
				Frames(count);
			}
			else
			{
				Console.WriteLine("commands: click NAME, frames N");
				continue;
			}
			Console.Write(Screen());
		}
	}

	public static void Begin()
	{
		Engine.sceneBuilder = Scenes.Build;
		Engine.Load("MenuScene");
		Settle();
	}

	// Frames until any scene that was asked for is loaded and started.
	static void Settle()
	{
		while (Engine.Frame())
		{
		}
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Frame();
		}
	}

	/// <summary>
	/// The pointer goes over the active collider, as the active camera sees it, for one frame pressed.
	/// </summary>
	public static bool Press(string name)
	{
		GameObject found = GameObject.Find(name);
		Collider target = found == null ? null : found.GetComponent<Collider>();
		Camera camera = Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);
		if (target == null || camera == null)
		{
			return false;
		}
		Vector3 offset = target.transform.position - camera.transform.position;
		Input.mousePosition = new Vector3(offset.x, offset.y, 0);
		Input.mouseButtonHeld = true;
		Engine.Frame();
		return true;
	}

	public static void Release()
	{
		Input.mouseButtonHeld = false;
		Settle();
	}

	public static void Click(string name)
	{
		if (Press(name))
		{
			Release();
		}
		else
		{
			Console.WriteLine("no " + name + " to click");
		}
	}

	/// <summary>
	/// The scene's name, then each active object with a sprite (gray when pressed), a text or a sound,
	/// and where the player car, its camera, the traffic and the road segments are.
	/// </summary>
	public static string Screen()
	{
		StringBuilder screen = new StringBuilder("== " + Application.loadedLevelName + " (volume " + AudioListener.volume + ")\n");
		foreach (GameObject shown in Engine.objects.Where(o => o.activeInHierarchy))
		{
			string line = "";
			SpriteRenderer sprite = shown.GetComponent<SpriteRenderer>();
			if (sprite != null)
			{
				line += " sprite '" + sprite.sprite.name + "'" + (sprite.color.Equals(Color.gray) ? " gray" : "");
			}
			TextMesh text = shown.GetComponent<TextMesh>();
			GUIText guiText = shown.GetComponent<GUIText>();
			if (text != null || guiText != null)
			{
				line += " text '" + (text != null ? text.text : guiText.text) + "'";
			}
			AudioSource sound = shown.GetComponent<AudioSource>();
			if (sound != null)
			{
				line += " sound " + sound.clip;
			}
			if (shown.tag == "CAR" || shown.tag == "TraficCArs" || shown.name.StartsWith("road") || shown.name == "camera")
			{
				line += " at " + shown.transform.position;
			}
			if (!shown.transform.localEulerAngles.Equals(new Vector3()))
			{
				line += " turned " + shown.transform.localEulerAngles;
			}
			if (line != "")
			{
				screen.Append("  " + shown.name + ":" + line + "\n");
			}
		}
		return screen.ToString();
	}
}
