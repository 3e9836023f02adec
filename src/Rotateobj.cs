/*
 * Spins an object around one local axis with iTween: either a linear rotation on endless loop, or
 * a swing between +Value and -Value that Rotate1 and Rotate2 keep rescheduling for each other.
 */
using UnityEngine;

public class Rotateobj : MonoBehaviour {

	public string Axisname = "Z", Loopis="**********Loopalways**********", Loopis2="***********Rotatealwyas******";
	public bool Isrotate;
	public float Timetofinish, Value;
	
	void Start () 
	{
		if(Isrotate)
		{
			iTween.RotateBy(this.gameObject, iTween.Hash(Axisname, Value,"time",Timetofinish, "easetype", "Linear", "islocal", true, "loopType", iTween.LoopType.loop));
		}
		else
		{
			Rotate1();
		}
	}

	void Rotate1()
	{
		iTween.RotateTo(this.gameObject, iTween.Hash(Axisname, Value,"time",Timetofinish, "easetype", "Linear", "islocal", true, "loopType", iTween.LoopType.pingPong));
		// Each swing gets Timetofinish plus a 0.25 second pause before the opposite swing starts,
		// so the chain runs until the object is disabled or destroyed.
		Invoke("Rotate2",Timetofinish + 0.25f);
	}

	void Rotate2()
	{
		iTween.RotateTo(this.gameObject, iTween.Hash(Axisname, -Value,"time",Timetofinish, "easetype", "Linear", "islocal", true, "loopType", iTween.LoopType.pingPong));
		Invoke("Rotate1",Timetofinish + 0.25f);
	}
	void Update () 
	{
		
	}
}
