using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

// The trial rooms: the organ goes into the first room as NewRoom.setOR puts OrganR's pick,
// then the player walks in (no opening story: p1.isf as after a restart).
public class TrialsTests
{
	static string Hud(string n) { return Game.Find("UI Root/MainGameTime/" + n).GetComponent<UILabel>().text; }
	/// <summary>
	/// This counts the doors with RoomAllNot.can set, and the tests read that count as locked
	/// doors.
	/// </summary>
	static int Locked() { return Room().doors.Count(d => d.GetComponent<RoomAllNot>().can); }
	static GameObject P() { return Game.Find("p1"); }

	static T Trial<T>(string organ) where T : Component
	{
		Game.NewGame("Tia");
		p1.isf = true;
		// The reward flags are static, so they are reset for each trial.
		PropR.isE = PropR.isF = false;
		// The player waits far back while the organ is placed, then walks in.
		P().transform.position = new Vector3(0, -3.5f, -40);
		Host.Frame();
		OrganR.isLow = false; // a roll of the rooms' that would skip the SpaceRoom
		GameObject o = Scenes.PlaceOrgan(organ, Room().gameObject);
		P().transform.position = new Vector3(0, -3.5f, -4);
		Host.Wait(5);
		TakeGun();
		return o.GetComponentsInChildren<T>()[0];
	}

	// The room's gun pickups out of the line of fire, then a machine gun taken as a player does
	// (3 units ahead, F); the hands idle.
	static void TakeGun()
	{
		Game.ClearPickups(Room().gameObject);
		Game.PickUp(2);
		Game.HandsIdle();
	}

	// Aims and fires the gun in hand; an empty magazine is reloaded first.
	static GameObject Shoot(GameObject target)
	{
		GunLoadToP1 g = Game.Find("p1/GunCamera/GunPrefab").GetComponent<GunLoadToP1>();
		// An empty magazine is reloaded first, so the shot is never lost.
		if (g.BulletHitNum[g.nowGunNum] == 0) Game.Reload(g.nowP1TakeGun.GetComponent<Animator>());
		return Scenes.Shoot(target);
	}

	// Shoots a ball of the trial's colour (or not), waiting for one in sight.
	static void ShootBall(dynamic m, bool right)
	{
		for (int i = 0; i < 500; i++, Host.Frame())
			foreach (Transform t in ((Component)m).transform)
			{
				dynamic b = t.GetComponent("ball") ?? t.GetComponent("ballF");
				// A ball counts as the trial's colour when its num equals rightNUM + 1.
				if (b != null && (b.num == m.rightNUM + 1) == right && Scenes.Sees(t.gameObject)) { Shoot(t.gameObject); return; }
			}
		Assert.Fail("no ball");
	}

	[Theory]
	[InlineData("ShootRoom", "射击考验")]
	[InlineData("BlindShootRoom", "盲射考验")]
	public void J51_J52_shooting_trials_hit_the_colour_n_times(string organ, string name)
	{
		// The cast to object gives the conditional a single type for the dynamic.
		dynamic m = organ == "ShootRoom" ? Trial<BallMove>(organ) : (object)Trial<BallMoveF>(organ);
		Assert.Equal("事物:" + name, Hud("SpecificTips/name"));
		Assert.True(zjr.P1MoveClose);
		Host.Press("E");
		Assert.False(zjr.P1MoveClose);
		// The timer is set to 1.5 × GameNum + 25. For example, 10 balls give 40 s.
		Assert.Equal(1.5f * m.GameNum + 25, m.GameTime, 1);
		Host.Wait(1);
		Assert.Equal("目标：" + (organ == "ShootRoom" ? m.rightColor : "未知"), Hud("Day"));
		float time = m.GameTime;
		ShootBall(m, false);
		Assert.Equal("错误！计时减少1秒！", Tip());
		// A wrong hit costs 1 s. The extra 0.5 covers frames that run during the shot.
		Assert.InRange(time - m.GameTime, 1, 1.5f);
		while (m.GameOK) { ShootBall(m, true); Host.Frame(); }
		Assert.Equal("成功通过考验！", Tip());
		Assert.True(PropR.isF);
		Assert.False(Room().ALLdoornowNot);
		Assert.Equal(0, Locked());
		Game.NoErrors();
	}

	[Theory]
	[InlineData("ShootRoom")]
	[InlineData("BlindShootRoom")]
	public void J51_J52_time_out_locks_a_door_every_3_s_up_to_five(string organ)
	{
		dynamic m = organ == "ShootRoom" ? Trial<BallMove>(organ) : (object)Trial<BallMoveF>(organ);
		Host.Press("E");
		// The timer runs out at about 1 s. The first door locks 3 s later, then one more every 3
		// s, so five doors are locked by about 16 s.
		m.GameTime = 1;
		Host.Wait(1.1f);
		Assert.Equal(0, Locked());
		Host.Wait(3);
		Assert.Equal(1, Locked());
		Assert.Equal("已锁住了1扇门！", Tip());
		Host.Wait(12.5f);
		Assert.Equal(5, Locked());
		Assert.Equal("考验失败！5扇门已关闭！", Tip());
		Assert.False(m.enabled);
		Game.NoErrors();
	}

	[Fact]
	public void J53_spotlight_trial_shoot_the_raised_panels()
	{
		CubeMove c = Trial<CubeMove>("SpotlightRoom");
		Assert.Equal("事物:空间感知考验", Hud("SpecificTips/name"));
		Assert.True(c.light.activeSelf);
		Host.Press("E");
		Game.ClearPickups(Room().gameObject); // and those the trial drops on its start
		Assert.InRange(c.GameCube, 10, 19);
		// GameCube is between 10 and 19, and the timer is 1.5 × GameCube + 15. For example, 10
		// cubes give 30 s.
		Assert.Equal(1.5f * c.GameCube + 15, c.GameTime, 1);
		while (c.nowYes > 0)
		{
			Host.Wait(0.1f);
			float z = c.RWallC.transform.localPosition.z;
			// An RC below 3 means the panel is sunk (z ≤ -0.09); otherwise it is raised (z ≥
			// 0.34).
			Assert.True(c.RC < 3 ? z <= -0.09f : z >= 0.34f);
			GameObject w = c.RWallC, hit = Shoot(w);
			Assert.True(hit == w || c.nowYes == 0);// the last hit drops the reward in the line of fire
		}
		Host.Frame();
		Assert.Equal("成功通过考验！", Tip());
		Assert.True(PropR.isF);
		Host.Wait(5.1f);
		Assert.False(c.enabled);
		Game.NoErrors();
	}

	[Fact]
	public void J53_time_out_locks_doors()
	{
		CubeMove c = Trial<CubeMove>("SpotlightRoom");
		Host.Press("E");
		c.GameTime = 1;
		Host.Wait(4.1f);
		Assert.Equal(1, Locked());
		Assert.Equal(Color.red, Room().transform.FindChild("light").light.color);
		Host.Wait(12.5f);
		Assert.Equal(5, Locked());
		Assert.Equal("考验失败！5扇门已关闭！", Tip());
		Game.NoErrors();
	}

	// Steps on the next tile that shows the right colour (or not), other than the one stood on.
	static void Step(ColorToFortune c, bool right)
	{
		Vector3 p = P().transform.position;
		foreach (Transform t in c.transform)
			if (!t.GetComponent<CubeColor>().isp1 && (t.renderer.material.name == c.RightColor + " (Instance)") == right && Vector3.Distance(new Vector3(t.position.x, p.y, t.position.z), p) > 1.75f)
			{
				P().transform.position = new Vector3(t.position.x, -3.5f, t.position.z);
				Host.Frame();
				return;
			}
	}

	[Fact]
	public void J54_colour_floor_25_right_steps_pass()
	{
		ColorToFortune c = Trial<ColorToFortune>("ColorRoom");
		Assert.Equal("事物:空间逻辑", Hud("SpecificTips/name"));
		Host.Press("E");
		Host.Frame();
		Assert.True(c.gameGO);
		Assert.Equal(25, c.y + c.r + c.b + c.g);
		Assert.Equal("颜色:" + c.ChinaNeseRightColor, Hud("PTime"));
		for (int i = 0; i < 25; i++)
		{
			Step(c, true);
			Assert.Equal(i + 1, c.p1go);
			Assert.Equal("颜色正确！", Tip());
			Assert.Equal(System.Array.FindAll(c.ALLColor, k => k != null).Length, c.HaveColorNum);
			// The prompt alternates between the right colour and the not colour, with different
			// separators.
			if (i < 24) Assert.Equal(i % 2 == 0 ? "颜色：" + c.right : "颜色: " + c.not, c.Prompt);
		}
		Host.Frame();
		Assert.Equal("成功通过考验！", Tip());
		Assert.True(PropR.isE);
		Assert.Equal(0, Locked());
		Assert.True(c.transform.GetChild(24).GetComponent<CubeTX>().enabled);
		Assert.False(c.enabled);
		Game.NoErrors();
	}

	[Fact]
	public void J54_five_wrong_steps_lock_five_doors_and_fail()
	{
		ColorToFortune c = Trial<ColorToFortune>("ColorRoom");
		Host.Press("E");
		Host.Frame();
		for (int i = 1; i <= 5; i++)
		{
			Step(c, false);
			Assert.Equal(i, Locked());
			if (i < 5) Assert.Equal("颜色有误！关闭了 " + i + " 扇门", Tip());
		}
		Host.Frame();
		Assert.Equal("考验失败！5扇门已关闭", Tip());
		Assert.Equal("wrong (Instance)", c.transform.GetChild(24).renderer.material.name);
		Assert.False(c.enabled);
		Game.NoErrors();
	}

	// After E the patterns of the right wall and the ceiling are remembered, covered in 6 s, then a
	// cube rises; shoots a panel that had the cube's look (or one that did not).
	static Memory Remember()
	{
		Memory m = Trial<Memory>("MemoryRoom");
		Assert.Equal("事物:记忆训练", Hud("SpecificTips/name"));
		Host.Press("E");
		Assert.Equal("注意！开始记忆墙皮！", Tip());
		Host.Wait(6.1f);
		// After 6 s the patterns are covered with blank.
		Assert.Equal("blank (Instance)", Room().walls[3].GetComponent<CubeWallNUM>().walls[0].renderer.material.name);
		Host.Wait(1);
		Assert.True(m.GameOK);
		P().transform.position = new Vector3(-3, -3.5f, -4);
		return m;
	}

	static void ShootPanel(Memory m, bool right)
	{
		while (!m.nowC || m.nowC.renderer.material.name == "Tnull (Instance)") Host.Frame();
		for (int i = 0; i < 16; i++)
		{
			// Panels 0–7 are wall 3 (MR1) and panels 8–15 are wall 4 (MR2). Tnull marks a panel
			// already shot.
			Material k = i < 8 ? m.MR1[i] : m.MR2[i - 8];
			if (k != m.Tnull && (k.name + " (Instance)" == m.nowC.renderer.material.name) == right)
			{
				Shoot(Room().walls[i < 8 ? 3 : 4].GetComponent<CubeWallNUM>().walls[i % 8]);
				return;
			}
		}
	}

	[Fact]
	public void J55_memory_16_matching_shots_pass()
	{
		Memory m = Remember();
		ShootPanel(m, true);
		int used = System.Array.IndexOf(m.MR1.Concat(m.MR2).ToArray(), m.Tnull);
		while (!m.nowC) Host.Frame();
		// Shooting an already used panel again leaves nowYes at GameNum − 1.
		Shoot(Room().walls[used < 8 ? 3 : 4].GetComponent<CubeWallNUM>().walls[used % 8]); // a panel already shot is not judged
		Assert.Equal(m.GameNum - 1, m.nowYes);
		for (int i = 1; i < 16; i++) ShootPanel(m, true);
		Host.Frame();
		Assert.Equal("成功通过考验！", Tip());
		Assert.True(PropR.isE && PropR.isF);
		Assert.Equal(0, m.notNum);
		Assert.Equal("right (Instance)", m.Mwall.GetComponent<WallTX>().wall1.renderer.material.name);
		Host.Wait(12);
		Assert.False(m.Mwall);
		Game.NoErrors();
	}

	[Fact]
	public void J55_memory_five_misses_or_time_out_fail()
	{
		Memory m = Remember();
		for (int i = 1; i <= 5; i++)
		{
			ShootPanel(m, false);
			Host.Frame();
			Assert.Equal(i, Locked());
		}
		Assert.Equal("考验失败！5扇门已关闭！", Tip());
		Assert.Equal("wrong (Instance)", m.Mwall.GetComponent<WallTX>().wall1.renderer.material.name);
		m = Remember();
		Assert.True(p1.isGun && GunLoadToP1.p1HaveGun);
		m.GameTime = 1;
		Host.Wait(4.1f);
		Assert.Equal(1, Locked());
		GameObject panel = Room().walls[3].GetComponent<CubeWallNUM>().walls[0];
		// The shot still lands on the panel but is not judged.
		Assert.Equal(panel, Shoot(panel)); // the cube is gone: the shot is not judged
		Host.Wait(12.5f);
		Assert.Equal(5, Locked());
		Assert.Equal("考验失败！5扇门已关闭！", Tip());
		Assert.True(m.Mwall.GetComponent<WallTX>().not);
		Host.Wait(6);
		Assert.False(m.Mwall); // the cover came down, then rose and went
		Game.NoErrors();
	}

	[Fact]
	public void J56_space_room_die_opens_its_wall_and_moves_the_player_on()
	{
		SpaceRoom s = Trial<SpaceRoom>("SpaceRoom");
		Assert.Equal("事物:时空驱动间", Hud("SpecificTips/name"));
		Assert.True(s.TX[0].activeSelf);
		s.isLimit = true;
		Vector3[] at = s.DWallT.Select(t => t.localPosition).ToArray();
		Host.Press("E");
		Host.Wait(1);
		TwirlEffect tw = Game.Find("p1/GunCamera").GetComponent<TwirlEffect>();
		Assert.True(tw.enabled);
		Host.Wait(1.2f);
		Assert.False(tw.enabled);
		// RWint is a shuffle of the six wall slots.
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, s.RWint.OrderBy(r => r));
		for (int i = 0; i < 6; i++) Assert.Equal(at[s.RWint[i]], s.DWall[i].transform.localPosition);
		Assert.True(s.Dice.activeSelf);
		Host.Wait(3);
		Assert.NotNull(Shoot(s.Dice));
		Assert.True(s.Dice.GetComponent<DiceProp>().Dspeed);
		Host.Wait(12);
		Assert.Equal("点数已获取，现在可以打开房门", Tip());
		// LName is the die's number n. Wall n − 1 is removed and the next wall is marked isL.
		int n = int.Parse(s.LName), slot = s.RWint[n - 1];
		Assert.False(s.DWall[n - 1]);
		Assert.True(s.DWall[n % 6].GetComponent<DelWall>().isL);
		int[] before = { p1.addX, p1.addY, p1.addZ };
		GameObject door = Room().doors[new[] { 3, 0, 5, 1, 4, 2 }[slot]];
		Scenes.Aim(door);
		Host.Press("E");
		OrganR.NewR = false; // the next room's roll belongs to the maze's part
		Host.Wait(2);
		Assert.Equal("传送成功，请前进", Tip());
		// Slots 0 and 5 move along X, 1 and 3 along Z, and 2 and 4 along Y. For example, n = 3 in
		// slot 1 adds 3 to addZ.
		int axis = slot == 0 || slot == 5 ? 0 : slot == 1 || slot == 3 ? 2 : 1;
		Assert.Equal(before[axis] + n, new[] { p1.addX, p1.addY, p1.addZ }[axis]);
		Assert.False(s.over);
		Game.NoErrors();
	}
}
