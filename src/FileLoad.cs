using UnityEngine;
using System.IO;

/// <summary>
/// Loads a picture from GameMaterial/folder_name/file_name.png; file_name may hold a sub-folder
/// ("chara1_a_01/1"). A missing file throws, as the scripts' own loaders do.
/// </summary>
public static class FileLoad
{
	private static byte[] LoadBytes (string path)
	{
		FileStream fs = new FileStream (path, FileMode.Open, FileAccess.Read);
		BinaryReader bin = new BinaryReader (fs);
		byte[] bytes = bin.ReadBytes ((int)bin.BaseStream.Length);
		bin.Close ();
		return bytes;
	}

	public static Texture2D LoadTexture2D (string folder_name, string file_name)
	{
		Texture2D texture = new Texture2D (0, 0);
		texture.LoadImage (LoadBytes (Application.dataPath + "/../GameMaterial/" + folder_name + "/" + file_name + ".png"));
		return texture;
	}
}
