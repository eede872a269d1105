using UnityEngine;

/// <summary>
/// The scenes, built in code: one object a line, with its components in order (Start runs in
/// that order). Inspector values that the scripts read are set here.
/// </summary>
public static class SceneList
{
	public static void Register ()
	{
		Engine.RegisterScene ("First", () => {
			// FirstScript's Start writes SaveData/SystemData, which QSaveQLoadScript's Start reads;
			// CreateVoiceScript's first Update reads that QSaveQLoadScript's voice volume.
			Make<FirstScript> ();
			Make<QSaveQLoadScript> ();
			Make<CreateSoundScript> ().gameObject.AddComponent<AudioSource> ();
			Make<CreateSeScript> ().gameObject.AddComponent<AudioSource> ();
			Make<CreateVoiceScript> ().gameObject.AddComponent<AudioSource> ();
			Make<InformationScript> ().gameObject.AddComponent<Dontdestroy> ();
		});
		Engine.RegisterScene ("GameTitle", () => {
			MainCamera ();
			Make<TitleScript> ();
			Make<TitleMovie> ();
		});
		// The message window's Start shows the first line, so every script that line can reach
		// (saves, background, characters, fades, choices, the scenario) starts before it.
		Engine.RegisterScene ("GameMain", () => {
			MainCamera ();
			Make<QSaveQLoadScript> ();
			Make<Sprite2DBGImageScript> ().sr_bg = Sprite ("bg");
			foreach (string slot in new[] { "charaC", "charaLL", "charaRR", "charaL", "charaR" }) {
				Sprite2DTestScript chara = Make<Sprite2DTestScript> ();
				chara.tag = slot;
				chara.sr_body = Sprite (slot + " body");
				chara.sr_face = Sprite (slot + " face");
			}
			Make<TexFadeScript> ();
			Make<CreateDialogScript> ();
			Make<LoadScenarioScript> ();
			Make<CreateMessageWindowGUIScript> ().sr = new[] { Sprite ("mes_win"), Sprite ("name_win"), Sprite ("choice_window") };
			Make<CreateScrollViewGUIScript> ();
		});
		Engine.RegisterScene ("LoadScene", () => {
			Make<QSaveQLoadScript> ();
			Make<LoadScript> ();
		});
		Engine.RegisterScene ("SaveScene", () => {
			Make<QSaveQLoadScript> ();
			Make<SaveScript> ();
		});
		Engine.RegisterScene ("GameConfig", () => {
			Make<QSaveQLoadScript> ();
			Make<ConfigScript> ();
		});
		Engine.RegisterScene ("CGMode", () => Make<CGModeScript> ());
		Engine.RegisterScene ("SceneMode", () => Make<SceneModeScript> ());
		Engine.RegisterScene ("SoundMode", () => Make<SoundModeScript> ());
		Engine.RegisterScene ("ClickableMap", () => {
			Make<QSaveQLoadScript> ();
			Make<ClickableMapScript> ();
		});
		Engine.RegisterScene ("Tousatu", () => Make<CaptureCamera> ());
		Engine.RegisterScene ("EndingScene", () => {
			Make<TexFadeScript> ();
			Make<EndingScript> ();
		});
	}

	static Camera MainCamera ()
	{
		GameObject camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		return camera.AddComponent<Camera> ();
	}

	static SpriteRenderer Sprite (string name)
	{
		return new GameObject (name).AddComponent<SpriteRenderer> ();
	}

	// A new object named after the script, holding it.
	static T Make<T> () where T : MonoBehaviour, new()
	{
		return new GameObject (typeof (T).Name).AddComponent<T> ();
	}
}
