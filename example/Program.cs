// The start: a console host that plays the engine's part. It registers the scene stand-ins, loads
// "start" and runs frames, reading one typed command a line from standard input.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		// The prefs file sits beside the executable and is read before any scene is registered or
		// loaded, so a scene built on load sees the stored values.
		string prefs = Path.Combine(AppContext.BaseDirectory, "prefs.txt");
		Host.LoadPrefs(prefs);
		Host.Output = s => Console.WriteLine(s);
		Scenes.RegisterAll();
		// The first command-line argument, when given, names the scene to load in place of
		// "start".
		Host.Load(args.Length > 0 ? args[0] : "start");
		Console.WriteLine("commands: wait S | key K[+K2] | hold K S | axis NAME V | click OBJ | hover OBJ on|off | type OBJ TEXT | mouse X Y | gui [TEXT] | collide A B | move OBJ X Y Z | set OBJ COMP.FIELD V | give ITEM [N] | static TYPE.FIELD V | play OBJ STATE TAG | look OBJ | shoot OBJ | goto OBJ | organ NAME | show OBJ | labels | load SCENE | quit");
		string line;
		// The loop ends on quit or when ReadLine returns null at the end of standard input, as
		// when commands are piped from a file.
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			// A failing command, such as a bad number, an unknown object or a missing word, prints
			// its message after "? ", and the loop goes on to the next line.
			try { Run(line.Trim()); }
			catch (Exception e) { Console.WriteLine("? " + e.Message); }
			// Prefs are saved after every line, not only on exit.
			Host.SavePrefs(prefs);
		}
		Host.SavePrefs(prefs);
		Console.WriteLine("[quit]");
		return 0;
	}

	// An object by name or path; "NAME:LOOK" is the first in sight with that material, "Script.field"
	// the object a game script's field holds.
	static GameObject Get(string name)
	{
		// Names are tried in this order: GameObject.Find, Host.Find, "NAME:LOOK", then
		// "Script.field". The first non-null result wins.
		GameObject g = GameObject.Find(name) ?? Host.Find(name);
		string[] p = name.Split(':');
		if (g == null && p.Length == 2) g = Scenes.InSight(p[0], p[1]);
		p = name.Split('.');
		// The "Script.field" form applies only to a name with exactly one dot. The script type is
		// looked up in Assembly-CSharp, so "MenuTX.Menu" gives the object held in the Menu field
		// of a MenuTX.
		System.Type t = p.Length == 2 ? System.Type.GetType(p[0] + ", Assembly-CSharp") : null;
		if (g == null && t != null)
			foreach (GameObject o in Host.Objects())
				if (o.GetComponent(t) != null) { g = t.GetField(p[1]).GetValue(o.GetComponent(t)) as GameObject; break; }
		if (g == null) throw new Exception("no object " + name);
		return g;
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same whatever the machine's locale.
	/// </summary>
	static float Num(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		// rest is everything after the first space, inner spaces kept, so names with spaces work
		// for click, shoot, goto, show and load.
		string rest = w.Length > 1 ? line.Substring(line.IndexOf(' ') + 1) : "";
		switch (w[0])
		{
			case "wait": Host.Wait(Num(w[1])); break;
			case "key": Keys(w[1].Split('+')); break;
			case "hold": Host.Hold(w[1], true); Host.Wait(Num(w[2])); Host.Hold(w[1], false); Host.Frame(); break;
			// The axis name is two words: "axis Mouse X 3" sets "Mouse X" to 3 for one frame, then
			// back to 0.
			case "axis": Host.SetAxis(w[1] + " " + w[2], Num(w[3])); Host.Frame(); Host.SetAxis(w[1] + " " + w[2], 0); break;
			case "click": Console.WriteLine(Host.Click(Get(rest)) ? "clicked" : "not clickable"); Host.Frame(); break;
			// Every word between the command and the final on/off is the object's name.
			case "hover": Host.Hover(Get(string.Join(" ", w, 1, w.Length - 2)), w[w.Length - 1] == "on"); Host.Frame(); break;
			case "type":
				// The object is the longest run of words that names one (a path may hold spaces); the text follows.
				int o = w.Length - 1;
				while (o > 1 && Host.Find(string.Join(" ", w, 1, o)) == null) o--;
				// For "type Input box hi there", o starts at the last word and drops until
				// Host.Find accepts the words from 1 to o. If none match, o ends at 1 and the
				// first word alone is the name.
				Type(Get(string.Join(" ", w, 1, o)), string.Join(" ", w, o + 1, w.Length - o - 1));
				Host.Frame();
				break;
			case "mouse":
				// Without two coordinates, mouse only prints the current position.
				if (w.Length > 2) { Host.SetMouse(new Vector3(Num(w[1]), Num(w[2]), 0)); Host.Frame(); }
				Console.WriteLine("mouse at " + Input.mousePosition);
				break;
			case "gui":
				if (rest == "") Console.WriteLine(string.Join(" | ", GUI.drawn));
				else { Host.PressGUI(rest); Host.Frame(); }
				break;
			case "collide": Host.Collide(Get(w[1]), Get(w[2])); Host.Frame(); break;
			// The last three words are x, y and z, and the words before them name the object.
			case "move": Get(string.Join(" ", w, 1, w.Length - 4)).transform.position = new Vector3(Num(w[w.Length - 3]), Num(w[w.Length - 2]), Num(w[w.Length - 1])); Host.Frame(); break;
			case "set":
				string[] cf = w[w.Length - 2].Split('.');
				// The second-last word is COMP.FIELD and the last word is the value. The component
				// is looked up by its type name.
				Component c = Get(string.Join(" ", w, 1, w.Length - 3)).GetComponent(cf[0]);
				System.Reflection.FieldInfo f = c.GetType().GetField(cf[1]);
				f.SetValue(c, Convert.ChangeType(w[w.Length - 1], f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
				Host.Frame();
				break;
			case "give":
				int n = 1;
				// A trailing integer counts only when at least two words follow "give". "give
				// Medical package 3" adds 3 of "Medical package", but "give 5" adds one item named
				// "5".
				bool counted = w.Length > 2 && int.TryParse(w[w.Length - 1], out n);
				Get("UI Root").GetComponent<BagCubeKZ>().addIcon(string.Join(" ", w, 1, w.Length - (counted ? 2 : 1)), counted ? n : 1);
				Host.Frame();
				break;
			case "play": Get(w[1]).GetComponent<Animator>().Play(w[2], w.Length > 3 ? w[3] : ""); break;
			case "shoot":
				GameObject hit = Scenes.Shoot(Get(rest));
				// Unity's == reports a destroyed object as null, so ReferenceEquals tells a ray
				// that hit nothing apart from one whose collider has since been destroyed.
				Console.WriteLine(hit != null ? "hit " + hit.name : ReferenceEquals(p1.hit.collider, null) ? "missed" : "hit, and it is gone");
				break;
			case "goto":
				GameObject me = GameObject.Find("p1"), at = Get(rest);
				// goto keeps the player's own height and takes only x and z from the target.
				me.transform.position = new Vector3(at.transform.position.x, me.transform.position.y, at.transform.position.z);
				Host.Frame();
				break;
			case "organ": Console.WriteLine(Scenes.PlaceOrgan(rest) == null ? "no organ " + rest : "placed " + rest); break;
			case "look":
				GameObject cam = GameObject.Find("p1");
				if (cam != null) cam.transform.LookAt(Get(rest).transform.position);
				Host.Frame();
				break;
			case "show": Show(Get(rest)); break;
			case "labels":
				foreach (GameObject g in Host.Objects())
					if (g.activeInHierarchy && g.GetComponent<UILabel>() != null && g.GetComponent<UILabel>().text != "") Console.WriteLine(g.name + ": " + g.GetComponent<UILabel>().text);
				break;
			case "load": Host.Load(rest); break;
			case "static": SetStatic(w[1], w[2]); break;
			case "quit": Host.QuitRequested = true; break;
			default: Console.WriteLine("? " + w[0]); break;
		}
	}

	// A static field of a game script, as an inspector or the developer panel sets it (`static OrganR.cx 1`).
	static void SetStatic(string path, string value)
	{
		int dot = path.LastIndexOf('.');
		// The last dot splits the type name from the field, so a namespaced type keeps its dots.
		// SetValue(null) works because the field is static.
		System.Reflection.FieldInfo f = typeof(p1).Assembly.GetType(path.Substring(0, dot)).GetField(path.Substring(dot + 1));
		f.SetValue(null, Convert.ChangeType(value, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
	}

	// "C+V": the keys before the last are held while the last one is pressed.
	static void Keys(string[] k)
	{
		// "LeftShift+W" holds LeftShift, presses W, then releases LeftShift. A single key is
		// simply pressed.
		for (int i = 0; i < k.Length - 1; i++) Host.Hold(k[i], true);
		Host.Press(k[k.Length - 1]);
		for (int i = 0; i < k.Length - 1; i++) Host.Hold(k[i], false);
	}

	// Text into a UIInput, a number 0..1 into a slider, or a label's text as a popup list sets it.
	static void Type(GameObject g, string text)
	{
		// UIInput is tried first, then UIProgressBar (which covers UISlider), then UILabel. An
		// object with none of these throws.
		if (g.GetComponent<UIInput>() != null) g.GetComponent<UIInput>().value = text;
		else if (g.GetComponent<UIProgressBar>() != null) g.GetComponent<UIProgressBar>().value = Num(text);
		else g.GetComponent<UILabel>().text = text;
	}

	static string Look(GameObject g)
	{
		Renderer r = g.GetComponent<Renderer>();
		return r == null || r.sharedMaterial == null ? "" : " [" + r.sharedMaterial.name + "]";
	}

	static void Show(GameObject g)
	{
		Console.WriteLine(g.name + (g.activeInHierarchy ? "" : " (inactive)") + " at " + g.transform.position + " local " + g.transform.localPosition + " facing " + g.transform.forward);
		foreach (Component c in g.GetComponents<Component>())
		{
			string extra = c is UILabel ? " \"" + ((UILabel)c).text + "\"" : c is UISprite ? " " + ((UISprite)c).spriteName + " fill " + ((UISprite)c).fillAmount + " color " + ((UISprite)c).color
				: c is AudioSource && ((AudioSource)c).isPlaying ? " playing" : c is UIRoot ? " manualHeight " + ((UIRoot)c).manualHeight : "";
			// For a renderer, the material name replaces the extra text.
			if (c is Renderer) extra = " " + Look(c.gameObject);
			Console.WriteLine("  " + c.GetType().Name + extra + (c is Behaviour && !((Behaviour)c).enabled ? " (off)" : ""));
		}
		// Only direct children are listed, each marked by its own activeSelf.
		foreach (Transform t in g.transform) Console.WriteLine("  child " + t.name + (t.gameObject.activeSelf ? "" : " (off)") + Look(t.gameObject));
	}
}
