/*
 * Drives the GameRoom scene test by test. Each test starts a game through Game.NewGame, feeds key
 * presses, held keys, axes and waits through Host, and asserts on the static state in p1, zjr,
 * OrganR and BagCubeKZ and on UI widgets found by hierarchy path. NewGame resets PlayerPrefs and
 * the host's error list, so no saved data carries over between tests. Each test ends with
 * Game.NoErrors, so any error logged during the run fails it. Time-based asserts bracket an event
 * between two waits rather than hitting an exact frame.
 */
using UnityEngine;
using Xunit;
using static Game;

public class GameRoomTests
{

	[Fact]
	public void J08_new_game_fades_in_through_the_loading_screen()
	{
		// viaLoad passes through the "load" scene first; after 2.6 s the GameRoom level is loaded.
		Game.NewGame("Ann", true);
		Host.Wait(2.6f);
		Assert.Equal("GameRoom", Application.loadedLevelName);
		UISprite black = Game.Find("UI Root/Loading/BeginBlack").GetComponent<UISprite>();
		Host.Wait(1);
		// One second in, the black cover is partly faded; 20 s later it is fully clear.
		Assert.InRange(black.alpha, 0.1f, 0.6f);
		Host.Wait(20);
		Assert.Equal(0f, black.alpha);
		Assert.Equal("Ann", p1.p1Name);
		Assert.True(p1.p1nowIsinRoom);
		Game.NoErrors();
	}

	[Fact]
	public void J08_load_save_fills_bar_restores_and_waits_for_a_key()
	{
		Game.NewGame("Bob");
		GameObject p = Game.Find("p1"), room = Game.Find("(0.0, 0.0, 0.0)");
		// The room and the player are moved off their defaults so that the load must restore these
		// exact positions.
		room.transform.position = new Vector3(0, 0, 25);
		p.transform.position = new Vector3(1, -3.5f, 22);
		zjr.ChangeP1Speed(0.3f);
		Host.Wait(3.5f);
		// Distinct values are set for later comparison; p1EhitTime is recorded so the load can be
		// checked to leave it unchanged.
		p1.p1Health = 42; p1.p1Day = 3; p1.addX = -2; p1.nowE[1] = "Lshoes"; DProp.FixLieP = true; p1.p1Work = "学生";
		Game.Find("UI Root").GetComponent<BagCubeKZ>().addIcon("Hemostasis", 2);
		float e = p1.p1EhitTime;
		p.GetComponent<SaveAndLoad>().SaveGame();
		Assert.Equal("ok", PlayerPrefs.GetString("Bob存"));
		// The name is overwritten with "x", so only the save can bring back "Bob".
		SaveAndLoad.isLoadto = true; SaveAndLoad.loadnameto = "Bob"; p1.p1Name = "x";
		OrganR.cx = OrganR.cy = OrganR.cz = 0;
		p1.RGame();
		Host.Wait(0.1f);
		Assert.Equal("已提取该角色存档数据", Tip());
		// Movement stays locked while the load runs; the bar is 40–50% full after 2 s.
		Assert.True(zjr.P1MoveClose);
		Host.Wait(2);
		Assert.InRange(Game.Find("UI Root/Loading/Logo/Bar").GetComponent<UISprite>().fillAmount, 0.4f, 0.5f);
		Host.Wait(2.6f);
		// The game is frozen at timeScale 0 until any key is pressed.
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("按下任意键继续", Game.Find("UI Root/Loading/Logo/Text").GetComponent<UILabel>().text);
		Assert.Equal(42f, p1.p1Health);
		Assert.Equal(3, p1.p1Day);
		Assert.Equal("Bob", p1.p1Name);
		Assert.Equal(-2, p1.addX);
		Assert.Equal("Hemostasis", BagCubeKZ.nowHaveProp[0].GetComponent<BagCubeSX>().log);
		Assert.Equal(2, BagCubeKZ.nowHaveProp[0].GetComponent<BagCubeSX>().num);
		Assert.Equal("Lshoes", Game.Find("UI Root/Menu/PlayerUI/shoes").GetComponent<UISprite>().spriteName);
		Assert.NotNull(Game.Find("UI Root/MainGameTime/FixUI/Panel/U/Survey lies"));
		Assert.Equal(new Vector3(0, 0, 25), Game.Find("(0.0, 0.0, 25.0)").transform.position);
		// The player object is looked up again after the reload rather than reusing the earlier
		// reference.
		p = Game.Find("p1");
		Assert.Equal(new Vector3(1, -3.5f, 22), p.transform.position);
		Host.Press("Return");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(zjr.P1MoveClose);
		Assert.Equal(new Vector3(0, 0, 25), NewRoom.HaveRoom[0]);
		Host.Hold("W", true); Host.Wait(0.5f); Host.Hold("W", false);
		// Half a second of W from z = 22 at about 6.3 units a second carries the player past 24,
		// into the restored room.
		Assert.True(p.transform.position.z > 24);
		Assert.False(OrganR.ExitOver);
		Host.Wait(1.1f);
		Assert.InRange(p1.p1Speed, 6.29f, 6.31f);
		Assert.Equal(e, p1.p1EhitTime);
		Game.NoErrors();
	}

	[Fact]
	public void J09_story_then_tutorial_panels_closed_with_E()
	{
		Game.NewGame("Cid");
		Host.Wait(3.1f);
		// 3.1 s in, the story text shows, movement is locked, the HUD bars are hidden and the
		// camera is blurred.
		Assert.Equal("欢迎来到立方体的世界", MainGameTime.story.text);
		Assert.True(zjr.P1MoveClose);
		Assert.False(Game.Find("UI Root/MainGameTime/Bars").activeSelf);
		Assert.InRange(Game.Find("p1/GunCamera").GetComponent<Blur>().blurSize, 0.2f, 0.3f);
		// EndStory plays the states the camera waits for, which unlocks movement.
		Game.EndStory();
		Assert.False(zjr.P1MoveClose);
		Host.Press("E");
		Assert.Equal("别忘记带上有用的东西！", Tip());
		Host.Wait(6.1f);
		Assert.True(Game.Find("UI Root/MainGameTime/Bars").activeSelf);
		Assert.Equal("千万别落下房间里的东西", Tip());
		// The SpecificTips panel locks movement until E dismisses it, and a second panel follows
		// after 7 s.
		Host.Wait(5.5f);
		UILabel text = Game.Find("UI Root/MainGameTime/SpecificTips/text").GetComponent<UILabel>();
		Assert.True(zjr.P1MoveClose);
		Host.Wait(3);
		Assert.Contains("按下ESC找到背包", text.text);
		Host.Press("E");
		Assert.False(zjr.P1MoveClose);
		Host.Wait(7);
		Assert.Contains("每个房间只能使用有限次", text.text);
		Host.Press("E");
		UILabel tsul = Game.Find("UI Root/MainGameTime/Tutorial").GetComponent<UILabel>();
		Assert.Equal("按下ESC来找到背包使用道具", tsul.text);
		Assert.False(zjr.P1MoveClose);
		// Removing the three start-room pickups moves the tutorial on to the weapon-switch step.
		foreach (string n in new[] { "Medical package", "Induction", "Shabby seeker" }) Object.Destroy(Game.Find("(0.0, 0.0, 0.0)/TheOrgan/PropFly/" + n));
		Host.Wait(0.1f);
		Assert.Equal("使用鼠标滚轮可以切换武器", tsul.text);
		Assert.Equal("按下“空格键”可以进行跳跃", Tip());
		Host.SetAxis("Mouse ScrollWheel", 1); Host.Frame(); Host.SetAxis("Mouse ScrollWheel", 0);
		Assert.False(tsul.gameObject.activeSelf);
		Game.NoErrors();
	}

	[Fact]
	public void J10_walk_jump_float_slow_and_look()
	{
		Game.NewGame("Dan");
		Game.EndStory();
		GameObject p = Game.Find("p1"), cam = Game.Find("p1/GunCamera");
		Vector3 a = p.transform.position;
		Host.Hold("W", true); Host.Wait(1); Host.Hold("W", false);
		// One second of W moves about 6 units, the base speed.
		Assert.InRange(p.transform.position.z - a.z, 5.8f, 6.2f);
		int jumps = WorkUI.jsNum[8];
		Host.Press("Space");
		Host.Wait(0.3f);
		Assert.True(p.transform.position.y > a.y + 1);
		Host.Wait(0.7f);
		// One second after the jump the player is back at exactly the starting height, and jump
		// counter jsNum[8] has gone up by one.
		Assert.Equal(a.y, p.transform.position.y);
		Assert.Equal(jumps + 1, WorkUI.jsNum[8]);
		// canNoGRoom lets a jump keep rising, more than 5 units in 2 s; clearing it and waiting 2
		// s brings the player down again.
		zjr.canNoGRoom = true;
		Host.Press("Space"); Host.Wait(2);
		Assert.True(p.transform.position.y > a.y + 5);
		zjr.canNoGRoom = false; Host.Wait(2);
		zjr.ChangeP1Speed(2);
		// Speed 8 (6 plus the 2 from ChangeP1Speed) slowed by 6 for 1 s gives 2: 0.5 s of D moves
		// about 1 unit. 1.1 s later the speed is back to 8.
		p1.Deceleration(6, 1);
		a = p.transform.position;
		Host.Hold("D", true); Host.Wait(0.5f);
		Assert.InRange(p.transform.position.x - a.x, 0.9f, 1.1f);
		Host.Wait(0.6f); Host.Hold("D", false);
		Assert.Equal(8f, p1.p1Speed);
		zjr.P1MoveClose = true;
		a = p.transform.position;
		Host.Hold("A", true); Host.Wait(0.5f); Host.Hold("A", false);
		Assert.Equal(a, p.transform.position);
		zjr.P1MoveClose = false;
		// A Mouse X of 2 held for one frame turns the yaw by 30°, that is 15° per unit; Mouse Y
		// behaves the same, so 1 unit gives a pitch of 345.
		Host.SetAxis("Mouse X", 2); Host.Frame(); Host.SetAxis("Mouse X", 0);
		Assert.InRange(p.transform.eulerAngles.y, 29.9f, 30.1f);
		Host.SetAxis("Mouse Y", 1); Host.Frame(); Host.SetAxis("Mouse Y", 0);
		Assert.InRange(cam.transform.localEulerAngles.x, 344.9f, 345.1f);
		// addRoat raises the camera a further 10° at once (335); after 2 s it has settled back to
		// 345.
		cam.GetComponent<MouseLook>().addRoat = 10;
		Host.Frame();
		Assert.InRange(cam.transform.localEulerAngles.x, 334.9f, 335.1f);
		Host.Wait(2);
		Assert.InRange(cam.transform.localEulerAngles.x, 344.9f, 345.1f);
		Game.NoErrors();
	}

	[Fact]
	public void J11_vitals_clock_state_and_hud()
	{
		Game.NewGame("Eve");
		Game.EndStory();
		p1 p = Game.Find("p1").GetComponent<p1>();
		Transform hud = Game.Find("UI Root/MainGameTime").transform;
		// At S = 59.99 the next 0.04 s rolls the minute over: M becomes 1 and energy reads 60 −
		// 1/1.5 ≈ 59.333.
		p1.S = 59.99f;
		Host.Wait(0.04f);
		Assert.Equal(1f, p1.M);
		Assert.Equal(60 - 1 / 1.5f, p1.p1Energy, 3);
		Assert.Equal("清醒存活时间：0:1:0", hud.FindChild("PTime").GetComponent<UILabel>().text);
		Assert.Equal("第1天(疲劳)", hud.FindChild("Day").GetComponent<UILabel>().text);
		p1.p1Energy = 85; Host.Frame();
		Assert.Equal("精神饱满", p1.p1HealthState);
		p.P1HealthHit(29 * 2);
		Assert.Equal(80f, p1.p1Health, 3);
		// A negative hit heals and is capped at 100.
		p.P1HealthHit(-500);
		Assert.Equal(100f, p1.p1Health);
		p1.p1Health = 40; p1.p1Energy = 50; Host.Frame();
		Assert.Equal("重伤", p1.p1HealthState);
		// Bar fills are the value divided by 100: 40 gives 0.4 and 50 gives 0.5.
		Assert.Equal(0.4f, hud.FindChild("Bars/Health").GetComponent<UISprite>().fillAmount, 3);
		Assert.Equal(0.5f, hud.FindChild("Bars/Energy").GetComponent<UISprite>().fillAmount, 3);
		p1.p1ADDH = 1;
		p.P1EnergyHit(4);
		Assert.Equal(48f, p1.p1Energy, 3);
		p.P1EnergyHit(-500);
		Assert.Equal(100f, p1.p1Energy);
		// With energy at 0, an energy hit of 1.2 × 2.9 = 3.48 lowers health from 50 to 49 instead.
		p1.p1Energy = 0; p1.p1Health = 50;
		p.P1EnergyHit(1.2f * 2.9f);
		Assert.Equal(49f, p1.p1Health, 3);
		p1.p1Health = 15; p1.p1Energy = 4; Host.Frame();
		Assert.Equal("衰竭", p1.p1HealthState);
		Assert.True(Game.Find("UI Root/MainGameTime/head").GetComponent<TweenColor>().enabled);
		Assert.True(Game.Find("p1/GunCamera").GetComponent<Blur>().enabled);
		Assert.Equal("注意！你的精神不佳！", Tip());
		// Coordinates are shown in 25-unit rooms: (50, 0, −25) reads X:2 Z:−1.
		p1.CoordinateSet(50, 0, -25); Host.Frame();
		Assert.Equal("X:2  Y:0  Z:-1", hud.FindChild("VecXYZ").GetComponent<UILabel>().text);
		GameObject panel = Game.Find("UI Root/Menu/PlayerUI");
		panel.SetActive(true); Host.Frame();
		Assert.Equal("Eve", panel.transform.FindChild("Name").GetComponent<UILabel>().text);
		Assert.Equal("衰竭", panel.transform.FindChild("State").GetComponent<UILabel>().text);
		Assert.Equal("6", panel.transform.FindChild("Speed").GetComponent<UILabel>().text);
		Assert.Equal(0.15f, panel.transform.FindChild("Health").GetComponent<UIProgressBar>().value, 3);
		Game.NoErrors();
	}

	[Fact]
	public void J12_room_shift_warns_shakes_moves_and_sometimes_the_exit()
	{
		Game.NewGame("Fay");
		Game.EndStory();
		// At 356.9 the shift cycle reaches its start within 0.2 s; 3 s later the warning panel and
		// the camera shake are on.
		p1.MoveTXtime = 356.9f;
		Host.Wait(0.2f);
		Assert.Equal("各房间周期性移位开始", Tip());
		Host.Wait(3);
		Assert.True(Game.Find("UI Root/MainGameTime/MoveRoomTS").activeSelf);
		Assert.True(Game.Find("p1/GunCamera").GetComponent<ShakeAnimation>().enabled);
		// After the shift, the room offsets are addX −2 and addY 1, with addZ between −3 and −1.
		Host.Wait(5.1f);
		Assert.False(Game.Find("UI Root/MainGameTime/MoveRoomTS").activeSelf);
		Assert.Equal(-2, p1.addX);
		Assert.Equal(1, p1.addY);
		Assert.InRange(p1.addZ, -3, -1);
		// Seeding fixes the later rolls. Each pass forces another shift, up to 40, and stops once
		// the exit's x or z leaves 25 or 22.
		Random.seed = 7;
		for (int i = 0; i < 40 && OrganR.cx == 25 && OrganR.cz == 22; i++)
		{
			Assert.Equal("你的房间位置已改变", Tip());
			p1.MoveTXtime = 359.99f;
			Host.Wait(5.2f);
		}
		Assert.Equal("出口位置被改变！请使用出口感应器", Tip());
		Assert.Equal(Color.red, Game.Find("UI Root/MainGameTime/exit/num").GetComponent<UILabel>().color);
		Assert.Equal("出口位置已变化,需出口感应器", Game.Find("UI Root/MainGameTime/exitts").GetComponent<UILabel>().text);
		p1.MoveTXtime = 356.9f;
		Host.Wait(0.2f);
		Assert.Equal("各房间周期性移位开始", Tip());
		Game.NoErrors();
	}

	[Fact]
	public void J13_between_rooms_jumps_outside_loses_oxygen()
	{
		Game.NewGame("Gus");
		Game.EndStory();
		GameObject p = Game.Find("p1");
		// z = 12.5 is halfway between the start room and the next, so the player counts as between
		// rooms and takes no damage.
		p.transform.position = new Vector3(0, -3.5f, 12.5f);
		Host.Wait(3);
		Assert.True(p1.p1NotINRoomBut);
		Assert.True(zjr.isjump);
		Assert.False(p1.p1nowIsinRoom);
		Assert.Equal(100f, p1.p1Health);
		// At z = 40 the player is more than 12.5 from any room built so far. Health holds for 2.4
		// s and has lost 80/2.9 ≈ 27.586 by 2.6 s.
		p.transform.position = new Vector3(0, -3.5f, 40);
		Host.Frame();
		Assert.False(p1.p1NotINRoomBut);
		Assert.False(zjr.isjump);
		Host.Wait(2.4f);
		Assert.Equal(100f, p1.p1Health);
		Host.Wait(0.2f);
		Assert.Equal(100 - 80 / 2.9f, p1.p1Health, 3);
		Assert.Equal("没氧气！赶快回去！！", Tip());
		// Back in the room, health stops falling.
		p.transform.position = new Vector3(0, -3.5f, 0);
		Host.Wait(3);
		Assert.Equal(100 - 80 / 2.9f, p1.p1Health, 3);
		Game.NoErrors();
	}

	[Fact]
	public void J14_pacemaker_revives_else_death_then_restart_or_reload()
	{
		Game.NewGame("Hal");
		Game.EndStory();
		Game.Find("UI Root").GetComponent<BagCubeKZ>().addIcon("Heart pacemaker", 1);
		// At zero health the pacemaker revives the player with 50 health and 100 energy, and it is
		// used up (nowi 0).
		p1.p1Health = 0;
		Host.Frame();
		Assert.Equal(50f, p1.p1Health);
		Assert.Equal(100f, p1.p1Energy);
		Assert.Equal(0, BagCubeKZ.nowi);
		Assert.Equal("心脏起搏器生效了！", Tip());
		Host.Wait(2);
		// Without a pacemaker, toDie is set by 2.4 s while time still runs; 0.2 s later time stops
		// and the death panel shows.
		p1.p1Health = 0;
		Host.Wait(2.4f);
		Assert.True(zjr.toDie);
		Assert.Equal(1f, Time.timeScale);
		Host.Wait(0.2f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Game.Find("UI Root/MainGameTime/Die").activeSelf);
		// K restarts a new game without the story, at full health.
		Host.Press("K");
		Host.Wait(1);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(zjr.toDie);
		Assert.False(Game.Find("FirsfStory").GetComponent<FirsfStory>().isF);
		Assert.Equal(100f, p1.p1Health);
		Host.Wait(3);
		// Dying after a save and pressing K reloads that save, which ends on the "press any key"
		// screen.
		Game.Find("p1").GetComponent<SaveAndLoad>().SaveGame();
		p1.p1Health = 0;
		Host.Wait(2.7f);
		Host.Press("K");
		Host.Wait(5);
		Assert.Equal(100f, p1.p1Health);
		Assert.Equal("按下任意键继续", Game.Find("UI Root/Loading/Logo/Text").GetComponent<UILabel>().text);
		Game.NoErrors();
	}
}
