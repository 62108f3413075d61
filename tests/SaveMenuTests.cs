/*
 * Drives the rest-point save, the save list, the Escape menu, the settings panel, the crafting
 * bench and the developer panel through clicks, key presses and timed waits. The tests check UI
 * labels, PlayerPrefs keys and static game fields. Each test starts its own game through Play and
 * ends with Game.NoErrors. Tip, Text and Click find objects by their hierarchy path, so a renamed
 * UI object breaks the lookup before any assertion runs. Saves are spaced by waits of 3.1 s
 * because J32 shows that a save made sooner is refused.
 */
using UnityEngine;
using Xunit;

public class SaveMenuTests
{
	/// <summary>
	/// Reads the label MainGameTime shows short tips in; it holds only the latest tip, so each
	/// check must follow right after the step that sets it.
	/// </summary>
	static string Tip() { return Game.Find("UI Root/MainGameTime").GetComponent<MainGameTime>().SimpleTipstext.GetComponent<UILabel>().text; }
	static string Text(string path) { return Game.Find(path).GetComponent<UILabel>().text; }
	/// <summary>
	/// Asserts that Host.Click hit the object, then runs one frame so the click's handlers have
	/// updated the UI before the next check.
	/// </summary>
	static void Click(string path) { Assert.True(Host.Click(Game.Find(path))); Host.Frame(); }

	// A new game without the opening story (as a restart skips it).
	static GameObject Play(string name)
	{
		Game.NewGame(name);
		p1.isf = true;
		Host.Frame();
		return Game.Find("p1");
	}

	[Fact]
	public void J32_rest_point_saves_after_a_day_of_rest_and_refuses_the_tenth_or_a_hasty_save()
	{
		// The rest point is the SaveWT child of the first room, which is named after its position.
		GameObject p = Play("Gus"), rest = Game.Find("(0.0, 0.0, 0.0)/SaveWT");
		rest.SetActive(true); Host.Frame();
		Assert.Equal("附近有可以休息的地点", Tip());
		Host.Wait(3.1f);
		// Known values let the day of rest be traced: day 1 becomes 2, health 50 becomes 60, and
		// energy 50 ends between 69.5 and 70.
		p1.p1Health = 50; p1.p1Energy = 50; p1.p1Day = 1;
		// With 存数 already at 9, the OK below is refused: a tip is shown, the window closes and
		// movement is released.
		PlayerPrefs.SetInt("存数", 9);
		p.transform.position = rest.transform.position; Host.Frame();
		Assert.Equal("是否保存记录？", Text("UI Root/MainGameTime/HCWindow/title/Label"));
		// The save prompt locks the player's movement through zjr.P1MoveClose until it is
		// answered.
		Assert.True(zjr.P1MoveClose);
		Click("UI Root/MainGameTime/HCWindow/ok");
		Assert.Equal("存档失败！最多9个玩家存档！", Tip());
		Assert.False(Game.Find("UI Root/MainGameTime/HCWindow").activeSelf);
		Assert.False(zjr.P1MoveClose);
		// With the key removed the count starts again from nothing; stepping off and back onto the
		// point raises the prompt again.
		PlayerPrefs.DeleteKey("存数");
		p.transform.position = new Vector3(0, -3.5f, -4); Host.Frame();
		p.transform.position = rest.transform.position; Host.Frame();
		Click("UI Root/MainGameTime/HCWindow/ok");
		Assert.Equal(2, p1.p1Day);
		Assert.Equal(60f, p1.p1Health);
		Assert.InRange(p1.p1Energy, 69.5f, 70f);
		Assert.Equal("休息了一天", Text("UI Root/MainGameTime/QBlack(Clone)/text"));
		Assert.Equal("数据已保存！", Tip());
		// The save writes each field under the player name plus a suffix. Slot key 1 holds the
		// name, which is why grid entry 1 lists Gus.
		Assert.Equal(2, PlayerPrefs.GetInt("Gus天"));
		Assert.Equal(60f, PlayerPrefs.GetFloat("Gus血"));
		Assert.Equal(1, PlayerPrefs.GetInt("存数"));
		Assert.Equal("Gus", PlayerPrefs.GetString("1"));
		Assert.Equal("Gus", Text("UI Root/Menu/LoadUI/Grid/1/SaveName"));
		SaveAndLoad sl = p.GetComponent<SaveAndLoad>();
		// A save made right after the last one is refused with a tip.
		p1.p1Health = 30;
		sl.SaveGame();
		Assert.Equal("保存间隔过小！", Tip());
		Host.Wait(3.1f);
		// Even after the interval, a save at zero health is not written: the stored health stays
		// 60.
		p1.p1Health = 0;
		sl.SaveGame();
		Assert.Equal(60f, PlayerPrefs.GetFloat("Gus血"));
		// A save under the same name after the repair and the last item are gone keeps neither.
		BagCubeKZ bag = Game.Find("UI Root").GetComponent<BagCubeKZ>();
		p1.p1Health = 60; DProp.FixLieP = true; bag.addIcon("Hemostasis", 1);
		sl.SaveGame();
		// FixLieP set to true is stored as 1 under Gus测谎仪.
		Assert.Equal(1, PlayerPrefs.GetInt("Gus测谎仪"));
		Host.Wait(3.1f);
		// Clearing both flags and saving again stores 0 and removes every item key up to the bag's
		// length, so the earlier save's entries do not survive.
		DProp.FixLieP = false; bag.DeleteIcon(1, "Hemostasis");
		sl.SaveGame();
		Assert.Equal("数据已保存！", Tip());
		Assert.Equal(0, PlayerPrefs.GetInt("Gus测谎仪"));
		for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; i++) Assert.False(PlayerPrefs.HasKey("Gus道具" + i));
		Game.NoErrors();
	}

	[Fact]
	public void J33_save_list_selects_deletes_and_loads_a_save()
	{
		GameObject p = Play("Hal");
		SaveAndLoad sl = p.GetComponent<SaveAndLoad>();
		Host.Wait(3.1f);
		// The first save is Hal at day 4 and coordinates (2, -1, 3); after renaming, the second
		// save goes to slot 2 as Ivy.
		p1.p1Day = 4; p1.CoordinateX = 2; p1.CoordinateY = -1; p1.CoordinateZ = 3;
		p.transform.position = Game.Find("(0.0, 0.0, 0.0)/SaveWT").transform.position;
		sl.SaveGame();
		Host.Wait(3.1f);
		p1.p1Name = "Ivy";
		sl.SaveGame();
		// Escape opens the menu and Load opens its save list, whose grid entries are named by slot
		// number.
		Host.Press("Escape");
		Click("UI Root/Menu/Load");
		Click("UI Root/Menu/LoadUI/Grid/2");
		Assert.Equal("Ivy", Text("UI Root/Menu/LoadUI/nowSelectName"));
		// Deleting the selected slot removes the save's keys and its slot key, lowers the count to
		// 1 and destroys its grid entry.
		Click("UI Root/Menu/LoadUI/Delete");
		Assert.False(PlayerPrefs.HasKey("Ivy天"));
		Assert.False(PlayerPrefs.HasKey("2"));
		Assert.Equal(1, PlayerPrefs.GetInt("存数"));
		Assert.Null(Game.Find("UI Root/Menu/LoadUI/Grid/2"));
		Click("UI Root/Menu/LoadUI/Grid/1");
		// Selecting slot 1 shows the coordinates stored with it.
		Assert.Equal("X:2 Y:-1 Z:3", Text("UI Root/Menu/LoadUI/xyz"));
		// Day 9 in memory has to become the stored 4 after loading, which shows that the values
		// come from PlayerPrefs.
		p1.p1Day = 9;
		Click("UI Root/Menu/LoadUI/Load");
		// Loading switches to the GameRoom scene at once and sets SaveAndLoad.isLoadto; the
		// loading screen then waits for a key.
		Assert.Equal("GameRoom", Application.loadedLevelName);
		Assert.True(SaveAndLoad.isLoadto);
		Host.Wait(5);
		Assert.Equal("按下任意键继续", Text("UI Root/Loading/Logo/Text"));
		Host.Press("Return");
		Host.Wait(0.1f);
		// After Return the game resumes with no prompt open, movement free and Hal's stored fields
		// in place.
		Assert.False(Game.Find("UI Root/MainGameTime/HCWindow").activeSelf);
		Assert.False(zjr.P1MoveClose);
		Assert.Equal("Hal", p1.p1Name);
		Assert.Equal(4, p1.p1Day);
		Assert.Equal("Hal", Text("UI Root/Menu/LoadUI/Grid/1/SaveName"));
		Game.NoErrors();
	}

	[Fact]
	public void J34_escape_menu_opens_switches_tabs_closes_and_leaves_to_main()
	{
		Play("Jon");
		GameObject menu = Game.Find("UI Root/Menu"), bars = Game.Find("UI Root/MainGameTime/Bars");
		// The menu opens with a turn: 0.2 s in, its y angle is between 30 and 60, and by 0.5 s it
		// is 0.
		Host.Press("Escape"); Host.Wait(0.2f);
		Assert.InRange(menu.transform.localEulerAngles.y, 30, 60);
		Host.Wait(0.3f);
		Assert.True(menu.activeSelf);
		Assert.Equal(0f, menu.transform.localEulerAngles.y, 2);
		// While the menu is open, movement is locked and the HUD bars are hidden.
		Assert.True(zjr.P1MoveClose);
		Assert.False(bars.activeSelf);
		p1.p1Day = 5;
		// The Player tab reads name and day from p1 when clicked, so the day set just before shows
		// as 5.
		Click("UI Root/Menu/Player");
		Assert.Equal("Jon", Text("UI Root/Menu/PlayerUI/Name"));
		Assert.Equal("第（5）天", Text("UI Root/Menu/PlayerUI/Day"));
		// Each tab click shows its own panel and hides the one shown before.
		Assert.False(Game.Find("UI Root/Menu/BagUI").activeSelf);
		Click("UI Root/Menu/Load");
		Assert.True(Game.Find("UI Root/Menu/LoadUI").activeSelf);
		Assert.False(Game.Find("UI Root/Menu/PlayerUI").activeSelf);
		Click("UI Root/Menu/Set");
		Assert.True(Game.Find("UI Root/Menu/SetUI").activeSelf);
		Click("UI Root/Menu/BagButton");
		Assert.True(Game.Find("UI Root/Menu/BagUI").activeSelf);
		Assert.False(Game.Find("UI Root/Menu/SetUI").activeSelf);
		// Escape closes the menu and restores movement and the bars; the Close button closes it
		// too.
		Host.Press("Escape"); Host.Wait(0.5f);
		Assert.False(menu.activeSelf);
		Assert.False(zjr.P1MoveClose);
		Assert.True(bars.activeSelf);
		Host.Press("Escape"); Host.Wait(0.5f);
		Assert.True(menu.activeSelf);
		Click("UI Root/Menu/Close"); Host.Wait(0.5f);
		Assert.False(menu.activeSelf);
		Host.Press("Escape"); Host.Wait(0.5f);
		// Leaving to the main menu writes each WorkUI.jsNum entry under WorkJS plus its index,
		// then passes through the load scene into main within 3 s.
		WorkUI.jsNum[3] = 7;
		Click("UI Root/Menu/SystemButton");
		Assert.Equal(7, PlayerPrefs.GetInt("WorkJS3"));
		Assert.Equal("load", Application.loadedLevelName);
		Host.Wait(3);
		Assert.Equal("main", Application.loadedLevelName);
		Game.NoErrors();
	}

	[Fact]
	public void J35_in_game_settings_sound_mouse_quality_resolution_fullscreen()
	{
		GameObject p = Play("Kim");
		// These static fields seed the panel; the resolution label shows winS when the panel
		// opens.
		MainSetUI.ViewQS = "好"; MainSetUI.winS = "1280*720"; MainSetUI.fullS = false;
		Host.Press("Escape");
		Click("UI Root/Menu/Set");
		SetUI s = Game.Find("UI Root/Menu/SetUI").GetComponent<SetUI>();
		Assert.Equal("1280*720", s.ViewW.text);
		// After a frame, a mouse slider value of 0.5 shows as sensitivity 10 on both the body's X
		// and the camera's Y MouseLook, and MCV becomes AudioListener.volume.
		s.MouseSpeed.value = 0.5f; s.MCV.value = 0.4f; Host.Frame();
		Assert.Equal(10f, p.GetComponent<MouseLook>().sensitivityX);
		Assert.Equal(10f, Game.Find("p1/GunCamera").GetComponent<MouseLook>().sensitivityY);
		Assert.Equal(0.4f, AudioListener.volume);
		// Turning opMC off sets the volume to 0 whatever the slider holds.
		s.opMC.value = false; Host.Frame();
		Assert.Equal(0f, AudioListener.volume);
		// Fullscreen applies on the next frame, while quality and resolution wait for OK: 极好 gives
		// QualityLevel.Beautiful and 1366*768 sets the width to 1366.
		s.ViewQ.text = "极好"; s.ViewW.text = "1366*768"; s.FullS.value = true; Host.Frame();
		Assert.True(Screen.fullScreen);
		Click("UI Root/Menu/SetUI/OK");
		Assert.Equal("设置已生效", Tip());
		Assert.Equal(QualityLevel.Beautiful, QualitySettings.currentLevel);
		Assert.Equal(1366, Screen.width);
		Assert.True(Screen.fullScreen);
		Game.NoErrors();
	}

	[Fact]
	public void J36_bench_crafts_and_dismantles_with_the_bag()
	{
		GameObject p = Play("Lea");
		OrganR or = Game.Find("OrganR").GetComponent<OrganR>();
		// setOR puts OrganR's RestRoom organ from the intermediate list into the first room; that
		// organ holds the bench HC.
		Game.Find("(0.0, 0.0, 0.0)").GetComponent<NewRoom>().setOR("IntermediateRoom", System.Array.Find(or.IntermediateRoom, o => o.name == "RestRoom"));
		BagCubeKZ bag = Game.Find("UI Root").GetComponent<BagCubeKZ>();
		// One Needle and three Agentia; the recipe picked below shows its Agentia as 3 against /
		// 2.
		bag.addIcon("Needle", 1); bag.addIcon("Agentia", 3);
		Host.Frame();
		Assert.Equal("附近有合成装置可用！", Tip());
		GameObject bench = Game.Find("(0.0, 0.0, 0.0)/TheOrgan/IntermediateRoom/RestRoom/HC");
		// Standing 3 units before the bench is what lets E open the crafting prompt.
		p.transform.position = bench.transform.position - new Vector3(0, 0, 3); Host.Frame();
		Host.Press("E");
		Assert.Equal("确定要进入道具合成空间吗？", Text("UI Root/MainGameTime/HCWindow/title/Label"));
		Click("UI Root/MainGameTime/HCWindow/ok");
		Host.Wait(0.5f);
		Assert.True(zjr.P1MoveClose);
		string sy = "UI Root/SynthesizerUI/";
		Assert.True(Game.Find(sy + "DemandUI").activeSelf);
		// Care swaps AllList for CareList; entry 7 there is the recipe checked here.
		Click(sy + "BlackUI/Care");
		Assert.False(Game.Find(sy + "BlackUI/AllList").activeSelf);
		Click(sy + "BlackUI/CareList/7");
		Assert.Equal("药剂", Text(sy + "DemandUI/Demand1/Name"));
		Assert.Equal("3", Text(sy + "DemandUI/Demand1/NowNum"));
		Assert.Equal("/  2", Text(sy + "DemandUI/Demand1/andNum"));
		Assert.Equal("合成", Text(sy + "DemandUI/HC/Label"));
		// This recipe's FJ button shows a different label from the 分解 shown for AllList entry 18
		// below.
		Assert.Equal("不可分解", Text(sy + "DemandUI/FJ/Label"));
		// The craft counts only after Suf is clicked at the end of the 1.5 s wait. The bag goes
		// from Needle:1, Agentia:3 to Agentia:1, Antibody:1, so one Needle and two Agentia were
		// used.
		int crafted = WorkUI.jsNum[4];
		Click(sy + "DemandUI/HC");
		Host.Wait(1.5f);
		Click(sy + "Suf");
		Assert.Equal("获得 抗负剂", Tip());
		Assert.Equal(crafted + 1, WorkUI.jsNum[4]);
		Assert.Equal(new[] { "Agentia:1", "Antibody:1" }, Bag());
		Host.Wait(0.5f);
		// Entry 18 of AllList is the crafted item; dismantling it removes it from the bag.
		Click(sy + "BlackUI/AllList/18");
		Assert.Equal("分解", Text(sy + "DemandUI/FJ/Label"));
		Click(sy + "DemandUI/FJ");
		Host.Wait(1.5f);
		bag.addIcon("Agentia", 2); bag.addIcon("Needle", 1);
		Click(sy + "Suf");
		Assert.Equal("失去 抗负剂", Tip());
		Assert.DoesNotContain("Antibody:1", Bag());
		// With ZDNum equal to nowi, a craft opens TSBagNull instead of running.
		BagCubeKZ.ZDNum = BagCubeKZ.nowi;
		Host.Wait(0.5f);
		Click(sy + "BlackUI/AllList/18");
		Click(sy + "DemandUI/HC");
		Assert.True(Game.Find(sy + "TSBagNull").activeSelf);
		Click(sy + "TSBagNull/not");
		Assert.False(Game.Find(sy + "TSBagNull").activeSelf);
		// outSystem closes the crafting UI and frees movement; E at the same spot reopens it
		// through the same prompt.
		Click(sy + "outSystem");
		Assert.False(Game.Find("UI Root/SynthesizerUI").activeSelf);
		Assert.False(zjr.P1MoveClose);
		Host.Press("E");
		Click("UI Root/MainGameTime/HCWindow/ok");
		Host.Wait(0.5f);
		Assert.True(Game.Find(sy + "DemandUI").activeSelf);
		Game.NoErrors();
	}

	[Fact]
	public void J37_developer_panel_with_C_held()
	{
		Play("Max");
		string win = "UI Root/TestGame/test/BagSetDeleteNumWindow/";
		// V alone does nothing; with C held it opens the panel, sets timeScale to 0 and locks
		// movement.
		Host.Press("V");
		Assert.False(Game.Find("UI Root/TestGame/test").activeSelf);
		Host.Hold("C", true);
		Host.Press("V");
		Assert.True(Game.Find("UI Root/TestGame/test").activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(zjr.P1MoveClose);
		// Alpha1 opens the placement window; a non-numeric index gives the error tip, while tier
		// IntermediateRoom with index 0 places an organ under that tier.
		Host.Press("Alpha1");
		Game.Find(win + "Input1").GetComponent<UIInput>().value = "LowerRoom";
		Game.Find(win + "Input2").GetComponent<UIInput>().value = "x";
		Click(win + "ok");
		Assert.Equal("代码执行有误，请重新操作", Tip());
		Game.Find(win + "Input1").GetComponent<UIInput>().value = "IntermediateRoom";
		Game.Find(win + "Input2").GetComponent<UIInput>().value = "0";
		Host.Click(Game.Find(win + "ok"));
		Assert.Equal("机关产生代码已执行", Tip());
		Assert.Equal("IntermediateRoom", TestGame.NowRoom.transform.parent.name);
		Click(win + "not");
		Assert.False(Game.Find(win + "ok").activeInHierarchy);
		// The frame lets the removal take effect before NowRoom is compared with null.
		Host.Press("Alpha2"); Host.Frame();
		Assert.True(TestGame.NowRoom == null);
		Assert.Equal("已执行移除代码", Tip());
		Host.Press("Alpha3");
		// Alpha3 fills the bag up to 30 items.
		Assert.Equal(30, BagCubeKZ.nowi);
		Host.Press("Alpha5");
		// Alpha5 sets the exit coordinate OrganR.cx to one past the player's X.
		Assert.Equal(p1.CoordinateX + 1, OrganR.cx);
		Assert.Equal("出口坐标已更改", Tip());
		Host.Press("Alpha6");
		Assert.True(Game.Find("UI Root/TestGame/FPS").activeSelf);
		Host.Press("Alpha7");
		Assert.False(Game.Find("UI Root/TestGame/FPS").activeSelf);
		// D removes the keys stored under the player's name, such as the exit coordinate.
		Host.Press("D");
		Assert.False(PlayerPrefs.HasKey("Max出口坐标x"));
		Assert.Equal("清除代码已执行", Tip());
		// Alpha0 followed by releasing C closes the panel, restores timeScale 1 and frees
		// movement.
		Host.Press("Alpha0");
		Host.Hold("C", false);
		Assert.False(Game.Find("UI Root/TestGame/test").activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(zjr.P1MoveClose);
		Game.NoErrors();
	}

	/// <summary>
	/// Lists the first nowi bag slots as log:num, in slot order, so comparing arrays checks both
	/// contents and order.
	/// </summary>
	static string[] Bag()
	{
		System.Collections.Generic.List<string> l = new System.Collections.Generic.List<string>();
		for (int i = 0; i < BagCubeKZ.nowi; i++) l.Add(BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log + ":" + BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num);
		return l.ToArray();
	}
}
