// Replacement for the NGUI kit: the widgets (UILabel, UISprite, UIButton, UIPanel) and tweens
// (TweenPosition, TweenScale, TweenRotation, TweenAlpha, TweenColor) with the members the game's
// scripts use. A tween plays while enabled: after its delay it moves its value from `from` to `to`
// (or back) over `duration` seconds of real time, as NGUI ignores the time scale, and stops at the end,
// where it calls what the scene wired to its onFinished.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha = 1f;
}

public class UILabel : UIWidget
{
	public string text = "";
	public int fontSize = 20;
}

public class UISprite : UIWidget
{
	float fill = 1f;
	public string spriteName = "";
	public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
}

public class UIButton : MonoBehaviour
{
	public string normalSprite = "";
	public GameObject tweenTarget;
}

public class UIPanel : MonoBehaviour { }

public class EventDelegate
{
	public delegate void Callback();
	readonly Callback callback;
	public EventDelegate(Callback call) { callback = call; }
	public void Execute() { callback(); }
}

public abstract class UITweener : MonoBehaviour
{
	public float delay = 0f;
	public float duration = 1f;
	public bool ignoreTimeScale = true;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;
	float direction = 1f;
	bool started;
	float startTime;

	public float tweenFactor { get { return factor; } set { factor = Mathf.Clamp01(value); Sample(factor); } }
	public bool isPlayingForward { get { return direction > 0; } }

	void Update()
	{
		float time = ignoreTimeScale ? Time.unscaledTime : Time.time;
		float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		if (!started)
		{
			started = true;
			startTime = time + delay;
			delta = 0f;
		}
		if (time < startTime) return;
		factor += (duration > 0f ? 1f / duration : 1000f) * direction * delta;
		if (direction > 0 ? factor >= 1f : factor <= 0f)
		{
			factor = Mathf.Clamp01(factor);
			Sample(factor);
			enabled = false;
			foreach (EventDelegate finished in onFinished.ToArray()) finished.Execute();
			return;
		}
		Sample(factor);
	}

	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void Play(bool forward)
	{
		direction = forward ? 1f : -1f;
		if (!enabled)
		{
			enabled = true;
			started = false;
		}
	}

	public void ResetToBeginning()
	{
		started = false;
		factor = direction < 0 ? 1f : 0f;
		Sample(factor);
	}

	protected abstract void Sample(float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localPosition = from * (1f - f) + to * f; }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;
	protected override void Sample(float f) { transform.localScale = from * (1f - f) + to * f; }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localRotation = Quaternion.Euler(from * (1f - f) + to * f); }
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	public float value { get; private set; } = 1f;
	protected override void Sample(float f)
	{
		value = Mathf.Lerp(from, to, f);
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = value;
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;
	public Color value { get; private set; } = Color.white;
	protected override void Sample(float f)
	{
		value = Color.Lerp(from, to, f);
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color = value;
		SpriteRenderer r = GetComponent<SpriteRenderer>();
		if (r != null) r.color = value;
	}
}
