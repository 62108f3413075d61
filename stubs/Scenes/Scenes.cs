// Scene stand-ins, written for this project: no Unity scene or prefab files exist here, so each of
// the game's scenes is a builder that creates the objects its scripts look up (names, components and
// inspector values), with blank placeholders for art. Helpers shared by the builders.
using System;
using UnityEngine;

public static partial class Scenes
{
	// Registers every scene stand-in with the engine stand-in under the name the game loads it by.
	public static void RegisterAll()
	{
		Host.Register("start", BuildStart);
		Host.Register("load", BuildLoad);
		Host.Register("main", BuildMain);
		foreach (var m in typeof(Scenes).GetMethods(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))
			if (m.Name.StartsWith("Register") && m.Name != "RegisterAll") m.Invoke(null, null);
	}

	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		if (!active) g.SetActive(false);
		return g;
	}

	public static GameObject Obj(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject g = Obj(name, parent);
		g.transform.localPosition = localPosition;
		return g;
	}

	// An NGUI button: a sprite and a collider that clicks reach.
	public static GameObject Button(string name, GameObject parent, bool active = true)
	{
		GameObject g = Obj(name, parent, active);
		g.AddComponent<UISprite>().spriteName = name;
		g.AddComponent<BoxCollider>();
		return g;
	}

	public static UILabel Label(string name, GameObject parent, string text = "")
	{
		UILabel l = Obj(name, parent).AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	public static UISprite Sprite(string name, GameObject parent, string spriteName = "")
	{
		UISprite s = Obj(name, parent).AddComponent<UISprite>();
		s.spriteName = spriteName;
		return s;
	}

	public static TweenPosition Slide(GameObject g, Vector3 from, Vector3 to, float duration = 0.5f)
	{
		TweenPosition t = g.AddComponent<TweenPosition>();
		t.from = from; t.to = to; t.duration = duration;
		t.enabled = false;
		return t;
	}

	// An array with more entries after its own.
	public static GameObject[] Append(GameObject[] a, params GameObject[] more)
	{
		GameObject[] r = new GameObject[a.Length + more.Length];
		a.CopyTo(r, 0);
		more.CopyTo(r, a.Length);
		return r;
	}

	public static AudioClip Clip(string name, float length = 1f) { return new AudioClip(name, length); }
	public static Material Mat(string name) { return new Material((Shader)null) { name = name }; }
	public static Texture Tex(string name) { return new Texture { name = name }; }
}
