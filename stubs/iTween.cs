// Stand-in for the iTween plug-in: a small working tween that runs on frames like any component,
// with the calls the game makes: Hash, MoveTo, FadeFrom, RotateAdd and Stop.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutSine }
	public enum LoopType { none, loop, pingPong }

	private Action<float> _apply;
	private float _time, _delay, _elapsed;
	private EaseType _ease;
	private LoopType _loop;
	private string _kind;

	public static Hashtable Hash (params object[] args)
	{
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>Moves to "position" (world) over "time" seconds after "delay".</summary>
	public static void MoveTo (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Vector3 from = t.position, to = (Vector3)args["position"];
		Start (target, "move", args, e => t.position = Vector3.Lerp (from, to, e));
	}

	/// <summary>Sets the GUITexture's alpha to "a" now, and brings it back to its own over "time" after "delay".</summary>
	public static void FadeFrom (GameObject target, Hashtable args)
	{
		GUITexture g = target.GetComponent<GUITexture> ();
		float own = g.color.a, from = Number (args, "a", 0f);
		Color c = g.color;
		c.a = from;
		g.color = c;
		Start (target, "fade", args, e => { Color k = g.color; k.a = Mathf.Lerp (from, own, e); g.color = k; });
	}

	/// <summary>Adds "x", "y", "z" degrees to the local rotation over "time".</summary>
	public static void RotateAdd (GameObject target, Hashtable args)
	{
		Transform t = target.transform;
		Quaternion from = t.localRotation;
		Vector3 add = new Vector3 (Number (args, "x", 0f), Number (args, "y", 0f), Number (args, "z", 0f));
		Start (target, "rotate", args, e => t.localRotation = from * Quaternion.Euler (add * e));
	}

	public static void Stop (GameObject target)
	{
		foreach (iTween tween in target.components.OfType<iTween> ().ToList ())
			Destroy (tween);
	}

	private static void Start (GameObject target, string kind, Hashtable args, Action<float> apply)
	{
		foreach (iTween old in target.components.OfType<iTween> ().Where (t => t._kind == kind).ToList ())
			Destroy (old);
		iTween tween = target.AddComponent<iTween> ();
		tween._kind = kind;
		tween._apply = apply;
		tween._time = Number (args, "time", 1f);
		tween._delay = Number (args, "delay", 0f);
		tween._ease = args.ContainsKey ("easetype") ? (EaseType)args["easetype"] : EaseType.linear;
		tween._loop = args.ContainsKey ("looptype") ? (LoopType)args["looptype"] : LoopType.none;
	}

	private static float Number (Hashtable args, string key, float fallback)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : fallback;
	}

	void Update ()
	{
		_elapsed += Time.deltaTime;
		float t = (_elapsed - _delay) / _time;
		if (t < 0f)
			return;
		if (_loop == LoopType.none && t >= 1f)
		{
			_apply (1f);
			Destroy (this);
			return;
		}
		t = _loop == LoopType.pingPong ? 1f - Math.Abs (t % 2f - 1f) : t % 1f;
		_apply (_ease == EaseType.easeOutSine ? Mathf.Sin (t * Mathf.PI / 2f) : t);
	}
}
