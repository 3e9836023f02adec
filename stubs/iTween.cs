// Replacement for the iTween helper, written from its callers (Rotateobj, Rotatobjectto, Simplemove):
// RotateBy, RotateTo and MoveTo tween linearly, frame by frame, on the engine stand-in's frames.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }

	class Tween { public Hashtable args; public bool move, by, begun; public float elapsed; public Vector3 from, to; }

	// One rotate and one move at a time: a new one replaces the one running there.
	readonly Tween[] tweens = new Tween[2];

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i].ToString().ToLower()] = args[i + 1];
		return hash;
	}

	/// <summary>
	/// Adds x, y and z as degrees; iTween's RotateBy counts them in turns, 1 meaning 360 degrees.
	/// </summary>
	public static void RotateBy(GameObject target, Hashtable args) => Launch(target, new Tween { args = args, by = true });
	public static void RotateTo(GameObject target, Hashtable args) => Launch(target, new Tween { args = args });
	public static void MoveTo(GameObject target, Hashtable args) => Launch(target, new Tween { args = args, move = true });

	static void Launch(GameObject target, Tween tween) =>
		(target.GetComponent<iTween>() ?? target.AddComponent<iTween>()).tweens[tween.move ? 1 : 0] = tween;

	static float Arg(Tween w, string key, float defaultValue) => w.args.ContainsKey(key) ? Convert.ToSingle(w.args[key]) : defaultValue;

	void Update()
	{
		for (int i = 0; i < tweens.Length; i++)
		{
			var w = tweens[i];
			if (w == null) continue;
			float delay = Arg(w, "delay", 0);
			if ((w.elapsed += Time.deltaTime) < delay) continue;
			bool local = w.args["islocal"] is true;
			if (!w.begun)
			{
				w.begun = true;
				w.from = !w.move ? transform.localEulerAngles : local ? transform.localPosition : transform.position;
				float to(string key, float from) => w.args.ContainsKey(key) ? Arg(w, key, 0) + (w.by ? from : 0) : from;
				w.to = new Vector3(to("x", w.from.x), to("y", w.from.y), to("z", w.from.z));
			}
			// Progress is linear, where iTween eases by default.
			float p = (w.elapsed - delay) / Arg(w, "time", 1);
			var loop = w.args["looptype"] as LoopType? ?? LoopType.none;
			if (loop == LoopType.loop) p %= 1;
			else if (loop == LoopType.pingPong) p = 1 - Math.Abs(p % 2 - 1);
			else if (p >= 1) { p = 1; tweens[i] = null; }
			var at = w.from + (w.to - w.from) * p;
			if (!w.move) transform.localEulerAngles = at;
			else if (local) transform.localPosition = at;
			else transform.position = at;
		}
	}
}
