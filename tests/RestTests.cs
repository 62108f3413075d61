/*
 * Exercises standalone scenes and helpers outside the main game. These cover OS-cursor push-back
 * from the window edges, camera image effects, moving decor, a flappy minigame, a turret,
 * click-to-move, an inventory, the EnergyBarToolkit helpers and a camera-visibility check. Each
 * test starts its own scene with Game.Start and drives it through Host frames, waits, clicks,
 * collisions and mouse positions. It then checks component state, PlayerPrefs, GUI draw records or
 * Host.Log. Mat reads an effect's non-public material property by reflection so its shader values
 * can be asserted.
 */
using System.Reflection;
using EnergyBarToolkit;
using UnityEngine;
using Xunit;

public class RestTests
{
	[Fact]
	public void J61_os_cursor_pushed_back_from_window_edges()
	{
		Game.Start("cursor");
		MouseNotMoveToWin.POINTAPI p = new MouseNotMoveToWin.POINTAPI();
		// The mouse at (2, 3) is pushed 80 pixels inward on both axes to (82, 83). GetCursorPos
		// measures y from the top, giving 768 - 3 - 80 = 685.
		Host.SetMouse(new Vector3(2, 3, 0));
		Host.Frame();
		Host.Frame();
		Assert.True(MouseNotMoveToWin.GetCursorPos(ref p));
		Assert.Equal((82, 768 - 3 - 80), (p.x, p.y));
		Assert.Equal(new Vector3(82, 83, 0), Input.mousePosition);
		// An x of 1022 near the right edge is pulled back 80 pixels to 942, and a y of 300 is left
		// alone.
		Host.SetMouse(new Vector3(1022, 300, 0));
		Host.Frame();
		Host.Frame();
		Assert.Equal(new Vector3(942, 300, 0), Input.mousePosition);
		// With ck set, an x of 1 is no longer pushed back.
		Game.Find("MouseNotMoveToWin").GetComponent<MouseNotMoveToWin>().ck = true;
		Host.SetMouse(new Vector3(1, 300, 0));
		Host.Frame();
		Assert.Equal(1f, Input.mousePosition.x);
		Game.NoErrors();
	}

	/// <summary>
	/// Reflection is needed because "material" is a non-public instance property of
	/// ImageEffectBase.
	/// </summary>
	static Material Mat(ImageEffectBase e) { return (Material)typeof(ImageEffectBase).GetProperty("material", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(e); }

	[Fact]
	public void J63_camera_effects_set_material_and_blit()
	{
		Game.Start("effects");
		// The blit counter is read before the frame, so the difference counts only that frame's
		// four blits.
		int blits = Graphics.blits;
		Host.Frame();
		Assert.Equal(4, Graphics.blits - blits);
		GameObject cam = Game.Find("Camera");
		Material g = Mat(cam.GetComponent<GrayscaleEffect>());
		Assert.Equal("ramp", ((Texture)g.values["_RampTex"]).name);
		Assert.Equal(0.1f, g.GetFloat("_RampOffset"));
		// The twirl angle is stored in radians: 50 degrees, compared to 4 decimal places.
		Assert.Equal(50 * Mathf.Deg2Rad, Mat(cam.GetComponent<TwirlEffect>()).GetFloat("_Angle"), 4);
		Assert.Equal(0.4f, Mat(cam.GetComponent<VortexEffect>()).GetFloat("_RadiusX"));
		Assert.False(Game.Find("Camera2").GetComponent<SepiaToneEffect>().enabled);
		Game.NoErrors();
	}

	[Fact]
	public void J64_decor_sound_removal_sliding_cube_and_drift()
	{
		// A fixed seed makes the random drift repeatable between runs.
		Random.seed = 3;
		Game.Start("decor");
		int f0 = Time.frameCount;
		// to(t) steps frames until the elapsed frames times Time.step reaches t; the 1e-4 margin
		// keeps float rounding from adding an extra frame.
		System.Action<float> to = t => { while ((Time.frameCount - f0) * Time.step < t - 1e-4f) Host.Frame(); };
		GameObject ball = Game.Find("NotMC"), wall = Game.Find("wall");
		Host.Collide(ball, wall);
		Assert.True(ball.audio.isPlaying);
		to(0.6f);
		// A second hit at 0.6 seconds leaves the sound stopped, unlike the first.
		Host.Collide(ball, wall);
		Assert.False(ball.audio.isPlaying);
		// "Delet" still exists at 4.9 seconds and is removed by 5.1 seconds.
		to(4.9f);
		Assert.NotNull(Game.Find("Delet"));
		to(5.1f);
		Assert.Null(Game.Find("Delet"));
		Vector3 free = new Vector3(0, 50, 25);
		// The loop waits up to 300 frames for Move.v3 to leave its start point. It must then lie
		// 25 units away, while some Move object stays at that start point.
		for (int i = 0; i < 300 && Move.v3 == free; i++) Host.Frame();
		Assert.Equal(25f, Vector3.Distance(free, Move.v3), 3);
		Assert.Contains(Host.Objects(), o => o.GetComponent<Move>() != null && o.transform.position == free);
		Transform sx = Game.Find("SXMove").transform;
		// At 14.9 seconds SXMove is off-centre on the diagonal where y equals -x, and it returns
		// to zero around frame 750.
		to(14.9f);
		Assert.NotEqual(0f, sx.localPosition.x);
		Assert.Equal(-sx.localPosition.x, sx.localPosition.y, 3);
		while (sx.localPosition != Vector3.zero && Time.frameCount - f0 < 760) Host.Frame();
		Assert.InRange(Time.frameCount - f0, 749, 751);
		Game.NoErrors();
	}

	[Fact]
	public void J65_flappy_scores_a_wall_ends_on_a_hit_and_restarts()
	{
		Game.Start("FB");
		FB fb = Game.Find("FB").GetComponent<FB>();
		Host.Frame();
		Host.Press("Mouse0");
		Assert.True(fb.bStart);
		// The loop presses whenever fb.y exceeds the next wall's upy plus 150, or cStartY with no
		// wall ahead, and otherwise idles a frame. It stops at the first point, at game over, or
		// after 1000 steps.
		for (int i = 0; i < 1000 && fb.score == 0 && !fb.bGameOver; i++)
		{
			// The next wall is the first cell whose far edge, x plus size, is still past fb.x.
			BrockCell next = fb.lCells.Find(c => c.x + fb.size > fb.x);
			if (fb.y > (next == null ? fb.cStartY : next.upy + 150)) Host.Press("Mouse0"); else Host.Frame();
		}
		Assert.Equal(1, fb.score);
		Assert.False(fb.bGameOver);
		// With no more input the bird ends the game within 200 frames; a score of 1 is stored as
		// the high score and drawn.
		for (int i = 0; i < 200 && !fb.bGameOver; i++) Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("highscore"));
		Assert.True(fb.bHighScore);
		Assert.Contains("Label:high score:1", GUI.drawn);
		// Restart clears game over and sets the score back to 0.
		Host.PressGUI("Restart");
		Host.Frame();
		Assert.False(fb.bGameOver);
		Assert.Equal(0, fb.score);
		Game.NoErrors();
	}

	[Fact]
	public void J66_turret_aims_at_creature_in_its_zone_and_hitam_kills_it()
	{
		Game.Start("turret");
		// The creature clone can take up to 400 frames to spawn.
		for (int i = 0; i < 400 && Game.Find("am(Clone)") == null; i++) Host.Frame();
		GameObject am = Game.Find("am(Clone)"), prop = Game.Find("Prop");
		Assert.NotNull(am);
		Host.Wait(7.5f);
		Assert.True(prop.GetComponent<PropHit>().j.activeSelf);
		Vector3 to = (am.transform.position - prop.transform.position).normalized;
		// A dot product above 0.999 means the turret's forward axis is within about 2.6 degrees of
		// the creature.
		Assert.True(Vector3.Dot(prop.transform.forward, to) > 0.999f);
		Host.Wait(3);
		// The destroyed creature compares false through Unity's object check; a TX clone appears
		// and j is hidden again.
		Assert.False(am);
		Assert.NotNull(Game.Find("TX(Clone)"));
		Assert.False(prop.GetComponent<PropHit>().j.activeSelf);
		// A creature turned a quarter right walks its own way (+x).
		GameObject c = (GameObject)Object.Instantiate(Game.Find("HitEF").GetComponent<HitEF>().rb, Vector3.zero, Quaternion.Euler(0, 90, 0));
		// After 6 seconds the creature has moved past x 2 while z stays at 0.
		Host.Wait(6);
		Assert.True(c.transform.position.x > 2);
		Assert.Equal(0f, c.transform.position.z, 3);
		Game.NoErrors();
	}

	[Fact]
	public void J67_click_moves_wt_to_the_ray_hit()
	{
		Game.Start("MousePont");
		Transform wt = Game.Find("wt").transform;
		// The mouse is placed 100 pixels right of centre; nothing moves until the click, and then
		// wt lands near x 1.5 with y and z at 0.
		Host.SetMouse(new Vector3(Screen.width / 2 + 100, Screen.height / 2, 0));
		Host.Frame();
		Assert.Equal(Vector3.zero, wt.position);
		Host.Press("Mouse0");
		Assert.InRange(wt.position.x, 1.49f, 1.52f);
		Assert.Equal(0f, wt.position.y, 3);
		Assert.Equal(0f, wt.position.z, 3);
		Game.NoErrors();
	}

	[Fact]
	public void J68_inventory_equips_swaps_and_attaches()
	{
		Game.Start("inventory");
		// draggedItem is static, so it is cleared to keep an earlier test's held item out of this
		// one.
		UIItemSlot.draggedItem = null;
		Host.Frame();
		GameObject weapon = Game.Find("UI Root/Weapon"), hand = Game.Find("Character/hand");
		UILabel label = Game.Find("UI Root/Weapon/Label").GetComponent<UILabel>();
		// The starting sword shows in the label and icon and is instantiated under the hand; no
		// EquipItems component remains on Character.
		Assert.EndsWith(" Sword", label.text);
		Assert.Equal("sword", Game.Find("UI Root/Weapon/Icon").GetComponent<UISprite>().spriteName);
		Assert.Equal("sword(Clone)", hand.transform.GetChild(0).name);
		Assert.Null(Game.Find("Character").GetComponent<EquipItems>());
		// Clicking the weapon slot unequips the sword: the hand is emptied and the label cleared.
		Host.Click(weapon);
		Host.Frame();
		Assert.Equal(0, hand.transform.childCount);
		Assert.Equal("", label.text);
		// Clicking a storage slot drops the held sword there and clears draggedItem.
		Host.Click(Game.Find("UI Root/Storage/Slot0"));
		Host.Frame();
		Assert.Null(UIItemSlot.draggedItem);
		Assert.EndsWith(" Sword", Game.Find("UI Root/Storage/Slot0/Label").GetComponent<UILabel>().text);
		// Random equips either a weapon or a shield, so the check looks under the hand or the arm
		// to match the slot.
		Host.Click(Game.Find("UI Root/Random"));
		InvEquipment eq = Game.Find("Character").GetComponent<InvEquipment>();
		InvGameItem got = eq.GetItem(InvBaseItem.Slot.Weapon) ?? eq.GetItem(InvBaseItem.Slot.Shield);
		Assert.NotNull(got);
		Assert.Equal(1, Game.Find(got.baseItem.slot == InvBaseItem.Slot.Weapon ? "Character/hand" : "Character/arm").transform.childCount);
		Game.NoErrors();
	}

	[Fact]
	public void J69_energy_bar_toolkit_helpers()
	{
		Game.Start("FB");
		Transform root = new GameObject("root").transform;
		// Builds root with child a, a's child b, and root's child l.
		AudioSource a = MadTransform.CreateChild<AudioSource>(root, "a");
		AudioSource b = MadTransform.CreateChild<AudioSource>(a.transform, "b");
		Light l = MadTransform.CreateChild<Light>(root, "l");
		// FindChild returns the first match, a, unless a predicate picks b. FindChildren lists a
		// then b, and FindParent from a finds none because root has no AudioSource.
		Assert.Same(a, MadTransform.FindChild<AudioSource>(root));
		Assert.Same(b, MadTransform.FindChild<AudioSource>(root, s => s.name == "b"));
		Assert.Equal(new[] { a, b }, MadTransform.FindChildren<AudioSource>(root));
		Assert.Same(a, MadTransform.FindParent<AudioSource>(b.transform));
		Assert.Null(MadTransform.FindParent<AudioSource>(a.transform));
		// Copying a's object under l also copies a's child b.
		GameObject copy = MadTransform.CreateChild(l.transform, "copy", a.gameObject);
		Assert.Same(l.transform, copy.transform.parent);
		Assert.Equal("b", copy.transform.GetChild(0).name);
		// Creating a child from a component template leaves c with exactly one AudioSource.
		AudioSource c = MadTransform.CreateChild(root, "c", a);
		Assert.Equal(new[] { c }, c.GetComponents<AudioSource>());
		Matrix4x4 m = Matrix4x4.identity;
		MadMatrix.Translate(ref m, 1, 0, 0);
		MadMatrix.Rotate(ref m, 0, 0, 90);
		MadMatrix.Scale(ref m, 2, 2, 2);
		// The origin goes to (1, 0, 0), then to (0, 1, 0), then to (0, 2, 0), so each call applies
		// after the earlier ones.
		Assert.True(m.MultiplyPoint(Vector3.zero) == new Vector3(0, 2, 0));
		MadDebug.Internal("bar missing");
		// Internal appends internalPostfix to the message, and the result is the last log line.
		Assert.Equal("bar missing" + MadDebug.internalPostfix, Host.Log[^1]);
		Game.NoErrors();
	}

	[Fact]
	public void J70_on_screen_check_shows_or_hides_the_object()
	{
		Game.Start("FB");
		// The "MainCamera" tag is set here.
		GameObject cam = new GameObject("cam") { tag = "MainCamera" };
		cam.AddComponent<Camera>();
		UI ui = new GameObject("tip").AddComponent<UI>();
		Host.Frame();
		Transform t = new GameObject("target").transform;
		t.position = new Vector3(1, 0, 5);
		// A point ahead at (1, 0, 5) counts as visible. One behind at z -5 does not, and it also
		// deactivates the UI object.
		Assert.True(ui.IsObjectInCamreaView1(t));
		t.position = new Vector3(0, 0, -5);
		Assert.False(ui.IsObjectInCamreaView1(t));
		Assert.False(ui.gameObject.activeSelf);
		t.position = new Vector3(20, 0, 5);
		// With an explicit camera, (20, 0, 5) lies outside the view while (0, 1, 5) lies inside,
		// and the inside check reactivates the object.
		Assert.False(ui.IsObjectInCamreaView(cam.camera, t));
		t.position = new Vector3(0, 1, 5);
		Assert.True(ui.IsObjectInCamreaView(cam.camera, t));
		Assert.True(ui.gameObject.activeSelf);
		Game.NoErrors();
	}
}
