// Stand-in for the Unity 4 engine (UnityEngine), written for this project: the plain frame loop.
// It sends the engine's messages by name, runs coroutines, destroys and copies objects, sends
// trigger messages from box overlaps and loads the registered scene stand-ins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool building;
		static List<GameObject> pendingAwake = new List<GameObject>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		class Routine { public MonoBehaviour owner; public Stack<IEnumerator> stack = new Stack<IEnumerator>(); public object wait; public float until; public Coroutine handle; }
		static List<Routine> routines = new List<Routine>();
		static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		internal static string pendingLevel;
		internal static AsyncOperation pendingAsync;
		static HashSet<string> touching = new HashSet<string>();
		static Dictionary<string, KeyValuePair<Collider, Collider>> touchPairs = new Dictionary<string, KeyValuePair<Collider, Collider>>();
		internal static HashSet<long> ignored = new HashSet<long>();

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static List<GameObject> Live()
		{
			List<GameObject> l = new List<GameObject>();
			foreach (GameObject g in objects) if (!g.destroyed && !g.isAsset) l.Add(g);
			return l;
		}

		internal static Type TypeByName(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			return null;
		}

		internal static MethodInfo Method(Type t, string name, int args)
		{
			string key = t.FullName + ":" + name + ":" + args;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type b = t; b != null && m == null; b = b.BaseType)
				foreach (MethodInfo mi in b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length == args) { m = mi; break; }
			methods[key] = m;
			return m;
		}

		// Calls a message on one component; an exception is logged, as the engine does, and kept for the tests.
		internal static object Call(Component c, string name, params object[] args)
		{
			MethodInfo m = Method(c.GetType(), name, args.Length);
			if (m == null && args.Length == 1) m = Method(c.GetType(), name, 0);
			if (m == null) return null;
			try { return m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Host.Error(e.InnerException ?? e); }
			catch (Exception e) { Host.Error(e); }
			return null;
		}

		internal static void Send(GameObject go, string name, params object[] args)
		{
			if (go == null || go.destroyed) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Call(c, name, args);
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			foreach (FieldInfo f in Fields(type))
			{
				if (f.FieldType == typeof(string) && f.GetValue(c) == null) f.SetValue(c, "");
				else if (f.FieldType.IsArray && f.GetValue(c) == null) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>) && f.GetValue(c) == null) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
			go.components.Add(c);
			if (go.activeInHierarchy && !go.isAsset) Wake(c);
			return c;
		}

		static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.awoken) return;
			if (building) { if (!pendingAwake.Contains(c.go)) pendingAwake.Add(c.go); return; }
			b.awoken = true;
			b.wokenFrame = Time.frameCount;
			if (b is MonoBehaviour) Call(b, "Awake");
			if (!b.destroyed && b.enabled && b.go.activeInHierarchy) Call(b, "OnEnable");
		}

		internal static void Activated(GameObject go)
		{
			if (go.isAsset) return;
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null) continue;
				if (!b.awoken) Wake(b);
				else if (b.enabled) Call(b, "OnEnable");
			}
		}

		internal static void Deactivated(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.awoken && b.enabled) Call(b, "OnDisable");
			}
			routines.RemoveAll(r => r.owner.go == go);
		}

		// After a scene stand-in is built, every object gets Awake and OnEnable, as a loaded scene does.
		internal static void EndBuild()
		{
			building = false;
			List<GameObject> l = new List<GameObject>(pendingAwake);
			pendingAwake.Clear();
			foreach (GameObject go in l)
				if (go.activeInHierarchy && !go.isAsset)
					foreach (Component c in go.components.ToArray()) Wake(c);
		}

		internal static IEnumerable<FieldInfo> Fields(Type t)
		{
			for (Type b = t; b != null && b != typeof(Component) && b != typeof(Object); b = b.BaseType)
				foreach (FieldInfo f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false) || b.Assembly == typeof(Engine).Assembly)
						if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false)) yield return f;
		}

		// Copies a hierarchy: components are made anew and get the saved (public or serialized) fields,
		// with references into the original hierarchy pointing to the copy; then Awake on the copy.
		internal static Object Instantiate(Object original, Vector3? pos, Quaternion? rot)
		{
			GameObject src = original is GameObject ? (GameObject)original : ((Component)original).go;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy = CopyTree(src, null, map);
			copy.name = src.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> kv in map)
				if (kv.Key is Component && !(kv.Key is Transform))
					foreach (FieldInfo f in Fields(kv.Key.GetType()))
						f.SetValue(kv.Value, CopyValue(f.GetValue(kv.Key), map));
			copy.transform.position = pos ?? src.transform.position;
			copy.transform.rotation = rot ?? src.transform.rotation;
			building = wasBuilding;
			foreach (GameObject g in copy.transform.Subtree())
			{
				pendingAwake.Remove(g);
				if (!wasBuilding && g.activeInHierarchy) foreach (Component c in g.components.ToArray()) Wake(c);
				else if (wasBuilding) pendingAwake.Add(g);
			}
			return original is GameObject ? copy : map[original];
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject g = new GameObject(src.name);
			g.tag = src.tag; g.layer = src.layer; g.activeSelfFlag = src.activeSelfFlag;
			map[src] = g; map[src.transform] = g.transform;
			g.transform.parentT = parent;
			if (parent != null) parent.children.Add(g.transform);
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.go = g;
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform ch in src.transform.children) if (!ch.go.destroyed) CopyTree(ch.go, g.transform, map);
			return g;
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (o != null) { Object m; return map.TryGetValue(o, out m) ? m : o; }
			Array a = v as Array;
			if (a != null)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(CopyValue(a.GetValue(i), map), i);
				return n;
			}
			Type t = v.GetType();
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList l = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v) l.Add(CopyValue(e, map));
				return l;
			}
			return v;
		}

		internal static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (GameObject g in go.transform.Subtree())
				{
					if (g.activeInHierarchy) Deactivated(g);
					foreach (Component c in g.components.ToArray())
					{
						if (c is MonoBehaviour && ((Behaviour)c).awoken) Call(c, "OnDestroy");
						c.destroyed = true;
					}
					g.destroyed = true;
					routines.RemoveAll(r => r.owner.go == g);
				}
				if (go.tr.parentT != null) go.tr.parentT.children.Remove(go.tr);
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				Behaviour b = comp as Behaviour;
				if (b != null && b.awoken && b.enabled && comp.go.activeInHierarchy) Call(b, "OnDisable");
				if (b is MonoBehaviour && b.awoken) Call(b, "OnDestroy");
				comp.destroyed = true;
				comp.go.components.Remove(comp);
				routines.RemoveAll(r => r.owner == comp);
				return;
			}
			obj.destroyed = true;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e)
		{
			Routine r = new Routine { owner = owner, handle = new Coroutine() };
			r.stack.Push(e);
			routines.Add(r);
			Step(r);
			return r.handle;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Routine r in routines) if (r.owner == owner) r.handle.done = true;
			routines.RemoveAll(r => r.owner == owner);
		}

		internal static IEnumerator Later(MonoBehaviour owner, string method, float time)
		{
			yield return new WaitForSeconds(time);
			Call(owner, method);
		}

		static bool Ready(Routine r)
		{
			if (r.wait == null) return true;
			if (r.wait is WaitForSeconds) return Time.time >= r.until;
			if (r.wait is AsyncOperation) return ((AsyncOperation)r.wait).isDone;
			if (r.wait is Coroutine) return ((Coroutine)r.wait).done;
			// Any other yielded value, null included, resumes at the next frame's coroutine step.
			// In Unity, WaitForEndOfFrame resumes later in the same frame, after rendering.
			return true;
		}

		static void Step(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator e = r.stack.Peek();
				bool more;
				try { more = e.MoveNext(); }
				catch (Exception ex) { Host.Error(ex); more = false; r.stack.Clear(); break; }
				if (!more) { r.stack.Pop(); continue; }
				object cur = e.Current;
				if (cur is IEnumerator) { r.stack.Push((IEnumerator)cur); continue; }
				r.wait = cur;
				if (cur is WaitForSeconds) r.until = Time.time + ((WaitForSeconds)cur).seconds;
				return;
			}
			r.handle.done = true;
			routines.Remove(r);
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (!routines.Contains(r) || r.owner.destroyed || r.owner.go.destroyed) { routines.Remove(r); continue; }
				if (Ready(r)) { r.wait = null; Step(r); }
			}
		}

		static List<Behaviour> Behaviours()
		{
			List<Behaviour> l = new List<Behaviour>();
			foreach (GameObject go in Live())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && ((Behaviour)c).awoken) l.Add((Behaviour)c);
			return l;
		}

		static bool Runs(Behaviour b) { return !b.destroyed && b.enabled && b.go.activeInHierarchy && !b.go.isAsset; }

		// One frame: Start, Update, triggers, coroutines, rendering, OnGUI, then what the frame ends with.
		internal static void Frame()
		{
			Time.Advance();
			List<Behaviour> all = Behaviours();
			foreach (Behaviour b in all) if (!b.started && Runs(b)) { b.started = true; Call(b, "Start"); }
			foreach (Behaviour b in all) if (b.started && Runs(b)) Call(b, "Update");
			foreach (Behaviour b in all) if (b.started && Runs(b)) Call(b, "LateUpdate");
			// Here trigger messages and coroutines come after LateUpdate, and FixedUpdate is never
			// called. Unity sends trigger messages from its physics steps before Update, and
			// resumes most coroutines between Update and LateUpdate.
			Triggers();
			RunRoutines();
			Render(all);
			GUI.drawn.Clear();
			// OnGUI runs once per frame here. Unity calls it at least twice per frame, once for
			// layout and once for repaint, and again for each input event.
			foreach (Behaviour b in all) if (b.started && Runs(b) && Method(b.GetType(), "OnGUI", 0) != null) Call(b, "OnGUI");
			EndFrame();
		}

		// Rendering draws nothing: each enabled camera's image (a placeholder) passes through the
		// OnRenderImage of the enabled behaviours on the camera's object.
		static RenderTexture source = new RenderTexture { name = "source" }, destination = new RenderTexture { name = "destination" };
		static void Render(List<Behaviour> all)
		{
			foreach (Behaviour b in all)
			{
				Camera cam = b.go.GetComponent<Camera>();
				if (cam != null && cam.enabled && b.started && Runs(b) && Method(b.GetType(), "OnRenderImage", 2) != null) Call(b, "OnRenderImage", source, destination);
			}
		}

		internal static void EndFrame()
		{
			foreach (KeyValuePair<Object, float> kv in doomed.ToArray())
				if (kv.Value <= Time.time) { doomed.Remove(kv); DestroyNow(kv.Key); }
			objects.RemoveAll(g => g.destroyed);
			if (pendingAsync != null)
			{
				// Load progress here rises by a fixed 0.25 per frame, whatever the level. In
				// Unity, progress follows the real work of loading.
				pendingAsync.p = Math.Min(1f, pendingAsync.p + 0.25f);
				if (pendingAsync.isDone) { pendingLevel = pendingAsync.level; pendingAsync = null; }
			}
			if (pendingLevel != null) { string l = pendingLevel; pendingLevel = null; Host.Load(l); }
			Input.EndFrame();
		}

		internal static void Clear()
		{
			foreach (GameObject g in objects.ToArray()) if (!g.destroyed && g.transform.parentT == null) DestroyNow(g);
			objects.Clear(); routines.Clear(); doomed.Clear(); touching.Clear(); touchPairs.Clear(); ignored.Clear(); pendingAwake.Clear();
			pendingAsync = null; pendingLevel = null;
		}

		internal static long PairKey(Collider a, Collider b)
		{
			long x = Id(a), y = Id(b);
			return x < y ? x << 32 | y : y << 32 | x;
		}
		static long Id(object o) { return (uint)System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(o); }

		// Trigger messages from overlaps of boxes: a pair counts when one side is a trigger and one side
		// moves (a rigidbody on it or above it, or a character controller on it).
		static void Triggers()
		{
			List<Collider> all = new List<Collider>(), movers = new List<Collider>();
			// An object woken during this frame's updates joins the next physics step, after the
			// Start of its scripts (the engine runs delayed Starts before physics).
			foreach (GameObject go in Live())
				if (go.activeInHierarchy && !go.components.Exists(c => c is MonoBehaviour && ((Behaviour)c).wokenFrame == Time.frameCount && !((Behaviour)c).started && Runs((Behaviour)c)))
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled)
						{
							all.Add((Collider)c);
							if (((Collider)c).Body() != null) movers.Add((Collider)c);
						}
			HashSet<string> now = new HashSet<string>();
			foreach (Collider m in movers)
				foreach (Collider o in all)
				{
					if (o == m || !(o.isTrigger || m.isTrigger) || o.Body() == m.Body()) continue;
					if (ignored.Contains(PairKey(m, o)) || !m.Bounds().Intersects(o.Bounds())) continue;
					Collider a = m, b = o;
					if (Id(a) > Id(b)) { a = o; b = m; }
					string key = Id(a) + ":" + Id(b);
					if (!now.Add(key)) continue;
					touchPairs[key] = new KeyValuePair<Collider, Collider>(a, b);
					bool enter = !touching.Contains(key);
					TriggerMessage(a, b, enter ? "OnTriggerEnter" : "OnTriggerStay");
				}
			foreach (string key in touching)
				if (!now.Contains(key))
				{
					KeyValuePair<Collider, Collider> p = touchPairs[key];
					touchPairs.Remove(key);
					if (p.Key && p.Value) TriggerMessage(p.Key, p.Value, "OnTriggerExit");
				}
			touching = now;
		}

		static void TriggerMessage(Collider a, Collider b, string msg)
		{
			Send(a.go, msg, b);
			Send(b.go, msg, a);
			Component ra = a.Body(), rb = b.Body();
			if (ra != null && ra.go != a.go) Send(ra.go, msg, b);
			if (rb != null && rb.go != b.go) Send(rb.go, msg, a);
		}
	}
}
