/*
 * Draws a character as a body image with an animated eye strip on top, placed by the GameObject's
 * tag. Start stores the component in one of three static slots according to its tag and shows a
 * default character. ShowFGImage loads the body and face images, bottom-aligns the body on a
 * 720-high screen and picks the eye offset from the character name in the path. Update steps the
 * eye frame from 0 to 2 and back on a timer, and OnGUI draws the frame that matches it.
 * HideFGImage stops both the drawing and the animation.
 */
using UnityEngine;
using System;
using System.IO;

public class CreateFrontImageScript : MonoBehaviour
{

	public static CreateFrontImageScript instanse0;
	public static CreateFrontImageScript instanse1;
	public static CreateFrontImageScript instanse2;

	Vector2 pos;
	Texture2D[] t2d;
	int eye;
	float oldTime;
	bool on_load;
	public Vector2 eye_pos = new Vector2 (256, 139);
	int size = 2;
	float INTERVAL=0.5f;

	byte[] LoadBytes (string path)
	{
		FileStream fs = new System.IO.FileStream (path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
		BinaryReader bin = new BinaryReader (fs);
		byte[] result = bin.ReadBytes ((int)bin.BaseStream.Length);
		bin.Close ();
		
		return result;
	}


	void Start ()
	{
		if (gameObject.tag == "chara0") {
			instanse0 = this;
		} else if (gameObject.tag == "chara1") {
			instanse1 = this;
		} else {
			instanse2 = this;
		}

		eye = 0;
		oldTime = 0;

		t2d = new Texture2D[size];
		for (int i=0; i<size; i ++) {
			t2d [i] = new Texture2D (0, 0);
		}

		ShowFGImage ("響/夏制服", "普通");
	}

	void Update ()
	{
		if (on_load) {

			// This is the time since the last frame change, compared against the current INTERVAL.
			float nowTime = Time.realtimeSinceStartup - oldTime;
		
			if (nowTime >= INTERVAL) {
				if (eye == 0) {
					eye = 1;
					oldTime = Time.realtimeSinceStartup;
					INTERVAL = 0.1f;
				} else if (eye == 1) {
					eye = 2;
					oldTime = Time.realtimeSinceStartup;
					INTERVAL = 0.1f;
				} else if (eye == 2) {
					eye = 0;
					oldTime = Time.realtimeSinceStartup;
					
					// Seven of the ten values (0 to 6) give a pause of 1.0 to 2.5 s; the other
					// three give a quick repeat blink after 0.1 s.
					int r = UnityEngine.Random.Range (0, 10);
					
					if (r < 7) {
						INTERVAL = UnityEngine.Random.Range (1.0f, 2.5f);
					} else {
						INTERVAL = 0.1f;
					}
				}
			}
		}
	}


	void OnGUI ()
	{
		if (on_load) {

			if (Event.current.type.Equals (EventType.Repaint)) {

				Graphics.DrawTexture (new Rect (pos.x, pos.y, t2d [0].width, t2d [0].height), t2d [0]);
				// The face texture holds three frames side by side: eye 1 samples UV x from 0.3333
				// with width 0.333, drawn at a third of the texture width.
				Graphics.DrawTexture (new Rect (pos.x + eye_pos.x, pos.y + eye_pos.y, t2d [1].width / 3, t2d [1].height), t2d [1], new Rect (0.3333f * eye, 0, 0.333f, 1), 0, 0, 0, 0);
			
			}
		}
	}


	public void ShowFGImage (string file_path, string face_name)
	{
	
		on_load = true;
	
		string charaname = string.Empty;
		// With no known name in the path, charaname stays empty and the body file name is only the
		// fixed suffix.
		if (file_path.IndexOf ("千佳") != -1) {
			charaname = "千佳";
		} else if (file_path.IndexOf ("姫子") != -1) {
			charaname = "姫子";
		} else if (file_path.IndexOf ("響") != -1) {
			charaname = "響";
		}
		
		t2d [0].LoadImage (LoadBytes (Application.dataPath + "/../GameMaterial/fgimage/" + file_path + "/" + charaname + "体.png"));
		t2d [1].LoadImage (LoadBytes (Application.dataPath + "/../GameMaterial/fgimage/" + file_path + "/" + face_name + ".png"));
	
	
		//サイズ
		if (gameObject.tag == "chara0") {
			// A 400×600 body gives pos (440, 120), centred with its feet at y 720; chara1 and
			// chara2 shift this by 280 px. Any other tag keeps the old pos.
			pos.x = 640 - t2d [0].width / 2;
			pos.y = 720 - t2d [0].height;
		} else if (gameObject.tag == "chara1") {
			pos.x = 640 - t2d [0].width / 2 - 280;
			pos.y = 720 - t2d [0].height;
		} else if (gameObject.tag == "chara2") {
			pos.x = 640 - t2d [0].width / 2 + 280;
			pos.y = 720 - t2d [0].height;
		}
		
	
		// eye_pos is measured from the body's top-left corner.
		if (file_path.IndexOf ("千佳") != -1) {
			eye_pos = new Vector2 (73, 72);
		} else if (file_path.IndexOf ("姫子") != -1) {
			eye_pos = new Vector2 (157, 75);
		} else if (file_path.IndexOf ("響") != -1) {
			eye_pos = new Vector2 (256, 139);
		}
	}
	
	public void HideFGImage ()
	{
		on_load = false;
	}
}
