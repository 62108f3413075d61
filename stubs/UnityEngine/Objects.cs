// Stand-in for the Unity 4 engine (UnityEngine), written for this project: the object model
// (objects, game objects, components, behaviours, transforms) that the game's scripts run on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 4, NotEditable = 8, HideAndDontSave = 13 }
	public enum Space { World, Self }
	public class MissingReferenceException : SystemException { public MissingReferenceException(string message) : base(message) { } }

	public class Object
	{
		internal bool destroyed;
		string mName = "";
		public string name { get { Alive(); return mName; } set { Alive(); mName = value; } }
		public HideFlags hideFlags { get; set; }
		static bool Gone(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object x, Object y) { return Gone(x) && Gone(y) || ReferenceEquals(x, y); }
		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object exists) { return !Gone(exists); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && Gone(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		/// <summary>
		/// Gives the short type name, as in "Cube (GameObject)"; Unity writes the full name with
		/// its namespace, as in "Cube (UnityEngine.GameObject)".
		/// </summary>
		public override string ToString() { return mName + " (" + GetType().Name + ")"; }
		// A member of an object that is really destroyed throws, as the engine's do ("== null" and "if (obj)" still tell).
		internal void Alive() { if (destroyed) throw new MissingReferenceException("The object of type '" + GetType().Name + "' has been destroyed but you are still trying to access it."); }

		public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }
		public static Object Instantiate(Object original) { return Engine.Instantiate(original, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate(original, position, rotation); }
		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.Live())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T) return (T)(Object)c;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true, isAsset;
		internal string tagF = "Untagged";
		internal int layerF;
		/// <summary>
		/// The setter takes any string, and the getter gives back whatever was set; Unity throws
		/// when the tag is not defined in the project's tag list.
		/// </summary>
		public string tag { get { Alive(); return tagF; } set { Alive(); tagF = value; } }
		/// <summary>
		/// Any int is stored here; Unity keeps a layer only in the range 0 to 31 and reports an
		/// error for any other value.
		/// </summary>
		public int layer { get { Alive(); return layerF; } set { Alive(); layerF = value; } }
		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t.go = this;
			components.Add(t);
			Engine.Register(this);
		}
		public GameObject gameObject { get { Alive(); return this; } }
		public Transform transform { get { Alive(); return tr; } }
		internal Transform tr { get { return (Transform)components[0]; } }
		public bool activeSelf { get { Alive(); return activeSelfFlag; } }
		public bool activeInHierarchy
		{
			get
			{
				Alive();
				for (Transform t = tr; t != null; t = t.parentT)
					if (!t.go.activeSelfFlag) return false;
				return true;
			}
		}
		public void SetActive(bool value)
		{
			Alive();
			if (value == activeSelfFlag) return;
			List<GameObject> before = new List<GameObject>();
			foreach (GameObject g in transform.Subtree()) if (g.activeInHierarchy) before.Add(g);
			activeSelfFlag = value;
			foreach (GameObject g in transform.Subtree())
			{
				bool now = g.activeInHierarchy, was = before.Contains(g);
				if (now && !was) Engine.Activated(g);
				else if (was && !now) Engine.Deactivated(g);
			}
		}
		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			Alive();
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			Alive();
			foreach (Component c in components) if (c.GetType().Name == type && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component
		{
			Alive();
			List<T> l = new List<T>();
			foreach (Component c in components) if (c is T && !c.destroyed) l.Add((T)c);
			return l.ToArray();
		}
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> l = new List<T>();
			foreach (GameObject g in transform.Subtree()) if (g.activeInHierarchy) l.AddRange(g.GetComponents<T>());
			return l.ToArray();
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(Engine.TypeByName(className)); }
		public Component AddComponent(Type componentType) { Alive(); return Engine.AddComponent(this, componentType); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public void SendMessage(string methodName) { Alive(); Engine.Send(this, methodName); }
		public void SendMessage(string methodName, object value) { Alive(); Engine.Send(this, methodName, value); }
		public static GameObject Find(string name)
		{
			string first = name.Split('/')[0];
			foreach (GameObject go in Engine.Live())
			{
				if (!go.activeInHierarchy || go.name != first) continue;
				if (first == name) return go;
				Transform t = go.transform.FindChild(name.Substring(first.Length + 1));
				if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
			}
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined simply matches nothing and gives null in this stub, unlike
			// Unity, which throws for a tag not defined in the project.
			foreach (GameObject go in Engine.Live()) if (go.activeInHierarchy && go.tag == tag) return go;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
	}

	public class Component : Object
	{
		internal GameObject go;
		GameObject live { get { Alive(); return go; } }
		public GameObject gameObject { get { return live; } }
		public Transform transform { get { return live == null ? null : go.tr; } }
		public string tag { get { return live.tag; } set { live.tag = value; } }
		public new string name { get { return live.name; } set { live.name = value; } }
		public T GetComponent<T>() where T : Component { return live.GetComponent<T>(); }
		public Component GetComponent(Type type) { return live.GetComponent(type); }
		public Component GetComponent(string type) { return live.GetComponent(type); }
		public T[] GetComponents<T>() where T : Component { return live.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return live.GetComponentsInChildren<T>(); }
		public AudioSource audio { get { return live.audio; } }
		public Camera camera { get { return live.camera; } }
		public Collider collider { get { return live.collider; } }
		public Light light { get { return live.light; } }
		public Rigidbody rigidbody { get { return live.rigidbody; } }
		public Renderer renderer { get { return live.renderer; } }
		public Animation animation { get { return live.animation; } }
		public void SendMessage(string methodName) { Engine.Send(live, methodName); }
		public void SendMessage(string methodName, object value) { Engine.Send(live, methodName, value); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool mEnabled = true;
		public bool enabled
		{
			get { Alive(); return mEnabled; }
			set
			{
				Alive();
				if (mEnabled == value) return;
				mEnabled = value;
				if (go != null && go.activeInHierarchy && awoken) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
		// Run state, not saved: a copy made by Instantiate gets its own Awake and Start.
		[NonSerialized] internal bool awoken, started;
		[NonSerialized] internal int wokenFrame;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Debug.Log(message); }
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = Engine.Method(GetType(), methodName, 0);
			return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, null));
		}
		public void StopAllCoroutines() { Engine.StopCoroutines(this); }
		public void Invoke(string methodName, float time) { Engine.StartCoroutine(this, Engine.Later(this, methodName, time)); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		Vector3 lp, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;
		public Vector3 localPosition { get { Alive(); return lp; } set { Alive(); lp = value; } }
		public Quaternion localRotation { get { Alive(); return lr; } set { Alive(); lr = value; } }
		public Vector3 localScale { get { Alive(); return ls; } set { Alive(); ls = value; } }
		public Vector3 localEulerAngles { get { Alive(); return lr.eulerAngles; } set { Alive(); lr = Quaternion.Euler(value); } }
		public Vector3 position
		{
			get { Alive(); return parentT == null ? lp : parentT.TransformPoint(lp); }
			set { Alive(); lp = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { Alive(); return parentT == null ? lr : parentT.rotation * lr; }
			set { Alive(); lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { Alive(); return parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		/// <summary>
		/// Setting right here builds a look rotation with world up, so the up axis stays level;
		/// Unity instead turns from Vector3.right to the value by the shortest arc
		/// (FromToRotation), which can tilt the object.
		/// </summary>
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.LookRotation(Vector3.Cross(value, Vector3.up)) ; } }
		/// <summary>
		/// Setting up here looks along the cross of the current right and the value; Unity turns
		/// from Vector3.up to the value by the shortest arc (FromToRotation), so the two can give
		/// different headings.
		/// </summary>
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.LookRotation(Vector3.Cross(right, value), value); } }
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : v.x / s.x, s.y == 0 ? 0 : v.y / s.y, s.z == 0 ? 0 : v.z / s.z);
		}
		public Transform parent
		{
			get { Alive(); return parentT; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (parentT != null) parentT.children.Remove(this);
				parentT = value;
				if (value != null) value.children.Add(this);
				position = p; rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				ls = new Vector3(ps.x == 0 ? s.x : s.x / ps.x, ps.y == 0 ? s.y : s.y / ps.y, ps.z == 0 ? s.z : s.z / ps.z);
			}
		}
		public Transform root { get { Alive(); Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount { get { Alive(); return children.Count; } }
		public int GetChildCount() { Alive(); return children.Count; }
		public Transform GetChild(int index) { Alive(); return children[index]; }
		public IEnumerator GetEnumerator() { Alive(); return new List<Transform>(children).GetEnumerator(); }
		// Finds a direct child by name, or a path of names "a/b", among active and inactive children.
		public Transform FindChild(string name)
		{
			Alive();
			Transform t = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (!c.go.destroyed && c.go.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform Find(string name) { return FindChild(name); }
		public bool IsChildOf(Transform p) { Alive(); for (Transform t = this; t != null; t = t.parentT) if (t == p) return true; return false; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Translate(Vector3 v) { position += rotation * v; }
		public void Translate(Vector3 v, Space relativeTo) { position += relativeTo == Space.Self ? rotation * v : v; }
		public void Rotate(float xAngle, float yAngle, float zAngle) { Rotate(new Vector3(xAngle, yAngle, zAngle)); }
		public void Rotate(Vector3 eulerAngles) { Alive(); lr = lr * Quaternion.Euler(eulerAngles); }
		public void LookAt(Vector3 worldPosition) { if ((worldPosition - position).sqrMagnitude > 0) rotation = Quaternion.LookRotation(worldPosition - position); }
		public void LookAt(Transform target) { LookAt(target.position); }
		internal IEnumerable<GameObject> Subtree()
		{
			yield return go;
			foreach (Transform c in children.ToArray()) foreach (GameObject g in c.Subtree()) yield return g;
		}
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
	public class ExecuteInEditMode : Attribute { }

	public class YieldInstruction { }
	public class Coroutine : YieldInstruction { internal bool done; }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class AsyncOperation : YieldInstruction
	{
		internal string level;
		internal float p;
		public float progress { get { return p; } }
		public bool isDone { get { return p >= 1; } }
	}
}
