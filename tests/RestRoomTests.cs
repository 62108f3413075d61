/*
 * Checks the in-game HUD under MainGameTime after Game.NewGame. It covers the radio panel's timed
 * sequence and clip queue, the single simple tip together with the story caption and fade
 * overlays, the cursor texture drawn before Game.EndStory but not after, and the UIRoot height
 * chosen for several screen shapes. Each step advances time with Host.Wait and reads tween, colour
 * and audio state.
 */
using UnityEngine;
using Xunit;

public class RestRoomTests
{
	const string HUD = "UI Root/MainGameTime/";

	[Fact]
	public void J59_radio_panel_settles_voice_plays_end_beep_hides()
	{
		Game.NewGame("Rae");
		Host.Frame();
		GameObject talk = Game.Find(HUD + "TALK"), xh = Game.Find(HUD + "TALK/xh");
		UISprite red = Game.Find(HUD + "TALK/red").GetComponent<UISprite>();
		AudioSource a = Game.Find("Talk").audio;
		Assert.True(talk.activeSelf);
		Assert.True(talk.GetComponent<TweenPosition>().enabled);
		Assert.True(red.GetComponent<TweenColor>().enabled);
		// At 1.6 seconds the panel has settled at scale (0.4, 0.8, 0.8), the light is black and xh
		// is hidden. By 2.1 seconds the light is green, xh shows and the position tween has
		// stopped.
		Host.Wait(1.6f);
		Assert.Equal(new Vector3(0.4f, 0.8f, 0.8f), talk.transform.localScale);
		Assert.True(red.color == Color.black);
		Assert.False(xh.activeSelf);
		Host.Wait(0.5f);
		Assert.True(red.color == Color.green);
		Assert.True(xh.activeSelf);
		Assert.False(talk.GetComponent<TweenPosition>().enabled);
		Assert.False(a.isPlaying);
		// The voice starts by 3.1 seconds; the panel hides by 5.1 seconds while the audio still
		// plays, and the audio ends by 5.6 seconds.
		Host.Wait(1);
		Assert.True(a.isPlaying);
		Assert.True(talk.activeSelf);
		Host.Wait(2);
		Assert.False(talk.activeSelf);
		Assert.False(xh.activeSelf);
		Assert.True(a.isPlaying);
		Host.Wait(0.5f);
		Assert.False(a.isPlaying);
		// A clip asked for while another plays comes after it, once, and the radio then stays off.
		Talk radio = Game.Find("Talk").GetComponent<Talk>();
		radio.PlayR();
		radio.PlayR();
		// The queued clip shows the panel again by 5.2 seconds; it is gone by 10.4 seconds and
		// still off a second later.
		Host.Wait(5.2f);
		Assert.True(talk.activeSelf);
		Host.Wait(5.2f);
		Assert.False(talk.activeSelf);
		Host.Wait(1);
		Assert.False(talk.activeSelf);
		Game.NoErrors();
	}

	[Fact]
	public void J60_one_tip_scales_in_fades_and_goes_captions_clear()
	{
		Game.NewGame("Tia");
		Game.EndStory();
		MainGameTime mg = Game.Find("UI Root/MainGameTime").GetComponent<MainGameTime>();
		mg.setSimpleTips("a", "Warm");
		mg.setSimpleTips("b", "OK");
		MainGameTime.setStoryLabel("c", 1);
		mg.setQBlackWt(1, "休息了一天");
		mg.setSpecificTips("hi", "X");
		Host.Frame();
		// Two setSimpleTips calls in one frame leave a single clone, and it carries the second
		// call's text "b" and sprite "OK".
		Assert.Single(Host.Objects().FindAll(g => g.name == "SimpleTips(Clone)"));
		GameObject tip = Game.Find(HUD + "SimpleTips(Clone)");
		Assert.False(Game.Find(HUD + "SimpleTips(Clone)/text").activeSelf);
		// The tip starts below 0.2 scale with its text hidden and reaches full scale by 0.48
		// seconds.
		Assert.True(tip.transform.localScale.x < 0.2f);
		Host.Wait(0.48f);
		Assert.Equal(Vector3.one, tip.transform.localScale);
		Assert.Equal("b", Game.Find(HUD + "SimpleTips(Clone)/text").GetComponent<UILabel>().text);
		Assert.Equal("OK", Game.Find(HUD + "SimpleTips(Clone)/log").GetComponent<UISprite>().spriteName);
		Assert.Equal("事物:X", Game.Find(HUD + "SpecificTips/name").GetComponent<UILabel>().text);
		Assert.True(Game.Find(HUD + "SpecificTips/name").activeSelf);
		Assert.Equal("c", MainGameTime.story.text);
		// The story caption "c" is cleared by about 1.08 seconds.
		Host.Wait(0.6f);
		Assert.True(string.IsNullOrEmpty(MainGameTime.story.text));
		UISprite black = Game.Find(HUD + "QBlack(Clone)").GetComponent<UISprite>();
		Assert.Equal("休息了一天", Game.Find(HUD + "QBlack(Clone)/text").GetComponent<UILabel>().text);
		Host.Wait(0.9f);
		// By about 2 seconds the black overlay is mid-fade, with alpha between 0.4 and 0.6.
		Assert.InRange(black.alpha, 0.4f, 0.6f);
		Assert.NotNull(Game.Find(HUD + "SimpleTips(Clone)"));
		// The tip is still present at about 2 seconds and destroyed by about 3.1 seconds.
		Host.Wait(1.1f);
		Assert.Null(Game.Find(HUD + "SimpleTips(Clone)"));
		// Closing the specific tips hides the name and empties the text within 0.6 seconds.
		mg.setSpecificTipsClose();
		Host.Wait(0.6f);
		Assert.False(Game.Find(HUD + "SpecificTips/name").activeSelf);
		Assert.True(string.IsNullOrEmpty(Game.Find(HUD + "SpecificTips/text").GetComponent<UILabel>().text));
		Game.NoErrors();
	}

	[Fact]
	public void J61_cursor_drawn_only_while_paused_for_ui()
	{
		Game.NewGame("Cy");
		Host.Wait(0.1f);
		Assert.Contains("Texture:cursor", GUI.drawn);
		Assert.False(Screen.showCursor);
		Game.EndStory();
		Assert.DoesNotContain("Texture:cursor", GUI.drawn);
		Game.NoErrors();
	}

	[Fact]
	public void J62_ui_height_follows_aspect_ratio()
	{
		Game.NewGame("Ui");
		Host.Frame();
		UIRoot root = Game.Find("UI Root").GetComponent<UIRoot>();
		Assert.Equal(1024, root.manualHeight);
		// The default gives 1024, a square 1000 by 1000 screen gives 1366, and a wide 1920 by 800
		// screen gives 768.
		Screen.SetResolution(1000, 1000, false);
		Host.Frame();
		Assert.Equal(1366, root.manualHeight);
		Screen.SetResolution(1920, 800, false);
		Host.Frame();
		Assert.Equal(768, root.manualHeight);
		Game.NoErrors();
	}
}
