// Stand-in for the Unity 4 engine (UnityEngine), written for this project: the members that exist
// only for the host (example/) and the tests: the scene registry, the frame step, input, clicks,
// collisions, and the log of what the scripts printed and what threw.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Host
	{
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<string> Log = new List<string>();
		public static List<string> Errors = new List<string>();
		public static Action<string> Output;
		public static bool QuitRequested;

		internal static void Print(string s) { Log.Add(s); if (Output != null) Output(s); }
		internal static void Error(Exception e) { string s = e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace; Errors.Add(s); Print(s); }

		public static void Register(string scene, Action build) { scenes[scene] = build; }

		// Loads a scene at once: the old objects go, the stand-in builds the new ones, then Awake.
		public static void Load(string scene)
		{
			Engine.Clear();
			Application.loadedLevelName = scene;
			Engine.building = true;
			try { scenes[scene](); }
			finally { Engine.EndBuild(); }
			Print("[scene " + scene + "]");
		}

		// Marks a built object as a prefab: an asset out of the scene, copied by Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in go.transform.Subtree()) g.isAsset = true;
			return go;
		}

		// The scene that Application.LoadLevel asked for, loaded at the end of this frame.
		public static string PendingLevel { get { return Engine.pendingLevel; } }

		public static void Frame() { Engine.Frame(); }
		public static void Wait(float seconds) { for (float t = 0; t < seconds - 1e-4f && !QuitRequested; t += Time.step) Engine.Frame(); }

		// A key or button by name (KeyCode names, "Mouse0", or a button such as "Fire1"), down for the next frame.
		public static void Press(string name) { name = Input.Key(name); Input.down.Add(name); Input.held.Add(name); Engine.Frame(); Input.held.Remove(name); Input.up.Add(name); }
		public static void Hold(string name, bool on)
		{
			name = Input.Key(name);
			if (on && Input.held.Add(name)) Input.down.Add(name);
			if (!on && Input.held.Remove(name)) Input.up.Add(name);
		}
		public static void SetAxis(string axis, float value) { if (value == 0) Input.axes.Remove(axis); else Input.axes[axis] = value; }
		public static void SetMouse(Vector3 position) { Input.SetMouse(position); }
		public static void PressGUI(string text) { GUI.pressed = text; }

		// NGUI's click and hover: the messages reach an active object whose collider (if any) is on.
		public static bool Click(GameObject go)
		{
			if (go == null || !go.activeInHierarchy) return false;
			Collider c = go.GetComponent<Collider>();
			if (c != null && !c.enabled) return false;
			Engine.Send(go, "OnClick");
			return true;
		}
		public static void Hover(GameObject go, bool over) { if (go != null && go.activeInHierarchy) Engine.Send(go, "OnHover", over); }

		// The collision that the engine would report: OnCollisionEnter on both objects.
		public static void Collide(GameObject a, GameObject b)
		{
			Collider ca = a.GetComponent<Collider>() ?? a.AddComponent<BoxCollider>(), cb = b.GetComponent<Collider>() ?? b.AddComponent<BoxCollider>();
			Engine.Send(a, "OnCollisionEnter", new Collision(cb));
			Engine.Send(b, "OnCollisionEnter", new Collision(ca));
		}

		public static List<GameObject> Objects() { return Engine.Live(); }

		// Finds an object of the scene by name or "a/b" path, active or not.
		public static GameObject Find(string path)
		{
			string first = path.Split('/')[0];
			foreach (GameObject go in Engine.Live())
			{
				if (go.name != first) continue;
				if (first == path) return go;
				Transform t = go.transform.FindChild(path.Substring(first.Length + 1));
				if (t != null) return t.gameObject;
			}
			return null;
		}

		public static void LoadPrefs(string file)
		{
			if (!File.Exists(file)) return;
			foreach (string line in File.ReadAllLines(file))
			{
				string[] p = line.Split('\t');
				if (p.Length < 3) continue;
				string k = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
				if (p[0] == "i") PlayerPrefs.SetInt(k, int.Parse(v));
				else if (p[0] == "f") PlayerPrefs.SetFloat(k, float.Parse(v, System.Globalization.CultureInfo.InvariantCulture));
				else PlayerPrefs.SetString(k, v);
			}
		}
		public static void SavePrefs(string file)
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in PlayerPrefs.data)
			{
				string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
				string v = kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString();
				lines.Add(t + "\t" + Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(v));
			}
			File.WriteAllLines(file, lines);
		}
	}
}
