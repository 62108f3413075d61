// The start: a console host that plays the engine's part. It registers the scene stand-ins, loads
// "start" and runs frames, reading one typed command a line from standard input.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string prefs = Path.Combine(AppContext.BaseDirectory, "prefs.txt");
		Host.LoadPrefs(prefs);
		Host.Output = s => Console.WriteLine(s);
		Scenes.RegisterAll();
		Host.Load(args.Length > 0 ? args[0] : "start");
		Console.WriteLine("commands: wait S | key K | hold K S | axis NAME V | click OBJ | hover OBJ on|off | type OBJ TEXT | mouse X Y | gui [TEXT] | collide A B | move OBJ X Y Z | set OBJ COMP.FIELD V | give ITEM [N] | play OBJ STATE TAG | look OBJ | show OBJ | labels | load SCENE | quit");
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			try { Run(line.Trim()); }
			catch (Exception e) { Console.WriteLine("? " + e.Message); }
			Host.SavePrefs(prefs);
		}
		Host.SavePrefs(prefs);
		Console.WriteLine("[quit]");
		return 0;
	}

	static GameObject Get(string name)
	{
		GameObject g = GameObject.Find(name) ?? Host.Find(name);
		if (g == null) throw new Exception("no object " + name);
		return g;
	}

	static float Num(string s) { return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture); }

	public static void Run(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		string rest = w.Length > 1 ? line.Substring(line.IndexOf(' ') + 1) : "";
		switch (w[0])
		{
			case "wait": Host.Wait(Num(w[1])); break;
			case "key": Host.Press(w[1]); break;
			case "hold": Host.Hold(w[1], true); Host.Wait(Num(w[2])); Host.Hold(w[1], false); Host.Frame(); break;
			case "axis": Host.SetAxis(w[1] + " " + w[2], Num(w[3])); Host.Frame(); Host.SetAxis(w[1] + " " + w[2], 0); break;
			case "click": Console.WriteLine(Host.Click(Get(rest)) ? "clicked" : "not clickable"); Host.Frame(); break;
			case "hover": Host.Hover(Get(w[1]), w[2] == "on"); Host.Frame(); break;
			case "type": Type(Get(w[1]), w.Length > 2 ? rest.Substring(w[1].Length + 1) : ""); break;
			case "mouse": Host.SetMouse(new Vector3(Num(w[1]), Num(w[2]), 0)); Host.Frame(); break;
			case "gui":
				if (rest == "") Console.WriteLine(string.Join(" | ", GUI.drawn));
				else { Host.PressGUI(rest); Host.Frame(); }
				break;
			case "collide": Host.Collide(Get(w[1]), Get(w[2])); Host.Frame(); break;
			case "move": Get(string.Join(" ", w, 1, w.Length - 4)).transform.position = new Vector3(Num(w[w.Length - 3]), Num(w[w.Length - 2]), Num(w[w.Length - 1])); Host.Frame(); break;
			case "set":
				string[] cf = w[w.Length - 2].Split('.');
				Component c = Get(string.Join(" ", w, 1, w.Length - 3)).GetComponent(cf[0]);
				System.Reflection.FieldInfo f = c.GetType().GetField(cf[1]);
				f.SetValue(c, Convert.ChangeType(w[w.Length - 1], f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
				Host.Frame();
				break;
			case "give":
				int n = 1;
				bool counted = w.Length > 2 && int.TryParse(w[w.Length - 1], out n);
				Get("UI Root").GetComponent<BagCubeKZ>().addIcon(string.Join(" ", w, 1, w.Length - (counted ? 2 : 1)), counted ? n : 1);
				Host.Frame();
				break;
			case "play": Get(w[1]).GetComponent<Animator>().Play(w[2], w.Length > 3 ? w[3] : ""); break;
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
			case "quit": Host.QuitRequested = true; break;
			default: Console.WriteLine("? " + w[0]); break;
		}
	}

	// Text into a UIInput, a number 0..1 into a slider, or a label's text as a popup list sets it.
	static void Type(GameObject g, string text)
	{
		if (g.GetComponent<UIInput>() != null) g.GetComponent<UIInput>().value = text;
		else if (g.GetComponent<UIProgressBar>() != null) g.GetComponent<UIProgressBar>().value = Num(text);
		else g.GetComponent<UILabel>().text = text;
	}

	static void Show(GameObject g)
	{
		Console.WriteLine(g.name + (g.activeInHierarchy ? "" : " (inactive)") + " at " + g.transform.position + " local " + g.transform.localPosition + " facing " + g.transform.forward);
		foreach (Component c in g.GetComponents<Component>())
		{
			string extra = c is UILabel ? " \"" + ((UILabel)c).text + "\"" : c is UISprite ? " " + ((UISprite)c).spriteName + " fill " + ((UISprite)c).fillAmount + " color " + ((UISprite)c).color
				: c is AudioSource && ((AudioSource)c).isPlaying ? " playing" : c is UIRoot ? " manualHeight " + ((UIRoot)c).manualHeight : "";
			Console.WriteLine("  " + c.GetType().Name + extra + (c is Behaviour && !((Behaviour)c).enabled ? " (off)" : ""));
		}
		foreach (Transform t in g.transform) Console.WriteLine("  child " + t.name + (t.gameObject.activeSelf ? "" : " (off)"));
	}
}
