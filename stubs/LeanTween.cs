// Stand-in for the LeanTween and iTween tweening libraries: each tween moves its value frame by
// frame on the engine's loop, ends on its target and then calls onComplete.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LTDescr {
	public Action onComplete;
	internal Func<Vector3> get;
	internal Action<Vector3> set;
	internal Vector3 from, to;
	internal int axis;
	internal float time, delay, elapsed;
	internal bool loop, pingPong, estimated;
	internal GameObject owner;

	public LTDescr setOnComplete(Action action) { onComplete = action; return this; }
	public LTDescr setLoopClamp() { loop = true; return this; }
	public LTDescr setUseEstimatedTime(bool useEstimatedTime) { estimated = useEstimatedTime; return this; }
	public LTDescr setDelay(float seconds) { delay = seconds; return this; }

	/// <summary>Moves the value on by one frame; true once it has ended.</summary>
	internal bool Tick() {
		elapsed += estimated ? Time.unscaledDeltaTime : Time.deltaTime;
		if (elapsed < delay) return false;
		float k = time <= 0 ? 1 : (elapsed - delay) / time;
		if (pingPong) k = k % 2 > 1 ? 2 - k % 2 : k % 2;
		var p = from + (to - from) * Math.Min(k, 1);
		var v = get();
		set(new Vector3(axis is -1 or 0 ? p.x : v.x, axis is -1 or 1 ? p.y : v.y, axis is -1 or 2 ? p.z : v.z));
		if (k < 1 || pingPong) return false;
		if (loop) elapsed = delay;
		return !loop;
	}
}

public static class LeanTween {
	internal static List<LTDescr> tweens = new List<LTDescr>();

	internal static LTDescr Add(Func<Vector3> get, Action<Vector3> set, int axis, float to, float time) {
		var from = get();
		var end = from;
		if (axis == 0) end.x = to; else if (axis == 1) end.y = to; else end.z = to;
		return Add(new LTDescr { get = get, set = set, axis = axis, from = from, to = end, time = time });
	}

	internal static LTDescr Add(LTDescr tween) {
		tweens.Add(tween);
		return tween;
	}

	static LTDescr Move(GameObject g, int axis, float to, float time) => Add(() => g.transform.localPosition, v => g.transform.localPosition = v, axis, to, time);
	static LTDescr Rotate(GameObject g, int axis, float to, float time) => Add(() => g.transform.rotation.eulerAngles, v => g.transform.rotation = Quaternion.Euler(v), axis, to, time);

	public static LTDescr moveLocal(GameObject g, Vector3 to, float time) =>
		Add(new LTDescr { get = () => g.transform.localPosition, set = v => g.transform.localPosition = v, axis = -1, from = g.transform.localPosition, to = to, time = time });
	public static LTDescr moveLocalX(GameObject g, float to, float time) => Move(g, 0, to, time);
	public static LTDescr moveLocalY(GameObject g, float to, float time) => Move(g, 1, to, time);
	public static LTDescr rotateX(GameObject g, float to, float time) => Rotate(g, 0, to, time);
	public static LTDescr rotateY(GameObject g, float to, float time) => Rotate(g, 1, to, time);
	public static LTDescr rotateZ(GameObject g, float to, float time) => Rotate(g, 2, to, time);

	/// <summary>Called by the engine once a frame. An iTween tween only runs while its object is active.</summary>
	internal static void Update() {
		foreach (var t in tweens.Where(t => t.owner == null || t.owner.activeInHierarchy).ToList())
			if (t.Tick()) {
				tweens.Remove(t);
				t.onComplete?.Invoke();
			}
	}
}

/// <summary>
/// Tweens in this stub move at an even rate, and a missing "time" gives 0, so the scale is set in
/// one frame. iTween's defaults are a one-second easeOutExpo.
/// </summary>
public static class iTween {
	/// <summary>
	/// With looptype loop, this stub runs the tween once and ends it, unlike iTween, which restarts
	/// it; only pingPong repeats here.
	/// </summary>
	public enum LoopType { none, loop, pingPong }

	public static Hashtable Hash(params object[] args) {
		var hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Scales the local scale to "scale" over "time"; with looptype pingPong it swings back and forth.</summary>
	public static void ScaleTo(GameObject target, Hashtable args) => LeanTween.Add(new LTDescr {
		get = () => target.transform.localScale, set = v => target.transform.localScale = v, axis = -1, owner = target,
		from = target.transform.localScale, to = (Vector3)args["scale"], time = Convert.ToSingle(args["time"]),
		pingPong = args["looptype"] is LoopType.pingPong,
	});

	public static void Stop(GameObject target) => LeanTween.tweens.RemoveAll(t => t.owner == target);
}
