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
			Make<FirstScript> ();
			Make<CreateSoundScript> ().gameObject.AddComponent<AudioSource> ();
			Make<CreateSeScript> ().gameObject.AddComponent<AudioSource> ();
			Make<InformationScript> ().gameObject.AddComponent<Dontdestroy> ();
		});
		Engine.RegisterScene ("GameTitle", () => {
			MainCamera ();
			Make<TitleScript> ();
			Make<TitleMovie> ();
		});
	}

	static Camera MainCamera ()
	{
		GameObject camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		return camera.AddComponent<Camera> ();
	}

	// A new object named after the script, holding it.
	static T Make<T> () where T : MonoBehaviour, new()
	{
		return new GameObject (typeof (T).Name).AddComponent<T> ();
	}
}
