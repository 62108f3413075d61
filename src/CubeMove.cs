/*
 * Runs a timed wall-hitting challenge. On the room trigger it shows the spotlight, holds the
 * player and records the open door. Pressing E starts a round with a random number of wall
 * segments to hit and a time budget. Each target is one of eight segments on one of six walls. It
 * is pushed out, and the spotlight turns toward it or toward a decoy on another wall. Hits pick a
 * new target. After time runs out, one more door is locked every three seconds. The round ends
 * when all targets are hit or five doors are locked, and the component disables itself five
 * seconds later. Extra time and target reductions arrive through static flags on DProp.
 */
using System;
using UnityEngine;

public class CubeMove : MonoBehaviour {

	public GameObject RWallP, RWallC,light,RLight;
	public bool Move;
	public int RC;
	public bool TrueOrFalse;
	/// <summary>
	/// rotate is the orientation the spotlight eases toward every frame; it is set whenever a
	/// target is chosen.
	/// </summary>
	Quaternion rotate;
	public bool canLook,GameOK,isD;
	public int notD;
	public Animator amL;
	public float endjs;
	/// <summary>
	/// GameCube is the round's total target count, nowYes the targets still to hit, and notNum the
	/// doors locked after timeout.
	/// </summary>
	public int GameCube,nowYes,notNum;
	public float GameTime,NotTime;
	public bool gameISover;
	public bool isAddTime,isReduction;
	public bool BUGnotOP;
	public GameObject[] KLL,KL;
	MainGameTime mg;
	GameObject p1wt;
	public AudioClip mc;

	void Start () {
		TrueOrFalse = true;
		DProp.TrueOrFalse = TrueOrFalse;
		RLight   = transform.root.FindChild("light").gameObject;
		amL = light.GetComponent<Animator>();
		mg = GameObject.Find ("MainGameTime").GetComponent<MainGameTime>();
		p1wt = GameObject.Find ("p1").gameObject;
		BUGnotOP = true;
	}
	
	// Update is called once per frame
	void Update () {
		// BUGnotOP is cleared when a round ends, so p1.p1inSelectRoom is true only while the
		// player is here before the end.
		if (BUGnotOP && transform.root.GetComponent<NewRoom>().HaveP1)
		{
			p1.p1inSelectRoom = true;
		}
		else
		{
			p1.p1inSelectRoom = false;
		}
		if (gameISover)
		{
			endjs += Time.deltaTime;
			// Once the end is reached, five seconds of frame time pass before the component
			// switches itself off and Update stops.
			if (endjs >=5)
			{
				endjs = 0;
				this.enabled = false;
			}
		}
		AnimatorStateInfo AMS = amL.GetCurrentAnimatorStateInfo (0);

		// The blend rate is 2 times deltaTime, so each frame covers only part of the remaining
		// turn. The light closes in on the target without snapping to it.
		light.transform.rotation = Quaternion.Slerp (light.transform.rotation, rotate * new Quaternion (0.7071f, 0, 0, -0.7071f), Time.deltaTime * 2.0f);
		if (GameOK) {
			// The end check runs before this frame's timer update. nowYes can also reach zero
			// through a DProp reduction, not only through hits.
			if (nowYes <= 0 || notNum >= 5)
			{

				rotate = Quaternion.LookRotation(RWallC.transform.position-light.transform.position) ;
				GameOK = false;
				BUGnotOP = false;
				p1.p1inSelectRoom = false;
				if (nowYes <= 0)
				{
					mg.setSimpleTips ("成功通过考验！", "OK");
					PropR.setGL (false, true,false,false);
				}
				if (notNum >= 5)
				{
					mg.setSimpleTips ("考验失败！5扇门已关闭！", "Warm");
				}
				p1.setMoveTX(356);
				mg.isChange = false;
				DProp.canADDtime = false;
				transform.root.GetComponent<NewRoom> ().ALLdoornowNot = false;
				gameISover= true;
			}
		}
		if (GameOK) {
			GameTime -= Time.deltaTime;
			// isAddTime and isReduction are never cleared here, so each DProp bonus is applied at
			// most once.
			if (DProp.ADDtime && !isAddTime) {
				GameTime += DProp.ADDtimeNUM;
				DProp.ADDtime = false;
				isAddTime = true;
			}
			if (DProp.isReduction && !isReduction) {
				nowYes -= DProp.ReductionNUM;
				DProp.isReduction = false;
				isReduction = true;
			}
			mg.SetDayTimeChange("剩余时间："+GameTime+"还剩余："+ nowYes+"/"+GameCube,"目标：已照射");
			if (GameTime <= 13)
			{
				for (int i=0; i<KLL.Length;i++)
				{
					KLL[i].GetComponent<KLTX>().ok = true;
				}
			}
			// The red channel rises by 0.005 per second of play. After 60 seconds it has gained
			// 0.3.
			RLight.light.color = new Color(RLight.light.color.r + Time.deltaTime *0.005f, RLight.light.color.g , RLight.light.color.b , RLight.light.color.a) ;
			if (GameTime <= 0)
			{
				RLight.light.color = Color.red;
				if (notNum < 5)
				{NotTime += Time.deltaTime;}
				// Doors lock every 3 seconds. The fifth lock comes at 15 seconds past timeout, and
				// its message is suppressed because notNum is no longer below 5.
				if (NotTime >= 3 && !isD)
				{

					isD = true;
					NotTime = 0;
					notNum ++;
				}
				if (isD)
				{
					// The loop rerolls a door index from 0 to 5 until it finds one whose can is
					// false. It relies on such a door existing.
					while (transform.root.GetComponent<NewRoom>().doors [notD].GetComponent<RoomAllNot>().can ==true)
					{
						notD = UnityEngine.Random.Range(0,6);
					}
					transform.root.GetComponent<NewRoom>().doors [notD].GetComponent<RoomAllNot>().can = true ;

					if (notNum < 5)
					{
						mg.setSimpleTips ("已锁住了"+notNum+"扇门！", "Warm");
					}
					isD = false;
				}
			}

			if (Move)
			{
				// Both wall groups move along their local +z. Walls 0–2 stop once local z is at
				// most -0.09, and walls 3–5 stop at 0.34 or more.
				if (RC < 3)
				{
					RWallC.transform.Translate(0,0,Time.deltaTime * 5);
					if (RWallC.transform.localPosition .z <= -0.09f)
					{
						Move = false;
						audio.PlayOneShot(mc);
					}
				}
				if (RC >= 3)
				{
					RWallC.transform.Translate(0,0,Time.deltaTime * 5);
					if (RWallC.transform.localPosition .z >= 0.34f)
					{
						Move = false;
						audio.PlayOneShot(mc);
					}
				}
			}
			if (p1.NowisHittoOther && p1.hit.collider .gameObject == RWallC.gameObject )
			{
				nowYes --;
				mg.setSimpleTips ("击中！", "OK");
				// The hit segment is reset to a fixed local z before a new target is drawn.
				RWallC.transform.localPosition = new Vector3(RWallC.transform.localPosition .x,RWallC.transform.localPosition .y,0.1649165f);
				RC = UnityEngine.Random.Range(0,6);
				RWallP = transform.root.GetComponent<NewRoom>().walls [RC];
				RWallC = RWallP.GetComponent<CubeWallNUM>().walls[UnityEngine.Random.Range(0,8)];
				Move = true;
				// TrueOrFalse is true at round start and is not toggled there, so the first two
				// targets are aimed at truly. After that, decoys and true aims alternate.
				if (TrueOrFalse)
				{
				rotate = Quaternion.LookRotation(RWallC.transform.position-light.transform.position) ;
				}
				else 
				{
					int tt = UnityEngine.Random.Range(0,6);
					while (tt == RC)
					{
						tt = UnityEngine.Random.Range(0,6);
					}
					// The decoy is a random segment on a wall whose index tt differs from RC.
					rotate = Quaternion.LookRotation(transform.root.GetComponent<NewRoom>().walls[tt].GetComponent<CubeWallNUM>().walls[UnityEngine.Random.Range(0,8)].transform.position-light.transform.position) ;
				}
				// DProp receives the honesty of the aim just made, before the flag flips for the
				// next target.
				DProp.TrueOrFalse = TrueOrFalse;
				TrueOrFalse = !TrueOrFalse ;
			}
		}
		if (transform.root.GetComponent<NewRoom> ().P1Trigger && !transform.root .GetComponent<NewRoom>().isShoesCF) {
			light.SetActive(true);
			for (int i=0; i<KL.Length;i++)
			{
				KL[i].SetActive(true);
			}
			for (int i=0; i<transform.root.GetComponent<NewRoom>().doors.Length ; i++)
			{
				if (transform.root.GetComponent<NewRoom>().doors[i].GetComponent<RoomAllNot>().NowIsOp == true)
				{
					notD = i;
				}
			}
			canLook = true;
			zjr.P1MoveClose = true;
			mg.setSpecificTips ("    请击退凸起的墙壁，照射灯可不一定准哦！(成功通过考验时，不远的房间有几率出现宝贵道具)","空间感知考验");
			p1wt.GetComponent<p1>().setP1NotGame();
			audio.Play();
			transform.root.GetComponent<NewRoom> ().ALLdoornowNot = true;
			transform.root.GetComponent<NewRoom> ().closeALL = true;
			RLight.light .intensity = 1.1f;
			// Unlike the color room, this room turns DProp's true-or-false use off.
			DProp.canUseTrueOrFalse = false;
			transform.root.GetComponent<NewRoom> ().P1Trigger = false;
		}
		// A round can start only when the light's animator is not in the LightTX state.
		if (canLook && !GameOK && !mg.canCloSPTS&& Input.GetKeyDown (KeyCode.E)&& !AMS .IsName ("LightTX")) {
			WorkUI.jsNum[6]++;
			WorkUI.jsNum [9] = WorkUI.jsNum [9] + 1;
			p1.nowRoomWT.GetComponent<NewRoom>().setfProp(p1.nowRoomWT.GetComponent<NewRoom>().bulletGet[1]);
			p1.nowRoomWT.GetComponent<NewRoom>().setfProp(p1.nowRoomWT.GetComponent<NewRoom>().bulletGet[1]);
			// GameCube is 10 to 19. For 12 targets the budget is 1.5 × 12 + 15 = 33 seconds, plus
			// allADDtimeNUM when isAllTimeAdd is set.
			GameCube = UnityEngine.Random.Range(10,20);
			nowYes = GameCube;
			if (!DProp.isAllTimeAdd)
			{
			GameTime = 1.5f * GameCube + 15;
			}
			else
			{
				GameTime = 1.5f * GameCube + 15 +DProp.allADDtimeNUM;
			}
			zjr.P1MoveClose = false;
			p1wt.GetComponent<p1>().setP1OKtGame();
			// Disabling the animator hands the light's rotation to the slerp in Update.
			light.GetComponent<Animator>().enabled = false;
			GameOK = true;
			TrueOrFalse = true;
			mg.setSpecificTipsClose();

			RC = UnityEngine.Random.Range(0,6);
			RWallP = transform.root.GetComponent<NewRoom>().walls [RC];
			RWallC = RWallP.GetComponent<CubeWallNUM>().walls[UnityEngine.Random.Range(0,8)];
			Move = true;
			if (TrueOrFalse)
			{
				rotate = Quaternion.LookRotation(RWallC.transform.position-light.transform.position) ;
			}
			else 
			{
				
				int tt = UnityEngine.Random.Range(0,6);
				while (tt == RC)
				{
					tt = UnityEngine.Random.Range(0,6);
				}
				rotate = Quaternion.LookRotation(transform.root.GetComponent<NewRoom>().walls[tt].GetComponent<CubeWallNUM>().walls[UnityEngine.Random.Range(0,8)].transform.position-light.transform.position) ;
			}
			DProp.canADDtime = true;
			DProp.canReductionNUM = true;
			canLook = false;
		}
	}
}
