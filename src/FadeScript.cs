using UnityEngine;

public class FadeScript : MonoBehaviour
{

	float alpha = 1;//フェード値
	public Texture blackTexture;

	void Start ()
	{

	}
	
	void Update ()
	{

	}

	void OnGUI ()
	{
		// Alpha falls by elapsed time, so the black cover goes from opaque to clear in about one
		// second; clamping limits a long frame to a step of 1.
		float time = Mathf.Clamp01 (Time.deltaTime);
		// alpha starts at 1 (opaque) and keeps falling below zero once clear.
		alpha -= time;

		GUI.color = new Color (0, 0, 0, alpha);
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blackTexture);
	}

}
