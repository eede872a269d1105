// Stands in for the Unity engine's sound and video devices: nothing is heard or decoded. A clip or a
// movie knows its file and its length (read through NVorbis); playing prints a line and lasts that
// long in the simulated time of Time.realtimeSinceStartup.
using System;
using System.IO;
using NVorbis;

namespace UnityEngine
{
	// Plays for a length of simulated time, or always while loop is set.
	internal class Playback
	{
		internal string path = string.Empty;
		internal float length;
		bool playing;
		float startedAt, pausedAt = -1;
		internal bool loop;

		internal Playback (string path)
		{
			this.path = path ?? string.Empty;
			try {
				using (VorbisReader reader = new VorbisReader (this.path)) {
					length = (float)reader.TotalTime.TotalSeconds;
				}
			} catch (Exception) {
				length = 0;
			}
		}

		// The path as the player prints it: the part under GameMaterial.
		internal string Shown {
			get {
				string p = path.Replace ('\\', '/');
				int at = p.IndexOf ("GameMaterial/");
				return at < 0 ? p : p.Substring (at + "GameMaterial/".Length);
			}
		}

		internal bool isPlaying { get { return playing && (loop || Time.realtimeSinceStartup - startedAt < length); } }

		internal void Start ()
		{
			startedAt = Time.realtimeSinceStartup - (pausedAt < 0 ? 0 : pausedAt);
			pausedAt = -1;
			playing = true;
		}

		internal bool Halt ()
		{
			bool was = isPlaying;
			playing = false;
			pausedAt = -1;
			return was;
		}

		internal void Hold ()
		{
			if (isPlaying) {
				pausedAt = Time.realtimeSinceStartup - startedAt;
			}
			playing = false;
		}
	}

	public class AudioClip : Object
	{
		internal readonly Playback playback;

		internal AudioClip (string path) { playback = new Playback (path); }

		public bool isReadyToPlay { get { return true; } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;

		public bool isPlaying { get { return clip != null && clip.playback.isPlaying; } }

		public void Play ()
		{
			if (clip == null) {
				return;
			}
			clip.playback.loop = loop;
			clip.playback.Halt ();
			clip.playback.Start ();
			Engine.Out.WriteLine ("play " + clip.playback.Shown + " volume=" + Vector2.F (volume));
		}

		public void Stop ()
		{
			if (clip != null && clip.playback.Halt ()) {
				Engine.Out.WriteLine ("stop " + clip.playback.Shown);
			}
		}
	}

	public class MovieTexture : Texture
	{
		Playback playback;

		public MovieTexture () : this (string.Empty) { }

		internal MovieTexture (string path)
		{
			playback = new Playback (path);
			name = playback.Shown;
			audioClip = new AudioClip (path);
			// No video is decoded: a movie has the size of the game's screen.
			width = path.Length == 0 ? 0 : 1280;
			height = path.Length == 0 ? 0 : 720;
		}

		public AudioClip audioClip;
		public bool loop { get { return playback.loop; } set { playback.loop = value; } }
		public bool isPlaying { get { return playback.isPlaying; } }
		public bool isReadyToPlay { get { return true; } }

		public void Play ()
		{
			playback.Start ();
			Engine.Out.WriteLine ("movie " + playback.Shown);
		}

		public void Stop () { playback.Halt (); }

		public void Pause () { playback.Hold (); }
	}

	// Reads a file:// URL at once.
	public class WWW
	{
		public string url;
		public string error;
		string path;

		public WWW (string url)
		{
			this.url = url;
			path = url.StartsWith ("file://") ? url.Substring ("file://".Length) : url;
			error = File.Exists (path) ? null : "Couldn't open file " + path;
		}

		public AudioClip audioClip { get { return new AudioClip (path); } }
		public MovieTexture movie { get { return new MovieTexture (path); } }
	}
}
