using UnityEngine;
using Xunit;
using static Game;

public class RobotsTests
{

	// A robot of the first room's LowerAI on its first FourTr point, as NewRoom.setAI places one.
	static GameObject Spawn(string ai)
	{
		NewRoom nr = Room();
		GameObject pf = System.Array.Find(nr.LowerAI, g => g.GetComponent(ai) != null);
		GameObject r = (GameObject)Object.Instantiate(pf, nr.FourTr[0].transform.position, pf.transform.localRotation);
		r.transform.parent = nr.transform;
		nr.nowAI[0] = r;
		nr.nowAINum++;
		return r;
	}

	// A shot as a player fires one, once the gun in hand is ready again.
	static void Shoot(GameObject at)
	{
		Host.Wait(1);
		Scenes.Shoot(at);
	}

	// A new game without the story (as after a restart), a room's gun pickup taken with F (3 units
	// ahead) and the hands idle; the starter items leave the line of fire.
	static Transform Begin(string name, int pickup)
	{
		Game.NewGame(name);
		p1.isf = true;
		Host.Frame();
		p1.p1Hit = 1;
		Game.PickUp(pickup);
		Game.HandsIdle();
		Transform fly = Room().transform.FindChild("TheOrgan/PropFly");
		foreach (Transform t in fly) Object.Destroy(t.gameObject);
		return fly;
	}

	// Puts p1 d units from r, on the line through the room's centre.
	static void Near(GameObject r, float d)
	{
		Vector3 c = r.transform.position;
		c.y = 0;
		Game.Find("p1").transform.position = c - c.normalized * d + new Vector3(0, -3.5f, 0);
	}

	[Fact]
	public void J57_robot_appears_walks_strikes_is_shot_dies_drops_rewards()
	{
		Transform fly = Begin("Rob", 1);
		GameObject r = Spawn("GirlRobotAI");
		GirlRobotAI g = r.GetComponent<GirlRobotAI>();
		Host.Wait(1.9f);
		Assert.False(g.Skin.activeSelf);
		Host.Wait(0.2f);
		Assert.True(g.Skin.activeSelf);
		// 1 in 15 a roll gives each variant: rolled again until the 战力 one comes.
		while (g.health != 22222) { g.canLook = false; Host.Frame(); }
		Assert.Equal(45f, g.hitNum);
		Assert.Equal(Color.black, g.Skin.GetComponent<SkinnedMeshRenderer>().material.color);
		Assert.Equal("杀死变异体将会有属性奖励！", Tip());

		Near(r, 12);
		while (g.State != "GoToP1") Host.Frame();
		Assert.Contains(g.MoveT, Game.Find("p1").GetComponent<p1>().BR);
		Host.Wait(0.5f);
		float d = g.top1Distance;
		Host.Wait(1);
		Assert.InRange(d - g.top1Distance, 0.8f, 1.01f);
		// At its waypoint it swings (the controller's "Hit" state); the blow lands after 0.4 s.
		for (int i = 0; i < 1000 && g.State != "Hit"; i++) Host.Frame();
		r.GetComponent<Animator>().Play("swing", "Hit");
		float h = p1.p1Health;
		int strikes = WorkUI.jsNum[7];
		Host.Wait(0.45f);
		Assert.Equal(h - 45 / 2.9f, p1.p1Health, 2);
		Assert.Equal(strikes + 1, WorkUI.jsNum[7]);
		Assert.True(Game.Find("p1/GunCamera").GetComponent<ShakeAnimation>().enabled);
		r.GetComponent<Animator>().Play("idle", "Idle");

		Host.Wait(1);
		Near(r, 3);
		Shoot(r.transform.FindChild("Body").gameObject);
		Assert.Equal(22222 - 1201f, g.health);
		Shoot(g.head);
		Assert.Equal(22222 - 1201 - 3301f, g.health);
		// Three swings of the knife at the Body, once the camera has stopped shaking.
		Host.Wait(1);
		Host.Press("Q");
		Near(r, 1.5f);
		Host.Frame();
		for (int i = 0; i < 3; i++) { Game.Find("p1").transform.LookAt(r.transform.FindChild("Body").position - new Vector3(0, 0.8f, 0)); Host.Frame(); Host.Press("Fire1"); }
		Assert.Equal(22222 - 1201 - 3301 - 33f, g.health);
		Host.Press("Q");
		g.health = 3000;
		Near(r, 3);
		Shoot(g.head);
		Host.Frame();
		Assert.Equal("Die", g.State);
		Assert.Equal(0, Room().nowAINum);
		Host.Wait(2.6f);
		Assert.True(r == null);
		Assert.Equal(1.3f, p1.p1Hit, 4);
		Assert.Equal("击败（战力）攻击力永久提升0.3", Tip());

		// A robot leaves an item (of three kinds) 3 times in 10: more die until one has.
		for (int i = 0; i < 15 && fly.childCount == 0; i++)
		{
			GameObject[] rs = { Spawn("GirlRobotAI"), Spawn("GirlRobotAI"), Spawn("GirlRobotAI") };
			Host.Wait(2.1f);
			foreach (GameObject x in rs) x.GetComponent<GirlRobotAI>().health = 0;
			Host.Wait(2.6f);
		}
		Assert.True(fly.childCount > 0);
		Assert.Equal(0, Room().nowAINum);
		Game.NoErrors();
	}

	// think draws the next state (the test draws again until the one it wants comes up).
	static void Pick(robotAI ai, string s)
	{
		ai.am.Play("think", "");
		do { ai.isth = true; Host.Frame(); } while (ai.state != s);
		ai.am.Play(s, "");
	}

	[Fact]
	public void J58_flame_robot_runs_fires_is_shot_burns_dies()
	{
		Begin("Flo", 0);
		GameObject b = Spawn("robotAI");
		robotAI ai = b.GetComponent<robotAI>();
		Host.Frame();
		Pick(ai, "run");
		float walked = 0;
		for (int i = 0; i < 50; i++)
		{
			Vector3 a = b.transform.position;
			Host.Frame();
			walked += Vector3.Distance(a, b.transform.position);
		}
		Assert.Equal(4, walked, 2);

		// The player stands in the flame's reach, 4 units ahead.
		b.transform.LookAt(new Vector3(0, b.transform.position.y, 0));
		Game.Find("p1").transform.position = b.transform.TransformPoint(new Vector3(0, 1, 4));
		Pick(ai, "fire");
		float h = p1.p1Health;
		Host.Wait(1);
		Assert.True(ai.nowIsFire && ai.canHitp1 && ai.fireTX1.activeSelf);
		Assert.InRange(h - p1.p1Health, 40 * 0.4f / 2.9f, 41 * 0.4f / 2.9f);
		Assert.True(Game.Find("p1/GunCamera").GetComponent<ShakeAnimation>().enabled);
		Assert.Contains(Host.Objects(), o => o.GetComponent<battTX>() != null);

		Pick(ai, "bigfire");
		Host.Wait(3.1f);
		Assert.True(ai.nowIsFire);
		ai.am.Play("think", "");
		Host.Frame();
		Assert.False(ai.nowIsFire);
		Assert.True(ai.isth && ai.fireTX11.activeSelf);

		// Out of reach, once the camera has stopped shaking (it could rise above p1's own box).
		Game.Find("p1").transform.position = b.transform.TransformPoint(new Vector3(0, 1, 8));
		Host.Wait(1);
		// Unable to reach the player, each fire state ends after the same 4 s.
		for (int n = 0; n < 2; n++)
		{
			Pick(ai, "fire");
			float t = 0;
			for (; t < 10 && !ai.isth; t += Time.deltaTime) Host.Frame();
			Assert.InRange(t, 3.9f, 4.1f);
		}
		ai.am.Play("think", "");
		Host.Frame();
		Host.Wait(1);
		Shoot(ai.ChitBody);
		Assert.Equal(2000 - 51f, ai.nowBlood);
		Assert.False(ai.f1.activeSelf);
		ai.nowBlood = 1020;
		Shoot(ai.ChitBody);
		Host.Frame();
		Assert.True(ai.f1.activeSelf && ai.f2.activeSelf);
		ai.nowBlood = 40;
		Shoot(ai.ChitBody);
		Assert.Equal("die", ai.state);
		Host.Frame();
		Assert.True(ai.dieTX1.activeSelf);
		Host.Wait(2.6f);
		Assert.True(ai.dieTX3.activeSelf);
		Host.Wait(9.5f);
		Assert.True(b == null);
		Assert.NotNull(Game.Find("flameOver(Clone)"));
		Game.NoErrors();
	}
}
