// Stand-in for the tween plug-in (LeanTween), working: delayed calls and local moves on game time,
// easeOutBounce, and cancelAll. The engine stand-in runs update each frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType
{
	linear,
	easeOutBounce
}

public class LTDescr
{
	// A move has a target; a delayed call has none.
	internal GameObject target;
	internal bool moveY;
	internal float from, to, time, passed;
	internal Action onComplete;
	internal LeanTweenType ease;

	public LTDescr setOnComplete (Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	public LTDescr setEase (LeanTweenType ease)
	{
		this.ease = ease;
		return this;
	}
}

public static class LeanTween
{
	static List<LTDescr> tweens = new List<LTDescr> ();

	public static LTDescr delayedCall (float delayTime, Action callback)
	{
		LTDescr d = new LTDescr ();
		d.time = delayTime;
		d.onComplete = callback;
		tweens.Add (d);
		return d;
	}

	public static LTDescr moveLocalX (GameObject gameObject, float to, float time)
	{
		LTDescr d = delayedCall (time, null);
		d.target = gameObject;
		d.from = gameObject.transform.localPosition.x;
		d.to = to;
		return d;
	}

	public static LTDescr moveLocalY (GameObject gameObject, float to, float time)
	{
		LTDescr d = moveLocalX (gameObject, to, time);
		d.moveY = true;
		d.from = gameObject.transform.localPosition.y;
		return d;
	}

	public static void cancelAll (bool callComplete)
	{
		tweens.Clear ();
	}

	// Moves each tween on by the frame's game time; a finished one calls its onComplete. Those whose
	// object went with a scene are dropped.
	internal static void update (float deltaTime)
	{
		foreach (LTDescr d in tweens.ToArray ()) {
			Component owner = d.onComplete == null ? null : d.onComplete.Target as Component;
			if ((d.target != null && !d.target.alive) || (owner != null && !owner.gameObject.alive)) {
				tweens.Remove (d);
				continue;
			}
			d.passed += deltaTime;
			float ratio = Math.Min (1f, d.passed / d.time);
			if (d.target != null) {
				Vector3 p = d.target.transform.localPosition;
				float value = d.from + (d.to - d.from) * (d.ease == LeanTweenType.easeOutBounce ? Bounce (ratio) : ratio);
				if (d.moveY)
					p.y = value;
				else
					p.x = value;
				d.target.transform.localPosition = p;
			}
			if (ratio >= 1f) {
				tweens.Remove (d);
				if (d.onComplete != null)
					Debug.Guard (d.onComplete);
			}
		}
	}

	static float Bounce (float t)
	{
		if (t < 1f / 2.75f)
			return 7.5625f * t * t;
		if (t < 2f / 2.75f) {
			t -= 1.5f / 2.75f;
			return 7.5625f * t * t + 0.75f;
		}
		if (t < 2.5f / 2.75f) {
			t -= 2.25f / 2.75f;
			return 7.5625f * t * t + 0.9375f;
		}
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}
