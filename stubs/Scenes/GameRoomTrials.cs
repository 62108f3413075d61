// Scene stand-in for "GameRoom", written for this project: the trial rooms. Each trial is an
// organ prefab that OrganR rolls (the five trials among SelectRoom, the space room among LowerRoom) and
// NewRoom.setOR puts under the room's "TheOrgan". The rooms get what the trials look up: the walls'
// and doors' CubeWallNUM panels (the entry trigger and the pickups a select room scatters come with
// the maze and the guns). Also the helpers the host and the tests shoot with.
using UnityEngine;

public static partial class Scenes
{
	static partial void GameRoomTrials()
	{
		foreach (GameObject room in new[] { grFirstRoom, grRoomPrefab }) TrialRoomParts(room);
		Host.Prefab(grRoomPrefab);

		// The space room finds the main camera by tag and twirls it.
		grCamera.tag = "MainCamera";
		TwirlEffect tw = grCamera.AddComponent<TwirlEffect>();
		tw.shader = Shader.Find("Hidden/Twirl Effect");
		tw.enabled = false;

		// NGUI's widgets sit on the UI layer, out of the Default-layer rays that aim the shots.
		UILayer(grUIRoot.transform);

		OrganR or = grOrganR.GetComponent<OrganR>();
		or.SelectRoom = Append(or.SelectRoom, ShootRoom(false), ShootRoom(true), SpotlightRoom(), ColorRoom(), MemoryRoom());
		or.LowerRoom = Append(or.LowerRoom, SpaceRoomOrgan());
	}

	static void UILayer(Transform t)
	{
		t.gameObject.layer = LayerMask.NameToLayer("UI");
		foreach (Transform c in t) UILayer(c);
	}

	static GameObject Mesh(GameObject g, Material m)
	{
		g.AddComponent<MeshRenderer>().sharedMaterial = m;
		return g;
	}

	// Four warning lamps (KLTX), off until the trial starts.
	static GameObject[] Lamps(GameObject organ)
	{
		GameObject[] l = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			l[i] = Obj("lamp" + i, organ, new Vector3(i % 2 == 0 ? -9 : 9, 4, i < 2 ? -9 : 9));
			l[i].AddComponent<Light>();
			l[i].AddComponent<KLTX>();
			l[i].SetActive(false);
		}
		return l;
	}

	// Each wall is a 3 × 3 grid of panels with the door's cell left out (CubeWallNUM, 8 panels); a
	// panel's local z runs along the wall's normal, resting at 0.1649 (CubeMove raises it to -0.09 on
	// walls 0–2, to 0.34 on walls 3–5, both into the room). Each door's CubeWallNUM lists its pieces.
	static void TrialRoomParts(GameObject room)
	{
		NewRoom nr = room.GetComponent<NewRoom>();
		Material wm = Mat("wall"), dm = Mat("door");
		for (int i = 0; i < 6; i++)
		{
			GameObject wall = nr.walls[i];
			if (wall.GetComponent<CubeWallNUM>() == null)
			{
				Vector3 n = wall.transform.localPosition.normalized, f = i < 3 ? n : -n;
				float d = wall.transform.localPosition.magnitude - 0.15f;
				bool side = n.y == 0;
				GameObject h = Obj("panels", wall);
				h.transform.position = room.transform.position + n * (d - (i < 3 ? 0.1649f : -0.1649f));
				h.transform.rotation = Quaternion.LookRotation(f, side ? Vector3.up : Vector3.forward);
				Vector3 size = side ? (n.x == 0 ? new Vector3(6, 3, 1) : new Vector3(1, 3, 6)) : new Vector3(6, 1, 6);
				CubeWallNUM cw = wall.AddComponent<CubeWallNUM>();
				cw.walls = new GameObject[8];
				int k = 0;
				for (int u = -1; u <= 1; u++)
					for (int v = -1; v <= 1; v++)
					{
						if (u == 0 && v == (side ? -1 : 0)) continue;
						GameObject p = cw.walls[k] = Mesh(Obj("" + k, h, new Vector3(u * 6.67f, v * (side ? 3.33f : 6.67f), 0.1649f)), wm);
						p.transform.localRotation = Quaternion.Euler(0, i < 3 ? 180 : 0, 0);
						Box(p, size, true);
						p.tag = "wallpz";
						k++;
					}
			}
			GameObject door = nr.doors[i];
			if (door.GetComponent<CubeWallNUM>() == null)
			{
				CubeWallNUM cd = door.AddComponent<CubeWallNUM>();
				cd.walls = new GameObject[i == 0 ? 7 : 6];
				for (int k = 0; k < cd.walls.Length; k++)
				{
					cd.walls[k] = door.transform.FindChild("x" + (k + 1)).gameObject;
					if (cd.walls[k].GetComponent<MeshRenderer>() == null) Mesh(cd.walls[k], dm);
				}
			}
		}
	}

	// Balls of six colours fly in from four points; BallMove names the colour, BallMoveF not.
	static GameObject ShootRoom(bool blind)
	{
		GameObject o = Obj(blind ? "BlindShootRoom" : "ShootRoom");
		o.AddComponent<AudioSource>().clip = Clip("shootTrial", 30);
		GameObject bl = Mesh(Obj("ball"), null);
		Box(bl, Vector3.one);
		GameObject burst = Host.Prefab(Obj("ballBurst")), pop = Host.Prefab(Obj("ballPop"));
		if (blind) { ballF b = bl.AddComponent<ballF>(); b.dieTX1 = burst; b.dieTX2 = pop; b.mc = Clips("ball", 2); }
		else { ball b = bl.AddComponent<ball>(); b.dieTX1 = burst; b.dieTX2 = pop; b.mc = Clips("ball", 2); }
		GameObject[] from = new GameObject[4];
		for (int i = 0; i < 4; i++) from[i] = Obj("from" + i, o, new Vector3(-6 + i * 4, 3, 6));
		GameObject fly = Obj("fly", o, false);
		fly.AddComponent<Delet>();
		GameObject[] lamps = Lamps(o);
		dynamic m = blind ? (object)o.AddComponent<BallMoveF>() : o.AddComponent<BallMove>();
		m.yellowM = new[] { Mat("yellow") }; m.redM = new[] { Mat("red") }; m.buleM = new[] { Mat("blue") };
		m.greenM = new[] { Mat("green") }; m.blackM = new[] { Mat("black") }; m.whiteM = new[] { Mat("white") };
		m.BallProp = from;
		m.ball = Host.Prefab(bl);
		m.fryP = fly;
		m.KLL = lamps; m.KL = lamps;
		return Host.Prefab(o);
	}

	// A spotlight (true or false) points at the raised wall panel to shoot.
	static GameObject SpotlightRoom()
	{
		GameObject o = Obj("SpotlightRoom");
		o.AddComponent<AudioSource>().clip = Clip("spotTrial", 30);
		GameObject spot = Obj("spot", o, new Vector3(0, 4, 0));
		spot.AddComponent<Light>();
		spot.AddComponent<Animator>();
		spot.SetActive(false);
		CubeMove c = o.AddComponent<CubeMove>();
		c.light = spot;
		c.KLL = c.KL = Lamps(o);
		c.mc = Clip("panelUp");
		return Host.Prefab(o);
	}

	// 25 floor tiles (CubeColor) under ColorToFortune; "Point light" beside it follows a tile.
	static GameObject ColorRoom()
	{
		GameObject o = Obj("ColorRoom");
		Obj("Point light", o, new Vector3(0, -3, 0)).AddComponent<Light>().gameObject.SetActive(false);
		GameObject f = Obj("ColorToFortune", o, new Vector3(0, -4.9f, 0));
		f.AddComponent<AudioSource>().clip = Clip("colorTrial", 30);
		Box(f, new Vector3(17.5f, 0.2f, 17.5f));
		f.AddComponent<Delet>();
		string[] names = { "yellow", "red", "bule", "green", "wrong", "right" };
		Color[] colors = { Color.yellow, Color.red, Color.blue, Color.green, Color.black, Color.white };
		Material[] cm = new Material[6];
		for (int i = 0; i < 6; i++) { cm[i] = Mat(names[i]); cm[i].color = colors[i]; }
		GameObject lamp = Obj("lamp", o, new Vector3(0, 4, 0));
		lamp.AddComponent<Light>();
		for (int i = 0; i < 25; i++)
		{
			GameObject t = Mesh(Obj("" + i, f, new Vector3((i % 5 - 2) * 3.5f, 0.3f, (i / 5 - 2) * 3.5f)), cm[0]);
			Box(t, new Vector3(3, 0.4f, 3), true);
			t.AddComponent<AudioSource>();
			t.AddComponent<CubeColor>().mc = Clips("tile", 2);
			t.AddComponent<CubeTX>().enabled = false;
		}
		ColorToFortune c = f.AddComponent<ColorToFortune>();
		c.CubeM = cm;
		c.light = lamp;
		c.KLL = c.KL = Lamps(o);
		return Host.Prefab(o);
	}

	// The patterns of the right wall and the ceiling (walls 3 and 4) are covered by Mwall, then
	// cubes rise from the floor; Memory's y values are local to "Memory", 20 below the room's centre.
	static GameObject MemoryRoom()
	{
		GameObject o = Obj("MemoryRoom");
		GameObject g = Obj("Memory", o, new Vector3(0, -20, 0));
		g.AddComponent<AudioSource>().clip = Clip("memoryTrial", 30);
		Memory m = g.AddComponent<Memory>();
		m.csM = Mat("blank"); m.y = Mat("right"); m.e = Mat("wrong"); m.want = Mat("aimed"); m.Tnull = Mat("Tnull");
		GameObject w = Obj("Mwall", g, new Vector3(0, 24.88f, 0));
		WallTX wt = w.AddComponent<WallTX>();
		wt.y = m.y; wt.e = m.e;
		wt.wall1 = Mesh(Obj("1", w), m.csM);
		wt.wall2 = Mesh(Obj("2", w), m.csM);
		w.SetActive(false);
		m.Mwall = w;
		m.TX = Host.Prefab(Obj("cubeBurst"));
		m.cube = Host.Prefab(Mesh(Obj("cube", null, new Vector3(0, 12.4f, 4)), null));
		m.KLL = m.KL = Lamps(o);
		m.mc = Clips("memory", 2);
		m.GameZDtime = 40;
		return Host.Prefab(o);
	}

	// Six inner walls "1".."6" (DelWall) on six slots, one before each door; slots 0/5 lie on
	// the x axis, 1/3 on z, 2/4 on y, as SpaceRoom reads them. The die's faces are unit boxes, so the
	// ray from above meets the face on top.
	static GameObject SpaceRoomOrgan()
	{
		GameObject o = Obj("SpaceRoom");
		o.AddComponent<AudioSource>();
		SpaceRoom s = o.AddComponent<SpaceRoom>();
		s.M = new[] { Mat("space0"), Mat("space1") };
		s.FM = Mat("exitWall");
		s.mc = Clips("space", 2);
		s.TX = new[] { Obj("portal", o, false) };
		Vector3[] at = { new Vector3(8.5f, -2.5f, 0), new Vector3(0, -2.5f, 8.5f), new Vector3(0, -4.4f, 0), new Vector3(0, -2.5f, -8.5f), new Vector3(0, 4, 0), new Vector3(-8.5f, -2.5f, 0) };
		s.DWallT = new Transform[6];
		s.DWall = new GameObject[6];
		Material wm = Mat("spaceWall");
		for (int i = 0; i < 6; i++)
		{
			Transform t = s.DWallT[i] = Obj("slot" + i, o, at[i]).transform;
			t.rotation = Quaternion.LookRotation(-at[i], i == 2 || i == 4 ? Vector3.forward : Vector3.up);
			GameObject w = s.DWall[i] = Obj("" + (i + 1), o, at[i]);
			w.transform.rotation = t.rotation;
			DelWall dw = w.AddComponent<DelWall>();
			dw.c = new[] { Mesh(Obj("piece", w), wm) };
			dw.st = Shader.Find("Transparent/Diffuse");
			w.SetActive(false);
		}
		GameObject dice = s.Dice = Obj("Dice", o, new Vector3(0, 1, 3));
		dice.AddComponent<AudioSource>();
		DiceProp dp = dice.AddComponent<DiceProp>();
		Vector3[] face = { new Vector3(0.4975212f, 0, 0), new Vector3(0, 0, 0.4965091f), new Vector3(0, -0.4934582f, 0), new Vector3(0, 0, -0.4945862f), new Vector3(0, 0.4979528f, 0), new Vector3(-0.4920107f, 0, 0) };
		dp.M = new Material[6];
		for (int i = 0; i < 6; i++)
		{
			Box(Mesh(Obj("" + (i + 1), dice, face[i]), null), Vector3.one);
			dp.M[i] = Mat("face" + (i + 1));
			dp.M[i].mainTexture = Tex("" + (i + 1));
		}
		dp.DTx = new[] { Obj("glow", dice, false) };
		dp.OKTX1 = Host.Prefab(Obj("diceRing"));
		dp.OKTX2 = Host.Prefab(Obj("diceSpark"));
		dp.mc = Clips("dice", 5);
		dice.SetActive(false);
		return Host.Prefab(o);
	}

	// For the host and the tests: turns the player (yaw) and the camera (pitch) so that the camera's
	// ray meets the target's centre.
	public static void Aim(GameObject target)
	{
		Transform body = GameObject.Find("p1").transform, cam = body.FindChild("GunCamera");
		Vector3 d = target.transform.position - cam.position;
		body.rotation = Quaternion.Euler(0, (float)(System.Math.Atan2(d.x, d.z) * 180 / System.Math.PI), 0);
		cam.localRotation = Quaternion.Inverse(body.rotation) * Quaternion.LookRotation(d);
	}

	// Aims and clicks (Mouse0 is Fire1): GunLoadToP1 fires, or not, as for a player. Gives what the
	// camera's ray met, or null when the shot has destroyed it.
	public static GameObject Shoot(GameObject target)
	{
		Aim(target);
		Host.Press("Mouse0");
		return p1.hit.collider ? p1.hit.collider.gameObject : null;
	}

	// Whether the camera's ray towards the object meets it first.
	public static bool Sees(GameObject g)
	{
		Transform cam = GameObject.Find("p1").transform.FindChild("GunCamera");
		RaycastHit h;
		return Physics.Raycast(new Ray(cam.position, g.transform.position - cam.position), out h, 300) && h.collider.gameObject == g;
	}

	// For the host: the first active object of that name and look (material name) in the camera's
	// sight, as a player picks a ball of a colour.
	public static GameObject InSight(string name, string look)
	{
		foreach (GameObject g in Host.Objects())
		{
			Renderer r = g.GetComponent<Renderer>();
			if (g.name == name && g.activeInHierarchy && r != null && r.sharedMaterial != null && r.sharedMaterial.name.StartsWith(look) && Sees(g)) return g;
		}
		return null;
	}

	// For the host and the tests: puts the organ of that name from OrganR's arrays into a room (by
	// default the one the player is in), as NewRoom.Start does with OrganR's pick (isOR, thisRoomIsR,
	// setOR). The trial starts when the player is found in the room; the first room is entered on the
	// first frame, so the host gives this right after loading the scene.
	public static GameObject PlaceOrgan(string name, GameObject room = null)
	{
		OrganR or = Object.FindObjectOfType<OrganR>();
		Vector3 at = GameObject.Find("p1").transform.position;
		if (room == null) room = p1.nowRoomWT;
		foreach (GameObject r in Host.Objects())
			if (room == null && r.GetComponent<NewRoom>() != null && r.collider.bounds.Contains(at)) room = r;
		foreach (string a in new[] { "SelectRoom", "LowerRoom", "IntermediateRoom", "SeniorRoom", "UltimateRoom" })
			foreach (GameObject g in (GameObject[])typeof(OrganR).GetField(a).GetValue(or))
				if (g != null && g.name == name)
				{
					room.GetComponent<NewRoom>().isOR = room.GetComponent<NewRoom>().thisRoomIsR = true;
					room.GetComponent<NewRoom>().setOR(a, g);
					return room.transform.FindChild("TheOrgan/" + a + "/" + name).gameObject;
				}
		return null;
	}
}
