// Stand-in for NGUI 3 written for this project: only the widgets, events and helpers that src calls.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>Base of everything drawn by the UI. Only the alpha is modelled.</summary>
public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

/// <summary>A widget has a tint color; alpha is the color's a.</summary>
public class UIWidget : UIRect
{
	[SerializeField] protected Color mColor = Color.white;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { Color c = mColor; c.a = value; mColor = c; }
	}
}

/// <summary>Sprite base with a fill amount in 0..1.</summary>
public class UIBasicSprite : UIWidget
{
	[SerializeField] protected float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

/// <summary>A sprite of the atlas, known only by its name here.</summary>
public class UISprite : UIBasicSprite
{
	[SerializeField] string mSpriteName = "";

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}
}

/// <summary>A text label. Setting null stores an empty string.</summary>
public class UILabel : UIWidget
{
	[SerializeField] string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = (value == null) ? "" : value; }
	}
}

public class UIWidgetContainer : MonoBehaviour
{
}

public class UIButtonColor : UIWidgetContainer
{
}

public class UIButton : UIButtonColor
{
}

/// <summary>
/// Forwards the OnClick / OnHover messages of its game object to delegates.
/// The delegates are not copied by Instantiate (as in Unity, delegates are not serialized).
/// </summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	[System.NonSerialized] public VoidDelegate onClick;
	[System.NonSerialized] public BoolDelegate onHover;

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}

	void OnHover(bool isOver)
	{
		if (onHover != null) onHover(gameObject, isOver);
	}

	/// <summary>Returns the listener of go, adding one if there is none.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}

/// <summary>Text input field. The label, when set, shows the value.</summary>
public class UIInput : MonoBehaviour
{
	public UILabel label;
	[SerializeField] string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			mValue = (value == null) ? "" : value;
			if (label != null) label.text = mValue;
		}
	}
}

/// <summary>Checkbox. A click flips the value; activeSprite, when set, is shown only while checked.</summary>
public class UIToggle : UIWidgetContainer
{
	public UIWidget activeSprite;
	[SerializeField] bool mValue = false;

	public bool value
	{
		get { return mValue; }
		set
		{
			mValue = value;
			if (activeSprite != null) activeSprite.alpha = mValue ? 1f : 0f;
		}
	}

	void OnClick()
	{
		value = !mValue;
	}
}

/// <summary>Progress bar with a value in 0..1.</summary>
public class UIProgressBar : UIWidgetContainer
{
	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

public class UISlider : UIProgressBar
{
}

/// <summary>
/// Lays out its active children (in child order) when repositionNow is set, on its next Update.
/// Horizontal: item i goes to column i % maxPerLine, row i / maxPerLine (rows go down);
/// Vertical: the same with rows and columns swapped. maxPerLine 0 means a single line.
/// </summary>
public class UIGrid : UIWidgetContainer
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool repositionNow = false;

	protected void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;
		Reposition();
	}

	/// <summary>Lays out the active children now.</summary>
	public void Reposition()
	{
		Transform t = transform;
		int index = 0;
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (!child.gameObject.activeSelf) continue;

			int along = (maxPerLine > 0) ? index % maxPerLine : index;
			int across = (maxPerLine > 0) ? index / maxPerLine : 0;
			float z = child.localPosition.z;

			if (arrangement == Arrangement.Horizontal)
				child.localPosition = new Vector3(cellWidth * along, -cellHeight * across, z);
			else
				child.localPosition = new Vector3(cellWidth * across, -cellHeight * along, z);
			++index;
		}
	}
}

/// <summary>A scrolling list of text lines; textLabel, when set, shows them one per line.</summary>
public class UITextList : MonoBehaviour
{
	public UILabel textLabel;
	public int paragraphHistory = 100;
	[System.NonSerialized] public List<string> lines = new List<string>();

	public void Add(string text)
	{
		lines.Add(text);
		while (paragraphHistory > 0 && lines.Count > paragraphHistory) lines.RemoveAt(0);
		UpdateLabel();
	}

	public void Clear()
	{
		lines.Clear();
		UpdateLabel();
	}

	void UpdateLabel()
	{
		if (textLabel == null) return;
		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < lines.Count; ++i)
		{
			if (i > 0) sb.Append('\n');
			sb.Append(lines[i]);
		}
		textLabel.text = sb.ToString();
	}
}

/// <summary>Root of the UI; only the manual height is modelled.</summary>
public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}

/// <summary>Moves localPosition toward target each frame, then snaps and disables itself when close.</summary>
public class SpringPosition : MonoBehaviour
{
	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	public bool ignoreTimeScale = true;

	void Update()
	{
		float dt = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
		Transform t = transform;
		Vector3 pos = Vector3.Lerp(t.localPosition, target, 1f - Mathf.Exp(-strength * dt));
		Vector3 d = target - pos;
		if (d.x * d.x + d.y * d.y + d.z * d.z < 0.0001f)
		{
			t.localPosition = target;
			enabled = false;
		}
		else t.localPosition = pos;
	}
}

/// <summary>
/// Reveals the UILabel's text character by character, then removes itself.
/// The text is read on the first Update, so it may be set right after AddComponent.
/// If the text is changed from outside meanwhile, the reveal restarts with the new text.
/// </summary>
public class TypewriterEffect : MonoBehaviour
{
	public int charsPerSecond = 20;

	UILabel mLabel;
	string mFullText;
	string mShown;
	float mTime;

	void Update()
	{
		if (mLabel == null)
		{
			mLabel = GetComponent<UILabel>();
			if (mLabel == null) { Destroy(this); return; }
			Restart();
		}
		else if (mLabel.text != mShown) Restart();
		else mTime += Time.unscaledDeltaTime;

		int count = (int)(mTime * Mathf.Max(1, charsPerSecond));
		if (count >= mFullText.Length)
		{
			mShown = mFullText;
			mLabel.text = mFullText;
			Destroy(this);
			return;
		}
		mShown = mFullText.Substring(0, count);
		mLabel.text = mShown;
	}

	void Restart()
	{
		mFullText = mLabel.text;
		mTime = 0f;
	}
}

public static class NGUITools
{
	/// <summary>Random integer from min to max, both inclusive.</summary>
	public static int RandomRange(int min, int max)
	{
		if (min == max) return min;
		return Random.Range(min, max + 1);
	}
}
