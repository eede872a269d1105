using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the player does, on a copy of GameMaterial in a temporary folder.
/// </summary>
public sealed class Game : IDisposable
{
	public readonly string Folder = Path.Combine (Path.GetTempPath (), "program-tests-" + Guid.NewGuid ().ToString ("N"));
	readonly StringWriter output = new StringWriter ();

	public Game (Action<Game> prepare = null)
	{
		Copy (Path.Combine (Root (), "GameMaterial"), Path.Combine (Folder, "GameMaterial"));
		prepare?.Invoke (this);
		FirstValues ();
		Engine.Out = output;
		Commands.Start (Folder);
	}

	// Each game starts as a new run of the program would: the scripts' static fields (which Unity
	// keeps across scenes) are put back to the values they had before the first game ran.
	static Dictionary<FieldInfo, object> first;

	static void FirstValues ()
	{
		if (first == null) {
			first = new Dictionary<FieldInfo, object> ();
			foreach (Type t in typeof (FirstScript).Assembly.GetTypes ().Where (t => !t.Name.Contains ('<') && !t.IsGenericTypeDefinition)) {
				foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsLiteral && !f.IsInitOnly) {
						object v = f.GetValue (null);
						first[f] = v is Array ? ((Array)v).Clone () : v;
					}
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> f in first) {
			f.Key.SetValue (null, f.Value is Array ? ((Array)f.Value).Clone () : f.Value);
		}
	}

	static string Root ()
	{
		string dir = AppContext.BaseDirectory;
		while (!Directory.Exists (Path.Combine (dir, "GameMaterial"))) {
			dir = Path.GetDirectoryName (dir);
		}
		return dir;
	}

	static void Copy (string from, string to)
	{
		Directory.CreateDirectory (to);
		foreach (string file in Directory.GetFiles (from)) {
			File.Copy (file, Path.Combine (to, Path.GetFileName (file)));
		}
		foreach (string dir in Directory.GetDirectories (from)) {
			if (Path.GetFileName (dir) != "SaveData") {
				Copy (dir, Path.Combine (to, Path.GetFileName (dir)));
			}
		}
	}

	// Runs the commands and returns what the game printed while they ran.
	public string Run (params string[] commands)
	{
		int from = output.GetStringBuilder ().Length;
		foreach (string c in commands) {
			Commands.Run (c);
		}
		return output.ToString ().Substring (from);
	}

	public string Run (string[] first, params string[] more)
	{
		return Run (first.Concat (more).ToArray ());
	}

	// The last frame's display list.
	public string Screen ()
	{
		return string.Join ("\n", GUI.Listing ());
	}

	public string PathOf (string relative) { return Path.Combine (Folder, "GameMaterial", relative); }

	public string[] Lines (string relative) { return File.ReadAllLines (PathOf (relative)); }

	public void Write (string relative, string text)
	{
		Directory.CreateDirectory (Path.GetDirectoryName (PathOf (relative)));
		File.WriteAllText (PathOf (relative), text);
	}

	// SystemData as FirstScript writes it, with the first setting (skip stops at unread lines) off.
	public const string SkipUnread = "False\nTrue\n2\n2\nTrue\nFalse\nTrue\n0.7\n1\n1\n";

	// From the title's Start to the first line of the scenario, typed out.
	public static Game Play (Action<Game> prepare = null)
	{
		Game g = new Game (prepare);
		g.Run ("wait 8", "click 1000 170", "wait 3");
		return g;
	}

	public string Scene { get { return Engine.SceneName; } }

	public void Dispose ()
	{
		Engine.Out = Console.Out;
		Directory.Delete (Folder, true);
	}
}
