using UnityEngine;
using Xunit;

public class GameRoomTests
{
	// A new game as WorkUI starts it: name, exit coordinates stored under it, then "load" → GameRoom.
	static void NewGame(string name, bool viaLoad = false)
	{
		p1.p1Name = name; p1.p1Work = "学生"; p1.isf = false;
		SaveAndLoad.isLoadto = false; MainSetUI.isset = false;
		NewRoom.canD = false; NewRoom.f = false;
		Game.Start(viaLoad ? "load" : "GameRoom");
		OrganR.cx = 25; OrganR.cy = 12; OrganR.cz = 22;
		PlayerPrefs.SetInt(name + "出口坐标x", 25); PlayerPrefs.SetInt(name + "出口坐标y", 12); PlayerPrefs.SetInt(name + "出口坐标z", 22);
		MainUI.LoadRoomName = "GameRoom";
	}

	// The story ends when the camera's animator has played "FirstStory" and then a state tagged "null".
	static void EndStory()
	{
		Animator a = Game.Find("p1/GunCamera").GetComponent<Animator>();
		a.Play("FirstStory", "");
		Host.Frame();
		a.Play("Idle", "null");
		Host.Frame();
	}

	static string Tip() { return Game.Find("UI Root/MainGameTime/SimpleTips(Clone)/text").GetComponent<UILabel>().text; }

	[Fact]
	public void J08_new_game_fades_in_through_the_loading_screen()
	{
		NewGame("Ann", true);
		Host.Wait(2.6f);
		Assert.Equal("GameRoom", Application.loadedLevelName);
		UISprite black = Game.Find("UI Root/Loading/BeginBlack").GetComponent<UISprite>();
		Host.Wait(1);
		Assert.InRange(black.alpha, 0.1f, 0.6f);
		Host.Wait(20);
		Assert.Equal(0f, black.alpha);
		Assert.Equal("Ann", p1.p1Name);
		Assert.True(p1.p1nowIsinRoom);
		Game.NoErrors();
	}
}
