// Scene stand-in for "GameRoom", written for this project: the core that every part of the game room
// builds on. BuildGameRoom makes the player "p1" (with its camera "GunCamera"), the HUD
// "MainGameTime" under "UI Root" (bag, menu, crafting scripts), "NewGame", "FirsfStory", "OrganR",
// "GunPrefab", "PropPrefab", "PropCSFunction" and the first room, then calls the hooks below, which
// the other parts implement in their own files (partial class Scenes). Each hook finds the objects it
// needs in the gr* fields. Art is a blank placeholder; numbers an inspector would hold are plain.
using UnityEngine;

public static partial class Scenes
{
	// Key objects of the GameRoom, set while it builds, for the hooks.
	static GameObject grP1, grCamera, grUIRoot, grMainGameTime, grMenu, grFirstRoom, grRoomPrefab, grNewGame, grSaveWT;
	static GameObject grGunPrefab, grPropPrefab, grPropCSFunction, grSynthesizerUI, grFirsfStory, grOrganR;
	static GameObject[] grStarterProps;
	static p1 grP1s;
	static MainGameTime grMG;
	static BagCubeKZ grBag;
	static BagUIKZ grBagUI;
	static MenuTX grMenuTX;
	static FirstTX grFirstTX;
	static GunLoadToP1 grGun;
	static LoadUI grLoadUI;
	static SetUI grSetUI;
	static PalayerUI grPlayerUI;

	static void RegisterGameRoom() { Host.Register("GameRoom", BuildGameRoom); }

	// The other parts of the scene, called at the end of the build (before Awake).
	static partial void GameRoomItems();
	static partial void GameRoomGuns();
	static partial void GameRoomDoors();
	static partial void GameRoomSave();
	static partial void GameRoomTraps();
	static partial void GameRoomTrials();
	static partial void GameRoomRobots();
	static partial void GameRoomRest();
	// Called for every room built here (the first room and the room prefab), before the room's
	// parts above run.
	static partial void GameRoomRoom(GameObject room, NewRoom nr);

	static AudioClip[] Clips(string name, int n)
	{
		AudioClip[] a = new AudioClip[n];
		for (int i = 0; i < n; i++) a[i] = Clip(name + i);
		return a;
	}

	static T Tween<T>(GameObject g, float duration = 0.3f) where T : UITweener
	{
		T t = g.AddComponent<T>();
		t.duration = duration;
		t.enabled = false;
		return t;
	}

	static BoxCollider Box(GameObject g, Vector3 size, bool trigger = false)
	{
		BoxCollider b = g.AddComponent<BoxCollider>();
		b.size = size;
		b.isTrigger = trigger;
		return b;
	}

	static void BuildGameRoom()
	{
		// Started without the main menu (the host's "load GameRoom"): a new game under a default
		// name, with the exit rolled and the profession counters made as WorkUI does.
		if (string.IsNullOrEmpty(p1.p1Name) && !SaveAndLoad.isLoadto)
		{
			p1.p1Name = "玩家";
			OrganR.cx = Random.Range(20, 30);
			OrganR.cy = Random.Range(10, 15);
			OrganR.cz = Random.Range(20, 30);
		}
		if (WorkUI.jsNum == null) WorkUI.jsNum = new int[10];

		// Awake order: OrganR resets its statics before any room reads them.
		grNewGame = Obj("NewGame");
		NewGame ng = grNewGame.AddComponent<NewGame>();
		grOrganR = Obj("OrganR");
		OrganR or = grOrganR.AddComponent<OrganR>();

		// The player: body turns with Mouse X, the camera tilts with Mouse Y.
		grP1 = Obj("p1", null, new Vector3(0, -3.5f, -4));
		grP1.tag = "Player";
		grP1.layer = 2;	// off the aim ray, which a shaken camera casts from above the player's box
		CharacterController cc = grP1.AddComponent<CharacterController>();
		cc.radius = 0.5f; cc.height = 2;
		grP1s = grP1.AddComponent<p1>();
		DProp dp = grP1.AddComponent<DProp>();
		PropR pr = grP1.AddComponent<PropR>();
		SaveAndLoad sl = grP1.AddComponent<SaveAndLoad>();
		MouseLook mx = grP1.AddComponent<MouseLook>();
		mx.axes = MouseLook.RotationAxes.MouseX;
		zjr z = grP1.AddComponent<zjr>();
		z.outMC = Clip("outMC");
		p1TalentFunction tf = grP1.AddComponent<p1TalentFunction>();
		Obj("fw", grP1).AddComponent<AudioSource>();

		grCamera = Obj("GunCamera", grP1, new Vector3(0, 0.8f, 0));
		grCamera.AddComponent<Camera>();
		grCamera.AddComponent<AudioSource>();
		MouseLook my = grCamera.AddComponent<MouseLook>();
		my.axes = MouseLook.RotationAxes.MouseY;
		ShakeAnimation shake = Tween<ShakeAnimation>(grCamera, 1);
		shake.v3PosOld = grCamera.transform.localPosition;
		grCamera.AddComponent<Animator>();
		Blur blur = grCamera.AddComponent<Blur>();
		blur.blurSize = 1;
		Bloom bloom = grCamera.AddComponent<Bloom>();
		bloom.enabled = false;
		grCamera.AddComponent<MotionBlur>().enabled = false;
		GameObject viewLong = Obj("viewLong");

		grGunPrefab = Obj("GunPrefab", grCamera);
		grGunPrefab.AddComponent<Animator>();
		grGun = grGunPrefab.AddComponent<GunLoadToP1>();
		grPropPrefab = Obj("PropPrefab", grCamera);
		grPropPrefab.AddComponent<Animator>();
		grPropCSFunction = Obj("PropCSFunction");
		grPropCSFunction.AddComponent<AudioSource>();
		PlayerFunction pf = grPropCSFunction.AddComponent<PlayerFunction>();

		BuildGameRoomUI();
		MainGameTime mg = grMG;

		// The first room; its neighbours are copies of the room prefab.
		grRoomPrefab = Host.Prefab(BuildRoom("room"));
		grFirstRoom = BuildRoom("" + Vector3.zero);
		grRoomPrefab.GetComponent<NewRoom>().room = grRoomPrefab;
		grFirstRoom.GetComponent<NewRoom>().room = grRoomPrefab;
		GameObject fly = grFirstRoom.transform.FindChild("TheOrgan/PropFly").gameObject;
		grStarterProps = new GameObject[] {
			Obj("Medical package", fly, new Vector3(-3, -3.44f, 4)), Obj("Induction", fly, new Vector3(0, -3.44f, 4)), Obj("Shabby seeker", fly, new Vector3(3, -3.44f, 4)) };
		grSaveWT = Obj("SaveWT", grFirstRoom, false);

		// Opening story and tutorial.
		grFirsfStory = Obj("FirsfStory");
		FirsfStory fs = grFirsfStory.AddComponent<FirsfStory>();
		fs.isF = true;
		fs.blur = blur;
		fs.mgwt = new GameObject[] { mg.HealtP.transform.parent.gameObject, mg.Aim.gameObject, mg.CompassIcon };
		fs.mc = Clips("story", 4);
		fs.smc = Clips("storyVoice", 1);
		fs.bbProp = grStarterProps;
		fs.tsul = Label("Tutorial", grMainGameTime);
		fs.mtx = grMenuTX;
		grMenuTX.fst = fs;
		fs.exitTS = mg.exitts.gameObject;

		// The player's references.
		p1 p = grP1s;
		p.camaer = grCamera;
		p.viewLong = viewLong;
		p.mg = mg;
		p.blur = blur;
		p.bloom = bloom;
		p.ExitBox = Mat("ExitBox");
		p.RoomMoveTXMC = Clips("roomMove", 5);
		p.NewGamewt = grNewGame;
		p.tfjb = tf;
		p.isfjb = fs;
		p.bkz = grBag;
		p.mt = grMenuTX;
		p.head = Sprite("head", grMainGameTime);
		p.headc = Tween<TweenColor>(p.head.gameObject, 0.5f);
		p.headc.style = UITweener.Style.PingPong;
		p.P1MOVEMC = Clips("step", 2);
		p.MoveSpeedMC = 0.5f;
		p.JumptoPanelMC = Clips("land", 1);
		p.JumptoPanelMCU = Clips("jump", 1);
		p.BeHitMC = Clips("hit", 1);
		p.EMC = Clip("lowEnergy"); p.XYMC = Clip("dizzy");
		p.DieMC = Clip("die"); p.DieMC2 = Clip("die2");
		p.NotDieMC = Clip("revive"); p.NotDieMC2 = Clip("revive2");

		dp.mg = mg; dp.bkz = grBag; dp.cp = mg.cp; dp.p1jb = p; dp.bloom = bloom; dp.UsePropMC = Clip("useProp");
		sl.gp1 = grGun; sl.bkz = grBag; sl.cp = mg.cp; sl.p1t = tf; sl.PlayerUIwt = grPlayerUI.gameObject; sl.loadjb = grLoadUI; sl.p1wt = grP1;
		tf.bkz = grBag; tf.gjb = grGun; tf.mg = mg; tf.or = or; tf.dp = dp; tf.p1jb = p;
		pf.mg = mg;
		pf.MCtoPlayer = Clips("music", 2);
		pf.StopMC = Clips("broken", 1);

		// Five guns: magazines and reserves (the guns themselves come with the guns' part).
		GunLoadToP1 g = grGun;
		g.MainGametimeUI = grMainGameTime;
		g.maincamera = grCamera;
		g.GunIcon = mg.GunIcon;
		g.PlayerUIwt = grPlayerUI;
		g.nowAllBullet = new int[5];
		g.BulletNum = new int[] { 3, 3, 3, 3, 3 };
		g.BulletHitNum = new int[5];
		g.BulletMax = new int[] { 30, 12, 25, 6, 8 };
		g.GunTimeMax = new float[] { 0.1f, 0.3f, 0.12f, 0.8f, 0.9f };
		GameObject gunUI = g.GunIcon.gameObject;
		g.bulletUI = Tween<TweenRotation>(Obj("Bullets", gunUI));
		g.buttleIcon = Obj("Icons", gunUI);
		for (int i = 1; i <= 12; i++) Sprite("" + i, g.buttleIcon, "bullet");
		g.nowB = Label("now", gunUI);
		g.AllB = Label("all", gunUI);
		g.GunHitMC = Clips("shot", 5);
		g.GunReloadMC = Clips("reload", 5);

		// Game start: fade in, or the loading bar of a stored save.
		ng.SetFalesWT = grStarterProps;
		ng.roomwt = grFirstRoom;
		ng.SaveWT = grSaveWT;
		GameObject loading = Obj("Loading", grUIRoot);
		UISprite black = Sprite("BeginBlack", loading, "black");
		black.color = Color.black;
		TweenAlpha fade = Tween<TweenAlpha>(black.gameObject, 2);
		fade.from = 1; fade.to = 0;
		ng.BeginBlack = black.gameObject;
		ng.Logo = Obj("Logo", loading, false);
		ng.Bar = Sprite("Bar", ng.Logo, "bar").gameObject;
		ng.Bar.GetComponent<UISprite>().fillAmount = 0;
		ng.Text = Label("Text", ng.Logo).gameObject;
		Tween<TweenAlpha>(ng.Text, 1).style = UITweener.Style.PingPong;
		ng.lui = grLoadUI;
		ng.p1wt = grP1;
		ng.mg = mg;
		ng.isfjb = fs;
		ng.mx = mx;
		ng.my = my;
		ng.sui = grSetUI;
		grSetUI.xm = mx;
		grSetUI.ym = my;

		GameRoomItems();
		GameRoomGuns();
		GameRoomDoors();
		GameRoomSave();
		GameRoomTraps();
		GameRoomTrials();
		GameRoomRobots();
		GameRoomRest();

		// A prefab naming itself would hand each copy the copy (Instantiate remaps references inside
		// the copied hierarchy, its root too), so the room prefab and a twin of it name each other.
		GameObject twin = Host.Prefab((GameObject)Object.Instantiate(grRoomPrefab));
		twin.name = grRoomPrefab.name;
		twin.GetComponent<NewRoom>().room = grRoomPrefab;
		grRoomPrefab.GetComponent<NewRoom>().room = twin;
	}

	// "UI Root": the HUD (MainGameTime), the bag (BagCubeKZ, BagUIKZ), the Esc menu (MenuTX) with
	// its panels, and the crafting screen (FirstTX), each with the children their Awake/Start find.
	static void BuildGameRoomUI()
	{
		grUIRoot = Obj("UI Root");
		grBag = grUIRoot.AddComponent<BagCubeKZ>();
		grMenuTX = grUIRoot.AddComponent<MenuTX>();
		grFirstTX = grUIRoot.AddComponent<FirstTX>();

		grMainGameTime = Obj("MainGameTime", grUIRoot);
		GameObject h = grMainGameTime;
		MainGameTime mg = grMG = h.AddComponent<MainGameTime>();
		mg.cp = h.AddComponent<ChangeProp>();
		h.AddComponent<AudioSource>();
		TweenAlpha hudFade = Tween<TweenAlpha>(h, 1);
		hudFade.from = 0; hudFade.to = 1;
		mg.p1wt = grP1;
		mg.MC = Clips("hud", 4);
		Label("Story", h).gameObject.AddComponent<StoryLabel>();
		Obj("MoveRoomTS", h, false);
		Obj("Die", h, false);
		GameObject exit = Obj("exit", h, false);
		mg.exitNum = Label("num", exit);
		mg.exitts = Label("exitts", h);
		Tween<TweenColor>(mg.exitts.gameObject, 0.5f);
		mg.Day = Label("Day", h);
		mg.PTime = Label("PTime", h);
		mg.VecXYZ = Label("VecXYZ", h);
		mg.PropUseNum = Label("PropUseNum", h);
		GameObject bars = Obj("Bars", h);
		mg.HealtP = Sprite("Health", bars, "health");
		mg.EnergyP = Sprite("Energy", bars, "energy");
		mg.lightL = Host.Prefab(Sprite("lightL", null, "light").gameObject);
		mg.lightR = Host.Prefab(Sprite("lightR", null, "light").gameObject);
		mg.WorkIcon = Sprite("WorkIcon", h);
		mg.PropIcon = Sprite("PropIcon", h, "1");
		mg.GunIcon = Sprite("GunIcon", h);
		mg.CompassIcon = Sprite("Compass", h, "compass").gameObject;
		mg.Aim = Sprite("Aim", h, "aim");
		Label("ts", mg.Aim.gameObject);

		// A simple tip: scales in, shows its text and icon, fades and removes itself.
		GameObject tip = Obj("SimpleTips", null, new Vector3(0, 200, 0));
		SimpleTip st = tip.AddComponent<SimpleTip>();
		st.thisTws = tip.AddComponent<TweenScale>();
		st.thisTws.from = Vector3.zero; st.thisTws.duration = 0.3f;
		st.thisALP = tip.AddComponent<TweenAlpha>();
		st.thisALP.from = 1; st.thisALP.to = 0; st.thisALP.delay = 2; st.thisALP.duration = 1;
		st.thisIog = Sprite("log", tip).gameObject;
		st.thisIog.SetActive(false);
		st.thisText = Label("text", tip).gameObject;
		st.thisText.SetActive(false);
		mg.SimpleTips = Host.Prefab(tip);

		GameObject sp = mg.SpecificTips = Obj("SpecificTips", h);
		Tween<TweenScale>(sp).from = Vector3.zero;
		TweenAlpha spa = Tween<TweenAlpha>(sp, 0.5f);
		spa.from = 1; spa.to = 0;
		mg.SpecificTipstext = Label("text", sp).gameObject;
		mg.SpecificTipstext.SetActive(false);
		mg.SpecificTipsname = Label("name", sp).gameObject;
		mg.SpecificTipsname.SetActive(false);
		mg.SpecificTipsEJX = Obj("EJX", sp);
		Tween<TweenScale>(mg.SpecificTipsEJX).from = Vector3.zero;
		mg.SpecificTipsEJXtext = Label("text", mg.SpecificTipsEJX).gameObject;
		mg.SpecificTipsEJXtext.SetActive(false);

		// The repair and machine-clay windows: a grid of item buttons, ok and out.
		mg.FixUI = Obj("FixUI", h, false);
		Tween<TweenRotation>(mg.FixUI);
		mg.FixPanel = Obj("Panel", mg.FixUI);
		Obj("U", mg.FixPanel).AddComponent<UIGrid>();
		mg.FixUIok = Button("ok", mg.FixUI);
		mg.FixUIout = Button("out", mg.FixUI);
		mg.FixnowSelectName = Label("name", mg.FixUI).gameObject;
		mg.FixProp = Host.Prefab(Button("FixProp", null));
		Label("Name", mg.FixProp);
		mg.clayUI = Obj("clayUI", h, false);
		Tween<TweenRotation>(mg.clayUI);
		mg.clayPanel = Obj("Panel", mg.clayUI);
		Obj("U", mg.clayPanel).AddComponent<UIGrid>();
		mg.clayUIok = Button("ok", mg.clayUI);
		mg.clayUIout = Button("out", mg.clayUI);
		mg.claynowSelectName = Label("name", mg.clayUI).gameObject;
		mg.clayProp = Host.Prefab(Button("clayProp", null));
		Label("Name", mg.clayProp);
		mg.proptxwt = Host.Prefab(Sprite("propTX", null).gameObject);
		mg.QBlackWt = Host.Prefab(Sprite("QBlack", null, "black").gameObject);
		Tween<TweenAlpha>(mg.QBlackWt, 2).to = 0;
		Label("text", mg.QBlackWt);
		mg.HCWindow = Obj("HCWindow", h, false);
		mg.HCok = Button("ok", mg.HCWindow);
		mg.HCnot = Button("not", mg.HCWindow);
		// The question window's texts (SaveTigger, HCroom, the ending's questions).
		Obj("title", mg.HCWindow);
		foreach (Transform t in mg.HCWindow.transform) Label("Label", t.gameObject);
		mg.bagkz = grBag;

		// The Esc menu: its tab buttons and panels (the bag, the player, saves, settings).
		grMenu = Obj("Menu", grUIRoot);
		grMenu.transform.localEulerAngles = new Vector3(0, 90, 0);
		TweenRotation mr = Tween<TweenRotation>(grMenu, 0.4f);
		mr.from = new Vector3(0, 90, 0);
		MenuTX mt = grMenuTX;
		mt.Menu = grMenu;
		mt.MC = Clips("menu", 2);
		mt.p1wt = grP1;
		mt.exitUI = exit;
		mt.CloseUI = new GameObject[] { bars, mg.Aim.gameObject };
		mt.MenuCloseButton = Button("Close", grMenu);
		string[] tabs = { "BagButton", "Player", "Load", "Set", "SystemButton" };
		mt.MenuButton = new GameObject[tabs.Length];
		for (int i = 0; i < tabs.Length; i++)
		{
			mt.MenuButton[i] = Button(tabs[i], grMenu);
			mt.MenuButton[i].AddComponent<UIButton>();
			Sprite("Background", mt.MenuButton[i], "tab");
		}

		GameObject bagUI = mt.BagUI = Obj("BagUI", grMenu);
		BagUIKZ bu = grBagUI = mg.bu = bagUI.AddComponent<BagUIKZ>();
		GameObject bag = Obj("Bag", bagUI);
		Tween<TweenScale>(Obj("Prop3DXS", Obj("BagLeft", bag)));
		string[] classes = { "All", "Care", "Function", "Spare parts", "Trash" };
		bu.AllClassButtom = new GameObject[classes.Length];
		for (int i = 0; i < classes.Length; i++)
		{
			bu.AllClassButtom[i] = Button(classes[i], bag);
			bu.AllClassButtom[i].AddComponent<UIButton>();
		}
		bu.BagG = Obj("BagG", bag);
		for (int i = 0; i < 30; i++)
		{
			GameObject cell = Button("" + i, bu.BagG);
			cell.AddComponent<UIButton>();
			cell.transform.localPosition = new Vector3(i % 6 * 60, -(i / 6) * 60, 0);
			foreach (string n in new[] { "Equipment", "get" })
			{
				GameObject b = Button(n, cell, false);
				b.AddComponent<UIButton>();
			}
		}
		bu.BagKJ = grBag.BagKJ = Obj("BagKJ", bag);
		UIGrid kj = bu.BagKJ.AddComponent<UIGrid>();
		kj.cellWidth = 60; kj.cellHeight = 60; kj.maxPerLine = 6;
		bu.UIRoot = grUIRoot;
		bu.setDeleteNumWindow = Obj("setDeleteNum", bag, false);
		Tween<TweenScale>(bu.setDeleteNumWindow);
		Obj("Input", bu.setDeleteNumWindow).AddComponent<UIInput>();
		bu.setDeleteNumWindowOK = Button("ok", bu.setDeleteNumWindow);
		bu.setDeleteNumWindowOUT = Button("not", bu.setDeleteNumWindow);
		bu.mg = mg;
		bu.PropSXText = Obj("PropSX", bag).AddComponent<UITextList>();
		bu.PropSXText.textLabel = bu.PropSXText.gameObject.AddComponent<UILabel>();
		bu.PropPrecious = Label("Precious", bag);
		bu.PropName = Label("PropName", bag);

		// A bag icon: an inactive template, woken once its name and count are set.
		GameObject icon = Obj("PropCubeIcon", null, false);
		icon.AddComponent<BagCubeSX>();
		icon.AddComponent<SpringPosition>();
		Label("num", icon);
		Sprite("Log", icon);
		grBag.PropCubeIcon = Host.Prefab(icon);
		grBag.mg = mg;

		GameObject pu = Obj("PlayerUI", grMenu, false);
		Tween<TweenScale>(Obj("PlayerBack", pu));
		PalayerUI pl = grPlayerUI = pu.AddComponent<PalayerUI>();
		pl.Work = Label("Work", pu); pl.Day = Label("Day", pu); pl.Time = Label("Time", pu);
		pl.TalentText = Label("TalentText", pu); pl.Name = Label("Name", pu); pl.Speed = Label("Speed", pu);
		pl.Hit = Label("Hit", pu); pl.State = Label("State", pu); pl.tname = Label("tname", pu);
		pl.Health = Obj("Health", pu).AddComponent<UIProgressBar>();
		pl.Energy = Obj("Energy", pu).AddComponent<UIProgressBar>();
		pl.EquipmentIcon = new UISprite[] { Sprite("gun", pu), Sprite("body", pu), Sprite("shoes", pu) };
		mt.PlayerUI = pu;
		bu.PlayerUIwt = pu;

		GameObject lu = Obj("LoadUI", grMenu, false);
		LoadUI l = grLoadUI = lu.AddComponent<LoadUI>();
		l.Gr = Obj("Grid", lu);
		l.Gr.AddComponent<UIGrid>();
		l.LoadCubeIn = Host.Prefab(Button("LoadCube", null));
		foreach (string n in new[] { "SaveName", "Sname", "num" }) Label(n, l.LoadCubeIn);
		l.load = Button("Load", lu);
		l.delete = Button("Delete", lu);
		l.nowSelectName = Label("nowSelectName", lu);
		l.xyz = Label("xyz", lu);
		l.NewGamewt = grNewGame;
		l.sl = grP1.GetComponent<SaveAndLoad>();
		mt.LoadUI = lu;

		GameObject su = Obj("SetUI", grMenu, false);
		SetUI s = grSetUI = su.AddComponent<SetUI>();
		s.OK = Button("OK", su);
		s.opMC = Obj("opMC", su).AddComponent<UIToggle>();
		s.opMC.value = true;
		s.FullS = Obj("FullS", su).AddComponent<UIToggle>();
		s.MCV = Obj("MCV", su).AddComponent<UISlider>();
		s.MCV.value = 1;
		s.MouseSpeed = Obj("MouseSpeed", su).AddComponent<UISlider>();
		s.MouseSpeed.value = 0.75f;
		s.ViewQ = Label("ViewQ", su);
		s.ViewW = Label("ViewW", su);
		s.mg = mg;
		mt.SetUI = su;

		// The crafting screen: what FirstTX.Start finds (the rest comes with the crafting part).
		FirstTX f = grFirstTX;
		f.mg = mg;
		f.p1wt = grP1;
		f.exitUI = exit;
		f.MC = Clips("craft", 9);
		GameObject sy = grSynthesizerUI = f.SynthesizerUI = Obj("SynthesizerUI", grUIRoot, false);
		f.BlackUI = Obj("BlackUI", sy, false);
		Tween<TweenPosition>(f.BlackUI).to = new Vector3(-300, 0, 0);
		f.DemandUI = Obj("DemandUI", sy, false);
		Tween<TweenPosition>(f.DemandUI).to = new Vector3(300, 0, 0);
		f.nowFJ3IconP = Obj("FJ3Icon", sy, false);
		Tween<TweenScale>(f.nowFJ3IconP);
		f.TSBagNull = Obj("TSBagNull", sy, false);
		f.TSBagNullok = Button("ok", f.TSBagNull);
		f.TSBagNullout = Button("out", f.TSBagNull);
		f.OutSystemButton = Button("outSystem", sy);
		f.SufButton = Button("Suf", sy, false);
		Tween<TweenPosition>(f.SufButton);
		f.Synthesizer = Obj("Synthesizer", sy);
		Tween<TweenPosition>(f.Synthesizer);
		Tween<TweenRotation>(f.Synthesizer);
		f.Plane = Obj("Plane", sy);
		Tween<TweenPosition>(f.Plane);
		f.isHave = Sprite("isHave", sy).gameObject;
		f.isHave.SetActive(false);
		f.HCButton = Button("HC", f.DemandUI);
		f.FJButton = Button("FJ", f.DemandUI);
		foreach (GameObject b in new[] { f.HCButton, f.FJButton }) { Sprite("Background", b); Label("Label", b); }
		string[] ct = { "All", "Care", "Function" };
		f.ClassButton = new GameObject[ct.Length];
		for (int i = 0; i < ct.Length; i++)
		{
			f.ClassButton[i] = Button(ct[i], f.BlackUI);
			f.ClassButton[i].AddComponent<UIButton>();
		}
		f.All = Obj("AllList", f.BlackUI);
		f.Care = Obj("CareList", f.BlackUI, false);
		f.Function = Obj("FunctionList", f.BlackUI, false);
		int[] counts = { 22, 11, 11 };
		GameObject[] lists = { f.All, f.Care, f.Function };
		for (int k = 0; k < 3; k++)
			for (int i = 0; i < counts[k]; i++) Button("" + i, lists[k]).AddComponent<UIButton>();
		f.Prop3DWT = Obj("Prop3D", sy, false);
		Tween<TweenPosition>(f.Prop3DWT);
		Tween<TweenRotation>(f.Prop3DWT);
	}

	// A room of the maze: the NewRoom trigger box (20 × 10 × 20), six walls with a door each (side
	// doors and the floor door open with opend, the ceiling door with topop), the lamp "light",
	// "cw", the organ slots under "TheOrgan", and between-room volumes (NotinRoomTigger) in front
	// of each door.
	static GameObject BuildRoom(string name)
	{
		GameObject room = Obj(name);
		Box(room, new Vector3(20, 10, 20), true);
		NewRoom nr = room.AddComponent<NewRoom>();
		nr.mc = Clips("exitRoom", 2);
		nr.AIINMC = Clip("robotIn");
		Obj("light", room, new Vector3(0, 4, 0)).AddComponent<Light>();
		Obj("cw", room);
		GameObject organ = Obj("TheOrgan", room);
		foreach (string n in new[] { "PropFly", "SelectRoom", "LowerRoom", "IntermediateRoom", "SeniorRoom", "UltimateRoom" }) Obj(n, organ);

		string[] dirs = { "forward", "out", "left", "right", "top", "down" };
		Vector3[] at = { new Vector3(0, 0, 10), new Vector3(0, 0, -10), new Vector3(-10, 0, 0), new Vector3(10, 0, 0), new Vector3(0, 5, 0), new Vector3(0, -5, 0) };
		nr.walls = new GameObject[6];
		nr.doors = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			bool side = i < 4, alongX = i == 2 || i == 3;
			GameObject wall = nr.walls[i] = Obj("wall-" + dirs[i], room, at[i]);
			wall.tag = "wallpz";
			Box(wall, side ? (alongX ? new Vector3(1, 10, 20) : new Vector3(20, 10, 1)) : new Vector3(20, 1, 20));

			// The door: a trigger box a little thicker than the wall, so the aim ray meets it first.
			Vector3 dp = side ? at[i] + new Vector3(0, -2.5f, 0) : at[i];
			GameObject door = nr.doors[i] = Obj("door-" + dirs[i], room, dp);
			door.tag = "door";
			Box(door, side ? (alongX ? new Vector3(2, 4, 4) : new Vector3(4, 4, 2)) : new Vector3(4, 2, 4), true);
			if (i == 4) door.AddComponent<AudioSource>(); // opend adds its door's own in Start
			RoomAllNot ra = door.AddComponent<RoomAllNot>();
			Obj("NOT", door, false);
			GameObject[] x = new GameObject[9];
			for (int k = 0; k < 9; k++) x[k] = Obj("x" + (k + 1), door, Vector3.zero);
			Box(x[5], Vector3.one * 0.2f);
			Box(x[6], Vector3.one * 0.2f);
			if (i == 4)
			{
				ra.istop = true;
				topop t = door.AddComponent<topop>();
				t.Direction = dirs[i];
				t.x1 = x[0]; t.x2 = x[1]; t.x3 = x[2]; t.x4 = x[3]; t.x5 = x[4]; t.x6 = x[5]; t.x7 = x[6]; t.x8 = x[7]; t.x9 = x[8];
				t.doorMC = Clips("door", 2);
				t.BMC = Clip("blast");
			}
			else
			{
				opend o = door.AddComponent<opend>();
				o.Direction = dirs[i];
				o.x1 = x[0]; o.x2 = x[1]; o.x3 = x[2]; o.x4 = x[3]; o.x5 = x[4]; o.x6 = x[5]; o.x7 = x[6]; o.x8 = x[7]; o.x9 = x[8];
				o.doorMC = Clips("door", 2);
				o.BMC = Clip("blast");
			}

			// The gap to the next room (25 units on): from the wall to the neighbour's wall.
			Vector3 gap = side ? dp + at[i].normalized * 2.5f : at[i] + at[i].normalized * 7.5f;
			GameObject g = Obj("gap-" + dirs[i], room, gap);
			Box(g, side ? (alongX ? new Vector3(5, 4, 4) : new Vector3(4, 4, 5)) : new Vector3(4, 15, 4), true);
			g.AddComponent<NotinRoomTigger>();
		}
		GameRoomRoom(room, nr);
		return room;
	}
}
