// Scene stand-in for the trap rooms of "GameRoom", written for this project. Each trap is
// an organ prefab that OrganR rolls from a tier array and NewRoom.setOR places under the room's
// "TheOrgan/<tier>"; it holds what its scripts look up. A trap starts when the player enters its
// room: P1comeThisRoomTrigger raises NewRoom.P1Trigger/P1Trigger2, NewRoom's own trigger HaveP1.
// Coordinates inside an organ are the room's (the organ sits at the room's centre).
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static GameObject trBTX;

	static partial void GameRoomTraps()
	{
		Host.Prefab(grRoomPrefab);
		// The scene's ambient light, which the dark room dims and brings back.
		RenderSettings.ambientLight = new Color(0.25f, 0.235f, 0.235f, 1);
		trBTX = Host.Prefab(Obj("BTX"));

		OrganR or = grOrganR.GetComponent<OrganR>();
		or.LowerRoom = Append(or.LowerRoom, ColdOrgan(), GasOrgan(), SmokeOrgan(), DarkOrgan(), KZOrgan(), SteelWireOrgan());
		or.IntermediateRoom = BeforeLast(or.IntermediateRoom, GearOrgan(false), NeedleOrgan(), FireBallOrgan(), SulfuricOrgan(), VertigoOrgan(true));
		or.SeniorRoom = Append(or.SeniorRoom, TwoFireBallOrgan(2, "TwoFireBallRoom"), VertigoOrgan(false), PeristalsisOrgan(), LasserOrgan());
		or.UltimateRoom = Append(or.UltimateRoom, GearOrgan(true), TwoFireBallOrgan(4, "DieFireBallRoom"), DieSulfuricOrgan());
	}

	// Adds to the intermediate tier, whose last entry is the one rolled every eighth room: the new
	// entries go before it.
	static GameObject[] BeforeLast(GameObject[] tier, params GameObject[] add)
	{
		List<GameObject> l = new List<GameObject>(tier);
		l.InsertRange(l.Count > 0 ? l.Count - 1 : 0, add);
		return l.ToArray();
	}

	// An organ: the prefab root, with an AudioSource playing `loop` where its script uses audio.
	static GameObject Organ(string name, AudioClip loop = null)
	{
		GameObject o = Obj(name);
		if (loop != null) o.AddComponent<AudioSource>().clip = loop;
		return Host.Prefab(o);
	}

	static GameObject Off(string name, GameObject parent, Vector3 at)
	{
		GameObject g = Obj(name, parent, at);
		g.SetActive(false);
		return g;
	}

	static GameObject Emitter(string name, GameObject parent)
	{
		GameObject g = Off(name, parent, Vector3.zero);
		g.AddComponent<ParticleEmitter>();
		return g;
	}

	// Ice, a chill sound, health and energy drain while inside.
	static GameObject ColdOrgan()
	{
		GameObject o = Organ("ColdRoom", Clip("wind", 10));
		ColdRoom c = o.AddComponent<ColdRoom>();
		c.ice = Off("ice", o, Vector3.zero);
		c.p1CoodMC = Clip("cold");
		return Host.Prefab(o);
	}

	// Gears (GearProp) that push their "Vent1" piston to and fro every zdjs seconds.
	static GameObject GearOrgan(bool die)
	{
		GameObject o = Organ(die ? "DieGearRoom" : "GearRoom", die ? null : Clip("gears"));
		GameObject[] pr = new GameObject[die ? 4 : 2], vent = new GameObject[pr.Length];
		for (int i = 0; i < pr.Length; i++)
		{
			pr[i] = Off("gear" + (i + 1), o, new Vector3(i % 2 == 0 ? -5 : 5, -2, i < 2 ? 4 : -4));
			GearProp g = pr[i].AddComponent<GearProp>();
			g.MOVE = true;
			g.zdjs = 1;
			vent[i] = Obj("Vent1", pr[i], Vector3.zero);
			vent[i].layer = 11;
			Box(vent[i], new Vector3(2, 2, 2));
			vent[i].AddComponent<Rigidbody>().useGravity = false;
		}
		if (die)
		{
			DieGearRoom1 d = o.AddComponent<DieGearRoom1>();
			d.pr1 = pr[0]; d.pr2 = pr[1]; d.pr3 = pr[2]; d.pr4 = pr[3];
			d.v1 = vent[0]; d.v2 = vent[1]; d.v3 = vent[2]; d.v4 = vent[3];
		}
		else
		{
			GearRoom g = o.AddComponent<GearRoom>();
			g.pr1 = pr[0]; g.pr2 = pr[1]; g.v1 = vent[0]; g.v2 = vent[1];
			g.MoveMC = Clip("gearMove", 0.1f);
		}
		return Host.Prefab(o);
	}

	// A needle plate under the ceiling that drops onto the floor and rises again.
	static GameObject NeedleOrgan()
	{
		GameObject o = Organ("NeedlePlateRoom");
		GameObject plate = Off("NeedlePlate", o, new Vector3(0, 4, 0));
		plate.AddComponent<AudioSource>();
		Box(plate, new Vector3(18, 0.5f, 18), true);
		NeedlePlateRoom n = plate.AddComponent<NeedlePlateRoom>();
		n.speed = 8; n.zdidleTime = 3; n.ZDhitTime = 2;
		n.mc = Clips("needle", 3);
		o.AddComponent<NeedleKZ>().Prop = plate;
		return Host.Prefab(o);
	}

	static GameObject Ball<T>(string name, GameObject parent, Vector3 at) where T : MonoBehaviour
	{
		GameObject b = Off(name, parent, at);
		b.tag = "FireBall";
		b.AddComponent<AudioSource>();
		b.AddComponent<Rigidbody>().useGravity = false;
		b.AddComponent<SphereCollider>();
		b.AddComponent<T>();
		return b;
	}

	// One fireball (FireBallKZ/FireBallRoom).
	static GameObject FireBallOrgan()
	{
		GameObject o = Organ("FireBallRoom");
		FireBallKZ k = o.AddComponent<FireBallKZ>();
		k.Ball = Ball<FireBallRoom>("FireBall", o, Vector3.zero);
		k.Ball.GetComponent<FireBallRoom>().mc = Clips("fireball", 3);
		k.BTX = trBTX;
		return Host.Prefab(o);
	}

	// Two (TwoFireBallKZ) or four (DieFireBallKZ1) fireballs of TwoFireBallRoom.
	static GameObject TwoFireBallOrgan(int n, string name)
	{
		GameObject o = Organ(name);
		GameObject[] balls = new GameObject[n];
		for (int i = 0; i < n; i++)
		{
			balls[i] = Ball<TwoFireBallRoom>("FireBall" + (i + 1), o, new Vector3(i % 2 == 0 ? -4 : 4, 0, i < 2 ? 0 : 5));
			balls[i].GetComponent<TwoFireBallRoom>().mc = Clips("fireball", 3);
		}
		if (n == 2)
		{
			TwoFireBallKZ k = o.AddComponent<TwoFireBallKZ>();
			k.Ball1 = balls[0]; k.Ball2 = balls[1]; k.BTX = trBTX;
		}
		else
		{
			DieFireBallKZ1 k = o.AddComponent<DieFireBallKZ1>();
			k.Ball = balls; k.BTX = trBTX;
		}
		return Host.Prefab(o);
	}

	// A paralysis laser high on the front wall (VertigoRoom, or LoogVertigo). Its beam
	// "Fireball" (HitTX, with Hit) reaches 8 units along the laser's aim.
	static GameObject VertigoOrgan(bool loog)
	{
		GameObject o = Organ(loog ? "LoogVertigoRoom" : "VertigoRoom");
		GameObject t = Obj("Laser", o, new Vector3(0, 4, 8));
		t.AddComponent<AudioSource>();
		GameObject charge = Off("charge", t, Vector3.zero);
		GameObject beam = Off("Fireball", t, new Vector3(0, 0, 8));
		beam.AddComponent<ParticleSystem>();
		beam.AddComponent<AudioSource>();
		Box(beam, new Vector3(6, 8, 8), true).enabled = false;
		beam.AddComponent<Hit>().mc = Clip("laserHit");
		GameObject lamp = Obj("TXLight", t, Vector3.zero);
		lamp.AddComponent<Light>().intensity = 0;
		if (loog)
		{
			LoogVertigo v = t.AddComponent<LoogVertigo>();
			v.Move = true; v.ZDDelayJS = 2; v.ZDcanHitJS = 1.5f; v.ZDHitJS = 1.5f;
			v.canHitTX = charge; v.HitTX = beam; v.TXLight = lamp; v.mc = Clips("laser", 4);
		}
		else
		{
			VertigoRoom v = t.AddComponent<VertigoRoom>();
			v.Move = true; v.ZDDelayJS = 2; v.ZDcanHitJS = 1.5f; v.ZDHitJS = 1.5f;
			v.canHitTX = charge; v.HitTX = beam; v.TXLight = lamp; v.mc = Clips("laser", 4);
		}
		return Host.Prefab(o);
	}

	// A sweeping laser: LaserProp is moved, MoveProp (the emitter, IngPP1, not solid to the player)
	// follows it with a beam (Hit) along z, at first along the floor.
	static GameObject Sweep(GameObject o, string name, float x0, out GameObject lp, out GameObject mp, out Hit hit)
	{
		GameObject g = Obj(name, o, new Vector3(3.2f, -17.5f, 0));
		lp = Obj("LaserProp", g, new Vector3(x0, 12.5f, 0));
		mp = Obj("MoveProp", g, new Vector3(x0, 12.5f, 0));
		Box(mp, new Vector3(0.5f, 0.5f, 0.5f));
		mp.AddComponent<IngPP1>();
		GameObject beam = Obj("beam", mp, Vector3.zero);
		Box(beam, new Vector3(1, 2, 20), true);
		hit = beam.AddComponent<Hit>();
		return g;
	}

	// Two lasers sweeping the room (one burns and slows, one drains and dazes), a swinging
	// hammer (HITprop) and a push zone by the back door (P1co).
	static GameObject LasserOrgan()
	{
		GameObject o = Organ("LasserRoom"), lp, mp;
		Hit h;
		LasserProp a = Sweep(o, "Lasser", -13, out lp, out mp, out h).AddComponent<LasserProp>();
		a.LaserProp = lp; a.MoveProp = mp; a.speed = 4; a.canMove = true; a.isTure = true;
		h.canLongDeceleration = true; h.DNum = 3;
		LasserProp1 b = Sweep(o, "Lasser1", 6.5f, out lp, out mp, out h).AddComponent<LasserProp1>();
		b.LaserProp = lp; b.MoveProp = mp; b.speed = 4; b.canMove = true; b.isTure = true;
		h.isE = true; h.canHaloTX = true;

		GameObject hammer = Obj("HIT", o, new Vector3(0, 0, 4));
		hammer.AddComponent<AudioSource>();
		hammer.AddComponent<Rigidbody>().useGravity = false;
		Box(hammer, new Vector3(1, 4, 1));
		HITprop hp = hammer.AddComponent<HITprop>();
		hp.hitTX = Host.Prefab(Obj("hitTX"));
		hp.mc = Clips("hammer", 4);
		GameObject push = Obj("P1co", o, new Vector3(0, -3.5f, -7));
		push.transform.localRotation = Quaternion.Euler(0, 180, 0);
		Box(push, new Vector3(20, 3, 4), true);
		push.AddComponent<P1co>();
		return Host.Prefab(o);
	}

	// Acid sprays (SulfuricRoom).
	static GameObject SulfuricOrgan()
	{
		GameObject o = Organ("SulfuricRoom", Clip("acid", 10));
		SulfuricRoom s = o.AddComponent<SulfuricRoom>();
		s.ZDhitTime = 8;
		s.TX = new[] { Emitter("spray1", o), Emitter("spray2", o) };
		s.mc = Clip("acidEnd");
		return Host.Prefab(o);
	}

	// Four acid sprays in turn (DieSulfuricRoomKZ, DieSulfuricRoom1), the acid rising.
	static GameObject DieSulfuricOrgan()
	{
		GameObject o = Organ("DieSulfuricRoom");
		TweenScale rise = Tween<TweenScale>(o, 3);
		rise.from = new Vector3(1, 0.1f, 1);
		DieSulfuricRoomKZ k = o.AddComponent<DieSulfuricRoomKZ>();
		k.Prop = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			k.Prop[i] = Obj("spray" + (i + 1), o, Vector3.zero);
			k.Prop[i].AddComponent<AudioSource>().clip = Clip("acid", 10);
			DieSulfuricRoom1 d = k.Prop[i].AddComponent<DieSulfuricRoom1>();
			d.ZDhitTime = 4;
			d.TX = new[] { Emitter("spray", k.Prop[i]) };
			d.mc = Clip("acidEnd");
		}
		return Host.Prefab(o);
	}

	// Writhing walls (PeristalsisRoom, on the room's wall panels).
	static GameObject PeristalsisOrgan()
	{
		GameObject o = Organ("PeristalsisRoom", Clip("writhe", 10));
		o.AddComponent<PeristalsisRoom>().mc = Clip("wallHit");
		return Host.Prefab(o);
	}

	// Anti-gravity (KZ).
	static GameObject KZOrgan()
	{
		GameObject o = Organ("KZRoom");
		o.AddComponent<KZ>();
		return Host.Prefab(o);
	}

	// Smoke (SmokeTigger).
	static GameObject SmokeOrgan()
	{
		GameObject o = Organ("SmokeRoom", Clip("hiss", 10));
		SmokeTigger s = o.AddComponent<SmokeTigger>();
		s.smoke = Emitter("smoke", o);
		s.smoke2 = Emitter("smoke2", o);
		s.mc = Clip("cough");
		return Host.Prefab(o);
	}

	// Poison gas (GasRoom).
	static GameObject GasOrgan()
	{
		GameObject o = Organ("GasRoom", Clip("gas", 10));
		o.AddComponent<GasRoom>().gas = Off("gas", o, Vector3.zero);
		return Host.Prefab(o);
	}

	// Darkness (SetLight dims the ambient light and the room's "light").
	static GameObject DarkOrgan()
	{
		GameObject o = Organ("DarkRoom", Clip("dark"));
		o.AddComponent<SetLight>().mc = Clip("dark");
		return Host.Prefab(o);
	}

	// Steel wires across the room (SteelWireRoom).
	static GameObject SteelWireOrgan()
	{
		GameObject o = Organ("SteelWireRoom");
		SteelWireRoom s = o.AddComponent<SteelWireRoom>();
		s.Prop = new GameObject[3];
		for (int i = 0; i < 3; i++) s.Prop[i] = Off("wire" + (i + 1), o, new Vector3(0, -3, (i - 1) * 5));
		return Host.Prefab(o);
	}
}
