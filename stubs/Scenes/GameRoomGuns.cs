// Scene stand-in, the guns' part of "GameRoom": the five gun prefabs of "GunPrefab"
// (GunLoadToP1.GunAll, each with an Animator and its muzzle flash "ef"), the hit effects and sounds,
// the knife (KnifeHit on "GunPrefab", its prefab with the HITWT edge), the gun pickups (P1GetBullet)
// that rooms scatter (NewRoom.bulletGet), and LoadProp, which brings the gun out once owned.
// Also the scene "GunRange": the game room with the guns, a box of rounds and a target laid out
// around the player, for trying the guns from the host.
using UnityEngine;

public static partial class Scenes
{
	static readonly string[] gunNames = { "MachineGun", "Pistol", "Rifle", "Blaster", "Shotgun" };

	static partial void GameRoomGuns()
	{
		GunLoadToP1 g = grGun;
		grGunPrefab.transform.localPosition = Vector3.zero;	// the hands sit at the camera
		grGunPrefab.AddComponent<AudioSource>();
		g.notBulletMC = Clip("noBullet");
		g.HitWallMC = Clip("hitWall");
		g.HitWallMCBig = Clip("hitWallBig");
		g.bulletDownMC = Clip("magazineDrop");
		g.GunAll = new GameObject[gunNames.Length];
		for (int i = 0; i < gunNames.Length; i++)
		{
			GameObject gun = Obj(gunNames[i]);
			gun.AddComponent<Animator>();
			Obj("ef", gun, false);
			g.GunAll[i] = Host.Prefab(gun);
		}
		g.GunHitWallTX = Effects("wallHit");
		g.GunHitNotPontTX = Effects("sparks");

		// The knife: its edge is a trigger (HITWT, two levels under KnifeHit) off the aim ray's layer.
		KnifeHit kh = grGunPrefab.AddComponent<KnifeHit>();
		GameObject knife = Obj("Knife");
		knife.AddComponent<Animator>();
		GameObject edge = Obj("edge", knife, new Vector3(0, 0, 1));
		edge.layer = 2;
		edge.AddComponent<HITWT>();
		Box(edge, new Vector3(0.5f, 0.5f, 1.5f), true);
		kh.knifewt = Host.Prefab(knife);

		// The pickups a select room scatters; [1] is also the trials' reward (a good gun).
		GameObject[] drops = new GameObject[5];
		int[] order = { 1, 3, 0, 2, 4 };
		for (int i = 0; i < 5; i++) drops[i] = Host.Prefab(Pickup(order[i], true, null));
		foreach (GameObject room in new[] { grFirstRoom, grRoomPrefab }) room.GetComponent<NewRoom>().bulletGet = drops;
	}

	static GameObject[] Effects(string name)
	{
		GameObject[] a = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			a[i] = Obj(name + i);
			Delet d = a[i].AddComponent<Delet>();
			d.canD = true;
			d.time = 1;
			Host.Prefab(a[i]);
		}
		return a;
	}

	// A gun (or its rounds) on the floor; its box reaches the aim ray at eye height.
	static GameObject Pickup(int gun, bool isGun, GameObject parent)
	{
		GameObject b = Obj((isGun ? "Get" : "Rounds") + gunNames[gun], parent);
		P1GetBullet p = b.AddComponent<P1GetBullet>();
		p.gunnum = gun;
		p.isGun = isGun;
		p.tx = Host.Prefab(Obj(gunNames[gun] + (isGun ? "Model" : "RoundsModel")));
		p.m1 = Clip("getRounds");
		p.m2 = Clip("getGun");
		Box(b, Vector3.one * 1.6f, true);
		return b;
	}

	static void RegisterGunRange() { Host.Register("GunRange", BuildGunRange); }

	// The game room without the opening story, the hands idle ("null"); the five guns (by number)
	// and the pistol's rounds lie 3 units around the player from 60° left to 90° right, 30° apart
	// (axis Mouse X 2 turns 30°); a robot-like target stands behind the player.
	static void BuildGunRange()
	{
		p1.isf = true;
		BuildGameRoom();
		grGunPrefab.GetComponent<Animator>().Play("null", "");
		grPropPrefab.GetComponent<Animator>().Play("null", "");
		GameObject fly = grFirstRoom.transform.FindChild("TheOrgan/PropFly").gameObject;
		for (int i = 0; i < 6; i++)
		{
			float a = (i * 30 - 60) * Mathf.Deg2Rad;
			Pickup(i < 5 ? i : 1, i < 5, fly).transform.localPosition = new Vector3(3 * (float)System.Math.Sin(a), -3.44f, -4 + 3 * (float)System.Math.Cos(a));
		}
		GameObject target = Obj("Target", grFirstRoom, new Vector3(0, -2.5f, -8));
		target.tag = "AIGunPZ";
		Box(target, new Vector3(1, 2, 1));
		target.AddComponent<Rigidbody>().isKinematic = true;	// the knife's edge touches only bodies
	}
}
