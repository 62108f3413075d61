// Test helper: starts a scene stand-in through the host from a clean state.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	static bool registered;

	public static void Start(string scene)
	{
		if (!registered) { Scenes.RegisterAll(); registered = true; }
		PlayerPrefs.DeleteAll();
		Host.Errors.Clear();
		Host.Log.Clear();
		Host.QuitRequested = false;
		Time.timeScale = 1;
		Screen.SetResolution(1024, 768, false);
		Host.Load(scene);
	}

	public static GameObject Find(string path) { return Host.Find(path); }

	public static void NoErrors() { Assert.Empty(Host.Errors); }

	// The text of the simple tip on screen, and the first room of the GameRoom.
	public static string Tip() { return Find("UI Root/MainGameTime/SimpleTips(Clone)/text").GetComponent<UILabel>().text; }
	public static NewRoom Room() { return Find("(0.0, 0.0, 0.0)").GetComponent<NewRoom>(); }

	// A new game as WorkUI starts it: name, exit coordinates stored under it, then "load" → GameRoom.
	public static void NewGame(string name, bool viaLoad = false)
	{
		p1.p1Name = name; p1.p1Work = ""; p1.isf = false;
		SaveAndLoad.isLoadto = false; MainSetUI.isset = false;
		NewRoom.canD = false; NewRoom.f = false;
		Game.Start(viaLoad ? "load" : "GameRoom");
		OrganR.cx = 25; OrganR.cy = 12; OrganR.cz = 22;
		PlayerPrefs.SetInt(name + "出口坐标x", 25); PlayerPrefs.SetInt(name + "出口坐标y", 12); PlayerPrefs.SetInt(name + "出口坐标z", 22);
		MainUI.LoadRoomName = "GameRoom";
	}

	// The hands idle: the states LoadProp waits for before it brings out what the player holds.
	public static void HandsIdle() { foreach (string a in new[] { "GunPrefab", "PropPrefab" }) Find("p1/GunCamera/" + a).GetComponent<Animator>().Play("null", ""); }

	// Drops a room's gun pickup 3 units ahead of the player's start, as NewRoom scatters them, and
	// takes it with F.
	public static void PickUp(int i, bool isGun = true)
	{
		GameObject d = (GameObject)Object.Instantiate(Room().bulletGet[i], new Vector3(0, -3.44f, -1), Quaternion.identity);
		d.GetComponent<P1GetBullet>().isGun = isGun;
		Host.Frame();
		Host.Press("F");
		Host.Frame();
	}

	// A room's scattered pickups taken out of the line of fire.
	public static void ClearPickups(GameObject room)
	{
		foreach (Transform t in room.transform.FindChild("TheOrgan/PropFly")) Object.Destroy(t.gameObject);
		Host.Frame();
	}

	// A gun's reload: its animator's states played by hand (no controller asset exists here).
	public static void Reload(Animator gun) { gun.Play("Reload", "Reload"); Host.Frame(); gun.Play("Idle", ""); Host.Frame(); }

	// The story ends when the camera's animator has played "FirstStory" and then a state tagged "null".
	public static void EndStory()
	{
		Animator a = Game.Find("p1/GunCamera").GetComponent<Animator>();
		a.Play("FirstStory", "");
		Host.Frame();
		a.Play("Idle", "null");
		Host.Frame();
	}
}
