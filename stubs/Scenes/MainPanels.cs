// Scene stand-in, written for this project: the main menu's panels (new game, load, records,
// settings) with the objects, children and fields their scripts look up.
using UnityEngine;

public static partial class Scenes
{
	static partial void BuildMainPanels(MainUI m)
	{
		GameObject root = m.leftui.transform.parent.gameObject;
		BuildMainWork(m, root);
		BuildMainLoad(m);
		BuildMainScore(m);
		BuildMainSet(m);
	}

	static void BuildMainWork(MainUI m, GameObject root)
	{
		// Professions by slot, as the WorkJS counters are kept (3 items, 4 crafts, 5 shots, 6 trap
		// rooms, 7 robot hits, 8 jumps, 9 lie rooms), and the count that unlocks each.
		string[] works = { "警察", "学生", "医生", "算命先生", "校长", "恐怖分子", "越狱专家", "和尚", "运动员", "心理学家" };
		WorkUI w = m.WorkUI.AddComponent<WorkUI>();
		w.leftui = m.leftui;
		w.workUI = m.WorkUI;
		w.zdjsNum = new int[] { 0, 0, 0, 25, 2, 1500, 5, 50, 300, 2 };
		w.isJS = new bool[10];
		w.OPView = Obj("OPView", m.WorkUI);
		w.jsView = Obj("jsView", m.WorkUI, false);
		w.ButtonWork = new GameObject[10];
		w.TextureUI = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			w.ButtonWork[i] = Button("" + i, w.OPView);
			Label("Label", w.ButtonWork[i], works[i]);
			w.TextureUI[i] = Obj("tex" + i, w.jsView, false);
			Label("Name", w.TextureUI[i], works[i]);
		}
		w.outb = Button("OUT", w.OPView);
		Sprite("Background", w.outb);
		w.JSname = Label("JSname", w.jsView);
		w.JStext = Label("JStext", w.jsView);
		w.txt = Label("txt", w.jsView);
		w.okb = Button("OK", w.jsView);
		Sprite("Background", w.okb);
		w.okl = Label("Label", w.okb);
		w.jsout = Button("jsout", w.jsView);
		w.NameSetWin = Obj("NameSetWin", root, false);
		w.nameinput = Obj("nameinput", w.NameSetWin);
		w.nameinput.AddComponent<UIInput>();
		w.okname = Button("OKNAME", w.NameSetWin);
		w.lastOUT = Button("lastOUT", w.NameSetWin);
		w.notname = Host.Prefab(Obj("notname"));
		w.SimpleTips = Obj("SimpleTips");
		Sprite("log", w.SimpleTips);
		Label("text", w.SimpleTips);
		Host.Prefab(w.SimpleTips);
		w.mainC = Obj("Main Camera");
		w.mainC.AddComponent<Animator>().enabled = false;
		w.DoorWT = Obj("Door");
		Slide(w.DoorWT, Vector3.zero, new Vector3(0, 5, 0), 1);
		w.black = Obj("black", root, false);
		w.mc = new AudioClip[7];
		for (int i = 0; i < 7; i++) w.mc[i] = Clip("work" + i);
	}

	// A list panel's row prefab: a clickable row with the labels the panel fills.
	static GameObject MenuRow(string name, params string[] labels)
	{
		GameObject row = Button(name, null);
		foreach (string l in labels) Label(l, row);
		return row;
	}

	static void BuildMainLoad(MainUI m)
	{
		MainLoadUI l = m.LoadUI.AddComponent<MainLoadUI>();
		l.leftui = m.leftui;
		l.workUI = m.LoadUI;
		l.LoadCubeIn = Host.Prefab(MenuRow("LoadCubeIn", "Name", "Sname", "num"));
		l.Gr = Obj("Grid", m.LoadUI);
		l.Gr.AddComponent<UIGrid>();
		l.load = Button("OK", m.LoadUI);
		l.delete = Button("OUT", m.LoadUI);
		l.close = Button("jsout", m.LoadUI);
		l.nowSelectName = Label("nowSelectName", m.LoadUI);
		l.xyz = Label("xyz", m.LoadUI);
		l.black = Obj("black", m.LoadUI, false);
		l.dq = Obj("dq", m.LoadUI, false);
	}

	static void BuildMainScore(MainUI m)
	{
		ScoreUI s = m.ScoreUI.AddComponent<ScoreUI>();
		s.leftui = m.leftui;
		s.workUI = m.ScoreUI;
		s.ScoreIN = MenuRow("ScoreIN", "name", "text");
		Button("Del", s.ScoreIN);
		Host.Prefab(s.ScoreIN);
		s.Gr = Obj("Grid", m.ScoreUI);
		s.Gr.AddComponent<UIGrid>();
		s.outto = Button("outto", m.ScoreUI);
	}

	static void BuildMainSet(MainUI m)
	{
		MainSetUI s = m.SetUI.AddComponent<MainSetUI>();
		s.leftui = m.leftui;
		s.workUI = m.SetUI;
		s.OK = Button("OK", m.SetUI);
		s.OUT = Button("OUT", m.SetUI);
		s.opMC = Obj("opMC", m.SetUI).AddComponent<UIToggle>();
		s.opMC.value = true;
		s.FullS = Obj("FullS", m.SetUI).AddComponent<UIToggle>();
		s.MCV = Obj("MCV", m.SetUI).AddComponent<UISlider>();
		s.MouseSpeed = Obj("MouseSpeed", m.SetUI).AddComponent<UISlider>();
		s.MouseSpeed.value = 0.25f;
		s.ViewQ = Label("ViewQ", m.SetUI, "好");
		s.ViewW = Label("ViewW", m.SetUI, "1366*768");
	}
}
