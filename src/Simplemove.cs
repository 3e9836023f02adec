/*
 * Moves an object along one local axis to a target value when Startnow is called.
 */
using UnityEngine;

public class Simplemove : MonoBehaviour {

	public string Axisname = "x";
	public float Valuetomove, timetofinish = 1f, delayvalue;
	void Start () 
	{
		
	}
	
	public void Startnow(){
		iTween.MoveTo(this.gameObject,  iTween.Hash(Axisname, Valuetomove,"time",timetofinish, "delay", delayvalue, "islocal",true)); 
	}
}
