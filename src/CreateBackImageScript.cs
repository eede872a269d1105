/*
 * Loads one background image from the bgimage folder under GameMaterial and draws it on every GUI
 * pass at its own pixel size from the top-left corner. Start publishes the component through
 * instanse, creates the one-slot array and loads "black". ChangeBG then destroys the current
 * texture and loads its replacement. LoadTexture2D uses a .png when one exists and otherwise falls
 * back to a .psm file.
 */
using UnityEngine;
using System.IO;

public class CreateBackImageScript : MonoBehaviour
{

	public static CreateBackImageScript instanse;

	Texture2D[] t2d;

	string url;
	/// <summary>
	/// OnGUI and ChangeBG only ever touch slot 0.
	/// </summary>
	int size = 1;//画像数

	void Start ()
	{	
		instanse = this;

		t2d = new Texture2D[size];
		for (int i=0; i<size; i ++) {
			t2d [i] = new Texture2D (0, 0);
		}
		ChangeBG ("black");

	}

	void Update ()
	{

	}

	//描画系----------
	void OnGUI ()
	{

		GUI.DrawTexture (new Rect (0, 0, t2d [0].width, t2d [0].height), t2d [0]);
	
	}

	//背景画像セット---
	public void ChangeBG (string file_name)
	{
		Destroy (t2d [0]);
		t2d [0] = LoadTexture2D ("bgimage", (file_name));
	}

	static byte[] LoadBytesDec (string path)
	{
		FileStream fs = new System.IO.FileStream (path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
		BinaryReader bin = new BinaryReader (fs);
		byte[] result = bin.ReadBytes ((int)bin.BaseStream.Length);
		bin.Close ();
		
		// Byte subtraction wraps, so a first byte of 30 becomes 186; an empty file throws here.
		result [0] -= 100;//判別用

		return result;
	}

	byte[] LoadBytes (string path)
	{
		FileStream fs = new System.IO.FileStream (path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
		BinaryReader bin = new BinaryReader (fs);
		byte[] result = bin.ReadBytes ((int)bin.BaseStream.Length);
		bin.Close ();
		
		return result;
	}

	public Texture2D LoadTexture2D (string folder_name, string file_name)
	{
		Texture2D tex = new Texture2D (0, 0);
		
		url = Application.dataPath + "/../GameMaterial/" + folder_name + "/" + file_name + ".png";
		if (File.Exists (url)) {
			tex.LoadImage (LoadBytes (url));
		} else {
			// The .psm path is not checked, so FileStream throws when neither file exists.
			url = Application.dataPath + "/../GameMaterial/" + folder_name + "/" + file_name + ".psm";
			tex.LoadImage (LoadBytesDec (url));
		}
		return tex;
	}

}
