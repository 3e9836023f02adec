/*
 * Walks a level-editor tutorial by showing numbered help images, with an arrow or a repositioned
 * image, and by turning editor buttons on and off so only the current step can be used. Start
 * schedules the lockdown and the first image; Nexthelp then picks the next image from the static
 * Helpcount. Nexthelp never changes Helpcount, so progress depends on whoever updates it.
 * Positions are UI local coordinates.
 */
using UnityEngine;
using UnityEngine.UI;

public class Tutorialhelp : MonoBehaviour 
{ 

	public GameObject Objlistpar, Themeslistpar, Inventorybtn, Themebtn, Scorebar;
	public GameObject Inventorylist, Snapbtn, Themesbtn, Endpointbtn, Startpointbtn, Testlevelbtn;
	public InventoryList _Inventlist;
	public MainView _mainview;
	public static int Helpcount;
	public static bool HelpMode = true;
	public static Tutorialhelp Obj;

	public GameObject Help_images, HelpHolder, Arrow, okBtn;
	public static int HelpNum;
  	public static int Xpos, Ypos;

	public string Allimages = "***********imgs****";
	void Awake () 
	{
		HelpHolder.SetActive(false);
		Obj = this;
		// Helpcount goes back to 0 only in help mode.
		if(HelpMode)
		Helpcount = 0;
	}
	
	// Use this for initialization
	void Start () 
	{
		if(HelpMode)
		{
			Help_images.SetActive(false);
			// At 1 second the buttons are locked and image 1 appears; Checknow, also at 1 second,
			// leaves only InventoryObj entries clickable; the list stops scrolling at 2 seconds.
			Invoke("Disablescrollbar",2);
			Invoke("Disableallbtns", 1f);
			Invoke("Checknow", 1f);
		}
	}

	public void Nexthelp()
	{
		Debug.Log("help count " + Helpcount);
		// Values with no case, including 0, do nothing.
		switch(Helpcount)
		{
			case 1:
				HelpHolder.SetActive(false);

			break;

			case 2:
				HelpHolder.SetActive(false);
				HelpNum = 2;
				Xpos = -401;
				Ypos = 119;
				// After a 0.5 second delay, image 2 is shown through CallAfterDlay with direction
				// 5, so the image itself moves to (-401, 119).
				Invoke("CallAfterDlay", 0.5f);
			break;

			case 3:
				HelpNum = 2;
				Xpos = -383;
				Ypos = 107;
				// Shows image 2 at once with no arrow, and Xpos and Ypos are stored for later
				// steps.
				ShowHelp(HelpNum,0,0,4);
			break;

			case 4:
				HelpNum = 3;
				// Steps 4 and 5 reuse the Xpos and Ypos left by an earlier step.
				Invoke("CallAfterDlay", 0.5f);
			break;

			case 5:
				HelpNum = 4;
				Invoke("CallAfterDlay", 0.5f);
			break;

			case 6: 
				HelpNum = 5;
				Xpos = 0;
				Ypos = 0;
				Invoke("CallAfterDlay", 0.5f);
			
			break;

			case 7:
				HelpNum = 6;
				HelpHolder.SetActive(false);
			break;


			case 8:
				HelpNum = 7;
				Invoke("CallAfterDlay", 0.5f);
				okBtn.SetActive(true);
			break;

		}
	}
	void CallAfterDlay()
	{
		ShowHelp(HelpNum, Xpos, Ypos ,5) ; 
	}

	public void gotoEditor()
	{
		AllMenuController_BikeMaster.startwithPage =  2 ;
		loading.LoadTheLevel("MENU_BIKEMASTER");
	}
	/// <summary>
	/// HelpNum is 1-based into tutImages. Directions 0 to 3 turn the arrow to 180, 90, 0 and 270
	/// degrees and show it. Direction 4 hides it. Direction 5 moves the image to the given point
	/// and leaves the arrow hidden.
	/// </summary>
	public void ShowHelp(int HelpNum, float xpos = 0, float ypos = 0, int direction = 4)
	{
		HelpHolder.SetActive(true);
		Help_images.GetComponent<Image>().sprite = Help_images.GetComponent<TutSprite>().tutImages[HelpNum-1] ;
		Help_images.SetActive(true);
		// The arrow is always placed at the given point, even when it stays hidden.
		Arrow.transform.localPosition = new Vector3(xpos,ypos,0);
		Arrow.SetActive(false);
		if(direction == 5)
		{
			Help_images.transform.localPosition = new Vector3(xpos,ypos,0);
		}

		switch(direction)
		{
			case 0:
			Arrow.transform.localEulerAngles = new Vector3(0, 0 ,180);
			Arrow.SetActive(true);
			break;

			case 1:
			Arrow.transform.localEulerAngles = new Vector3(0, 0 ,90);
			Arrow.SetActive(true);
			break;

			case 2:
			Arrow.transform.localEulerAngles = new Vector3(0, 0 ,0);
			Arrow.SetActive(true);
			break;


			case 3:
			Arrow.transform.localEulerAngles = new Vector3(0, 0 ,270);
			Arrow.SetActive(true);
			break;

			case 4:
			Arrow.SetActive(false);
			break;
		}
	}


	public void Disableallbtns()
	{
		Inventorybtn.GetComponent<Button>().enabled = false;
		Snapbtn.GetComponent<Button>().enabled = false;
		Themebtn.GetComponent<Button>().enabled = false;
		Endpointbtn.GetComponent<Button>().enabled = false;
		Testlevelbtn.GetComponent<Button>().enabled = false;

		foreach(Transform child in Objlistpar.transform)
		{
			if(child.name == "InventoryObj")
			{
				child.GetComponent<Button>().enabled = false;
			}
		}
		// The first hint, image 1, shows an arrow at (-579, 72) turned 180 degrees.
		ShowHelp(1,-579,72,0);
	}
	void Checknow()
	{

		foreach(Transform child in Objlistpar.transform)
		{
			if(child.name == "InventoryObj")
			{
				child.GetComponent<Button>().enabled = true;
			}
			else{
				child.GetComponent<Button>().enabled = false;
			}
		}
	}
	void Disablescrollbar()
	{
		Inventorylist.GetComponent<ScrollRect>().enabled = false;
	}
	public void Disableobjbutton()
	{
		foreach(Transform child in Objlistpar.transform)
		{
			if(child.name == "InventoryObj")
			{
				child.GetComponent<Button>().enabled = false;
			}
		}
		Inventorybtn.GetComponent<Button>().enabled = false;
	}
	public void Enableendpoint()
	{
		Endpointbtn.GetComponent<Button>().enabled = true;
	}
	public void HideRTController()
	{
		// Only enables the end-point button.
		Enableendpoint();
	}
	public void DisbleStartPoint()
	{
		Startpointbtn.GetComponent<Button>().enabled = false;
	}


	void Update()
	{
		
	}

}
