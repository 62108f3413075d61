// Scene stand-in for "GameRoom", the items' part, written for this project: a pickup prefab
// for each item key of ChangeProp (P1GetProp) in PropR's drop pools, the chest room (BoxProp) and the
// materials room (LowPropRoom), the hand-held detector and bomb under "PropPrefab" (LoadProp,
// ShabbySeekerFunction, BombFunction), the bag's previews and empty equipment slots, and what the
// rooms need for the items unless the rooms' own part gave it already (entry trigger, blast charge
// on each door, the static drop slot). Art is a blank placeholder.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static readonly string[] itemSpare = { "Wire", "Metal", "Rare metal", "Wheel", "Cloth", "Rare wheel", "Screw", "Chip", "Salve", "Agentia", "Tablet", "Needle", "Rope", "Powder" };
	static readonly string[] itemFunction = { "Player", "Incrustation", "Second hand", "Minute hand", "Hour hand", "Damaged lshoes", "Shabby seeker", "Disturb machine", "Bomb", "Truesure seeker", "Machine clay", "Fix", "Space control", "Face", "Time control", "Survey lies", "Intercom", "Induction" };
	static readonly string[] itemEquip = { "Lshoes", "Machine package" };
	static readonly string[] itemCare = { "Hemostasis", "Antalgesic", "Powerful pill", "Powerful agentia", "Medical package", "Heart pacemaker", "Analeptic", "Antibody", "Dizzy pill", "Sober", "Mystical capsule" };
	static GameObject itModel;

	static partial void GameRoomItems()
	{
		// The starter items of the first room lie still on the floor (under the aim line until looked at).
		foreach (GameObject g in grStarterProps) Pickup(g).notMove = true;

		PropR pr = grP1.GetComponent<PropR>();
		pr.spProp = Pickups(itemSpare);
		pr.FunctionProp = Pickups(itemFunction);
		pr.EProp = Pickups(itemEquip);
		pr.CareProp = Pickups(itemCare);
		pr.SeteGL = 10; pr.SetfGL = 30; pr.SetcGL = 50; pr.SetsGL = 40;

		// The static drop: a chest that opens once someone enters its room.
		GameObject box = Obj("PropBox");
		GameObject chest = Obj("Chest", box, new Vector3(5, -4, 6));
		chest.AddComponent<Animation>();
		BoxProp bp = chest.AddComponent<BoxProp>();
		bp.tx = Host.Prefab(Obj("chestTX"));
		bp.mc = Clip("chestOpen"); bp.mc2 = Clip("chestCreak");
		pr.StaticRoom = new[] { Host.Prefab(box) };

		// The materials room, one of the lower organs: three spare parts on the floor.
		GameObject mat = Obj("MaterialsRoom");
		mat.AddComponent<LowPropRoom>().num = 3;
		OrganR or = grOrganR.GetComponent<OrganR>();
		or.LowerRoom = Append(or.LowerRoom, Host.Prefab(mat));

		// In hand: the detector (thrown with the left button, picked up again with F) and the bomb.
		GameObject seeker = Obj("Shabby seeker", grPropPrefab, false);
		ShabbySeekerFunction sf = seeker.AddComponent<ShabbySeekerFunction>();
		GameObject thrown = Obj("ShabbySeeker2");
		thrown.tag = "Player";
		Box(thrown, Vector3.one * 0.5f);
		thrown.AddComponent<Rigidbody>();
		thrown.AddComponent<getFH>();
		sf.rx = Host.Prefab(thrown);
		sf.mc = Clip("throw"); sf.mc1 = Clip("whoosh");
		GameObject bomb = Obj("Bomb", grPropPrefab, false);
		bomb.AddComponent<BombFunction>().isHand = true;
		LoadProp lp = grPropPrefab.AddComponent<LoadProp>();
		lp.GunPrefab = grGunPrefab; lp.bkz = grBag; lp.mg = grMG;
		lp.allCanTakePropWT = new[] { seeker, bomb };

		// The bag: a preview for each item, the hand for "get", and empty equipment slots.
		GameObject xs = grBagUI.transform.FindChild("Bag/BagLeft/Prop3DXS").gameObject;
		List<GameObject> previews = new List<GameObject>();
		foreach (string[] keys in new[] { itemSpare, itemFunction, itemEquip, itemCare })
			foreach (string k in keys) previews.Add(Obj(k, xs, false));
		grBagUI.Prop3DWT = previews.ToArray();
		grBagUI.loadPropwt = grPropPrefab;
		grPlayerUI.EquipmentIcon[1].spriteName = grPlayerUI.EquipmentIcon[2].spriteName = "null";

		Host.Prefab(grRoomPrefab);
	}

	static P1GetProp Pickup(GameObject g)
	{
		P1GetProp gp = g.AddComponent<P1GetProp>();
		gp.tx = itModel ? itModel : itModel = Host.Prefab(Obj("propModel"));
		gp.PropMC = Clip("getProp");
		return gp;
	}

	static GameObject[] Pickups(string[] keys)
	{
		GameObject[] a = new GameObject[keys.Length];
		for (int i = 0; i < keys.Length; i++) Pickup(a[i] = Obj(keys[i]));
		foreach (GameObject g in a) Host.Prefab(g);
		return a;
	}
}
