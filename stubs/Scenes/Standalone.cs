// Scene stand-ins, written for this project, for standalone scripts whose scene the code never
// names: "FB" (the flappy mini-game), "turret" (HitEF, PropHit, AM), "MousePont" (click to place),
// "inventory" (NGUI's inventory example), "decor" (Move, SXMove, NotMC, Delet), "effects" (the
// camera image effects) and "cursor" (MouseNotMoveToWin). Only what the scripts look up.
using UnityEngine;

public static partial class Scenes
{
	static void RegisterStandalone()
	{
		Host.Register("FB", () => Obj("FB").AddComponent<FB>());
		Host.Register("turret", BuildTurret);
		Host.Register("MousePont", BuildMousePont);
		Host.Register("inventory", BuildInventory);
		Host.Register("decor", BuildDecor);
		Host.Register("effects", BuildEffects);
		Host.Register("cursor", () => Obj("MouseNotMoveToWin").AddComponent<MouseNotMoveToWin>());
	}

	// Creatures ("am", spawned by HitEF) walk +z through the turret's zone into the "hitam" zone.
	static void BuildTurret()
	{
		GameObject am = Obj("am");
		am.tag = "amD";
		am.AddComponent<Animation>();
		am.AddComponent<BoxCollider>();
		am.AddComponent<Rigidbody>();
		AM a = am.AddComponent<AM>();
		a.TX = Host.Prefab(Obj("TX"));
		a.mc = new[] { Clip("hit0"), Clip("hit1"), Clip("start") };
		a.mc2 = Clip("call");
		Host.Prefab(am);
		GameObject prop = Obj("Prop", null, new Vector3(8, 0, 10));
		prop.AddComponent<PropHit>().j = Obj("j", prop);
		HitEF h = Zone("HitEF", new Vector3(0, 0, 10), new Vector3(6, 6, 8)).AddComponent<HitEF>();
		h.Prop = new[] { prop };
		h.rb = am;
		Zone("hitam", new Vector3(0, 0, 16), new Vector3(6, 6, 2)).tag = "hitam";
	}

	static GameObject Zone(string name, Vector3 position, Vector3 scale)
	{
		GameObject g = Obj(name, null, position);
		g.transform.localScale = scale;
		g.AddComponent<BoxCollider>().isTrigger = true;
		return g;
	}

	// A camera looking down at a ground box whose top is y = 0.
	static void BuildMousePont()
	{
		GameObject cam = Obj("Camera", null, new Vector3(0, 10, 0));
		cam.transform.rotation = Quaternion.Euler(90, 0, 0);
		MousePont m = Obj("MousePont").AddComponent<MousePont>();
		m.c = cam.AddComponent<Camera>();
		m.wt = Obj("wt");
		GameObject ground = Obj("Ground", null, new Vector3(0, -0.5f, 0));
		ground.transform.localScale = new Vector3(100, 1, 100);
		ground.AddComponent<BoxCollider>();
	}

	static void BuildInventory()
	{
		InvDatabase db = Obj("ItemDatabase").AddComponent<InvDatabase>();
		db.items.Add(new InvBaseItem { id16 = 1, name = "Sword", slot = InvBaseItem.Slot.Weapon, iconName = "sword", attachment = Host.Prefab(Obj("sword")) });
		db.items.Add(new InvBaseItem { id16 = 2, name = "Shield", slot = InvBaseItem.Slot.Shield, iconName = "shield", attachment = Host.Prefab(Obj("shield")) });
		GameObject ch = Obj("Character");
		InvEquipment eq = ch.AddComponent<InvEquipment>();
		ch.AddComponent<EquipItems>().itemIDs = new[] { 1 };
		Obj("hand", ch).AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
		Obj("arm", ch).AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Shield;
		GameObject root = Obj("UI Root");
		foreach (InvBaseItem.Slot s in new[] { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield })
		{
			UIEquipmentSlot es = ItemSlot<UIEquipmentSlot>(s.ToString(), root);
			es.equipment = eq;
			es.slot = s;
		}
		UIItemStorage st = Obj("Storage", root).AddComponent<UIItemStorage>();
		ItemSlot<UIStorageSlot>("Slot0", st.gameObject).storage = st;
		Button("Random", root).AddComponent<EquipRandomItem>().equipment = eq;
	}

	static T ItemSlot<T>(string name, GameObject parent) where T : UIItemSlot
	{
		GameObject g = Button(name, parent);
		T slot = g.AddComponent<T>();
		slot.icon = Sprite("Icon", g);
		slot.label = Label("Label", g);
		return slot;
	}

	// 63 sliding cubes numbered 1 to 63 on a 4x4x4 lattice of 25 units, the cell (0, 50, 25) free.
	static void BuildDecor()
	{
		int n = 0;
		for (int x = 0; x < 4; x++)
			for (int y = 0; y < 4; y++)
				for (int z = 0; z < 4; z++)
					if (x != 0 || y != 2 || z != 1)
						Obj("Cube" + ++n, null, new Vector3(x, y, z) * 25).AddComponent<Move>().thisxu = n;
		Obj("SXMove").AddComponent<SXMove>();
		GameObject ball = Obj("NotMC");
		ball.AddComponent<AudioSource>();
		ball.AddComponent<NotMC>().mc = Clip("impact", 0.5f);
		Obj("wall").tag = "wallpz";
		Delet d = Obj("Delet").AddComponent<Delet>();
		d.canD = true;
		d.time = 5;
	}

	// The four effects on one camera; a second camera's effect has no shader, so it is unsupported.
	static void BuildEffects()
	{
		GameObject cam = Obj("Camera");
		cam.AddComponent<Camera>();
		GrayscaleEffect g = cam.AddComponent<GrayscaleEffect>();
		g.shader = Shader.Find("Grayscale");
		g.textureRamp = Tex("ramp");
		g.rampOffset = 0.1f;
		cam.AddComponent<SepiaToneEffect>().shader = Shader.Find("Sepiatone");
		cam.AddComponent<TwirlEffect>().shader = Shader.Find("Twirl");
		cam.AddComponent<VortexEffect>().shader = Shader.Find("Vortex");
		GameObject off = Obj("Camera2");
		off.AddComponent<Camera>();
		off.AddComponent<SepiaToneEffect>();
	}
}
