// Scene stand-in for "GameRoom", the doors' part, written for this project: what the
// rooms of the maze need besides the core's walls and doors (entry volume, robot spawn points,
// colours, the locked-door sign and blast charge), the contents OrganR rolls for a new room
// (placeholder organs and a robot, which the other parts add to), the room colours, and the
// ending room (ExitRoom) with the HUD pieces it fills. Art is a blank placeholder.
using UnityEngine;

public static partial class Scenes
{
	static GameObject grRobotKit, grAITX, grShoesTX, grBlastTX, grBulletKit;

	// A placeholder prefab shared by the rooms of one build.
	static GameObject Kit(ref GameObject kit, string name)
	{
		if (!kit) kit = Host.Prefab(Obj(name));
		return kit;
	}

	static partial void GameRoomRoom(GameObject room, NewRoom nr)
	{
		Obj("PropRoomStatic", room.transform.FindChild("TheOrgan").gameObject);

		// Entry volume a little inside the walls: P1Trigger/2/3 for the room's organ (not hit by the aim ray).
		GameObject come = Obj("P1come", room);
		come.layer = 2;
		Box(come, new Vector3(18, 10, 18), true);
		P1comeThisRoomTrigger ct = come.AddComponent<P1comeThisRoomTrigger>();
		ct.shoesTX = Kit(ref grShoesTX, "shoesTX");
		ct.mc = Clip("seekerIn");

		// Robots: four spawn points, a placeholder robot (the robots' part gives the real ones), the
		// effect they appear with; and the five pickups of a select room.
		nr.FourTr = new GameObject[4];
		for (int i = 0; i < 4; i++) nr.FourTr[i] = Obj("tr" + i, room, new Vector3(i % 2 == 0 ? 6 : -6, -4.5f, i < 2 ? 6 : -6));
		nr.LowerAI = new[] { Kit(ref grRobotKit, "Robot") };
		nr.AITX = Kit(ref grAITX, "AITX");
		nr.bulletGet = new GameObject[5];
		for (int i = 0; i < 5; i++) nr.bulletGet[i] = Kit(ref grBulletKit, "Bullets");

		// Colours: the room shell takes the shared cube material, the lamp its light colour.
		room.transform.FindChild("cw").gameObject.AddComponent<MeshRenderer>();
		room.transform.FindChild("cw").gameObject.AddComponent<CubeDecorate>();
		GameObject lamp = Obj("lamp", room, new Vector3(0, 4.5f, 0));
		lamp.AddComponent<MeshRenderer>().sharedMaterials = new[] { Mat("lamp"), Mat("lampGlass") };
		lamp.AddComponent<LightDecorate>();

		// Doors face into the room (closing pushes the player along forward); the locked sign with
		// its two pieces, and the blast charge a bomb arms.
		Vector3[] turn = { new Vector3(0, 180, 0), Vector3.zero, new Vector3(0, 90, 0), new Vector3(0, -90, 0), new Vector3(90, 0, 0), new Vector3(-90, 0, 0) };
		for (int i = 0; i < 6; i++)
		{
			GameObject door = nr.doors[i];
			door.transform.localEulerAngles = turn[i];
			GameObject not = door.transform.FindChild("NOT").gameObject;
			not.AddComponent<Animator>();
			Obj("SF_pylonc1", not);
			Obj("SF_pylon2", not);
			GameObject blast = Obj("Blast", door, false);
			BombFunction bf = blast.AddComponent<BombFunction>();
			bf.thelight = Obj("blink", blast);
			bf.thelight.AddComponent<MeshRenderer>();
			bf.thelight.AddComponent<Light>();
			bf.r_w = new[] { Mat("red"), Mat("white") };
			bf.TX = Kit(ref grBlastTX, "blastTX");
			bf.mc = Clips("bomb", 2);
			if (i == 4) door.GetComponent<topop>().Blast = blast;
			else door.GetComponent<opend>().Blast = blast;
		}
	}

	// These entries first, then whatever an earlier part put in the array.
	static GameObject[] First(GameObject[] have, params GameObject[] mine)
	{
		GameObject[] a = new GameObject[mine.Length + have.Length];
		mine.CopyTo(a, 0);
		have.CopyTo(a, mine.Length);
		return a;
	}

	static partial void GameRoomDoors()
	{
		// What a new room can hold: one placeholder organ a pool (the senior one seals itself once
		// left). The other parts add theirs after these; the items' part gives the drops.
		OrganR or = grOrganR.GetComponent<OrganR>();
		or.SelectRoom = First(or.SelectRoom, Organ("SelectOrgan"));
		or.LowerRoom = First(or.LowerRoom, Organ("LowerOrgan"));
		or.IntermediateRoom = First(or.IntermediateRoom, Organ("IntermediateOrgan"));
		GameObject oneWay = Organ("OneWayRoom");
		oneWay.AddComponent<DelRoom>();
		or.SeniorRoom = First(or.SeniorRoom, oneWay);
		or.UltimateRoom = First(or.UltimateRoom, Organ("UltimateOrgan"));

		// The cube materials a new room is coloured with (their specular colour lights it).
		StaticDecorate sd = grP1.GetComponent<StaticDecorate>() ?? grP1.AddComponent<StaticDecorate>();
		Color[] colours = { new Color(0.8f, 0.3f, 0.2f), new Color(0.2f, 0.7f, 0.3f), new Color(0.3f, 0.4f, 0.9f), new Color(0.9f, 0.8f, 0.3f) };
		sd.CubemR = new Material[10];
		for (int i = 0; i < 10; i++)
		{
			sd.CubemR[i] = Mat("cube" + i);
			sd.CubemR[i].SetColor("_SpecColor", colours[i % 4]);
		}

		// The end screen.
		UILabel end = Label("end", grMainGameTime);
		Label("Score", end.gameObject);
		end.gameObject.SetActive(false);

		grP1s.ExitRoom = BuildExitRoom();
	}

	// The ending room, put under TheOrgan/UltimateRoom of the room made once the exit is reached:
	// a blackout, then the hidden room with the body, the voice's three questions, fire or the end.
	static GameObject BuildExitRoom()
	{
		GameObject er = Obj("ExitRoom");
		er.AddComponent<AudioSource>();
		ExitRoom e = er.AddComponent<ExitRoom>();
		e.Lightty = Obj("Lightty", er);
		e.lightb = Obj("lightb", er);
		Tween<TweenScale>(e.lightb, 1);
		e.cube = Obj("cube", er);
		GameObject r = e.room = Obj("room", er, false);
		GameObject floor = Obj("floor", r, new Vector3(0, -5, 0));
		floor.tag = "wallpz";
		Box(floor, new Vector3(20, 1, 20));
		e.p1wz = Obj("p1wz", r, new Vector3(0, -3.5f, -6));
		e.p1wz2 = Obj("p1wz2", r, new Vector3(0, -3.5f, -2));
		e.l1 = Obj("l1", r, false);
		e.bl = Obj("bl", r, false);
		e.zWaman = Obj("zWaman", r, false);
		e.bodyTigger = Obj("bodyTigger", r, new Vector3(0, -3.5f, 0));
		e.bodyTigger.layer = 2;
		Box(e.bodyTigger, new Vector3(4, 4, 2), true);
		e.bodyTigger.AddComponent<Tigger>();
		e.p1hand = Obj("p1hand", r, false);
		e.Fire = Obj("Fire", r, false);
		GameObject body = Obj("body", r, new Vector3(0, 2, 3));
		e.body = new GameObject[16];
		for (int i = 0; i < 16; i++)
		{
			e.body[i] = Obj("part" + i, body);
			Rigidbody rb = e.body[i].AddComponent<Rigidbody>();
			rb.isKinematic = true;
			rb.useGravity = false;
		}
		e.bloodTX = Host.Prefab(Obj("blood"));
		e.mc = Clips("exitVoice", 11);
		e.watermc = Clips("water", 2);
		e.PZmc = Clips("bodyHit", 2);
		e.mcmc = Clips("exitMusic", 3);
		e.Black = Mat("Black");
		return Host.Prefab(er);
	}
}
