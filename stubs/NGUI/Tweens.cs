// Stand-in for NGUI 3 written for this project: UITweener and the tweens that src uses (linear only).
using UnityEngine;

/// <summary>
/// Runs while enabled: after `delay` seconds the factor goes from 0 to 1 over `duration` seconds and
/// OnUpdate(factor, isFinished) applies it. Once: stops at 1, calls OnUpdate(1, true) and disables
/// itself. Loop: wraps to 0. PingPong: goes back and forth. Enabling again continues from where the
/// factor is (a finished Once tween just finishes again); ResetToBeginning starts over.
/// </summary>
public abstract class UITweener : MonoBehaviour
{
	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	public float delay = 0f;
	public float duration = 1f;
	public Style style = Style.Once;
	public bool ignoreTimeScale = true;

	float mFactor = 0f;
	float mDirection = 1f;
	bool mStarted = false;
	float mDelayLeft = 0f;

	/// <summary>Current factor in 0..1.</summary>
	public float tweenFactor
	{
		get { return mFactor; }
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	/// <summary>Puts the factor back at the start, applies it, and makes the delay count again.</summary>
	public void ResetToBeginning()
	{
		mFactor = 0f;
		mDirection = 1f;
		mStarted = false;
		OnUpdate(0f, false);
	}

	/// <summary>Applies the given factor (0..1) without changing the running state.</summary>
	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(Mathf.Clamp01(factor), isFinished);
	}

	protected void OnDisable()
	{
		mStarted = false;
	}

	protected void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;

		if (!mStarted)
		{
			mStarted = true;
			mDelayLeft = delay;
		}
		if (mDelayLeft > 0f)
		{
			mDelayLeft -= dt;
			if (mDelayLeft > 0f) return;
			dt = -mDelayLeft;
			mDelayLeft = 0f;
		}

		float step = (duration > 0f) ? dt / duration : 1f;
		mFactor += mDirection * step;

		if (style == Style.Once)
		{
			if (mFactor >= 1f)
			{
				mFactor = 1f;
				OnUpdate(1f, true);
				enabled = false;
				return;
			}
		}
		else if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
		}
		else
		{
			if (mFactor > 1f)
			{
				mFactor = 2f - mFactor;
				mDirection = -1f;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mDirection = 1f;
			}
			mFactor = Mathf.Clamp01(mFactor);
		}
		OnUpdate(mFactor, false);
	}
}

/// <summary>Tweens transform.localPosition.</summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localPosition = Vector3.Lerp(from, to, factor);
	}
}

/// <summary>Tweens transform.localRotation between two euler angles.</summary>
public class TweenRotation : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, factor));
	}
}

/// <summary>Tweens transform.localScale.</summary>
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localScale = Vector3.Lerp(from, to, factor);
	}
}

/// <summary>Tweens the alpha of the UIWidget on the same object (nothing if there is none).</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = from + (to - from) * factor;
	}
}

/// <summary>Tweens the color of the UIWidget on the same object (nothing if there is none).</summary>
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color = Color.Lerp(from, to, factor);
	}
}
