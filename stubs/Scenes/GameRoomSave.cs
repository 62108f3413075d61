// Scene stand-in for "GameRoom", written for this project: saving, the Esc menu, the crafting bench
// and the developer panel. The rest point (SaveTigger) is "SaveWT" in the first room, shown
// when a save is loaded, and it stands in the rest room, the intermediate tier's last organ that
// OrganR rolls every eighth room, beside the crafting bench (HCroom). The menu (MenuTX, LoadUI,
// PalayerUI, SetUI) is in the core. The crafting screen (FirstTX) gets the parts its Update and
// clicks reach; the developer panel (TestGame) sits under "UI Root".
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// Where the rest point and the bench stand in their room.
	static readonly Vector3 grRestAt = new Vector3(6, -3.5f, 6), grBenchAt = new Vector3(-6, -3.5f, 6);
	// The crafting lists' recipes: the function items, then the care items (BagCubeSX.setDemandProp).
	static readonly string[] grFunction = { "Player", "Shabby seeker", "Disturb machine", "Bomb", "Truesure seeker", "Machine clay", "Fix", "Face", "Time control", "Survey lies", "Lshoes" };
	static readonly string[] grCare = { "Hemostasis", "Antalgesic", "Powerful pill", "Powerful agentia", "Medical package", "Heart pacemaker", "Analeptic", "Antibody", "Dizzy pill", "Sober", "Mystical capsule" };

	static partial void GameRoomSave()
	{
		grSaveWT.transform.localPosition = grRestAt;
		RestPoint(grSaveWT);
		GameObject restRoom = Obj("RestRoom");
		RestPoint(Obj("SaveWT", restRoom, grRestAt));
		GameObject bench = Obj("HC", restRoom, grBenchAt);
		Box(bench, new Vector3(2, 2, 2));
		bench.AddComponent<HCroom>();
		OrganR or = grOrganR.GetComponent<OrganR>();
		or.IntermediateRoom = Append(or.IntermediateRoom, Host.Prefab(restRoom));

		CraftingParts();

		// The developer panel: its FPS readout and the room window.
		GameObject dev = Obj("TestGame", grUIRoot);
		Obj("FPS", dev, false);
		GameObject win = Obj("BagSetDeleteNumWindow", Obj("test", dev, false), false);
		Button("ok", win);
		Button("not", win);
		Obj("Input1", win).AddComponent<UIInput>();
		Obj("Input2", win).AddComponent<UIInput>();
		TestGame tg = dev.AddComponent<TestGame>();
		tg.BagScript = grBagUI;
		tg.orScript = or;
		tg.p1Scipt = grP1s;
		tg.gunScript = grGun;
	}

	static void RestPoint(GameObject g)
	{
		Box(g, new Vector3(3, 4, 3), true);
		g.AddComponent<SaveTigger>().p1mc = Clip("rest");
	}

	// The crafting screen: the recipe cells of the three lists, the need panel, the bench with its
	// four fires and the light, the moving icons, the break result and the crafted item's model.
	static void CraftingParts()
	{
		FirstTX f = grFirstTX;
		GameObject sy = grSynthesizerUI;
		List<string> all = new List<string>(grFunction);
		all.AddRange(grCare);
		string[][] logs = { all.ToArray(), grCare, grFunction };
		GameObject[] lists = { f.All, f.Care, f.Function };
		for (int k = 0; k < 3; k++)
			for (int i = 0; i < logs[k].Length; i++)
			{
				GameObject cell = lists[k].transform.FindChild("" + i).gameObject;
				BagCubeSX sx = cell.AddComponent<BagCubeSX>();
				sx.isDemand = true;
				sx.log = logs[k][i];
				Label("Name", cell);
				Obj("isHC", cell, false);
				Obj("isHave", cell, false);
			}

		f.AllProp = Obj("AllProp", sy, false);
		f.CloseUI = grMenuTX.CloseUI;
		f.JT = Obj("JT", f.DemandUI, false);
		f.Demand3DPropLog = Sprite("PropLog", f.DemandUI).gameObject;
		f.DemandText = Obj("DemandText", f.DemandUI);
		Label("Label", f.DemandText);
		f.Demand3Log = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			f.Demand3Log[i] = Sprite("Demand" + i, f.DemandUI).gameObject;
			foreach (string n in new[] { "Name", "NowNum", "andNum" }) Label(n, f.Demand3Log[i]);
		}
		f.isHC = Sprite("isHC", sy).gameObject;
		f.isHC.SetActive(false);
		foreach (GameObject g in new[] { f.isHC, f.isHave }) Label("Label", g);

		// The bench's rise is armed: it plays when the screen opens, and the light and the panels
		// wait for its end (FirstTX.Update).
		f.light = Obj("light", f.Synthesizer, false);
		f.FireLight = Obj("FireLight", f.Synthesizer).AddComponent<Light>();
		f.Synthesizer.GetComponent<TweenPosition>().enabled = true;
		f.FirstTXSynthesizer = Host.Prefab(Obj("FirstTXSynthesizer"));
		f.HCTX3 = Host.Prefab(Obj("HCTX3"));
		f.HCTXend = Host.Prefab(Obj("HCTXend"));
		f.FourFireProp = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			f.FourFireProp[i] = Obj("Fire" + i, f.Synthesizer);
			Tween<TweenPosition>(f.FourFireProp[i]);
			Obj("b", f.FourFireProp[i]).AddComponent<ParticleSystem>();
		}
		f.thisCamera = Obj("Camera", sy);
		f.Icon3 = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			f.Icon3[i] = Sprite("Icon" + i, sy).gameObject;
			Tween<TweenPosition>(f.Icon3[i]);
		}
		f.NowFJPropIcon = Sprite("FJIcon", sy).gameObject;
		Tween<TweenPosition>(f.NowFJPropIcon);
		f.IconFJ3 = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			f.IconFJ3[i] = Sprite("" + i, f.nowFJ3IconP).gameObject;
			Label("Num", f.IconFJ3[i]);
			Label("Label", f.IconFJ3[i]);
		}
		f.SufName = Obj("SufName", sy, false);
		Tween<TweenScale>(f.SufName);
		Label("Label", f.SufName);
		foreach (string log in all) Obj(log, f.Prop3DWT, false);
		// The full-bag prompt closes on a button named "not" (tsWindow).
		f.TSBagNullout.name = "not";
	}
}
