// Scene stand-in for "GameRoom", written for this project: the robots' part. The robot
// "GirlRobot" (GirlRobotAI) and the flame robot boss "FlameRobot" (robotAI) are prefabs in the
// rooms' LowerAI, which NewRoom.setAI copies onto the room's FourTr points; p1.BR are the waypoints
// round the player ("Dis" triggers with BR) that GirlRobotAI walks to. Art is a blank placeholder.
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static GameObject Fx(string name) { return Host.Prefab(Obj(name)); }

	static partial void GameRoomRobots()
	{
		// Waypoints: triggers round the player, on "Ignore Raycast" so the aim ray passes them, with
		// kinematic rigidbodies so that they meet the walls (BR.not) and the robots.
		float[] wx = { 2.5f, -2.5f, 2.5f, -2.5f }, wz = { 2.5f, 2.5f, -2.5f, -2.5f };
		grP1s.BR = new GameObject[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject w = grP1s.BR[i] = Obj("BR" + i, grP1, new Vector3(wx[i], 0, wz[i]));
			w.tag = "Dis";
			w.layer = 2;
			Box(w, Vector3.one, true);
			w.AddComponent<Rigidbody>().isKinematic = true;
			w.AddComponent<BR>();
		}

		GameObject girl = GirlRobot(), boss = FlameRobot();
		foreach (GameObject room in new[] { grRoomPrefab, grFirstRoom })
		{
			// Robots already there stay; a placeholder (no robot script) gives way to these two.
			NewRoom nr = room.GetComponent<NewRoom>();
			List<GameObject> ai = new List<GameObject>();
			foreach (GameObject g in nr.LowerAI)
				if (g != null && (g.GetComponent<GirlRobotAI>() != null || g.GetComponent<robotAI>() != null)) ai.Add(g);
			ai.Add(girl);
			ai.Add(boss);
			nr.LowerAI = ai.ToArray();
		}
		Host.Prefab(grRoomPrefab);
	}

	// The robot: "Body" and "Head" (each with its own kinematic rigidbody, so a shot names them) take
	// shots and the knife; the kinematic rigidbody on the root, with the "Feet" box (off the aim ray's
	// layer, below the knife), brings it the waypoints' trigger messages. The height is pinned at
	// -1.26 in the room, so the boxes hang down to the floor (-4.5).
	static GameObject GirlRobot()
	{
		GameObject r = Obj("GirlRobot");
		r.AddComponent<Animator>();
		r.AddComponent<AudioSource>();
		r.AddComponent<Rigidbody>().isKinematic = true;
		GameObject feet = Obj("Feet", r, new Vector3(0, -2.74f, 0));
		feet.layer = 2;
		Box(feet, Vector3.one);
		GameObject body = Obj("Body", r, new Vector3(0, -2.14f, 0));
		body.tag = "AIGunPZ";
		Box(body, new Vector3(1, 2.2f, 1));
		body.AddComponent<Rigidbody>().isKinematic = true;
		GameObject spine = Obj("spine", r, new Vector3(0, -1.5f, 0));
		spine.AddComponent<Rigidbody>().isKinematic = true;
		GameObject head = Obj("Head", spine, new Vector3(0, 0.76f, 0));
		head.tag = "AIGunPZ";
		Box(head, Vector3.one * 0.6f);
		head.AddComponent<Rigidbody>().isKinematic = true;
		GirlRobotAI a = r.AddComponent<GirlRobotAI>();
		a.head = head;
		a.spine = spine;
		a.Skin = Obj("Skin", r, false);
		a.Skin.AddComponent<SkinnedMeshRenderer>().sharedMaterial = Mat("robot");
		a.BOSSTX = Obj("BOSSTX", r, false);
		a.health = 3000;
		a.InTX = Fx("robotIn");
		a.InTX2 = Fx("robotOn");
		a.BeHitTX = Fx("robotSpark");
		a.DieTX = Fx("robotBreak");
		a.DieTX2 = Fx("robotBlast");
		a.WalkMC = Clips("robotStep", 2);
		a.beHitMC = Clips("robotHit", 5);
		a.dieMC = Clip("robotDie");
		a.hitnull = Clip("robotSwing");
		a.hitGood = Clip("robotStrike");
		a.inMC = Clip("robotOn");
		return Host.Prefab(r);
	}

	// The boss: "ChitBody" takes shots; two nozzles cast six rays to the sx points and fire battTX
	// bullets; FireTirgger (three levels down) is the flame's reach, on "Ignore Raycast".
	static GameObject FlameRobot()
	{
		GameObject b = Obj("FlameRobot");
		b.AddComponent<Animator>();
		b.AddComponent<AudioSource>();
		robotAI ai = b.AddComponent<robotAI>();
		ai.ChitBody = Obj("ChitBody", b, new Vector3(0, 1.5f, 0));
		ai.ChitBody.tag = "AIGunPZ";
		Box(ai.ChitBody, new Vector3(2, 3, 2));
		ai.colorBody = Obj("Body", b);
		ai.colorBody.AddComponent<SkinnedMeshRenderer>().sharedMaterial = Mat("flameRobot");
		ai.colorBody.AddComponent<AudioSource>();
		GameObject gun = Obj("Gun", Obj("Arm", b), new Vector3(0, 2, 0));
		GameObject reach = Obj("FireRange", gun, new Vector3(0, -0.5f, 4));
		reach.layer = 2;
		Box(reach, new Vector3(5, 3, 5), true);
		reach.AddComponent<FireTirgger>();
		ai.fireTX1 = Obj("Flame1", gun, false);
		ai.fireTX1.transform.localPosition = new Vector3(-0.8f, 0, 1.2f);
		ai.fireTX2 = Obj("Flame2", gun, false);
		ai.fireTX2.transform.localPosition = new Vector3(0.8f, 0, 1.2f);
		ai.fireTX11 = Obj("Smoke1", gun, false);
		ai.fireTX22 = Obj("Smoke2", gun, false);
		GameObject[] sx = new GameObject[6];
		for (int i = 0; i < 6; i++) sx[i] = Obj("sx" + (i + 1), b, new Vector3(i % 3 - 1, 1 + i / 3, 8));
		ai.sx1 = sx[0]; ai.sx2 = sx[1]; ai.sx3 = sx[2]; ai.sx4 = sx[3]; ai.sx5 = sx[4]; ai.sx6 = sx[5];
		ai.f1 = Obj("BackFire1", b, false);
		ai.f2 = Obj("BackFire2", b, false);
		ai.dieTX1 = Obj("Die1", b, false);
		ai.dieTX2 = Obj("Die2", b, false);
		ai.dieTX3 = Obj("Die3", b, false);
		ai.dieTX4 = Obj("Die4", b, false);
		ai.behitTX = Fx("flameSpark");
		ai.behitTX2 = Fx("flameSpark2");
		ai.behitTX3 = Fx("flameSpark3");
		ai.overTX = Fx("flameOver");
		ai.hitWallTX = Fx("flameMark");
		GameObject bullet = Obj("battTX");
		bullet.AddComponent<battTX>();
		ai.battTX = Host.Prefab(bullet);
		ai.mc = Clips("flameRobot", 7);
		ai.MoveMC = Clips("flameStep", 2);
		ai.beHitMC = Clips("flameHit", 9);
		ai.zdBlood = ai.nowBlood = 2000;
		ai.fireTime = 8;
		ai.isth = true;
		return Host.Prefab(b);
	}
}
