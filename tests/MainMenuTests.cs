/*
 * Drives the main menu scene end to end and checks four of its panels: new game, load, records and
 * settings. Each test seeds PlayerPrefs or static fields and then reloads "main", so the menu
 * scripts start from that state. It opens a panel with Open through the left-hand buttons, clicks
 * widgets found by path, and asserts on labels, PlayerPrefs keys and static fields. UIObject and
 * Text resolve paths under "UI Root", and Save writes one save record in the key layout that J05
 * expects the load panel to list.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	/// <summary>
	/// Paths are relative to "UI Root"; Text assumes the object exists and carries a UILabel.
	/// </summary>
	static GameObject UIObject(string path) { return Game.Find("UI Root/" + path); }
	static string Text(string path) { return UIObject(path).GetComponent<UILabel>().text; }

	static void Open(string button)
	{
		// One frame runs before the click, and the 0.6 second wait covers the panel slide, which
		// J03 shows has finished by then.
		Host.Frame();
		Host.Click(UIObject("left/" + button));
		Host.Wait(0.6f);
	}

	[Fact]
	public void J04_new_game_checks_profession_and_name_then_loads()
	{
		Game.Start("main");
		// Counter 3 gets 25 and every other counter gets 1; the asserts below expect the unlock
		// count to be 4, profession 3 to be unlocked and profession 5 to show 1/1500 and stay
		// locked.
		for (int i = 0; i < 10; i++) PlayerPrefs.SetInt("WorkJS" + i, i == 3 ? 25 : 1);
		// With a "Bobp1n" record present, the Bob attempt below leaves p1Name null.
		PlayerPrefs.SetString("Bobp1n", "x");
		Host.Load("main");
		Open("NewGame");
		WorkUI w = UIObject("WorkUI").GetComponent<WorkUI>();
		Assert.Equal("恭喜！解锁了新职业！", w.nowSimple.transform.FindChild("text").GetComponent<UILabel>().text);
		Assert.Equal(4, PlayerPrefs.GetInt("解锁数"));
		Host.Click(UIObject("WorkUI/OPView/5"));
		Host.Frame();
		Assert.EndsWith("1/1500", Text("WorkUI/jsView/JStext"));
		Assert.Equal("未解锁", Text("WorkUI/jsView/OK/Label"));
		// Click returns false here, so the locked confirm button does not act; the true result
		// after choosing profession 3 shows it then accepts.
		Assert.False(Host.Click(UIObject("WorkUI/jsView/OK")));
		Host.Click(UIObject("WorkUI/jsView/jsout"));
		Host.Click(UIObject("WorkUI/OPView/3"));
		Host.Frame();
		Assert.Equal("已解锁", Text("WorkUI/jsView/JStext"));
		Assert.True(Host.Click(UIObject("WorkUI/jsView/OK")));
		Assert.Equal("算命先生", p1.p1Work);
		// p1Name is cleared so the null check after the empty and Bob attempts shows neither was
		// accepted.
		p1.p1Name = null;
		UIInput name = UIObject("NameSetWin/nameinput").GetComponent<UIInput>();
		Host.Click(UIObject("NameSetWin/OKNAME"));
		name.value = "Bob";
		Host.Click(UIObject("NameSetWin/OKNAME"));
		Assert.Null(p1.p1Name);
		// A refused name leaves nownotname set.
		Assert.NotNull(w.nownotname);
		name.value = "Ann";
		Host.Click(UIObject("NameSetWin/OKNAME"));
		Assert.Equal("Ann", p1.p1Name);
		// The exit coordinates are stored under the accepted name: x within 20 to 29, y within 10
		// to 14, and z equal to OrganR.cz.
		Assert.InRange(PlayerPrefs.GetInt("Ann出口坐标x"), 20, 29);
		Assert.InRange(PlayerPrefs.GetInt("Ann出口坐标y"), 10, 14);
		Assert.Equal(OrganR.cz, PlayerPrefs.GetInt("Ann出口坐标z"));
		// After 3.6 seconds the scene has moved to "load", with GameRoom queued as the next room.
		Host.Wait(3.6f);
		Assert.Equal("load", Application.loadedLevelName);
		Assert.Equal("GameRoom", MainUI.LoadRoomName);
		Game.NoErrors();
		// After a fresh menu load the unlock notice must not carry over, so nowSimple is null.
		Host.Load("main");
		Host.Frame();
		Assert.Null(Game.Find("UI Root/WorkUI").GetComponent<WorkUI>().nowSimple);
	}

	// A save as SaveAndLoad.SaveGame and LoadUI.addDate store it.
	static void Save(string name, int slot, int x)
	{
		// The save count is set to the slot number, so after saving slots 1 and 2 it is 2.
		PlayerPrefs.SetInt("存档数", slot);
		// The slot number is the key for the escaped name; every other field is keyed by the name
		// plus a suffix.
		PlayerPrefs.SetString("" + slot, WWW.EscapeURL(name));
		PlayerPrefs.SetString(name + "名", WWW.EscapeURL(name));
		PlayerPrefs.SetString(name + "时间", WWW.EscapeURL("2015年1月2日 10:00:00"));
		PlayerPrefs.SetString(name + "职", WWW.EscapeURL("警察"));
		// Only X varies between saves; Y and Z are fixed, so Bob's save with x 7 shows "X:7 Y:2
		// Z:3".
		PlayerPrefs.SetInt(name + "X", x);
		PlayerPrefs.SetInt(name + "Y", 2);
		PlayerPrefs.SetInt(name + "Z", 3);
		PlayerPrefs.SetString(name + "存", "ok");
	}

	[Fact]
	public void J05_load_panel_lists_selects_deletes_and_loads()
	{
		Game.Start("main");
		Save("Ann", 1, 1);
		Save("Bob", 2, 7);
		Host.Load("main");
		Open("LoadGame");
		// Grid rows are named after their slot number, and Sname joins the time and profession
		// with a colon.
		Assert.Equal("Ann", Text("LoadUI/Grid/1/Name"));
		Assert.Equal("2015年1月2日 10:00:00:警察", Text("LoadUI/Grid/1/Sname"));
		Host.Click(UIObject("LoadUI/Grid/1"));
		Assert.Equal("X:1 Y:2 Z:3", Text("LoadUI/xyz"));
		// OUT deletes the selected save: its row, slot key and name keys go, and the count drops
		// from 2 to 1.
		Host.Click(UIObject("LoadUI/OUT"));
		Host.Frame();
		Assert.Null(UIObject("LoadUI/Grid/1"));
		Assert.False(PlayerPrefs.HasKey("1") || PlayerPrefs.HasKey("Ann名") || PlayerPrefs.HasKey("Ann存"));
		Assert.Equal(1, PlayerPrefs.GetInt("存档数"));
		// After jsout slides the panel to x 1200, the remaining row 2 can still be selected.
		Host.Click(UIObject("LoadUI/jsout"));
		Host.Wait(0.6f);
		Assert.Equal(new Vector3(1200, 0, 0), UIObject("LoadUI").transform.localPosition);
		Host.Click(UIObject("LoadUI/Grid/2"));
		Assert.Equal("X:7 Y:2 Z:3", Text("LoadUI/xyz"));
		// OK records the chosen name in SaveAndLoad and queues GameRoom instead of loading at
		// once.
		Host.Click(UIObject("LoadUI/OK"));
		Assert.True(SaveAndLoad.isLoadto);
		Assert.Equal("Bob", SaveAndLoad.loadnameto);
		Assert.Equal("GameRoom", Host.PendingLevel);
		Game.NoErrors();
	}

	[Fact]
	public void J06_records_register_finished_run_list_and_delete()
	{
		Game.Start("main");
		// One existing record, "Old", sits in slot 1 before the run is registered.
		PlayerPrefs.SetInt("玩家数量", 1);
		PlayerPrefs.SetString("1玩家", "Old");
		PlayerPrefs.SetString("Oldp1n", WWW.EscapeURL("Old    成绩：1天 0小时5分0秒"));
		PlayerPrefs.SetString("Annp1n", WWW.EscapeURL("Ann    成绩：3天 1小时2分3秒"));
		// With the flag set, opening the records panel registers "Ann" in slot 2 and clears the
		// flag.
		ScoreUI.NULLcanSET = true;
		ScoreUI.pn = "Ann";
		Host.Load("main");
		Open("Score");
		Assert.False(ScoreUI.NULLcanSET);
		Assert.Equal("Ann", WWW.UnEscapeURL(PlayerPrefs.GetString("2玩家")));
		Assert.Equal("玩家名称：  Ann    成绩：3天 1小时2分3秒", Text("ScoreUI/Grid/2/text"));
		// Del removes the row and both of its keys, and the count drops from 2 to 1.
		Host.Click(UIObject("ScoreUI/Grid/1/Del"));
		Host.Frame();
		Assert.Null(UIObject("ScoreUI/Grid/1"));
		Assert.False(PlayerPrefs.HasKey("1玩家") || PlayerPrefs.HasKey("Oldp1n"));
		Assert.Equal(1, PlayerPrefs.GetInt("玩家数量"));
		// outto slides the records panel out to x 1200 and brings the left menu back to zero.
		Host.Click(UIObject("ScoreUI/outto"));
		Host.Wait(0.6f);
		Assert.Equal(new Vector3(1200, 0, 0), UIObject("ScoreUI").transform.localPosition);
		Assert.Equal(Vector3.zero, UIObject("left").transform.localPosition);
		// Slot 1 is free now: the next run counts on from the stored count, and both rows go for good.
		ScoreUI.NULLcanSET = true;
		ScoreUI.pn = "Bea";
		Host.Load("main");
		Open("Score");
		Transform grid = UIObject("ScoreUI/Grid").transform;
		// After Bea is registered the grid holds Ann and Bea.
		Assert.Equal(2, grid.childCount);
		// Both rows are taken before any click, so deleting the first cannot shift which row the
		// second click hits.
		foreach (Transform row in new[] { grid.GetChild(0), grid.GetChild(1) })
		{
			Host.Click(row.FindChild("Del").gameObject);
			Host.Frame();
		}
		Host.Load("main");
		Open("Score");
		// After a reload the grid is empty, so the deletions were stored.
		Assert.Equal(0, UIObject("ScoreUI/Grid").transform.childCount);
		Game.NoErrors();
	}

	[Fact]
	public void J07_settings_sound_screen_and_mouse_speed()
	{
		Game.Start("main");
		// The static flags are reset because statics keep their values between tests.
		MainSetUI.isf = false;
		MainSetUI.isset = false;
		Open("Set");
		// The slider drives AudioListener.volume directly: 0.4 in gives 0.4.
		UIObject("SetUI/MCV").GetComponent<UISlider>().value = 0.4f;
		Host.Frame();
		Assert.Equal(0.4f, AudioListener.volume);
		// opMC mutes to 0; the second click toggles it back before the other settings are changed.
		Host.Click(UIObject("SetUI/opMC"));
		Host.Frame();
		Assert.Equal(0f, AudioListener.volume);
		Host.Click(UIObject("SetUI/opMC"));
		// A mouse speed of 0.5 yields xm and ym of 10 after OK.
		UIObject("SetUI/MouseSpeed").GetComponent<UISlider>().value = 0.5f;
		// The labels are written directly because OK reads them: "极好" gives QualityLevel.Beautiful
		// and "1280*720" gives a width of 1280.
		UIObject("SetUI/ViewQ").GetComponent<UILabel>().text = "极好";
		UIObject("SetUI/ViewW").GetComponent<UILabel>().text = "1280*720";
		Host.Click(UIObject("SetUI/FullS"));
		Host.Frame();
		Host.Click(UIObject("SetUI/OK"));
		Assert.True(MainSetUI.isset);
		Assert.Equal(10f, MainSetUI.xm);
		Assert.Equal(10f, MainSetUI.ym);
		Assert.Equal(QualityLevel.Beautiful, QualitySettings.currentLevel);
		Assert.Equal(1280, Screen.width);
		Assert.True(Screen.fullScreen);
		// The reload shows that quality and full screen were saved and restored into the panel.
		Host.Load("main");
		Host.Frame();
		Assert.Equal("极好", Text("SetUI/ViewQ"));
		Assert.True(UIObject("SetUI/FullS").GetComponent<UIToggle>().value);
		Game.NoErrors();
	}
}
