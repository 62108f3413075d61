/*
 * Drives the bag, pickups and usable items in a running GameRoom. Each test starts a game with
 * Begin, fills the bag directly through BagCubeKZ.addIcon or by pressing F near a pickup, and
 * moves an entry into the hand by clicking its cell and its button through Take. Tab or Mouse0
 * then uses the item in hand. Assertions read the tip, the static bag list BagCubeKZ.nowHaveProp
 * with its count nowi, and static flags in p1, DProp, PropR and OrganR. Stand places the player at
 * a given x and z: 12.5 along z lies between rooms, which several tests use to leave the start
 * room.
 */
using UnityEngine;
using Xunit;
using static Game;

public class ItemsTests
{
	/// <summary>
	/// A member of the class takes precedence over the static import, so Tip calls in this file
	/// read the tip through MainGameTime.nowSimple rather than Game.Tip's path.
	/// </summary>
	static string Tip() { return Game.Find("UI Root/MainGameTime").GetComponent<MainGameTime>().nowSimple.transform.FindChild("text").GetComponent<UILabel>().text; }
	static BagCubeKZ Bag() { return Game.Find("UI Root").GetComponent<BagCubeKZ>(); }
	/// <summary>
	/// The BagCubeSX of the bag entry at index i; entries shift down when one is deleted.
	/// </summary>
	static BagCubeSX Sx(int i) { return BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>(); }
	static GameObject Cell(string path) { return Game.Find("UI Root/Menu/BagUI/Bag/BagG/" + path); }
	static GameObject Tab(string name) { return Game.Find("UI Root/Menu/BagUI/Bag/" + name); }
	static UILabel BagLabel(string name) { return Tab(name).GetComponent<UILabel>(); }

	// A new game past the story, the camera tilted 15° down so the aim meets things on the floor.
	static void Begin(string name)
	{
		Game.NewGame(name);
		Game.EndStory();
		Host.SetAxis("Mouse Y", -1); Host.Frame(); Host.SetAxis("Mouse Y", 0);
	}

	static void Stand(float x, float z)
	{
		GameObject p = Game.Find("p1");
		p.transform.position = new Vector3(x, -3.5f, z);
		p.transform.rotation = Quaternion.identity;
		// The short wait gives the aim time to register what is now in front of the player.
		Host.Wait(0.06f);
	}

	// Selects a bag cell and presses its "get" (or "Equipment") button.
	static void Take(int cell, string button = "get")
	{
		// The cell must be selected before its button is clicked.
		Host.Click(Cell("" + cell));
		Host.Click(Cell(cell + "/" + button));
	}

	[Fact]
	public void J18_bag_stacks_by_name_up_to_30_kinds_and_packs_on_delete()
	{
		Begin("Ida");
		BagCubeKZ bag = Bag();
		// Equal names stack into one entry: two names give nowi 2, and Wire holds 2 + 3 = 5.
		bag.addIcon("Wire", 2); bag.addIcon("Hemostasis", 1); bag.addIcon("Wire", 3);
		Assert.Equal(2, BagCubeKZ.nowi);
		Assert.Equal(5, Sx(0).num);
		Assert.Equal("5", Sx(0).transform.FindChild("num").GetComponent<UILabel>().text);
		Assert.Equal("电线", Sx(0).ChinaName);
		Assert.Equal("Spare parts", Sx(0).PropClass);
		Assert.Equal("Care", Sx(1).PropClass);
		// After a second, the icon has moved to its cell's position.
		Host.Wait(1);
		Assert.Equal(Cell("1").transform.localPosition, BagCubeKZ.nowHaveProp[1].transform.localPosition);
		// Deleting all 5 Wire empties the entry. The bag packs, so Hemostasis moves to index 0,
		// and its object is renamed "0".
		bag.DeleteIcon(5, "Wire");
		Host.Frame();
		Assert.Equal(1, BagCubeKZ.nowi);
		Assert.Equal("Hemostasis", Sx(0).log);
		Assert.Equal("0", BagCubeKZ.nowHaveProp[0].name);
		// Of the 40 new names, only 29 fit beside Hemostasis, for a cap of 30 kinds; the rest log
		// that the bag is full.
		for (int i = 0; i < 40; i++) bag.addIcon("k" + i, 1);
		Assert.Equal(30, BagCubeKZ.nowi);
		Assert.Contains("背包已满", Host.Log);
		// A name already in the bag still stacks when the bag is full.
		bag.addIcon("Hemostasis", 1);
		Assert.Equal(2, Sx(0).num);
		Game.NoErrors();
	}

	[Fact]
	public void J19_pick_up_with_F_within_reach_and_the_detector_into_hand()
	{
		Begin("Jon");
		// At (−3, −3) nothing is in reach, so F adds nothing; from (−3, 2) F picks up the medical
		// package and raises jsNum[3].
		Stand(-3, -3);
		Host.Press("F");
		Assert.Equal(0, BagCubeKZ.nowi);
		int got = WorkUI.jsNum[3];
		Stand(-3, 2);
		Host.Press("F");
		Assert.Equal("获得 医疗包", Tip());
		Assert.Equal("Medical package", Sx(0).log);
		Assert.Equal(got + 1, WorkUI.jsNum[3]);
		Host.Frame();
		Assert.Null(Game.Find("(0.0, 0.0, 0.0)/TheOrgan/PropFly/Medical package"));
		// Adding 29 names fills the bag to 30 kinds, so the next F fails.
		for (int i = 1; i < 30; i++) Bag().addIcon("k" + i, 1);
		Stand(0, 2);
		Host.Press("F");
		Assert.Equal("拾取失败：背包已满！", Tip());
		// Deleting k1 leaves 29 entries, so the thrown seeker picked up next goes to index 29. It
		// also goes straight into the hand.
		Bag().DeleteIcon(1, "k1");
		GameObject seeker = (GameObject)Object.Instantiate(Game.Find("p1/GunCamera/PropPrefab/Shabby seeker").GetComponent<ShabbySeekerFunction>().rx);
		seeker.name = "Shabby seeker2";
		seeker.transform.position = new Vector3(0, -3.2f, 3);
		Host.Frame();
		Host.Press("F");
		Assert.Equal("Shabby seeker", Sx(29).log);
		Assert.Equal("Shabby seeker", LoadProp.Prop.name);
		Assert.Equal("Shabby seeker", Game.Find("UI Root/MainGameTime/PropIcon").GetComponent<UISprite>().spriteName);
		Game.NoErrors();
	}

	[Fact]
	public void J20_tabs_select_hover_trash_count_and_get()
	{
		Begin("Kay");
		Bag().addIcon("Wire", 3); Bag().addIcon("Hemostasis", 1); Bag().addIcon("Bomb", 1);
		Host.Frame();
		// The Care tab hides the Spare parts entry (Wire) and shows Hemostasis.
		Host.Click(Tab("Care"));
		Assert.False(BagCubeKZ.nowHaveProp[0].activeSelf);
		Assert.True(BagCubeKZ.nowHaveProp[1].activeSelf);
		Host.Click(Tab("All"));
		Host.Click(Cell("1"));
		Assert.Equal("止血贴", BagLabel("PropName").text);
		Assert.Equal("2", BagLabel("Precious").text);
		Assert.True(Game.Find("UI Root/Menu/BagUI/Bag/BagLeft/Prop3DXS/Hemostasis").activeSelf);
		Assert.True(Cell("1/get").activeSelf);
		// Hovering shows the hovered cell's details; leaving restores the selected cell's.
		Host.Hover(Cell("0"), true);
		Assert.Equal("电线", BagLabel("PropName").text);
		Host.Hover(Cell("0"), false);
		Assert.Equal("止血贴", BagLabel("PropName").text);
		// With the single Hemostasis selected, Trash deletes it outright, and Bomb moves up to
		// index 1.
		Host.Click(Tab("Trash"));
		Assert.Equal(2, BagCubeKZ.nowi);
		Assert.Equal("Bomb", Sx(1).log);
		// With the stack of 3 Wire selected, Trash opens a count box prefilled with 3; entering 2
		// leaves 1.
		Host.Click(Cell("0"));
		Host.Click(Tab("Trash"));
		GameObject count = Tab("setDeleteNum");
		Assert.True(count.activeSelf);
		Assert.Equal("3", count.transform.FindChild("Input").GetComponent<UIInput>().value);
		count.transform.FindChild("Input").GetComponent<UIInput>().value = "2";
		Host.Click(count.transform.FindChild("ok").gameObject);
		Assert.Equal(1, Sx(0).num);
		Assert.False(count.activeSelf);
		Take(1);
		Assert.Equal("按下 TAB 键来使用道具", Tip());
		Host.Frame();
		Assert.True(Game.Find("p1/GunCamera/PropPrefab/Bomb").activeSelf);
		Assert.True(p1.isProp);
		Assert.Equal("Bomb", DProp.PropName);
		Game.NoErrors();
	}

	[Fact]
	public void J21_equip_shoes_and_machine_package_old_one_back_to_bag()
	{
		Begin("Lee");
		Bag().addIcon("Lshoes", 1); Bag().addIcon("Machine package", 2);
		// The shoes raise the speed to 6.3, and the bag packs so that Machine package moves to
		// index 0.
		Take(0, "Equipment");
		Host.Frame();
		Assert.Equal(6.3f, p1.p1Speed, 3);
		Assert.Equal("Lshoes", Game.Find("UI Root/Menu/PlayerUI/shoes").GetComponent<UISprite>().spriteName);
		Assert.Equal("Lshoes", p1.nowE[1]);
		Assert.Equal("Machine package", Sx(0).log);
		// Equipping one of two packs sets the use limit to 2 and leaves 1. A second equip keeps
		// the limit at 2 and still leaves 1, since the old package comes back to the bag.
		Take(0, "Equipment");
		Assert.Equal(2, p1.p1CanUsePropMax);
		Assert.Equal(1, Sx(0).num);
		Take(0, "Equipment");
		Assert.Equal(2, p1.p1CanUsePropMax);
		Assert.Equal(1, Sx(0).num);
		Assert.Equal("Machine package", Game.Find("UI Root/Menu/PlayerUI/body").GetComponent<UISprite>().spriteName);
		Host.Frame();
		Assert.Equal("已使用次数：0/2", Game.Find("UI Root/MainGameTime/PropUseNum").GetComponent<UILabel>().text);
		Game.NoErrors();
	}

	[Fact]
	public void J22_use_heals_once_per_room_and_only_inside_a_room()
	{
		Begin("May");
		Bag().addIcon("Hemostasis", 2);
		p1.p1Health = 50;
		Take(0);
		// At z = 12.5 the player is outside any room, so the item is refused and its count is
		// unchanged.
		Stand(0, 12.5f);
		Host.Press("Tab");
		Assert.Equal("空能量：必须在房间内使用！", Tip());
		Assert.Equal(2, Sx(0).num);
		Stand(0, 0);
		Host.Press("Tab");
		// Inside the room it heals 5: 50 becomes 55, and the room's use count becomes 1.
		Assert.Equal("生命回复 5%！", Tip());
		Assert.Equal(55f, p1.p1Health);
		Assert.Equal(1, Sx(0).num);
		Assert.Equal(1, Room().p1NowUsePropNum);
		Take(0);
		// With the default limit, a second use in the same room is refused and nothing is
		// consumed.
		Host.Press("Tab");
		Assert.Equal("溢出：一个房间只可使用有限次道具", Tip());
		Assert.Equal(1, Sx(0).num);
		Game.NoErrors();
	}

	[Fact]
	public void J22_time_prop_needs_its_window_antibody_keeps_the_room_clear()
	{
		Begin("Ned");
		// Raising the limit to 5 keeps the room's use count from blocking the items tested here.
		p1.p1CanUsePropMax = 5;
		Bag().addIcon("Incrustation", 1); Bag().addIcon("Antibody", 1);
		Take(0);
		Host.Press("Tab");
		Assert.Equal("不符合使用环境！", Tip());
		// The time item is refused until DProp.canADDtime opens its window; then it adds 10 s.
		DProp.canADDtime = true;
		Host.Press("Tab");
		Assert.Equal("限制时间增加了10秒！", Tip());
		Assert.True(DProp.ADDtime);
		Assert.Equal(10f, DProp.ADDtimeNUM);
		Take(0);
		// Half a second after the antibody, the state reads "miss poor" for the start room, the
		// player still exists and the bag is empty.
		Host.Press("Tab");
		Host.Wait(0.5f);
		Assert.Equal("miss poor", p1.State);
		Assert.Equal("(0.0, 0.0, 0.0)", DProp.MissName);
		Assert.NotNull(GameObject.Find("p1"));
		Assert.Equal(0, BagCubeKZ.nowi);
		Game.NoErrors();
	}

	[Fact]
	public void J22_analeptic_lasts_until_the_room_is_left_space_control_breaks()
	{
		Begin("Uma");
		p1.p1CanUsePropMax = 5;
		Bag().addIcon("Analeptic", 1); Bag().addIcon("Space control", 1);
		Take(0);
		Host.Press("Tab");
		Host.Frame();
		// Excitement raises attack from 2 to 2.2 and speed from 6 to 6.6.
		Assert.Equal("Excitement", p1.State);
		Assert.Equal(2.2f, p1.p1Hit, 3);
		Assert.Equal(6.6f, p1.p1Speed, 3);
		Take(0);
		// Space control reports failure and sets FixlowP, which adds it to the repair list.
		Host.Press("Tab");
		Assert.Equal("清除程序执行无效", Tip());
		Assert.True(DProp.FixlowP);
		Assert.NotNull(Game.Find("UI Root/MainGameTime/FixUI/Panel/U/Space control"));
		// Leaving the room ends the effect: the state is cleared and the speed is 6, but attack
		// settles at 1.98 rather than 2.
		Stand(0, 12.5f);
		Assert.Equal("莫名的空虚感袭来，属性骤降！", Tip());
		Assert.Equal("", p1.State);
		Assert.Equal(6f, p1.p1Speed, 3);
		Assert.Equal(1.98f, p1.p1Hit, 3);
		Game.NoErrors();
	}

	[Fact]
	public void J23_induction_breaks_and_fix_repairs_it()
	{
		Begin("Oda");
		p1.p1CanUsePropMax = 3;
		Bag().addIcon("Induction", 1); Bag().addIcon("Fix", 1);
		Take(0);
		Host.Press("Tab");
		// The sensor shows the exit coordinates NewGame stored (25, 12, 22) and locks movement
		// until E.
		Assert.Equal("X:25  Y:12  Z:22", Game.Find("UI Root/MainGameTime/exit/num").GetComponent<UILabel>().text);
		Assert.True(zjr.P1MoveClose);
		Host.Press("E");
		Assert.False(zjr.P1MoveClose);
		// The second use finds the sensor broken.
		Host.Press("Tab");
		Assert.Equal("此道具已损坏！无法使用", Tip());
		Take(1);
		Host.Press("Tab");
		GameObject fix = Game.Find("UI Root/MainGameTime/FixUI");
		Assert.True(fix.activeSelf);
		// Picking the sensor in FixUI and confirming repairs it, clears FixOutP and uses up Fix,
		// leaving one entry.
		Host.Click(fix.transform.FindChild("Panel/U/Induction").gameObject);
		Host.Click(fix.transform.FindChild("ok").gameObject);
		Assert.Equal("出口感应器 已修复！", Tip());
		Assert.False(DProp.FixOutP);
		Assert.False(fix.activeSelf);
		Assert.Equal(1, BagCubeKZ.nowi);
		Game.NoErrors();
	}

	[Fact]
	public void J24_clay_becomes_an_item_lost_on_leaving_the_room()
	{
		Begin("Pat");
		Bag().addIcon("Sober", 1); Bag().addIcon("Machine clay", 1);
		Take(1);
		Host.Press("Tab");
		GameObject clay = Game.Find("UI Root/MainGameTime/clayUI");
		Assert.True(clay.activeSelf);
		Host.Click(clay.transform.FindChild("Panel/U/Sober").gameObject);
		// The clay becomes one more Sober, stacking to 2, and is marked by NoTakeButTake.
		Host.Click(clay.transform.FindChild("ok").gameObject);
		Assert.Equal("获得 清醒药", Tip());
		Assert.Equal(2, Sx(0).num);
		Assert.Equal(1, BagCubeKZ.nowi);
		Assert.Equal("Sober", DProp.PropName);
		Assert.True(DProp.NoTakeButTake);
		// Leaving the room destroys the clay-made copy, taking Sober back to 1.
		Stand(0, 12.5f);
		Assert.Equal("形变： 清醒药 销毁", Tip());
		Assert.Equal(1, Sx(0).num);
		// A one-only item first does not keep the spare part or the shoes off the clay's list.
		Bag().addIcon("Player", 1); Bag().addIcon("Wire", 1); Bag().addIcon("Lshoes", 1);
		Assert.Null(clay.transform.FindChild("Panel/U/Player"));
		Assert.NotNull(clay.transform.FindChild("Panel/U/Wire"));
		Assert.NotNull(clay.transform.FindChild("Panel/U/Lshoes"));
		Game.NoErrors();
	}

	[Fact]
	public void J25_bomb_blasts_the_locked_door_open()
	{
		Begin("Quin");
		GameObject door = Room().doors[0];
		// Setting can locks the forward door; standing at z = 6 the aim meets it, and Notop reads
		// true.
		door.GetComponent<RoomAllNot>().can = true;
		Bag().addIcon("Bomb", 1);
		Take(0);
		Stand(0, 6);
		Assert.True(door.GetComponent<opend>().Notop);
		// Mouse0 sets the bomb off, which uses it up and counts one use in the room. Three seconds
		// later the lock is gone and the pylon has a Rigidbody.
		Host.Press("Mouse0");
		Host.Wait(0.06f);
		Assert.Equal("爆破装置启动了！", Tip());
		Assert.Equal(0, BagCubeKZ.nowi);
		Assert.Equal(1, Room().p1NowUsePropNum);
		Host.Wait(3);
		Assert.Equal("炸开了锁住的门！", Tip());
		Assert.Null(door.transform.FindChild("Blast"));
		Assert.NotNull(door.transform.FindChild("NOT/SF_pylon2").GetComponent<Rigidbody>());
		// After the blast, setting can again no longer sets Notop.
		door.GetComponent<RoomAllNot>().can = true;
		Host.Wait(0.1f);
		Assert.False(door.GetComponent<opend>().Notop);
		Game.NoErrors();
	}

	[Fact]
	public void J26_thrown_detector_fires_the_next_room_early_and_hides_its_robots()
	{
		Begin("Rex");
		// A copy of the room 25 ahead stands in as the next room, with bot as its only AI.
		GameObject next = (GameObject)Object.Instantiate(Room().room, new Vector3(0, 0, 25), Quaternion.identity);
		NewRoom nr = next.GetComponent<NewRoom>();
		GameObject bot = new GameObject("bot");
		nr.nowAI[0] = bot; nr.nowAINum = 1;
		Bag().addIcon("Shabby seeker", 1);
		Take(0);
		Host.Wait(0.06f);
		Assert.Equal("按下鼠标左键来往准心方向投掷！", Tip());
		// Throwing with Mouse0 uses the seeker up without counting a room use.
		Host.Press("Mouse0");
		Host.Frame();
		Assert.Equal(0, BagCubeKZ.nowi);
		Assert.Equal(0, Room().p1NowUsePropNum);
		GameObject thrown = GameObject.Find("Shabby seeker2");
		// Moving the thrown seeker into the next room fires its trigger early and hides its robot.
		thrown.transform.position = new Vector3(0, -3, 25);
		Host.Wait(0.1f);
		Assert.True(nr.P1Trigger);
		Assert.True(nr.isShoesCF);
		Assert.False(bot.activeSelf);
		Game.NoErrors();
	}

	[Fact]
	public void J27_music_player_lifts_energy_then_breaks()
	{
		Begin("Sam");
		p1.p1CanUsePropMax = 2;
		Bag().addIcon("Player", 1);
		Take(0);
		Host.Press("Tab");
		PlayerFunction pf = Game.Find("PropCSFunction").GetComponent<PlayerFunction>();
		// Each play lasts a random time from 15 to 59; every 3 s energy rises by 2.
		Assert.InRange(pf.playerTime, 15, 59);
		float e = p1.p1Energy;
		Host.Wait(3);
		Assert.Equal(e + 2, p1.p1Energy, 3);
		Assert.Equal("精神值增加2.0%！", Tip());
		// Setting nowTime just short of playerTime ends the play, breaks the player and adds it to
		// the repair list.
		pf.nowTime = pf.playerTime - 0.01f;
		Host.Wait(0.1f);
		Assert.Equal("播放器已损坏！", Tip());
		Assert.NotNull(Game.Find("UI Root/MainGameTime/FixUI/Panel/U/Player"));
		Take(0);
		// Using it broken still costs a room use, which now reads 1.
		Host.Press("Tab");
		Host.Frame();
		Assert.Equal("播放器已损坏！无法播放", Tip());
		Assert.Equal(1, Room().p1NowUsePropNum);
		Game.NoErrors();
	}

	[Fact]
	public void J28_drops_follow_rarity_chest_and_materials_room_spawn_them()
	{
		Begin("Tia");
		// The fourth setGL flag gives a static pick of class Spare parts.
		PropR.setGL(false, false, false, true);
		PropR.RaP("s");
		Assert.Equal("Spare parts", PropR.cp.toClass(PropR.nowStaticSelectProp.name));
		// Seed 5 keeps the 40 rolls repeatable. Each round checks that PropR fills the fly slot,
		// puts exactly one BoxProp in oN[6] and counts the rarity-1 picks.
		Random.seed = 5;
		int filled = 0, common = 0;
		for (int i = 0; i < 40; i++)
		{
			PropR.setGL(false, false, true, false);
			PropR.RaP("f");
			if (PropR.setProp3DM[0] != null) filled++;
			PropR.setGL(false, false, true, false);
			PropR.RaP("s");
			Assert.Single(OrganR.oN[6].GetComponentsInChildren<BoxProp>());
			if (PropR.cp.toPrecious(PropR.nowStaticSelectProp.name) == 1) common++;
		}
		Assert.InRange(filled, 36, 40);
		Assert.InRange(common, 14, 30);
		// The last static pick under this seed is of class Care; a room built afterwards carries
		// the chest.
		string pick = PropR.nowStaticSelectProp.name;
		Assert.Equal("Care", PropR.cp.toClass(pick));
		GameObject next = (GameObject)Object.Instantiate(Room().room, new Vector3(0, 0, 25), Quaternion.identity);
		Transform fly = next.transform.FindChild("TheOrgan/PropFly");
		Assert.NotNull(next.transform.FindChild("TheOrgan/PropRoomStatic/PropBox/Chest"));
		// 0.6 s after the player enters, the chest is gone, its pick lies in PropFly, and
		// nowStaticSelectProp is cleared.
		Stand(0, 25);
		Host.Wait(0.6f);
		Assert.NotNull(fly.FindChild(pick));
		Assert.Null(next.transform.FindChild("TheOrgan/PropRoomStatic/PropBox/Chest"));
		Assert.Null(PropR.nowStaticSelectProp);
		GameObject mat = System.Array.Find(Game.Find("OrganR").GetComponent<OrganR>().LowerRoom, g => g.GetComponent<LowPropRoom>() != null);
		// Placing the materials room as the lower organ shows its tip and scatters 3 Spare parts
		// pickups.
		next.GetComponent<NewRoom>().setOR("LowerRoom", mat);
		Host.Frame();
		Assert.Equal("附近有材料储备区域", Tip());
		int parts = 0;
		foreach (Transform t in fly) if (PropR.cp.toClass(t.name) == "Spare parts") parts++;
		Assert.Equal(3, parts);
		Game.NoErrors();
	}

	[Fact]
	public void J29_each_profession_applies_its_perk_and_head_icon()
	{
		string[] works = { "医生", "学生", "警察", "算命先生", "校长", "恐怖分子", "越狱专家", "和尚", "运动员", "心理学家" };
		// Max health, speed, attack, energy drain, ADDE, ADDH, item chance bonus.
		float[,] want = {
			{ 100, 6, 2, 1, 0, 0, 0 }, { 100, 8, 2, 0.5f, 0, 0, 0 }, { 130, 6, 2.8f, 1, 0, 0, 0 },
			{ 100, 6, 2, 0.5f, 0, 0, 30 }, { 110, 6, 2, 0.5f, 0, 0, 5 }, { 90, 7, 3, 1, 1.3f, 0, 0 },
			{ 100, 7, 2, 1, 0, 0, 0 }, { 100, 6, 2, 0.5f, 0, 2, 0 }, { 150, 6, 2, 0.05f, 0, 0, 0 },
			{ 100, 6, 2, 1, 0.01f, 0, 0 } };
		// Professions are checked by index against the rows of want; each gets a fresh game, and
		// 1.1 s for its perk to apply.
		for (int i = 0; i < works.Length; i++)
		{
			Game.NewGame("W" + i);
			p1.p1Work = works[i];
			Host.Wait(1.1f);
			float[] got = { p1.ZDp1Health, p1.p1Speed, p1.p1Hit, p1.p1EhitTime, p1.p1ADDE, p1.p1ADDH, Game.Find("OrganR").GetComponent<OrganR>().addPropsGL };
			// Compared to 3 decimals, since the perks are floating-point products.
			for (int k = 0; k < got.Length; k++) Assert.Equal(want[i, k], got[k], 3);
			Assert.Equal(works[i], Game.Find("UI Root/MainGameTime/head").GetComponent<UISprite>().spriteName);
			p1TalentFunction tf = Game.Find("p1").GetComponent<p1TalentFunction>();
			if (i == 0)
			{
				// For profession 0, the talent timer at 479.9 reaches its payout within 0.2 s and
				// gives Hemostasis.
				tf.js = 479.9f;
				Host.Wait(0.2f);
				Assert.Equal("Hemostasis", Sx(0).log);
			}
			if (i == 2) Assert.Equal(17, Game.Find("p1/GunCamera/GunPrefab").GetComponent<GunLoadToP1>().BulletMax[1]);
			if (i == 6) Assert.True(Game.Find("OrganR").GetComponent<OrganR>().isYY);
			// Profession 9 starts with Survey lies in the bag and sets both talent flags.
			if (i == 9)
			{
				Assert.Equal("Survey lies", Sx(0).log);
				Assert.True(Game.Find("p1").GetComponent<DProp>().isXLZJ);
				Assert.True(tf.isgetProp2);
			}
		}
		Game.NoErrors();
	}
}
