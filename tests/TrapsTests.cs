// Trap rooms: each organ is placed as the game places it and started by the player
// walking into its room.
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// Damage is checked as the per-step amount divided by 2.9 for health and by 1.5 for energy; for
/// example, the needle plate's 18 costs 18 / 2.9 ≈ 6.21 health.
/// </summary>
public class TrapsTests
{
	static GameObject P() { return Game.Find("p1"); }
	static GameObject Child(GameObject g, string path) { return g.transform.FindChild(path).gameObject; }
	/// <summary>
	/// z 25 is inside the room ahead and z -4 is back in the first room; the 0.1 s wait lets the
	/// room triggers react.
	/// </summary>
	static void Move(float x, float z) { P().transform.position = new Vector3(x, -3.5f, z); Host.Wait(0.1f); }

	// A new game (story skipped, as after a restart) and the room ahead (z = 25) built as NewRoom
	// builds it behind a door, holding the organ OrganR picked from its tier; then the player walks
	// in from the first room. Returns the organ.
	static GameObject Enter(string organ)
	{
		Game.NewGame("Tia");
		p1.isf = true;
		OrganR or = Game.Find("OrganR").GetComponent<OrganR>();
		GameObject[][] tiers = { or.LowerRoom, or.IntermediateRoom, or.SeniorRoom, or.UltimateRoom };
		string[] names = { "LowerRoom", "IntermediateRoom", "SeniorRoom", "UltimateRoom" };
		string at = null;
		// The organ's tier is found by its name, and the tier name and prefab go into OrganR.pN
		// and oN at index t + 1 (LowerRoom at 1 up to UltimateRoom at 4).
		for (int t = 0; t < 4; t++)
			foreach (GameObject o in tiers[t])
				if (o.name == organ) { OrganR.pN[t + 1] = at = names[t]; OrganR.oN[t + 1] = o; }
		OrganR.cansetO = true;
		NewRoom first = Game.Find("(0.0, 0.0, 0.0)").GetComponent<NewRoom>();
		GameObject room = (GameObject)Object.Instantiate(first.room, new Vector3(0, 0, 25), first.transform.rotation);
		// The room is named after its position, as (0.0, 0.0, 25.0), following the same naming
		// that lookups such as (0.0, 0.0, 0.0) depend on.
		room.name = "" + room.transform.position;
		// One frame lets the room build its organ before the player walks in.
		Host.Frame();
		Move(0, 25);
		return Child(room, "TheOrgan/" + at + "/" + organ);
	}

	/// <summary>
	/// The NewRoom on the organ's root object gives access to the room's walls, light and trigger.
	/// </summary>
	static NewRoom Room(GameObject organ) { return organ.transform.root.GetComponent<NewRoom>(); }

	// The space-control item used as a player uses it: in the bag, readied with "get", then Tab.
	static void SpaceControl()
	{
		Game.Find("UI Root").GetComponent<BagCubeKZ>().addIcon("Space control", 1);
		Host.Click(Game.Find("UI Root/Menu/BagUI/Bag/BagG/0"));
		Host.Click(Game.Find("UI Root/Menu/BagUI/Bag/BagG/0/get"));
		Host.Press("Tab");
		// The tip confirms the item ran; each test checks its effect after a later frame.
		Assert.Equal("立方局部清除程序已执行", Tip());
	}

	[Fact]
	public void J38_cold_room_drains_inside_and_warns()
	{
		GameObject o = Enter("ColdRoom");
		Assert.Equal("身体异常寒冷，属性骤降", Tip());
		Assert.True(Child(o, "ice").activeSelf);
		Assert.True(o.audio.isPlaying);
		float h = p1.p1Health, e = p1.p1Energy;
		Host.Wait(1);
		// Over 1 s the cold takes 50 times its per-step amounts: health 50 × 0.08 / 2.9 ≈ 1.38 and
		// energy 50 × (0.04 + 0.05) = 4.5.
		Assert.Equal(h - 50 * 0.08f / 2.9f, p1.p1Health, 3);
		Assert.Equal(e - 50 * (0.06f / 1.5f + 0.05f), p1.p1Energy, 2);
		Host.Wait(3.1f);
		// About 4 s after entering, the tip changes to a second warning.
		Assert.Equal("赶紧离开房间！", Tip());
		// Once the player is back in the first room, the drain stops.
		Move(0, -4);
		h = p1.p1Health;
		Host.Wait(1);
		Assert.Equal(h, p1.p1Health);
		Game.NoErrors();
	}

	[Fact]
	public void J39_gear_rooms_start_gears_and_pistons_push()
	{
		GameObject o = Enter("GearRoom");
		Assert.Equal("你触发了齿轮，不要被击中！", Tip());
		Assert.True(Child(o, "gear1").activeSelf && Child(o, "gear2").activeSelf);
		Assert.True(o.audio.isPlaying);
		// The piston Vent1 is moving along +x after 1.5 s and is slower a second later.
		Rigidbody v = Child(o, "gear1/Vent1").rigidbody;
		Host.Wait(1.5f);
		Assert.True(v.velocity.x > 0);
		float x = v.velocity.x;
		Host.Wait(1);
		Assert.True(v.velocity.x < x);
		Game.NoErrors();
		// Enter starts a new game, which lets a second organ be checked in the same test.
		o = Enter("DieGearRoom");
		Assert.Equal("让人绝望的齿轮装置被触发！", Tip());
		for (int i = 1; i <= 4; i++) Assert.True(Child(o, "gear" + i).activeSelf);
		Game.NoErrors();
	}

	[Fact]
	public void J40_needle_plate_drops_hurts_stuns_and_rises()
	{
		GameObject o = Enter("NeedlePlateRoom");
		Assert.Equal("一块从天花板掉下来的针板", Tip());
		GameObject plate = Child(o, "NeedlePlate");
		float h = p1.p1Health;
		Host.Wait(1);
		// Within 1 s the plate costs 18 / 2.9 health and stuns the player; 2 s later movement
		// returns, and 0.5 s after that the plate has risen above 0.
		Assert.Equal(h - 18 / 2.9f, p1.p1Health, 3);
		Assert.True(zjr.P1MoveClose);
		Assert.True(p1.beHitBTX);
		Assert.Equal("击晕！无法移动", Tip());
		Host.Wait(2);
		Assert.False(zjr.P1MoveClose);
		Host.Wait(0.5f);
		Assert.True(plate.transform.localPosition.y > 0);
		Game.NoErrors();
	}

	[Fact]
	public void J41_fireballs_hit_knock_back_and_reset_after_leaving()
	{
		GameObject o = Enter("FireBallRoom"), p = P();
		Assert.Equal("你触发了火球机关，注意避开火球！", Tip());
		GameObject ball = Child(o, "FireBall");
		Assert.True(ball.activeSelf && ball.GetComponent<FireBallRoom>().canMove);
		// A hit on the room's forward wall sends the ball back with a z velocity of -1000.
		Host.Collide(ball, Child(Room(o).gameObject, "wall-forward"));
		Assert.Equal(-1000f, ball.rigidbody.velocity.z);
		Vector3 at = p.transform.position;
		float h = p1.p1Health;
		// A hit on the player costs 10 / 2.9 ≈ 3.45 health, knocks them 2 units back on z and
		// shakes the camera.
		Host.Collide(ball, p);
		Assert.Equal(h - 10 / 2.9f, p1.p1Health, 3);
		Assert.Equal(at.z - 2, p.transform.position.z, 3);
		Assert.True(Game.Find("p1/GunCamera").GetComponent<ShakeAnimation>().enabled);
		// The ball is moved off centre first, so leaving the room visibly returns it to the
		// organ's origin and stops it.
		ball.transform.localPosition = new Vector3(3, 0, 2);
		Move(0, -4);
		Assert.False(ball.GetComponent<FireBallRoom>().canMove);
		Assert.Equal(Vector3.zero, ball.transform.localPosition);
		Assert.NotNull(Game.Find("BTX(Clone)"));
		Game.NoErrors();
		o = Enter("TwoFireBallRoom");
		h = p1.p1Health;
		// In the two-ball room the second ball hits for 8 / 2.9, and the first ball keeps moving.
		Host.Collide(Child(o, "FireBall2"), P());
		Assert.Equal(h - 8 / 2.9f, p1.p1Health, 3);
		Assert.True(Child(o, "FireBall1").GetComponent<TwoFireBallRoom>().canMove);
		Game.NoErrors();
	}

	[Fact]
	public void J42_paralysis_laser_charges_aims_slows_then_stuns()
	{
		GameObject o = Enter("VertigoRoom");
		Assert.Equal("麻痹激光正在蓄力！小心！", Tip());
		Assert.True(Child(o, "Laser/charge").activeSelf);
		float h = p1.p1Health;
		Host.Wait(2);
		// While charging, the laser slows the player to speed 4 and drains health without a stun;
		// around 7 s in, a stun locks movement for about 2 s.
		Assert.Equal(4f, zjr.zjrp1Speed);
		Assert.True(p1.p1Health < h);
		Assert.False(zjr.P1MoveClose);
		Host.Wait(5);
		Assert.Equal("击晕！无法移动", Tip());
		Assert.True(zjr.P1MoveClose);
		Host.Wait(2.1f);
		Assert.False(zjr.P1MoveClose);
		// Leaving turns off the laser's collider and restores speed 6.
		Move(0, -4);
		Assert.False(Child(o, "Laser/Fireball").GetComponent<BoxCollider>().enabled);
		Assert.Equal(6f, zjr.zjrp1Speed);
		Game.NoErrors();
	}

	[Fact]
	public void J43_sweeping_lasers_hammer_and_push_zone()
	{
		GameObject o = Enter("LasserRoom"), p = P();
		float h = p1.p1Health;
		// A laser hit drops speed to 3 and sets the halo effect; 2 s later speed is back at 6.
		Host.Wait(2.4f);
		Assert.True(p1.p1Health < h);
		Assert.Equal(3f, zjr.zjrp1Speed);
		Assert.True(p1.p1HaloTX);
		Host.Wait(2);
		Assert.Equal(6f, zjr.zjrp1Speed);
		GameObject hammer = Child(o, "HIT");
		// The hammer HIT striking wall-out spawns two hitTX effects.
		Host.Collide(hammer, Child(Room(o).gameObject, "wall-out"));
		Assert.Equal(2, Host.Objects().FindAll(g => g.name == "hitTX(Clone)").Count);
		h = p1.p1Health;
		float z = p.transform.position.z;
		Host.Collide(hammer, p);
		Assert.Equal(h - 10 / 2.9f, p1.p1Health, 3);
		Assert.Equal(z - 2, p.transform.position.z, 3);
		// At z 18 the push moves the player past z 20 within the 0.1 s wait.
		Move(0, 18);
		Assert.True(p.transform.position.z > 20);
		Game.NoErrors();
	}

	[Fact]
	public void J44_acid_sprays_then_burns_inside()
	{
		GameObject o = Enter("SulfuricRoom");
		Assert.Equal("闻到一股酸臭的气息。。", Tip());
		GameObject spray = Child(o, "spray1");
		float h = p1.p1Health;
		// The spray starts within 2.1 s without hurting yet; the next second costs between 15 ×
		// 0.5 / 2.9 ≈ 2.59 and 20 × 0.5 / 2.9 ≈ 3.45 health.
		Host.Wait(2.1f);
		Assert.True(spray.activeSelf && o.audio.isPlaying);
		Assert.Equal(h, p1.p1Health);
		Host.Wait(1);
		Assert.InRange(h - p1.p1Health, 15 * 0.5f / 2.9f, 20 * 0.5f / 2.9f);
		Move(0, -4);
		h = p1.p1Health;
		Host.Wait(5);
		Assert.Equal(h, p1.p1Health);
		// After leaving, the spray's emitter is off and no further damage comes.
		Assert.False(spray.GetComponent<ParticleEmitter>().emit);
		Game.NoErrors();
		o = Enter("DieSulfuricRoom");
		Assert.Equal("硫酸地狱被触发！", Tip());
		Assert.True(o.GetComponent<TweenScale>().enabled);
		Host.Wait(4.1f);
		Assert.True(p1.p1Health < 100);
		// After 4.1 s only the second spray's isHit is set.
		Assert.False(Child(o, "spray1").GetComponent<DieSulfuricRoom1>().isHit);
		Assert.True(Child(o, "spray2").GetComponent<DieSulfuricRoom1>().isHit);
		Game.NoErrors();
	}

	[Fact]
	public void J45_writhing_walls_pulse_hurt_and_push()
	{
		GameObject o = Enter("PeristalsisRoom"), p = P();
		Assert.Equal("你触发了蠕动墙，赶紧离开！", Tip());
		Transform panel = Room(o).transform.FindChild("wall-out").GetComponent<CubeWallNUM>().walls[5].transform;
		Assert.NotNull(panel.GetComponent<TheWallPeristalsis>());
		Host.Frame();
		// One frame after entering, panel 5 of wall-out has moved out past z 0.1649165.
		Assert.True(panel.localPosition.z > 0.1649165f);
		float h = p1.p1Health;
		// At x 5 the player stands by the wall; a pulse costs 5 / 2.9 ≈ 1.72 health and lifts them
		// from -3.5 to between -2.8 and -2.5.
		Move(5, 25);
		for (int i = 0; i < 50 && p1.p1Health == h; i++) Host.Frame();
		Assert.Equal(h - 5 / 2.9f, p1.p1Health, 3);
		Assert.InRange(p.transform.position.y, -2.8f, -2.5f);
		Game.NoErrors();
	}

	[Fact]
	public void J46_anti_gravity_inside_only_tip_once_per_entry()
	{
		GameObject o = Enter("KZRoom"), p = P();
		MainGameTime mg = Game.Find("UI Root/MainGameTime").GetComponent<MainGameTime>();
		Assert.Equal("你触发了反重力空间", Tip());
		Assert.True(zjr.canNoGRoom);
		// Inside the room p1EhitTime is 3, against 0.7 once the player is out.
		Assert.Equal(3f, p1.p1EhitTime);
		// The tip is cleared first to show that the jump does not bring it back; it returns only
		// on a new entry.
		mg.setSimpleTips("", "OK");
		Host.Press("Space");
		Host.Wait(1);
		Assert.True(p.transform.position.y > 0);
		Assert.Equal("", Tip());
		Move(0, -4);
		Assert.False(zjr.canNoGRoom);
		Assert.Equal(0.7f, p1.p1EhitTime);
		Move(0, 25);
		Assert.Equal("你触发了反重力空间", Tip());
		// The space-control item ends anti-gravity while the player is still inside.
		SpaceControl();
		Host.Frame();
		Assert.False(zjr.canNoGRoom);
		Game.NoErrors();
	}

	[Fact]
	public void J47_smoke_drains_warns_and_space_control_stops_it()
	{
		GameObject o = Enter("SmokeRoom");
		Assert.Equal("咳嗽使你耗费精力！", Tip());
		GameObject smoke = Child(o, "smoke");
		Assert.True(smoke.activeSelf && Child(o, "smoke2").activeSelf);
		float e = p1.p1Energy;
		Host.Wait(1);
		// The smoke costs 50 × 0.1 / 1.5 ≈ 3.33 energy per second.
		Assert.Equal(e - 50 * 0.1f / 1.5f, p1.p1Energy, 2);
		Host.Wait(3);
		Assert.Equal("立即离开！", Tip());
		SpaceControl();
		Host.Frame();
		// Unity's bool conversion is false for a destroyed object, so this checks that space
		// control destroyed the smoke.
		Assert.False(smoke);
		e = p1.p1Energy;
		Host.Wait(1);
		Assert.Equal(e, p1.p1Energy, 2);
		Game.NoErrors();
	}

	[Fact]
	public void J48_gas_slows_and_drains_until_left()
	{
		GameObject o = Enter("GasRoom");
		Assert.Equal("你触发了毒水，精血与速度骤降！", Tip());
		Assert.True(Child(o, "gas").activeSelf);
		// The gas cuts speed to 2 and drains 50 × 0.05 / 2.9 ≈ 0.86 health and 4.5 energy per
		// second.
		Assert.Equal(2f, zjr.zjrp1Speed);
		float h = p1.p1Health, e = p1.p1Energy;
		Host.Wait(1);
		Assert.Equal(h - 50 * 0.05f / 2.9f, p1.p1Health, 3);
		Assert.Equal(e - 50 * (0.06f / 1.5f + 0.05f), p1.p1Energy, 2);
		Move(0, -4);
		h = p1.p1Health;
		Host.Wait(2.1f);
		Assert.Equal(h, p1.p1Health);
		Assert.Equal(6f, zjr.zjrp1Speed);
		Game.NoErrors();
	}

	[Fact]
	public void J49_dark_room_dims_drains_and_space_control_stops_the_drain()
	{
		GameObject o = Enter("DarkRoom");
		Light lamp = Child(Room(o).gameObject, "light").GetComponent<Light>();
		Host.Wait(1.5f);
		// After 1.5 s the ambient red is at most 0.022, the lamp's intensity is below -25, energy
		// is used up and health is below 95.
		Assert.True(RenderSettings.ambientLight.r <= 0.022f);
		Assert.True(lamp.intensity < -25);
		Assert.True(p1.p1Energy <= 0 && p1.p1Health < 95);
		SpaceControl();
		float h = p1.p1Health;
		Host.Wait(1.5f);
		Assert.Equal(h, p1.p1Health);
		Game.NoErrors();
	}

	[Fact]
	public void J50_steel_wires_switch_on()
	{
		GameObject o = Enter("SteelWireRoom");
		Assert.True(o.GetComponent<SteelWireRoom>().canMove);
		for (int i = 1; i <= 3; i++) Assert.True(Child(o, "wire" + i).activeSelf);
		// The wires switch on while the room's P1Trigger stays unset.
		Assert.False(Room(o).P1Trigger);
		Game.NoErrors();
	}
}
