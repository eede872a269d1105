/*
 * Keeps a static reference to this instance, set in Awake, and a helper that reads a whole file
 * into a byte array.
 */
using UnityEngine;

public class GeneralScript : MonoBehaviour {
	public static GeneralScript instanse;

	// Use this for initialization
	void Awake () {
		instanse = this;
	}
	
	void Start () {
	
	}

	void Update () {

	}
	
	/// <summary>
	/// Throws if the file does not exist.
	/// </summary>
	public byte[] LoadBytes(string path) {
		System.IO.FileStream stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);
		var reader = new System.IO.BinaryReader(stream);
		var result = reader.ReadBytes((int)reader.BaseStream.Length);
		reader.Close();
		return result;
	}
}
