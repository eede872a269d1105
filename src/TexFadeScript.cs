using UnityEngine;

/// <summary>
/// Cross-fade of a picture that is being replaced: StartAlphaFade draws the outgoing texture at
/// x, y (plus the full-screen margin) in front of the new picture (the background of play, the
/// ending's pictures) and fades it away over duration seconds. AcsessActive ends a running fade
/// at once.
/// </summary>
public class TexFadeScript : MonoBehaviour
{
	public static TexFadeScript instanse;
	private Texture2D fadetex;
	private bool fadenow;
	private float fadetime, fadecount;
	private Vector2 pos;

	void Start ()
	{
		instanse = this;
	}

	public void StartAlphaFade (float x, float y, Texture2D texture, bool isFadeIn, float duration)
	{
		fadetex = texture;
		fadetime = duration;
		fadecount = 0;
		pos = new Vector2 (x, y);
		fadenow = true;
	}

	public void AcsessActive ()
	{
		fadenow = false;
	}

	void Update ()
	{
		if (fadenow) {
			fadecount += Time.deltaTime;
			if (fadecount >= fadetime) {
				fadenow = false;
			}
		}
	}

	void OnGUI ()
	{
		GUI.depth = -1;//背景の手前、ダイアログとフェードの奥
		if (!fadenow) {
			return;
		}
		float rate = Mathf.Clamp01 (fadecount / fadetime);
		GUI.color = new Color (1, 1, 1, 1 - rate);
		// The margin of a full-screen display that is not 16:9; 0 in the 1280x720 window.
		GUI.DrawTexture (new Rect (pos.x + (Screen.width - 1280) / 2f, pos.y + (Screen.height - 720) / 2f, fadetex.width, fadetex.height), fadetex);
	}
}
