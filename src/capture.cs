using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class capture : MonoBehaviour {
  
	private static int Count = 0;
	public static byte[][] Photosarray = new byte[10][];

	private string Path1;
 
	public GUITexture[] Photo;
	public Texture2D[] tex = new Texture2D[10];

	public static capture Mee;
	
	// Use this for initialization
	void Start () {
		Mee = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
 
	public IEnumerator Capturedata1(bool Snap = false) 
	{
		if(Count < 2)
		{
			Count++;
			print("Count" + Count);
			// Count starts at 1 here, so only slots 1 and 2 get filled and later calls do nothing
			// until Resetcapture.
			Destroy(tex[Count]);
			tex[Count] = new Texture2D(Mathf.CeilToInt(Screen.width/1.75f), Screen.height, TextureFormat.RGB24, false);
			yield return new WaitForEndOfFrame();
			// The image is read after WaitForEndOfFrame so the frame is fully drawn; the strip
			// starts a quarter of the way across and is width/1.75 wide, for example 1097 out of
			// 1920 starting at 480.
			tex[Count].ReadPixels(new Rect(Screen.width/4, 0, Screen.width/1.75f, Screen.height), 0,0);
			tex[Count].Apply();
			Photosarray[Count] = tex[Count].EncodeToPNG();
			if(Snap)
			{
			}
		}
	 
	}

	/// <summary>
	/// Clears every stored PNG and sets Count back, so the next two captures go into slots 1 and 2
	/// again.
	/// </summary>
	public void Resetcapture()
	{
		for(int i = 0; i < Photosarray.Length; i++)
		{
			Photosarray[i] = null;
		}

		Count = 0;
	}

}
