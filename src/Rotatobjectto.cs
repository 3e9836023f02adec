/*
 * Rotates an object to a set angle on one local axis, and can also move it along x.
 */
using UnityEngine;

public class Rotatobjectto : MonoBehaviour {

	public string Axisname = "z";
	public float Anglevalue, delayvalue, Timetofinish = 3f,Xamout;
	public bool MoveX;
	void Start () 
	{
	}

	/// <summary>
	/// Private and not called from Start, so it runs only when invoked by name, for example with
	/// SendMessage.
	/// </summary>
	void Startnow () 
	{
		Debug.Log("rotate?? ");
		iTween.RotateTo(this.gameObject, iTween.Hash(Axisname, Anglevalue,"time",Timetofinish, "delay", delayvalue,"easetype", "Linear", "islocal", true));

		if(MoveX)
		{
			// Only x is given, so iTween's default time and easing apply.
			iTween.MoveTo(this.gameObject,  iTween.Hash("x", Xamout)); 
		}


	}
}
