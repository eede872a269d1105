/*
 * Background music player on this object's AudioSource that survives scene loads. Update reapplies
 * the volume every frame, at a quarter while low_switch is set, and starts the clip again whenever
 * it has stopped while playsw is set, so a track repeats until StopSound. LoadSound skips
 * reloading a track that is already current while PlayerPrefs "base" is "GameMain".
 */
using UnityEngine;

public class CreateSoundScript : MonoBehaviour {
	public static CreateSoundScript instanse;
	public string url;
	public bool low_switch;
	public float vol = 0.5f;

	private bool playsw;
	private string oldaudio = "";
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
		if (low_switch) {
			// For example, vol 0.5 plays at 0.125 while low_switch is set.
			GetComponent<AudioSource> ().volume = vol / 4;
		} else {
			GetComponent<AudioSource> ().volume = vol;
		}
		if (playsw) {
			if (!GetComponent<AudioSource>().isPlaying && GetComponent<AudioSource>().clip.isReadyToPlay) {
				GetComponent<AudioSource>().Play();
			}
		}else{
			if (GetComponent<AudioSource>().isPlaying) {
				GetComponent<AudioSource>().Stop();
			}
		}
	}

	public float CallVol () {
		return vol;
	}

	public void ChackBGMVol (float num) {
		vol = num;
		GetComponent<AudioSource>().volume = vol;
	}

	public void LoadSoundIn (string file_name) {
		// Clearing the remembered name makes LoadSound reload even the track already playing.
		oldaudio = "";
		LoadSound (file_name);
	}

	public void LoadSound(string file_name){
		// Outside GameMain every call reloads; inside it only a new file name does.
		if (PlayerPrefs.GetString("base") != "GameMain" || (PlayerPrefs.GetString("base") == "GameMain" && oldaudio != file_name)) {
			oldaudio = file_name;
			url = Application.dataPath + "/../GameMaterial/sound/" + file_name + ".wav";
			if (!System.IO.File.Exists(url)) {
				url = Application.dataPath + "/../GameMaterial/sound/" + file_name + ".ogg";
			}
			url = "file://" + url;
			WWW audio = new WWW(url);            
			GetComponent<AudioSource>().clip = audio.audioClip;
			GetComponent<AudioSource>().volume = vol;
			playsw = true;
			// If the clip is not ready yet, the Update retry starts it once it is.
			GetComponent<AudioSource>().Play();
		}
	}

	public void StopSound(){
		// Cleared so the next LoadSound of the same track reloads it.
		oldaudio = "";
		playsw = false;
		if (GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Stop ();
		}
	}
}
