using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The player's typed commands (one a line), as the README lists them.
/// </summary>
public static class Commands
{
	// Starts the game in the given folder: its GameMaterial is the game's data.
	public static void Start (string folder)
	{
		Engine.Reset ();
		Application.dataPath = System.IO.Path.GetFullPath (folder) + "/Assets";
		SceneList.Register ();
		Engine.LoadScene ("First");
	}

	// Runs one command; false once the game has quit.
	public static bool Run (string line)
	{
		string[] word = line.Split (new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (word.Length == 0) {
			return !Engine.HasQuit;
		}
		switch (word[0]) {
		case "frames":
			Frames (int.Parse (word[1]));
			break;
		case "wait":
			Frames ((int)Math.Round (float.Parse (word[1], CultureInfo.InvariantCulture) * 30));
			break;
		case "move":
			Move (word);
			break;
		case "click":
		case "rclick":
			Move (word);
			Press (word[0] == "click" ? KeyCode.Mouse0 : KeyCode.Mouse1);
			break;
		case "key":
			Press (Key (word[1]));
			break;
		case "hold":
			Input.Hold (Key (word[1]));
			break;
		case "release":
			Input.Release (Key (word[1]));
			break;
		case "wheel":
			Input.Wheel (float.Parse (word[1], CultureInfo.InvariantCulture) * 0.1f);
			Frames (1);
			break;
		case "fullscreen":
			Screen.fullScreen = !Screen.fullScreen;
			break;
		case "screen":
			foreach (string drawn in GUI.Listing ()) {
				Engine.Out.WriteLine (drawn);
			}
			break;
		case "scene":
			Engine.Out.WriteLine (Engine.SceneName);
			break;
		case "quit":
			Application.Quit ();
			break;
		default:
			Engine.Out.WriteLine ("unknown command: " + line);
			break;
		}
		return !Engine.HasQuit;
	}

	static void Frames (int n)
	{
		for (int i = 0; i < n && !Engine.HasQuit; i++) {
			Engine.Step ();
		}
	}

	static void Move (string[] word)
	{
		Input.guiMouse = new Vector2 (float.Parse (word[1], CultureInfo.InvariantCulture), float.Parse (word[2], CultureInfo.InvariantCulture));
	}

	// Down for one frame, up the next.
	static void Press (KeyCode key)
	{
		Input.Hold (key);
		Frames (1);
		Input.Release (key);
		Frames (1);
	}

	static KeyCode Key (string name)
	{
		return (KeyCode)Enum.Parse (typeof (KeyCode), name);
	}
}
