using System.Linq;
using UnityEngine;
using Xunit;

public class GunsTests
{
	static GunLoadToP1 Gun() { return Game.Find("p1/GunCamera/GunPrefab").GetComponent<GunLoadToP1>(); }
	static Animator Anim(string path) { return Game.Find("p1/GunCamera/" + path).GetComponent<Animator>(); }
	static int Count(string name) { return Host.Objects().Count(g => g.name == name); }

	// A new game without the opening story, the hands idle (the states LoadProp waits for).
	static GunLoadToP1 Begin(string name, string work = "")
	{
		Game.NewGame(name);
		p1.p1Work = work;
		p1.isf = true;
		Host.Frame();
		Game.HandsIdle();
		return Gun();
	}

	static GameObject Target(float z)
	{
		GameObject t = Scenes.Obj("robot", null, new Vector3(0, -2.7f, z));
		t.tag = "AIGunPZ";
		t.AddComponent<BoxCollider>();
		t.AddComponent<Rigidbody>().isKinematic = true;
		return t;
	}

	static void Fire(float seconds) { Host.Hold("Fire1", true); Host.Wait(seconds); Host.Hold("Fire1", false); Host.Frame(); }

	[Fact]
	public void J30_pick_up_fire_reload_switch_guns()
	{
		GunLoadToP1 g = Begin("Gus");
		int shots = WorkUI.jsNum[5];
		Game.PickUp(0);
		Assert.Equal("获得 手枪 ！", Game.Find("UI Root/MainGameTime/SimpleTips(Clone)/text").GetComponent<UILabel>().text);
		Assert.Equal("Pistol", g.GunIcon.spriteName);
		Assert.Equal(new[] { 12, 24, 3 }, new[] { g.BulletHitNum[1], g.nowAllBullet[1], g.BulletNum[1] });
		Game.PickUp(0, false);
		Assert.Contains(g.nowAllBullet[1], new[] { 36, 48 });
		Assert.Equal(g.nowAllBullet[1] / 12 + 1, g.BulletNum[1]);
		Assert.True(p1.isGun);
		Assert.Equal(Color.white, g.GunIcon.color);
		GameObject t = Target(3);
		Fire(1);
		Assert.Equal("11", g.nowB.text);
		Assert.Equal(1, Count("sparks1(Clone)"));
		Host.Press("R");
		Assert.True(Anim("GunPrefab/Pistol").GetBool("Reload"));
		int reserve = g.nowAllBullet[1];
		Game.Reload(Anim("GunPrefab/Pistol"));
		Assert.Equal(12, g.BulletHitNum[1]);
		Assert.Equal(reserve - 1, g.nowAllBullet[1]);

		Object.Destroy(t);
		Game.PickUp(2);
		Assert.Equal("MachineGun", g.GunIcon.spriteName);
		Fire(4);
		Assert.Equal(0, g.BulletHitNum[0]);
		Assert.Equal(shots + 31, WorkUI.jsNum[5]);
		Assert.True(Anim("GunPrefab/MachineGun").GetBool("Reload"));
		Assert.Equal("door-forward", p1.HitWT.name);
		Assert.True(Count("sparks1(Clone)") + Count("sparks2(Clone)") > 0);
		Assert.True(Game.Find("p1/GunCamera").GetComponent<ShakeAnimation>().enabled);
		Game.Reload(Anim("GunPrefab/MachineGun"));
		Assert.Equal(new[] { 30, 30 }, new[] { g.BulletHitNum[0], g.nowAllBullet[0] });

		Host.SetAxis("Mouse ScrollWheel", 1); Host.Frame(); Host.SetAxis("Mouse ScrollWheel", 0);
		Host.Frame();
		Assert.Equal(1, g.nowGunNum);
		Assert.Equal("12", g.nowB.text);
		// After a pickup the wheel goes on from the gun taken (rifle, then the machine gun), and a
		// wheel notch as the engine gives it (0.1) switches too (back to the pistol). The pickup is
		// taken once the camera has stopped shaking (it could rise above the pickup's box).
		Host.Wait(1);
		Game.PickUp(3);
		Assert.Equal(2, g.nowGunNum);
		Host.SetAxis("Mouse ScrollWheel", 1); Host.Frame(); Host.SetAxis("Mouse ScrollWheel", 0);
		Assert.Equal(0, g.nowGunNum);
		Host.SetAxis("Mouse ScrollWheel", 0.1f); Host.Frame(); Host.SetAxis("Mouse ScrollWheel", 0);
		Host.Frame();
		Assert.Equal(1, g.nowGunNum);
		Host.SetAxis("Mouse X", 6); Host.Frame(); Host.SetAxis("Mouse X", 0);
		Host.Press("Fire1");
		Assert.Equal("wallpz", p1.HitWT.tag);
		Assert.Equal(1, Count("wallHit1(Clone)"));
		Game.NoErrors();
	}

	[Fact]
	public void J31_knife_replaces_the_gun_and_hits_the_aimed_object()
	{
		GunLoadToP1 g = Begin("Kai");
		// The knife taken and put away with no gun held: a gun picked up then comes out.
		Host.Press("Q");
		Host.Press("Q");
		Game.PickUp(0);
		Assert.True(p1.isGun);
		GameObject t = Target(-2.6f);
		Host.Press("Q");
		Assert.False(p1.isGun);
		Assert.Equal("Knife", g.GunIcon.spriteName);
		Assert.Equal("Knife 1", Game.Find("UI Root/Menu/PlayerUI/gun").GetComponent<UISprite>().spriteName);
		Host.Wait(0.04f);
		Assert.Null(Game.Find("p1/GunCamera/GunPrefab/Pistol"));
		Assert.Same(t, Gun().GetComponent<KnifeHit>().otherwt);
		Host.Press("Fire1");
		Assert.True(p1.NowisHittoOther);
		Assert.True(Anim("GunPrefab/Knife").GetBool("Hit"));
		Assert.Equal(9, GunLoadToP1.nowGunPower);
		Host.Frame();
		Assert.False(p1.NowisHittoOther);
		// Put away, the knife gives back the pistol, which fires.
		Host.Press("Q");
		Host.Press("Fire1");
		Assert.Equal(11, g.BulletHitNum[1]);
		// The knife out while the Esc menu holds the player, then put away: the pistol fires.
		Host.Press("Q");
		Host.Press("Escape"); Host.Wait(0.5f);
		Host.Press("Escape"); Host.Wait(0.5f);
		Host.Press("Q");
		Host.Press("Fire1");
		Assert.Equal(10, g.BulletHitNum[1]);
		// The knife in hand at death: in the next game a gun picked up comes out and fires.
		Host.Press("Q");
		p1.p1Health = 0; Host.Wait(2.7f);
		Host.Press("K"); Host.Wait(1);
		Game.HandsIdle();
		Game.PickUp(0);
		Host.Press("Fire1");
		Assert.Equal(11, Gun().BulletHitNum[1]);
		Game.NoErrors();
	}

	[Fact]
	public void J08_save_with_a_gun_loads_it_back()
	{
		Begin("Lee", "警察");
		Game.PickUp(0);
		Assert.Equal(2.8f, p1.p1Hit, 3);
		// Saved and loaded from the main menu twice, the perk's bonuses count once.
		for (int i = 0; i < 2; i++)
		{
			Host.Wait(3);
			Game.Find("p1").GetComponent<SaveAndLoad>().SaveGame();
			Application.LoadLevel("main"); Host.Frame();
			p1.p1Work = ""; SaveAndLoad.isLoadto = true; SaveAndLoad.loadnameto = "Lee";
			p1.RGame();
			Host.Wait(5);
			Host.Press("Return");
		}
		Assert.Equal(2.8f, p1.p1Hit, 3);
		Assert.Equal(130f, p1.ZDp1Health);
		Assert.Equal(17, Gun().BulletMax[1]);
		Assert.True(GunLoadToP1.nowP1HaveGunNum[1]);
		Assert.Equal("Pistol", Gun().GunIcon.spriteName);
		Assert.NotNull(Game.Find("p1/GunCamera/GunPrefab/Pistol"));
		Game.NoErrors();
	}
}
