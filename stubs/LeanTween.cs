// Replaces LeanTween, the tween library, which no registry serves: a small working replacement
// written from the calls that src/ makes, driven by the engine stand-in's frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public enum LeanTweenType
{
	linear,
	easeInOutCubic,
	easeOutQuint
}

/// <summary>One tween: from where its object is when it starts to the target over its time.</summary>
public class LTDescr
{
	internal GameObject target;
	internal float time;
	internal float elapsed;
	internal Action<float> apply;
	internal Action onComplete;
	internal LeanTweenType ease = LeanTweenType.linear;
	internal int loops = 1;
	internal bool loopsSet;
	internal bool pingPong;
	internal bool back;
	internal int played;

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}

	public LTDescr setEase(LeanTweenType ease)
	{
		this.ease = ease;
		return this;
	}

	/// <summary>There and back; forever unless a loop count is set.</summary>
	public LTDescr setLoopPingPong()
	{
		pingPong = true;
		if (!loopsSet) loops = 0;
		return this;
	}

	public LTDescr setLoopCount(int loopCount)
	{
		loops = loopCount;
		loopsSet = true;
		return this;
	}

	float Eased(float f)
	{
		switch (ease)
		{
		case LeanTweenType.easeInOutCubic:
			return f < 0.5f ? 4f * f * f * f : 1f - (float)Math.Pow(2f - 2f * f, 3) / 2f;
		case LeanTweenType.easeOutQuint:
			return 1f - (float)Math.Pow(1f - f, 5);
		default:
			return f;
		}
	}

	/// <summary>Advances the tween; true when it has ended.</summary>
	internal bool Advance(float dt)
	{
		if (target is object && !target) return true;
		elapsed += dt;
		while (elapsed >= time)
		{
			apply?.Invoke(back ? 0f : 1f);
			played++;
			if (loops > 0 && played >= loops)
			{
				onComplete?.Invoke();
				return true;
			}
			elapsed = time > 0f ? elapsed - time : 0f;
			if (pingPong) back = !back;
			if (time <= 0f) return false;
		}
		float f = Eased(elapsed / time);
		apply?.Invoke(back ? 1f - f : f);
		return false;
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween s_runner;
	readonly List<LTDescr> m_tweens = new List<LTDescr>();

	void Update()
	{
		foreach (LTDescr tween in m_tweens.ToArray())
		{
			if (m_tweens.Contains(tween) && tween.Advance(Time.deltaTime)) m_tweens.Remove(tween);
		}
	}

	static LTDescr Add(GameObject target, float time, Action<float> apply)
	{
		if (!s_runner) s_runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
		LTDescr tween = new LTDescr { target = target, time = time, apply = apply };
		s_runner.m_tweens.Add(tween);
		return tween;
	}

	static LTDescr Tween(GameObject go, float time, Vector3 from, Vector3 to, Action<Vector3> set) => Add(go, time, f => set(Vector3.Lerp(from, to, f)));

	public static LTDescr move(GameObject go, Vector3 to, float time) => Tween(go, time, go.transform.position, to, v => go.transform.position = v);

	public static LTDescr moveX(GameObject go, float to, float time)
	{
		Vector3 p = go.transform.position;
		return Tween(go, time, p, new Vector3(to, p.y, p.z), v => go.transform.position = v);
	}

	public static LTDescr moveY(GameObject go, float to, float time)
	{
		Vector3 p = go.transform.position;
		return Tween(go, time, p, new Vector3(p.x, to, p.z), v => go.transform.position = v);
	}

	public static LTDescr moveLocal(GameObject go, Vector3 to, float time) => Tween(go, time, go.transform.localPosition, to, v => go.transform.localPosition = v);

	public static LTDescr moveLocalY(GameObject go, float to, float time)
	{
		Vector3 p = go.transform.localPosition;
		return Tween(go, time, p, new Vector3(p.x, to, p.z), v => go.transform.localPosition = v);
	}

	public static LTDescr scale(GameObject go, Vector3 to, float time) => Tween(go, time, go.transform.localScale, to, v => go.transform.localScale = v);

	public static LTDescr scaleY(GameObject go, float to, float time)
	{
		Vector3 s = go.transform.localScale;
		return Tween(go, time, s, new Vector3(s.x, to, s.z), v => go.transform.localScale = v);
	}

	/// <summary>Turns the short way: the start angles are read from -180 to 180.</summary>
	static Vector3 Angles(GameObject go)
	{
		Vector3 e = go.transform.localEulerAngles;
		return new Vector3(e.x > 180f ? e.x - 360f : e.x, e.y > 180f ? e.y - 360f : e.y, e.z > 180f ? e.z - 360f : e.z);
	}

	public static LTDescr rotateZ(GameObject go, float to, float time)
	{
		Vector3 e = Angles(go);
		return Tween(go, time, e, new Vector3(e.x, e.y, to), v => go.transform.localEulerAngles = v);
	}

	public static LTDescr rotateLocal(GameObject go, Vector3 to, float time) => Tween(go, time, Angles(go), to, v => go.transform.localEulerAngles = v);

	/// <summary>Acts on the object's SpriteRenderer or UI Image.</summary>
	public static LTDescr alpha(GameObject go, float to, float time)
	{
		Color from = GetColor(go);
		return Add(go, time, f => SetColor(go, new Color(from.r, from.g, from.b, from.a + (to - from.a) * f)));
	}

	public static LTDescr color(GameObject go, Color to, float time)
	{
		Color from = GetColor(go);
		return Add(go, time, f => SetColor(go, Color.Lerp(from, to, f)));
	}

	public static LTDescr delayedCall(float delayTime, Action callback) => Add(null, delayTime, null).setOnComplete(callback);

	/// <summary>Ends the object's tweens without calling their onComplete.</summary>
	public static void cancel(GameObject go)
	{
		if (s_runner) s_runner.m_tweens.RemoveAll(t => t.target == go);
	}

	static Color GetColor(GameObject go)
	{
		if (go.GetComponent<SpriteRenderer>()) return go.GetComponent<SpriteRenderer>().color;
		return go.GetComponent<Image>() ? go.GetComponent<Image>().color : Color.white;
	}

	static void SetColor(GameObject go, Color c)
	{
		if (go.GetComponent<SpriteRenderer>()) go.GetComponent<SpriteRenderer>().color = c;
		if (go.GetComponent<Image>()) go.GetComponent<Image>().color = c;
	}
}
