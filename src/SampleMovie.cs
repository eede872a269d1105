/*
 * Loads demo_07.ogv from GameMaterial/video through WWW, waits for the download in the Start
 * coroutine, then plays it while OnGUI draws it at its own size from the screen's top-left.
 */
using UnityEngine;
using System.Collections;
 
public class SampleMovie : MonoBehaviour
{
  public MovieTexture movieTexture;
  IEnumerator Start()
  {
		
		movieTexture = new MovieTexture ();
		var url = "file://"+Application.dataPath+"/../GameMaterial/video/demo_07.ogv";
    WWW videoStreamer = new WWW( url );
    yield return videoStreamer;
    movieTexture = videoStreamer.movie;
		
		GameObject bg = GameObject.Find("/Root/Bg");
		movieTexture.Play();
  }
	void OnGUI(){
		
		GUI.DrawTexture(new Rect(0,0,movieTexture.width,movieTexture.height),movieTexture);
  }
}
