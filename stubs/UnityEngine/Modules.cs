// Stand-in for the Unity 4 engine (UnityEngine), written for this project: physics as plain boxes,
// and audio, animation, rendering, lights, input, time, screen, storage and the rest as state that
// the scripts set and read. Nothing is played or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Bounds
	{
		public Vector3 min, max;
		public Vector3 center { get { return (min + max) * 0.5f; } }
		public bool Intersects(Bounds b) { return min.x <= b.max.x && max.x >= b.min.x && min.y <= b.max.y && max.y >= b.min.y && min.z <= b.max.z && max.z >= b.min.z; }
		public bool Contains(Vector3 p) { return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z; }
	}

	public class Collider : Component
	{
		[SerializeField] bool mEnabled = true;
		public bool enabled { get { Alive(); return mEnabled; } set { Alive(); mEnabled = value; } }
		public bool isTrigger;
		public Vector3 center;
		internal virtual Vector3 Size() { return Vector3.one; }
		// The box in the world: centre and size through the position and the lossy scale, without rotation.
		public Bounds Bounds()
		{
			Vector3 c = transform.TransformPoint(center), s = Vector3.Scale(transform.lossyScale, Size()) * 0.5f;
			s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			return new Bounds { min = c - s, max = c + s };
		}
		public Bounds bounds { get { return Bounds(); } }
		internal Component Body()
		{
			for (Transform t = transform; t != null; t = t.parentT)
			{
				Component c = t.go.GetComponent<Rigidbody>();
				if (c == null && t == transform) c = t.go.GetComponent<CharacterController>();
				if (c != null) return c;
			}
			return null;
		}
		internal bool Hit(Ray ray, float max, out float dist)
		{
			Bounds b = Bounds();
			dist = 0;
			if (b.Contains(ray.origin)) return false;
			float t0 = 0, t1 = max;
			for (int i = 0; i < 3; i++)
			{
				float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z, d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
				float lo = i == 0 ? b.min.x : i == 1 ? b.min.y : b.min.z, hi = i == 0 ? b.max.x : i == 1 ? b.max.y : b.max.z;
				if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) return false; continue; }
				float a = (lo - o) / d, c = (hi - o) / d;
				if (a > c) { float s = a; a = c; c = s; }
				t0 = Math.Max(t0, a); t1 = Math.Min(t1, c);
				if (t0 > t1) return false;
			}
			dist = t0;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Size() { return size; }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		/// <summary>
		/// The sphere is tested as its bounding cube, so Raycast can hit its corners, which Unity's
		/// sphere test misses.
		/// </summary>
		internal override Vector3 Size() { return Vector3.one * radius * 2; }
	}

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	// Move moves the transform. The ground is the height it last stood on: a jump leaves it, and the
	// fall back to that height lands on it again.
	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2f;
		public bool detectCollisions { get; set; } = true;
		[SerializeField] bool grounded = true;
		[SerializeField] float groundY;
		/// <summary>
		/// Unity's isGrounded is read-only. Here it can be set, and setting it true also takes the
		/// current height as the ground that Move lands on.
		/// </summary>
		public bool isGrounded { get { Alive(); return grounded; } set { Alive(); grounded = value; if (value) groundY = transform.position.y; } }
		internal override Vector3 Size() { return new Vector3(radius * 2, height, radius * 2); }
		public CollisionFlags Move(Vector3 motion)
		{
			Alive();
			Vector3 p = transform.position;
			if (grounded) groundY = p.y;
			if (grounded && motion.y <= 0) motion.y = 0;
			p += motion;
			CollisionFlags f = CollisionFlags.None;
			if (motion.y > 0) grounded = false;
			else if (!grounded && p.y <= groundY) { p.y = groundY; grounded = true; f = CollisionFlags.Below; }
			transform.position = p;
			return f;
		}
	}

	public class Rigidbody : Component
	{
		[SerializeField] bool mKinematic, mGravity = true;
		[SerializeField] Vector3 mVelocity;
		public bool isKinematic { get { Alive(); return mKinematic; } set { Alive(); mKinematic = value; } }
		public bool useGravity { get { Alive(); return mGravity; } set { Alive(); mGravity = value; } }
		public Vector3 velocity { get { Alive(); return mVelocity; } set { Alive(); mVelocity = value; } }
		public float mass = 1;
		/// <summary>
		/// The whole force divided by mass goes into the velocity at once, like ForceMode.Impulse.
		/// Unity's default ForceMode.Force scales it by the physics time step.
		/// </summary>
		public void AddForce(Vector3 force) { velocity += force / mass; }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.go; } }
		public Transform transform { get { return collider.transform; } }
		public Collision(Collider c) { collider = c; }
	}

	public static class Physics
	{
		public static void IgnoreCollision(Collider collider1, Collider collider2) { if (collider1 != null && collider2 != null) Engine.ignored.Add(Engine.PairKey(collider1, collider2)); }
		/// <summary>
		/// Does nothing in this stub, while Unity stops collisions between the two layers.
		/// </summary>
		public static void IgnoreLayerCollision(int layer1, int layer2) { }
		/// <summary>
		/// The mask -1 takes in every layer, including Ignore Raycast (layer 2), which Unity's
		/// default mask leaves out.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, -1); }
		// The nearest enabled collider on an active object of the mask's layers that the ray meets,
		// leaving out those it starts inside.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject go in Engine.Live())
			{
				if (!go.activeInHierarchy || (layerMask & 1 << go.layer) == 0) continue;
				foreach (Component c in go.components)
				{
					Collider col = c as Collider;
					float d;
					if (col != null && col.enabled && col.Hit(ray, distance, out d) && d < best)
					{
						best = d;
						hitInfo = new RaycastHit { collider = col, distance = d, point = ray.GetPoint(d) };
					}
				}
			}
			return best < float.MaxValue;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, distance); }
	}

	public class Shader : Object
	{
		public bool isSupported { get { return true; } }
		/// <summary>
		/// Any name gives a new shader, and isSupported is always true. Unity returns null for a
		/// shader it can't find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
		public int width { get; set; } = 32;
		public int height { get; set; } = 32;
	}
	public class Texture2D : Texture { }
	public class RenderTexture : Texture { }

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Shader shader { get; set; }
		public Dictionary<string, object> values = new Dictionary<string, object>();
		internal Renderer owner;
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material m) { name = m.name; color = m.color; mainTexture = m.mainTexture; shader = m.shader; values = new Dictionary<string, object>(m.values); }
		public Color GetColor(string propertyName) { object v; return propertyName == "_Color" ? color : values.TryGetValue(propertyName, out v) ? (Color)v : Color.black; }
		public void SetColor(string propertyName, Color c) { if (propertyName == "_Color") color = c; else values[propertyName] = c; }
		public void SetFloat(string propertyName, float value) { values[propertyName] = value; }
		public float GetFloat(string propertyName) { object v; return values.TryGetValue(propertyName, out v) ? (float)v : 0; }
		public void SetTexture(string propertyName, Texture texture) { values[propertyName] = texture; }
		public void SetVector(string propertyName, Vector4 v) { values[propertyName] = v; }
	}

	// renderer.material and renderer.materials give this renderer its own copies ("name (Instance)")
	// of the materials it did not copy itself, as the engine does: also of ones just assigned to it.
	public class Renderer : Component
	{
		[SerializeField] bool mEnabled = true;
		public bool enabled { get { Alive(); return mEnabled; } set { Alive(); mEnabled = value; } }
		public Material sharedMaterial;
		public Material[] sharedMaterials = new Material[0];
		Material Own(Material m) { return m == null || ReferenceEquals(m.owner, this) ? m : new Material(m) { name = m.name + " (Instance)", owner = this }; }
		public Material material
		{
			get { Alive(); return sharedMaterial = Own(sharedMaterial); }
			set { Alive(); sharedMaterial = value; }
		}
		public Material[] materials
		{
			get { Alive(); if (Array.Exists(sharedMaterials, m => m != null && !ReferenceEquals(m.owner, this))) sharedMaterials = Array.ConvertAll(sharedMaterials, Own); return sharedMaterials; }
			set { Alive(); sharedMaterials = value; }
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Light : Behaviour
	{
		[SerializeField] Color mColor = Color.white;
		[SerializeField] float mIntensity = 1;
		public Color color { get { Alive(); return mColor; } set { Alive(); mColor = value; } }
		public float intensity { get { Alive(); return mIntensity; } set { Alive(); mIntensity = value; } }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main { get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); } }
		float Scale() { return Screen.height * 0.5f / (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); }
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Alive();
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float k = Math.Abs(p.z) < 1e-6f ? 0 : Scale() / p.z;
			return new Vector3(Screen.width * 0.5f + p.x * k, Screen.height * 0.5f + p.y * k, p.z);
		}
		public Ray ScreenPointToRay(Vector3 position)
		{
			Alive();
			Vector3 d = new Vector3(position.x - Screen.width * 0.5f, position.y - Screen.height * 0.5f, Scale());
			return new Ray(transform.position, transform.rotation * d);
		}
	}

	public class Animation : Behaviour
	{
		public string playing = "";
		/// <summary>
		/// Any name plays and Play always returns true, unlike Unity, which returns false for a
		/// missing clip. Nothing ever ends, so IsPlaying stays true until another name is played.
		/// </summary>
		public bool Play(string animation) { Alive(); playing = animation; return true; }
		public void CrossFade(string animation) { Alive(); playing = animation; }
		public bool IsPlaying(string animation) { Alive(); return playing == animation; }
	}

	public struct AnimatorStateInfo
	{
		internal string name, tag;
		public bool IsName(string name) { return this.name == name; }
		public bool IsTag(string tag) { return this.tag == tag; }
	}

	// No controller asset exists here: the state is what the host (or a scene stand-in) plays.
	public class Animator : Behaviour
	{
		public Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string stateName = "", stateTag = "";
		public void SetBool(string name, bool value) { Alive(); parameters[name] = value; }
		public bool GetBool(string name) { Alive(); object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public void SetFloat(string name, float value) { Alive(); parameters[name] = value; }
		public float GetFloat(string name) { Alive(); object v; return parameters.TryGetValue(name, out v) ? (float)v : 0; }
		public void Play(string state, string tag) { Alive(); stateName = state; stateTag = tag; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { Alive(); return new AnimatorStateInfo { name = stateName, tag = stateTag }; }
	}

	public class AudioClip : Object
	{
		[SerializeField] float mLength = 1;
		public float length { get { return mLength; } }
		public AudioClip() { }
		public AudioClip(string name, float length) { this.name = name; mLength = length; }
	}

	public enum AudioRolloffMode { Logarithmic, Linear, Custom }

	public class AudioSource : Behaviour
	{
		[SerializeField] AudioClip mClip;
		[SerializeField] bool mLoop;
		[SerializeField] float mVolume = 1;
		[SerializeField] AudioRolloffMode mRolloff;
		public AudioClip clip { get { Alive(); return mClip; } set { Alive(); mClip = value; } }
		public bool loop { get { Alive(); return mLoop; } set { Alive(); mLoop = value; } }
		public float volume { get { Alive(); return mVolume; } set { Alive(); mVolume = value; } }
		public AudioRolloffMode rolloffMode { get { Alive(); return mRolloff; } set { Alive(); mRolloff = value; } }
		public bool playOnAwake = true;
		[SerializeField] float endTime = -1, oneShotEnd = -1;
		// A one-shot sound also counts as playing, for its clip's length.
		public bool isPlaying { get { Alive(); return endTime >= 0 && (loop || Time.time < endTime) || Time.time < oneShotEnd; } }
		public void Play() { Alive(); endTime = Time.time + (clip == null ? 0 : clip.length); }
		public void Stop() { Alive(); endTime = -1; oneShotEnd = -1; }
		/// <summary>
		/// Pause clears the state just as Stop does, so a later Play runs the clip's full length
		/// again. In Unity, Play after Pause resumes where the clip stopped.
		/// </summary>
		public void Pause() { Alive(); endTime = -1; oneShotEnd = -1; }
		public void PlayOneShot(AudioClip clip) { Alive(); if (clip != null) oneShotEnd = Math.Max(oneShotEnd, Time.time + clip.length); }
		/// <summary>
		/// Plays nothing here. Unity creates a temporary object that plays the clip at the
		/// position.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause { get; set; }
		public static float volume { get; set; } = 1;
	}

	public class ParticleEmitter : Component { [SerializeField] bool mEmit = true; public bool emit { get { Alive(); return mEmit; } set { Alive(); mEmit = value; } } }
	public class ParticleSystem : Component { [SerializeField] bool mLoop = true; public bool loop { get { Alive(); return mLoop; } set { Alive(); mLoop = value; } } }

	public static class PlayerPrefs
	{
		internal static Dictionary<string, object> data = new Dictionary<string, object>();
		public static void DeleteAll() { data.Clear(); }
		public static void DeleteKey(string key) { data.Remove(key); }
		public static bool HasKey(string key) { return data.ContainsKey(key); }
		public static int GetInt(string key) { object v; return data.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return data.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static string GetString(string key) { object v; return data.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static void SetInt(string key, int value) { data[key] = value; }
		public static void SetFloat(string key, float value) { data[key] = value; }
		public static void SetString(string key, string value) { data[key] = value ?? ""; }
		/// <summary>
		/// Writes nothing. The values stay in data until Host.SavePrefs writes them to a file.
		/// </summary>
		public static void Save() { }
	}

	public enum KeyCode
	{
		/// <summary>
		/// Only these keys exist, numbered from 0 in this order rather than with Unity's values
		/// (Backspace is 8 there), so a KeyCode cast to or from int does not match the engine.
		/// </summary>
		None, Backspace, Tab, Return, Escape, Space, LeftControl, LeftShift, LeftAlt,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0, Mouse1, Mouse2
	}

	// Keys, buttons and axes are what the host holds and presses (Host.Press/Hold/SetAxis).
	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();
		// The mouse is the OS cursor that the user32 stand-in keeps (stubs/user32): y from the top there,
		// from the bottom here, as in Unity.
		struct CursorPoint { public int x, y; }
		[System.Runtime.InteropServices.DllImport("user32.dll")] static extern int SetCursorPos(int x, int y);
		[System.Runtime.InteropServices.DllImport("user32.dll")] static extern int GetCursorPos(ref CursorPoint p);
		internal static void SetMouse(Vector3 p) { SetCursorPos((int)p.x, Screen.height - (int)p.y); }
		// The engine's default buttons, besides a button pressed under its own name.
		static readonly Dictionary<string, string[]> buttons = new Dictionary<string, string[]> {
			{ "Fire1", new[] { "Mouse0", "LeftControl" } }, { "Jump", new[] { "Space" } }, { "GunReload", new[] { "R" } }, { "LoadKnife", new[] { "Q" } } };
		static bool Any(HashSet<string> set, string name)
		{
			if (set.Contains(name)) return true;
			string[] keys;
			if (buttons.TryGetValue(name, out keys)) foreach (string k in keys) if (set.Contains(k)) return true;
			return false;
		}
		internal static string Key(string name) { KeyCode k; return Enum.TryParse(name, true, out k) ? k.ToString() : name; }
		public static bool anyKeyDown { get { return down.Count > 0; } }
		public static bool anyKey { get { return held.Count > 0; } }
		public static bool GetKey(KeyCode key) { return held.Contains(key.ToString()); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key.ToString()); }
		public static bool GetKeyDown(string name) { return down.Contains(Key(name)); }
		/// <summary>
		/// An unknown button name gives false here, where Unity throws ArgumentException for a
		/// button not set up in the Input Manager.
		/// </summary>
		public static bool GetButton(string buttonName) { return Any(held, buttonName); }
		public static bool GetButtonDown(string buttonName) { return Any(down, buttonName); }
		public static bool GetButtonUp(string buttonName) { return Any(up, buttonName); }
		public static bool GetMouseButton(int button) { return held.Contains("Mouse" + button); }
		public static bool GetMouseButtonDown(int button) { return down.Contains("Mouse" + button); }
		public static bool GetMouseButtonUp(int button) { return up.Contains("Mouse" + button); }
		public static Vector3 mousePosition { get { CursorPoint p = new CursorPoint(); GetCursorPos(ref p); return new Vector3(p.x, Screen.height - p.y, 0); } }
		public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
		/// <summary>
		/// Held keys give -1, 0 or 1 at once, without Unity's smoothing. An undefined axis gives 0,
		/// where Unity throws ArgumentException.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float v;
			if (axes.TryGetValue(axisName, out v)) return v;
			if (axisName == "Horizontal") return (held.Contains("D") ? 1 : 0) - (held.Contains("A") ? 1 : 0);
			if (axisName == "Vertical") return (held.Contains("W") ? 1 : 0) - (held.Contains("S") ? 1 : 0);
			return 0;
		}
		internal static void EndFrame() { down.Clear(); up.Clear(); }
	}

	public static class Time
	{
		public const float step = 0.02f;
		public static float timeScale { get; set; } = 1;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get { return step; } }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		/// <summary>
		/// Each frame adds exactly step times timeScale to time, and step to realtimeSinceStartup,
		/// whatever real time has passed. In Unity, realtimeSinceStartup follows the clock.
		/// </summary>
		internal static void Advance() { deltaTime = step * timeScale; time += deltaTime; realtimeSinceStartup += step; frameCount++; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1024;
		public static int height { get; private set; } = 768;
		public static bool fullScreen { get; set; }
		public static bool showCursor { get; set; } = true;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static AsyncOperation LoadLevelAsync(string levelName) { return Engine.pendingAsync = new AsyncOperation { level = levelName }; }
		public static void Quit() { Host.QuitRequested = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
		public static void LogWarning(object message) { Log(message); }
		public static void LogError(object message) { Log(message); }
		public static void LogError(object message, Object context) { Log(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
	}

	// OnGUI draws nothing: what the last frame drew is kept for the host, and a button is pressed by Host.PressGUI.
	public static class GUI
	{
		public static List<string> drawn = new List<string>();
		internal static string pressed;
		public static void Box(Rect position, string text) { drawn.Add("Box:" + text); }
		public static void Label(Rect position, string text) { drawn.Add("Label:" + text); }
		public static void DrawTexture(Rect position, Texture image) { drawn.Add("Texture:" + (image == null ? "" : image.name)); }
		public static bool Button(Rect position, string text)
		{
			drawn.Add("Button:" + text);
			if (pressed != text) return false;
			pressed = null;
			return true;
		}
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1);
		public static Material skybox { get; set; }
	}

	public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }
	public static class QualitySettings { public static QualityLevel currentLevel { get; set; } = QualityLevel.Good; }
	public static class SystemInfo { public static bool supportsImageEffects { get { return true; } } }

	public static class Graphics
	{
		public static int blits;
		/// <summary>
		/// Copies no pixels; each call only adds one to blits.
		/// </summary>
		public static void Blit(Texture source, RenderTexture dest) { blits++; }
		public static void Blit(Texture source, RenderTexture dest, Material mat) { blits++; }
	}

	public class WWW
	{
		public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
		public static string UnEscapeURL(string s) { return System.Net.WebUtility.UrlDecode(s); }
	}
}
