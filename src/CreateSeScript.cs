/*
 * Plays one-shot sound effects on this object's AudioSource, which survives scene loads and is
 * reached through the static instanse once Start has run. LoadSE picks a .wav or .ogg file from
 * GameMaterial/SE, assigns its clip and raises flags, and Update starts playback once the clip is
 * ready.
 */
using UnityEngine;

public class CreateSeScript : MonoBehaviour {
	public static CreateSeScript instanse;
	public string url;
	public float vol = 1.0f;

	private bool OneShot;
	private bool playsw;
	private bool first = true;

	// Use this for initialization
	void Awake() {
		DontDestroyOnLoad(this.transform.gameObject);
	}

	void Start () {
		instanse = this;
	}

	// Update is called once per frame
	void Update () {
		if (first) {
			first = false;
		}

		if (playsw) {
			
			// The clip comes through WWW and may not be ready yet; OneShot limits playback to a
			// single Play per LoadSE.
			if (!GetComponent<AudioSource>().isPlaying && GetComponent<AudioSource>().clip.isReadyToPlay && OneShot) {
				OneShot = false;
				GetComponent<AudioSource>().Play();
			}
		}else{
			if (!OneShot) {
				GetComponent<AudioSource>().Stop();
				OneShot = true;
			}
		}
	}

	public void ChackSEVol (float num) {
		vol = num;
		GetComponent<AudioSource>().volume = vol;
	}

	public void LoadSE(string file_name){
		url = Application.dataPath + "/../GameMaterial/SE/" + file_name + ".wav";
		// If neither file exists the lookup is only logged and the .ogg path is still loaded.
		if (System.IO.File.Exists (url)==false) {
			url = Application.dataPath + "/../GameMaterial/SE/" + file_name + ".ogg";
			if (System.IO.File.Exists (url)==false) {
				Debug.Log ("not find se");
			}
		}
		url = "file://" + url;
		WWW audio = new WWW(url);            
		GetComponent<AudioSource>().clip = audio.audioClip;
		GetComponent<AudioSource>().volume = vol;
		GetComponent<AudioSource>().loop = false;
		OneShot = true;
		playsw = true;
	}

	public void StopSE(){
		if (GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Stop ();
		}
	}

	public bool SEPlayNow () {
		if (GetComponent<AudioSource>().isPlaying) {
			return true;
		}
		return false;
	}
}
