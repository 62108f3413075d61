/*
 * Drives the doors and the maze through a running GameRoom. Each test starts a game with Begin,
 * aims and presses keys through Open and Walk, advances time with Host.Wait, and then asserts on
 * door components, on rooms found by their position names and on static state in p1, NewRoom and
 * OrganR. J15 covers the aim icon and the hand-opened, auto-opening, close-all and locked doors.
 * J16 narrows OrganR's pools so each room it rolls can be predicted. Both J17 tests reach the
 * ending room's first question through ToQuestions and then check either the score or a death.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class DoorsTests
{

	// A new game without the opening story (as after a restart); the player faces door-forward.
	static GameObject Begin(string name)
	{
		// Game.NewGame clears PlayerPrefs and host errors first, so no state carries over between
		// tests.
		Game.NewGame(name);
		p1.isf = true;
		// The short wait lets the scene's first frames run before the player object is looked up.
		Host.Wait(0.1f);
		return Game.Find("p1");
	}

	// Turns towards a door, tilts the camera at it (Mouse Y) and presses E.
	static void Open(GameObject p, string door)
	{
		// The tilt is measured from the camera, not the player, so the pitch is aimed from the
		// eye.
		Transform cam = Game.Find("p1/GunCamera").transform;
		Vector3 d = Game.Find(door).transform.position - cam.position, flat = new Vector3(d.x, 0, d.z);
		p.transform.rotation = Quaternion.LookRotation(flat);
		// localEulerAngles reports 0..360, so a pitch above 180 is folded to a signed value; for
		// example 350 becomes −10, meaning the camera is already 10° up.
		float tilt = cam.localEulerAngles.x > 180 ? cam.localEulerAngles.x - 360 : cam.localEulerAngles.x;
		// A Mouse Y of 1 held for one frame raises the camera by 15° (J10 reads 345 after it), so
		// degrees are divided by 15, and 57.3 converts radians to degrees. Example: a door 2 above
		// and 2 across gives 45°; with the camera level that is an axis of 3. The tilt term first
		// cancels the camera's current pitch.
		Host.SetAxis("Mouse Y", ((float)System.Math.Atan2(d.y, flat.magnitude) * 57.3f + tilt) / 15);
		// The axis is reset after one frame, otherwise the camera would keep turning every frame.
		Host.Frame(); Host.SetAxis("Mouse Y", 0);
		Host.Press("E");
	}

	/// <summary>
	/// At about 6 units a second (J10's measure), 5 seconds carries the player about 30 units, a
	/// little over one 25-unit room spacing.
	/// </summary>
	static void Walk(GameObject p, float yaw, float seconds)
	{
		p.transform.rotation = Quaternion.Euler(0, yaw, 0);
		Host.Hold("W", true); Host.Wait(seconds); Host.Hold("W", false);
	}

	[Fact]
	public void J15_aim_icons_doors_open_close_auto_open_and_locked()
	{
		GameObject p = Begin("Jay");
		UISprite aim = Game.Find("UI Root/MainGameTime/Aim").GetComponent<UISprite>();
		Assert.Equal("openDoor", aim.spriteName);
		Assert.Equal("按下“E”开关门", aim.transform.FindChild("ts").GetComponent<UILabel>().text);
		// Turning 45° off the door changes the icon to the plain aim; the getAim and putAim flags
		// then override it one frame at a time.
		p.transform.rotation = Quaternion.Euler(0, 45, 0); Host.Frame();
		Assert.Equal("aim", aim.spriteName);
		p1.getAim = true; Host.Frame();
		Assert.Equal("getProp", aim.spriteName);
		p1.getAim = false; p1.putAim = true; Host.Frame();
		Assert.Equal("putProp", aim.spriteName);
		p1.putAim = false; p.transform.rotation = Quaternion.identity;

		// Rooms are named after their position vector's string, so this is the start room at the
		// origin.
		Transform room = Game.Find("(0.0, 0.0, 0.0)").transform;
		opend o = room.FindChild("door-forward").GetComponent<opend>();
		Vector3 x8 = o.x8.transform.localPosition;
		// One second after E, the x8 part has slid about 2 units along x and clo is still false.
		Host.Press("E"); Host.Wait(1);
		Assert.InRange(o.x8.transform.localPosition.x - x8.x, 1.9f, 2.1f);
		Assert.False(o.clo);
		// 4.3 s after the press, clo is set, x6's collider has become a trigger and RoomAllNot
		// reports NowIsOp. A second E followed by 4.4 s reverses all three and brings x8 back to
		// within 0.1 of where it started.
		Host.Wait(3.3f);
		Assert.True(o.clo && o.x6.GetComponent<BoxCollider>().isTrigger && o.GetComponent<RoomAllNot>().NowIsOp);
		Host.Press("E"); Host.Wait(4.4f);
		Assert.False(o.clo || o.x6.GetComponent<BoxCollider>().isTrigger);
		Assert.True(Vector3.Distance(x8, o.x8.transform.localPosition) < 0.1f);

		p.transform.position = new Vector3(0, -3.5f, -6);
		Open(p, "(0.0, 0.0, 0.0)/door-top");
		topop t = room.FindChild("door-top").GetComponent<topop>();
		Assert.Equal("按住‘空格键’更久可以跳的更高", Tip());
		// The 4.3 s and 4.6 s checks bracket the moment t.clo flips after the top door is opened.
		Host.Wait(4.3f);
		Assert.False(t.clo);
		Host.Wait(0.3f);
		Assert.True(t.clo);

		// Standing near the left door with no key pressed, the door opens on its own between 5.4 s
		// and 5.6 s.
		p.transform.position = new Vector3(-8.6f, -3.5f, 0);
		Host.Wait(5.4f);
		Assert.False(room.FindChild("door-left").GetComponent<opend>().isop);
		Host.Wait(0.2f);
		Assert.True(room.FindChild("door-left").GetComponent<opend>().isop);
		// A trial's start asks every open door of its room to close (the top door updates between
		// the side door and the floor door, which opens under the player too).
		p.transform.position = new Vector3(0, -3.5f, 0);
		// The 10.5 s at the centre lets the trial open the top and floor doors; the player then
		// steps off the floor door.
		Host.Wait(10.5f);
		p.transform.position = new Vector3(4, -3.5f, 4);
		// The names are listed in the order of the room's doors array, which fixes the expected
		// string.
		System.Func<string> open = () => string.Join(" ", room.GetComponent<NewRoom>().doors.Where(d => d.GetComponent<RoomAllNot>().NowIsOp).Select(d => d.name));
		Assert.Equal("door-left door-top door-down", open());
		// After closeALL is set, five seconds are enough for every listed door to report closed.
		room.GetComponent<NewRoom>().closeALL = true;
		Host.Wait(5);
		Assert.Equal("", open());

		p.transform.position = new Vector3(0, -3.5f, 0);
		// Setting can makes the door locked, which shows its NOT child; E on it then gives a tip
		// and leaves isop false.
		room.FindChild("door-right").GetComponent<RoomAllNot>().can = true;
		Host.Wait(0.1f);
		Assert.True(room.FindChild("door-right/NOT").gameObject.activeSelf);
		Open(p, "(0.0, 0.0, 0.0)/door-right");
		Assert.Equal("门已被锁死，需要爆破器", Tip());
		Assert.False(room.FindChild("door-right").GetComponent<opend>().isop);
		Assert.Equal(-1, p1.addX);
		Game.NoErrors();
	}

	[Fact]
	public void J16_maze_builds_rolled_rooms_keeps_a_ring_and_seals_one_way_rooms()
	{
		GameObject p = Begin("Ivy");
		OrganR org = Game.Find("OrganR").GetComponent<OrganR>();
		// Narrowing the pools and fixing MIN, MAX and PropsGL makes the next roll match the
		// asserts below: pN[3] is SeniorRoom and pN[6] is PropRoomStatic.
		org.SeniorRoom = new[] { org.SeniorRoom[0] };// the one-way room, among the traps
		PropR.sStaticRoom = new[] { PropR.sStaticRoom[0] };
		OrganR.MIN = 10; OrganR.MAX = 11; OrganR.PropsGL = 100;
		Open(p, "(0.0, 0.0, 0.0)/door-forward");
		GameObject b = Game.Find("(0.0, 0.0, 25.0)");
		// HaveRoom[1] holds the room just built, while [0] still holds the start room.
		Assert.Equal(new Vector3(0, 0, 25), NewRoom.HaveRoom[1]);
		Host.Frame();
		Assert.Equal("SeniorRoom", OrganR.pN[3]);
		Assert.Equal("PropRoomStatic", OrganR.pN[6]);
		// The 4.2 s wait lets the door finish opening before the 5 s walk (about 30 units) into b.
		Host.Wait(4.2f);
		Walk(p, 0, 5);
		NewRoom nb = b.GetComponent<NewRoom>();
		Assert.Equal(b.name, p1.nowRoom);
		// The coordinate label counts rooms, one per 25 units, so z = 25 reads as Z:1.
		Assert.Equal("X:0  Y:0  Z:1", Game.Find("UI Root/MainGameTime/VecXYZ").GetComponent<UILabel>().text);
		Assert.True(nb.P1Trigger && nb.P1Trigger2 && nb.P1Trigger3);

		Open(p, b.name + "/door-forward");
		// These values are set after c is opened, so c keeps the earlier roll (OneWayRoom and
		// PropBox) while d, opened from c, gets robots.
		OrganR.MIN = 80; OrganR.MAX = 81; OrganR.PropsGL = -1;
		GameObject c = Game.Find("(0.0, 0.0, 50.0)");
		Assert.NotNull(c.transform.FindChild("TheOrgan/SeniorRoom/OneWayRoom"));
		Assert.NotNull(c.transform.FindChild("TheOrgan/PropRoomStatic/PropBox"));
		p.transform.position = new Vector3(0, -3.5f, 50);
		Host.Wait(0.1f);
		Open(p, c.name + "/door-right");
		GameObject d = Game.Find("(25.0, 0.0, 50.0)");
		// z = 44 lies within 12.5 of d's centre at z = 50, so the player has left c for d; at that
		// point every door of c reads locked with its NOT shown.
		p.transform.position = new Vector3(25, -3.5f, 44);
		Host.Wait(0.1f);
		Assert.InRange(d.GetComponent<NewRoom>().nowAINum, 1, 4);
		Assert.EndsWith("Robot(Clone)", d.GetComponent<NewRoom>().nowAI[0].name);
		foreach (GameObject door in c.GetComponent<NewRoom>().doors)
			Assert.True(door.GetComponent<RoomAllNot>().can && door.transform.FindChild("NOT").gameObject.activeSelf);
		Assert.Equal(0, p1.addX + p1.addY + p1.addZ);
		Game.ClearPickups(d); // out of the aim's way to the doors

		foreach (string door in new[] { "forward", "out", "right", "top" }) Open(p, d.name + "/door-" + door);
		// The room below rolls the space room (a lower organ, which scatters pickups) and a storage room.
		org.LowerRoom = new[] { org.LowerRoom.First(o => o.name == "SpaceRoom") };
		OrganR.MIN = 50; OrganR.MAX = 51; OrganR.PropsGL = 100;
		// With LowerRoom narrowed to SpaceRoom and PropsGL at 100, the floor door builds the room
		// at y = −25. That room replaces the start room, which leaves the ring, and takes
		// HaveRoom[0].
		Open(p, d.name + "/door-down");
		Assert.Null(Game.Find("(0.0, 0.0, 0.0)"));
		Assert.Equal(new Vector3(25, -25, 50), NewRoom.HaveRoom[0]);
		// Instantiated pickups carry the "(Clone)" suffix, so the names are compared that way;
		// exactly 5 of PropFly's children match.
		string[] drops = nb.bulletGet.Select(g => g.name + "(Clone)").ToArray();
		Assert.Equal(5, Game.Find("(25.0, -25.0, 50.0)/TheOrgan/PropFly").transform.Cast<Transform>().Count(t => drops.Contains(t.name)));
		Host.Frame();
		// The cw specular color is the one shared by the light and the lamp's second material, and
		// it must not be black.
		Color spec = d.transform.FindChild("cw").GetComponent<MeshRenderer>().material.GetColor("_SpecColor");
		Assert.Equal(spec, d.transform.FindChild("light").GetComponent<Light>().color);
		Assert.Equal(spec, d.transform.FindChild("lamp").GetComponent<MeshRenderer>().materials[1].color);
		Assert.NotEqual(Color.black, spec);

		// With the ring wrapped, the room ahead of d is the exit: its wipe empties the ring, and
		// its way back builds a room that the ring records.
		OrganR.cx = 1 + p1.addX; OrganR.cy = p1.addY; OrganR.cz = 3 + p1.addZ;
		// OrganR's exit coordinates were just set one room ahead of d, so entering z = 75 triggers
		// the bridge tip.
		p.transform.position = new Vector3(25, -3.5f, 75);
		Host.Wait(0.1f);
		Assert.Equal("注意！你到达出口前“桥”", Tip());
		Open(p, "(25.0, 0.0, 75.0)/door-out");
		Host.Frame();
		Assert.Contains(new Vector3(25, 0, 50), NewRoom.HaveRoom);
		Assert.NotNull(Game.Find("(25.0, 0.0, 50.0)/TheOrgan/UltimateRoom/ExitRoom"));
		Game.NoErrors();
	}

	/// <summary>
	/// The title is the question currently shown in HCWindow; Answer clicks the ok or not button by
	/// name.
	/// </summary>
	static string Title() { return Game.Find("UI Root/MainGameTime/HCWindow/title/Label").GetComponent<UILabel>().text; }
	static void Answer(string button) { Host.Click(Game.Find("UI Root/MainGameTime/HCWindow/" + button)); }

	// The room right of the start is the exit: walk in (the bridge), open its door-out into the
	// ending room, sit out the blackout, walk to the body; then the voice's first question.
	static ExitRoom ToQuestions(string name)
	{
		GameObject p = Begin(name);
		// Exit coordinates of (1, 0, 0) make the room to the right of the start the exit.
		OrganR.cx = 1; OrganR.cy = 0; OrganR.cz = 0;
		Open(p, "(0.0, 0.0, 0.0)/door-right");
		Host.Wait(4.2f);
		// A yaw of 90 faces +x, and 4.5 s at about 6 units a second covers 27 units into the room
		// at x = 25.
		Walk(p, 90, 4.5f);
		Assert.Equal("注意！你到达出口前“桥”", Tip());
		Assert.Null(Game.Find("(0.0, 0.0, 0.0)"));
		Assert.NotNull(Game.Find("UI Root/MainGameTime/QBlack(Clone)"));
		Open(p, "(25.0, 0.0, 0.0)/door-out");
		ExitRoom e = Game.Find("(25.0, 0.0, -25.0)/TheOrgan/UltimateRoom/ExitRoom").GetComponent<ExitRoom>();
		// After 6.5 s the bridge room is gone and the player stands at the ending room's p1wz.
		Host.Wait(6.5f);
		Assert.Null(Game.Find("(25.0, 0.0, 0.0)"));
		Assert.Equal(e.p1wz.transform.position, p.transform.position);
		Walk(p, 0, 1);
		Assert.False(e.body[15].GetComponent<Rigidbody>().isKinematic);
		// The body part's contact with the floor strips its BodyPZ within a frame; the voice's
		// first question appears 20.6 s later.
		Host.Collide(e.body[15], e.room.transform.FindChild("floor").gameObject);
		Host.Frame();
		Assert.Null(e.body[15].GetComponent<BodyPZ>());
		Host.Wait(20.6f);
		Assert.True(Game.Find("UI Root/MainGameTime/HCWindow").activeSelf);
		Assert.Equal("请说出你的名字：", Title());
		return e;
	}

	[Fact]
	public void J17_exit_bridge_ending_room_questions_survival_and_score()
	{
		ToQuestions("Kim");
		// Answering the name question with ok leads 10.1 s later to the second question. A "not"
		// there is asked again, and ok then shows the end panel.
		Answer("ok"); Host.Wait(10.1f);
		Assert.Equal("你，相信神吗？", Title());
		Answer("not"); Host.Wait(9.1f);
		Assert.Equal("请回答是，或不是？", Title());
		Answer("ok"); Host.Wait(3.2f);
		Transform end = Game.Find("UI Root/MainGameTime/end").transform;
		Assert.True(end.gameObject.activeSelf);
		Assert.StartsWith("成绩： 1天 0小时", end.FindChild("Score").GetComponent<UILabel>().text);
		WorkUI.jsNum[3] = 7;
		// K returns to the main scene and stores the name, the score line (URL-escaped), and
		// jsNum[3] under WorkJS3.
		Host.Press("K");
		Host.Frame();
		Assert.Equal("main", Application.loadedLevelName);
		Assert.StartsWith("Kim    成绩：1天 0小时", WWW.UnEscapeURL(PlayerPrefs.GetString("Kimp1n")));
		Assert.Equal(7, PlayerPrefs.GetInt("WorkJS3"));
		Assert.Equal("Kim", WWW.UnEscapeURL(PlayerPrefs.GetString("1玩家")));
		Game.NoErrors();
	}

	[Fact]
	public void J17_a_wrong_answer_burns_to_death()
	{
		ExitRoom e = ToQuestions("Lou");
		// Answering the name question with "not" lights the fire at once, and after 9 s the player
		// is dead.
		Answer("not");
		Assert.True(e.Fire.activeSelf);
		Host.Wait(9);
		Assert.True(p1.p1Health < 0 && Game.Find("UI Root/MainGameTime/Die").activeSelf);
		Game.NoErrors();
	}
}
