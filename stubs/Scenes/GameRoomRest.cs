// Scene stand-in for "GameRoom", written for this project: the rest of the room's parts.
// The radio (Talk) with its HUD panel "TALK", the drawn cursor (MouseTexture), the UI scaling
// (UIzsyTest with the UIRoot on "UI Root") and the camera's twirl that SpaceRoom turns. The tips and
// the story caption (MainGameTime, SimpleTip, StoryLabel) are in the core.
using UnityEngine;

public static partial class Scenes
{
	static partial void GameRoomRest()
	{
		// The radio panel: it scales and slides in, its "red" light blinks, "xh" shows while the
		// voice plays.
		GameObject talk = Obj("TALK", grMainGameTime, false);
		Tween<TweenScale>(talk, 1).from = Vector3.zero;
		TweenPosition tp = Tween<TweenPosition>(talk, 2);
		tp.from = new Vector3(0, -300, 0); tp.to = new Vector3(0, -200, 0);
		TweenColor red = Tween<TweenColor>(Sprite("red", talk, "red").gameObject, 0.2f);
		red.style = UITweener.Style.PingPong;
		Sprite("xh", talk, "xh").gameObject.SetActive(false);

		GameObject radio = Obj("Talk");
		radio.AddComponent<AudioSource>();
		Talk t = radio.AddComponent<Talk>();
		t.Rmc = new AudioClip[] { Clip("radio0", 2), Clip("radio1", 2), Clip("radio2", 2) };
		t.begin = Clip("begin", 3);
		t.end = Clip("end", 0.5f);

		Obj("MouseTexture").AddComponent<MouseTexture>().mouseTexture = Tex("cursor");

		grUIRoot.AddComponent<UIRoot>().manualHeight = 768;
		grUIRoot.AddComponent<UIzsyTest>();
	}
}
