/*
 * Displays a screen capture from capture.Photosarray in the first UI image, then clears all stored
 * captures. Slot 1 is read because capture raises its counter before storing, so the first photo
 * lands there.
 */
using UnityEngine;
using UnityEngine.UI;

public class showphotos : MonoBehaviour {
	  
	Sprite Spr1;
	Sprite Spr2;
	Sprite Spr3;

 
	public Image[] Image = new Image[10];
	Texture2D[] Textures = new Texture2D[10];

	// Use this for initialization
	void Start () {
	
	}
	 
	public void ShowImage()
	{
		// The previous sprite and texture are destroyed before new ones are made, so repeated
		// calls don't keep old copies in memory.
		Destroy(Spr1);
		Destroy(Textures[0]);
		Textures[0] =new Texture2D(Screen.width, Screen.height);
		Textures[0].LoadImage(capture.Photosarray[1]);
		// The sprite covers the bottom-left half-width, half-height region. On a 1920 by 1080
		// screen that is 960 by 540, which fits inside a 1098 by 1080 capture.
		Spr1 = Sprite.Create(Textures[0], new Rect(0, 0, (Screen.width/2), (Screen.height/2)), new Vector2(0,0));
		Image[0].overrideSprite = Spr1;
		capture.Mee.Resetcapture();
	}

 
}
