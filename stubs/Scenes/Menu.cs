// Scene stand-ins for "start" (version check and splash), "load" (the loading bar) and "main" (the
// main menu), written for this project: the objects their scripts look up, nothing drawn.
using UnityEngine;

public static partial class Scenes
{
	static void BuildStart()
	{
		GameObject root = Obj("UI Root");
		GameObject win = Obj("winNum", root, false);
		F f = Obj("F").AddComponent<F>();
		f.mc = Clip("start");
		f.winNum = win;
		f.ok = Button("ok", win);
		f.outto = Button("out", win);
		f.inp = Obj("Input", win).AddComponent<UIInput>();
		f.now = Label("now", win);
		f.fl = Host.Prefab(Obj("fl"));
	}

	static void BuildLoad()
	{
		GameObject root = Obj("UI Root");
		LoadGameRoom l = Obj("LoadGameRoom", root).AddComponent<LoadGameRoom>();
		l.bar = Sprite("bar", root, "bar");
		l.bar.fillAmount = 0;
	}

	static void BuildMain()
	{
		GameObject root = Obj("UI Root");
		MainUI m = Obj("MainUI", root).AddComponent<MainUI>();
		m.leftui = Obj("left", root);
		Slide(m.leftui, new Vector3(-400, 0, 0), Vector3.zero);
		string[] names = { "NewGame", "LoadGame", "Score", "Set", "ZXK", "Out" };
		m.allButton = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			m.allButton[i] = Button(names[i], m.leftui);
			m.allButton[i].GetComponent<UISprite>().enabled = false;
		}
		m.WorkUI = Panel("WorkUI", root);
		m.LoadUI = Panel("LoadUI", root);
		m.ScoreUI = Panel("ScoreUI", root);
		m.SetUI = Panel("SetUI", root);
		m.WorkerUI = Panel("WorkerUI", root);
		m.wout = Button("wout", m.WorkerUI);
		BuildMainPanels(m);
	}

	// A main-menu panel: off screen to the right, sliding in when its button is pressed.
	static GameObject Panel(string name, GameObject root)
	{
		GameObject p = Obj(name, root, new Vector3(1200, 0, 0));
		Slide(p, Vector3.zero, new Vector3(1200, 0, 0));
		return p;
	}

	// The panels' own scripts and children (WorkUI, MainLoadUI, ScoreUI, MainSetUI).
	static partial void BuildMainPanels(MainUI m);
}
