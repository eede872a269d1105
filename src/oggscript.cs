/*
 * A left mouse release starts a full-screen fade: StartAlphaFade stores the colour and duration.
 * Each Update paints the 1x1 texture in that colour at alpha nowfade and lowers nowfade by frame
 * time. OnGUI stretches the texture past the screen edges until nowfade is 0.
 */
using UnityEngine;
 
public class oggscript : MonoBehaviour{
	public static oggscript instanse;
	int size=4;
	Texture2D t2d;
	
	
	float asd;
	float fadetime=0;
	public float nowfade=0;
	int nowtext;
	Color FadeColor;
	
	bool Fadeinout;
    void Start () {
			instanse = this;
			t2d = new Texture2D(1,1);
	}
	
	void Update () {
		
		if(Input.GetMouseButtonUp(0)){
			StartAlphaFade(Color.black,true,2f,0.1f);
			Debug.Log("click");
			// Overrides the 2 set just above, so the overlay starts opaque and clears in about one
			// second.
			nowfade = 1;
			
		}
		if(nowfade != 0){
			Texture2D texture = t2d;
			
			this.GetComponent<Renderer>().material.mainTexture = texture;
			
			for (int y = 0; y < texture.height; y++) {
				for (int x = 0; x < texture.width; x++) {
					Color color = new Color (FadeColor.r, FadeColor.g, FadeColor.b, nowfade);
					texture.SetPixel (x, y, color);
				}
			}
			t2d = texture;
			
			texture.Apply();	
			if(nowfade != 0){
				
				if(nowfade > 0){
					nowfade -= Time.deltaTime;
					
				}else{
					nowfade=0;
				}
			}
		}
		
	}
	
	public void StartAlphaFade(Color newScreenOverlayColor, bool isFadeIn, float fadeDuration, float fadeDelay){
		FadeColor = newScreenOverlayColor;
		
		fadetime = fadeDuration;
		nowfade = fadeDuration;
		}
	
	void OnGUI(){
		
    if(nowfade!=0)
				GUI.DrawTexture(new Rect(-10, -10, Screen.width+10, Screen.height+10), t2d);
}
}
