/*
 * Covers the start scene, the loading screen and the main menu's sliding panels. J01 seeds a
 * different version and an extra key, then checks the wipe, the new version and the timed hand-off
 * to load. J02 watches the loading bar fill before main loads. J03 clicks left-menu buttons and
 * checks panel positions, the hover highlight and the quit request.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void J01_launch_wipes_other_version_and_goes_to_load()
	{
		Game.Start("start");
		// A version other than "1.3" makes the start scene remove the stale "old" key and store
		// "1.3".
		PlayerPrefs.SetString("版本号", "1.0");
		PlayerPrefs.SetInt("old", 1);
		Host.Load("start");
		Host.Frame();
		Assert.False(PlayerPrefs.HasKey("old"));
		Assert.Equal("1.3", PlayerPrefs.GetString("版本号"));
		// The scene is still on start at 12.5 seconds and on load by 13.1 seconds, with main
		// queued next.
		Host.Wait(12.5f);
		Assert.Equal("start", Application.loadedLevelName);
		Host.Wait(0.6f);
		Assert.Equal("load", Application.loadedLevelName);
		Assert.Equal("main", MainUI.LoadRoomName);
		Game.NoErrors();
	}

	[Fact]
	public void J02_loading_screen_fills_bar_then_loads()
	{
		Game.Start("start");
		MainUI.LoadRoomName = "main";
		Host.Load("load");
		UISprite bar = Game.Find("UI Root/bar").GetComponent<UISprite>();
		// The bar stays at 0 through 1.9 seconds, is part-filled at about 2.06 seconds, and main
		// is loaded by about 2.26 seconds.
		Host.Wait(1.9f);
		Assert.Equal(0f, bar.fillAmount);
		Host.Wait(0.16f);
		Assert.Equal("load", Application.loadedLevelName);
		Assert.InRange(bar.fillAmount, 0.2f, 0.99f);
		Host.Wait(0.2f);
		Assert.Equal("main", Application.loadedLevelName);
		Game.NoErrors();
	}

	[Fact]
	public void J03_main_menu_slides_panels_hovers_and_quits()
	{
		Game.Start("main");
		Host.Frame();
		GameObject left = Game.Find("UI Root/left"), load = Game.Find("UI Root/LoadUI");
		Assert.True(Host.Click(Game.Find("UI Root/left/LoadGame")));
		Host.Frame();
		// canOC stays false while the slide runs, so the Score click during it is ignored and
		// ScoreUI stays at x 1200.
		Assert.False(MainUI.canOC);
		Host.Click(Game.Find("UI Root/left/Score"));
		Host.Wait(0.6f);
		Assert.True(MainUI.canOC);
		Assert.Equal(new Vector3(-400, 0, 0), left.transform.localPosition);
		Assert.Equal(Vector3.zero, load.transform.localPosition);
		Assert.Equal(new Vector3(1200, 0, 0), Game.Find("UI Root/ScoreUI").transform.localPosition);
		Host.Click(Game.Find("UI Root/left/LoadGame"));
		Host.Wait(0.6f);
		Assert.Equal(Vector3.zero, left.transform.localPosition);
		Assert.Equal(new Vector3(1200, 0, 0), load.transform.localPosition);
		UISprite sprite = Game.Find("UI Root/left/Set").GetComponent<UISprite>();
		// Hovering enables the sprite and leaving disables it.
		Host.Hover(sprite.gameObject, true);
		Assert.True(sprite.enabled);
		Host.Hover(sprite.gameObject, false);
		Assert.False(sprite.enabled);
		Host.Click(Game.Find("UI Root/left/ZXK"));
		Host.Wait(0.6f);
		Host.Click(Game.Find("UI Root/WorkerUI/wout"));
		Host.Wait(0.6f);
		Assert.Equal(new Vector3(1200, 0, 0), Game.Find("UI Root/WorkerUI").transform.localPosition);
		Host.Click(Game.Find("UI Root/left/Out"));
		Assert.True(Host.QuitRequested);
		Game.NoErrors();
	}
}
