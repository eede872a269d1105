using UnityEngine;

/// <summary>
/// Full-screen fade drawn in front of everything. The first StartAlphaFade makes its own object.
/// A fade in goes from opaque to clear; a fade out goes from clear to opaque and stays opaque until
/// the next fade. Each starts after delay seconds and lasts duration. The object belongs to the
/// scene: the scripts load the next scene while a fade out is still running, and a scene that
/// does not fade in (play restored from a save) opens under its own black cover instead.
/// </summary>
public class FadeInOutScript : MonoBehaviour
{
	private static FadeInOutScript instanse;
	private Texture2D fadetex;
	private Color fadecolor;
	private bool fadein;
	private bool fadenow;//フェード中
	private float fadetime, delaytime, fadecount;
	private System.Action endaction;//フェード終了時に呼ぶ

	public static void StartAlphaFade (Color color, bool isFadeIn, float duration, float delay)
	{
		StartAlphaFade (color, isFadeIn, duration, delay, null);
	}

	public static void StartAlphaFade (Color color, bool isFadeIn, float duration, float delay, System.Action action)
	{
		if (instanse == null) {
			GameObject fadeobject = new GameObject ("FadeInOutScript");
			instanse = fadeobject.AddComponent<FadeInOutScript> ();
			instanse.fadetex = new Texture2D (1, 1);
			instanse.fadetex.SetPixel (0, 0, Color.white);
			instanse.fadetex.Apply ();
		}
		instanse.fadecolor = color;
		instanse.fadein = isFadeIn;
		instanse.fadetime = duration;
		instanse.delaytime = delay;
		instanse.fadecount = 0;
		instanse.endaction = action;
		instanse.fadenow = true;
	}

	private void Update ()
	{
		if (fadenow) {
			fadecount += Time.deltaTime;
			if (fadecount >= delaytime + fadetime) {
				fadenow = false;
				if (endaction != null) {
					endaction ();
				}
			}
		}
	}

	private void OnGUI ()
	{
		GUI.depth = -100;//全ての表示層の上に
		// 0 before the delay ends, 1 once the fade is over.
		float rate = Mathf.Clamp01 ((fadecount - delaytime) / fadetime);
		if (!fadenow) {
			rate = 1;
		}
		float alpha = fadein ? 1 - rate : rate;
		if (alpha <= 0) {
			return;
		}
		GUI.color = new Color (fadecolor.r, fadecolor.g, fadecolor.b, fadecolor.a * alpha);
		GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fadetex);
	}
}
