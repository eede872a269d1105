/*
 * Voice player on this object's AudioSource that survives scene loads. On its first Update it
 * takes the volume from QSaveQLoadScript.instanse.CVMvol, so that instance must exist by then.
 * LoadSound stops the current line and looks for a .wav or .ogg file in GameMaterial/voice; when
 * neither exists, nothing else changes. Update plays a loaded clip once it is ready, and PlayVoice
 * replays the current clip.
 */
using UnityEngine;

public class CreateVoiceScript : MonoBehaviour {
	public static CreateVoiceScript instanse;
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
			vol = QSaveQLoadScript.instanse.CVMvol;
		}
		if (playsw) {
			// OneShot limits playback to one Play per LoadSound, since the WWW clip may not be
			// ready at once.
			if (OneShot && !GetComponent<AudioSource>().isPlaying && GetComponent<AudioSource>().clip.isReadyToPlay) {
				OneShot = false;
				GetComponent<AudioSource>().Play();
			}
		}else{
			if (!OneShot && !GetComponent<AudioSource>().isPlaying) {
				GetComponent<AudioSource>().Stop();
				playsw = false;
			}
		}
	}

	public void ChackVoiceVol (float num) {
		vol = num;
		GetComponent<AudioSource>().volume = vol;
	}

	public void LoadSound(string file_name){
		GetComponent<AudioSource>().Stop ();
		url = Application.dataPath + "/../GameMaterial/voice/" + file_name + ".wav";
		if (System.IO.File.Exists(url)==false) {
			url = Application.dataPath + "/../GameMaterial/voice/" + file_name + ".ogg";
			if (System.IO.File.Exists(url)==false) {
				// An empty url marks a file that was not found and skips loading below.
				url = "";
			}
		}
		if (url != "") {
			url = "file://" + url;
			WWW audio = new WWW(url);            
			GetComponent<AudioSource>().clip = audio.audioClip;
			GetComponent<AudioSource>().volume = vol;
			GetComponent<AudioSource>().loop = false;
			OneShot = true;
			playsw = true;
		}
	}

	public void PlayVoice (){
		playsw = true;
		// OneShot is cleared so Update does not start the clip a second time.
		OneShot = false;
		GetComponent<AudioSource>().Play();
	}

	public void StopVoice(){
		if (GetComponent<AudioSource>().isPlaying) {
			GetComponent<AudioSource>().Stop ();
		}
	}

	public bool VoicePlayNow () {
		if (GetComponent<AudioSource>().isPlaying) {
			return true;
		}
		return false;
	}
}
