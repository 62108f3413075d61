/*
 * Runs the first-person player each frame: footstep, landing, jump and hurt sounds, the timed
 * room-shift cycle, stun and bleeding effects, the game clock, health and energy state, death or
 * pacemaker revival, oxygen damage outside rooms, and a forward raycast that opens doors and picks
 * the crosshair icon. Most state is public static, so other scripts read and set it directly.
 * Start resets those statics because they keep their values across the scene reload done by
 * ResGame or RGame. Damage flows through P1HealthHit and P1EnergyHit, which call each other:
 * energy drains become health damage once energy is at or below zero, and every health change also
 * takes a little energy.
 */
using UnityEngine;

public class p1 : MonoBehaviour
{
	public static float p1Speed = 6.0f;//移动速度
	public static float p1Hit = 1.0f;//受伤倍数
	public static int p1CanUsePropMax=1;//可用道具数量 
	public static int p1Day = 1;//游戏天数
	public static string nowRoom;//玩家所在的房间
	public static GameObject nowRoomWT; //玩家所在房间的物体
	public static GameObject SaveNowRoom; //保存一个值用来设置玩家不能走出红色区域的功能
	public static GameObject RoomLight;//每个房间的电灯
	public static float MoveTXtime;//周期性房间移动计时
	public static bool isMoveRoomTX;//调用移动房间的提示
	public static bool p1nowIsinRoom;//玩家确定是否还在房间里
	public static bool p1NotINRoomBut;//玩家在房间的时候关闭死亡检查
	public static bool isMoveAuto;//玩家主动选择移位
	public static bool p1inSelectRoom;//玩家是否在查看房间界面上
	private bool mcB = false;//防止在房间移动的时候提示两次
	public GameObject camaer;
	public GameObject viewLong;
	public static RaycastHit hit;
	LayerMask mask;
	public static bool isGun;//用枪射击的时候的条件
	public static bool isProp;//用道具的时候的条件
	public static bool NowisHittoOther;//是否正在射击
	public GameObject[] BR;//血红屏数组
	public static GameObject HitWT;//目标对象
	public MainGameTime mg;//ui
	public static bool beginPoor;//是否开启贫血
	public static bool beHitBTX;//是否开启流血
	public static bool p1HaloTX;//是否开启晕眩
	public static bool p1Halo;//是否可以获得晕眩效果
	private float BloodTXjs;//流血动画时间
	private float HaloTXjs;//晕眩动画时间
	private bool istoJump;//判断是否有摔落条件
	private float DieStopTime;//倒下的时间
	private bool p1isDie;//死亡
	private bool isHaveLife=false;//执行自动新生替代品程序
	private bool CheckLife;//确认不会反复执行自动新生尸体程序
	private bool ETS;
	public static CharacterController p1c;//角色控制器
	public Blur blur;//迷糊
	public Bloom bloom;//泛光特效
	public MotionBlur CY;
	public static GameObject PropCSFunction;//道具程序
//开始游戏地点坐标;
	public static int CoordinateX;
	public static int CoordinateY;
	public static int CoordinateZ;
	public static int addX;//坐标大横轴
	public static int addY;//坐标纵轴
	public static int addZ;//坐标（aim）横轴
	public static string State;//玩家状态
	public static bool nowNotHit;//不能射击
	public static bool nowNotMenu;//不能进行Menu
	public static bool notUseProp;//不能使用道具
	public static bool hcAim;//看向机器人按钮
	public static bool doorAim;//看向门
	public static bool getAim;//看向可带走的道具
	public static bool putAim;//看向可放置的地方
	public Material ExitBox;//地表通风管道按钮灯光
	public GameObject ExitRoom;//通风管道存在的房间
	public AudioClip[] RoomMoveTXMC;
//重玩
	public GameObject NewGamewt;
//数值
	public static float H, M, S;//游戏时间
	public static float p1Energy;//当前精神
	public static float p1ADDE;//减少的生命值
	public static float p1ADDH;//减少的精神
	public static float p1Health;//当前生命值
	public static float ZDp1Health;//获得的最大生命值
	public static float p1EhitTime;//精神消耗速度
	public static string p1Name;//玩家当前名字
	public static string p1Work;//玩家职业
	public static string p1Talent;//玩家天赋ID
	public static string p1TalentText;//玩家天赋名字
	public static string p1HealthState;//玩家当前健康状态
	public static string[] nowE;//	玩家存入的贮存
//玩家天赋
	public p1TalentFunction tfjb;//天赋内容
	public static float Th, Te, Thit, Tsp;//天赋计时变量
	public FirsfStory isfjb;//剧情
	public bool dieOne;
	public BagCubeKZ bkz;
	private SaveAndLoad sl;
	public MenuTX mt;
	float notRoomDieTime;
	public static bool isf;
//屏幕显示图标
	public UISprite head;
	public TweenColor headc;
//音效
	public AudioClip[] P1MOVEMC;//移动音效
	public float NowMoveSpeedMC;//控制移动音效间隔时间计算变量
	public float MoveSpeedMC;//移动音效间隔时间
	public bool istoJumpFMC;//空中状态判断
	public AudioClip[] JumptoPanelMC;//着陆音效
	public AudioClip[] JumptoPanelMCU;//跳音效
	public AudioClip[] BeHitMC;//受伤
	public float HitMCTime;//受伤音效间隔计算
	public bool isOneHitMC;//判断条件
	public AudioClip EMC;//精神低音效
	public AudioClip XYMC;//晕眩音效
	public bool XMCKZ;//晕眩只播一次（和beginpoor头文件名对应）
	public AudioClip DieMC;//死亡音效
	public AudioClip DieMC2;
	public AudioClip NotDieMC;//死亡之力音效
	public AudioClip NotDieMC2;

	void Awake()
	{
		sl = GetComponent<SaveAndLoad>();
		// Time.timeScale is global and survives Application.LoadLevel, so the freeze applied on
		// death must be undone on every load.
		Time.timeScale = 1.0f;
		nowE = new string[2];
	}
	void Start ()
	{
		// Every static is reset here, since statics are not reinitialised by the scene reload.
		p1inSelectRoom = false;
		p1ADDE=0;
		p1ADDH=0;
		AudioListener.pause = false;
		p1Halo = false;
		p1HaloTX = false;
		beHitBTX = false;
		beginPoor = false;
		p1c = GetComponent<CharacterController>();
		p1EhitTime =1.0f;
		p1Day =1;
		ZDp1Health=100;
		p1Health =100.0f;
		p1Energy =60.0f;
		p1Hit =2;
		p1Speed =6;
		p1CanUsePropMax=1;
		p1HealthState ="疲劳";
		// The look ray only hits objects on the Default layer.
		mask = 1 << LayerMask.NameToLayer("Default");
		CY = camaer.GetComponent<MotionBlur>();
		PropCSFunction = GameObject.Find("PropCSFunction");
		nowRoom = null;
		nowRoomWT = null;
		RoomLight=null;
		SaveNowRoom=null;
		MoveTXtime =0;
		isMoveRoomTX = false;
		p1nowIsinRoom = false;
		p1NotINRoomBut = false;
		isMoveAuto = false;
		isGun = false;
		isProp = false;
		NowisHittoOther = false;
		HitWT = null;
		CoordinateX = 0;
		CoordinateY = 0;
		CoordinateZ = 0;
		addX = 0;
		addY=0;
		addZ=0;
		State = null;
		nowNotHit = false;
		nowNotMenu = false;
		notUseProp = false;
		hcAim = false;
		doorAim = false;
		getAim = false;
		putAim = false;
		H = 0;
		M = 0;
		S = 0;
		p1CanUsePropMax=1;
		p1Day =1;
		Th = 0;
		Te = 0;
		Thit = 0;
		Tsp = 0;
		// Talent setup runs after the defaults above, so any values it sets are not overwritten by
		// them.
		tfjb.setP1Talent();
	}
	void Update () 
	{
		// Copies the camera's local rotation and drops its y component every frame.
		qc =camaer.transform.localRotation;
		camaer.transform.localRotation = new Quaternion(qc.x,0,qc.z,qc.w);
		if (Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
		{
			if(!zjr.P1MoveClose && p1c.isGrounded)
			{
				// Footsteps: NowMoveSpeedMC counts up to MoveSpeedMC, then a random clip plays and
				// the counter restarts. Setting it to 10 when stopped or airborne means the first
				// step after resuming plays at once if MoveSpeedMC is under 10.
				if(NowMoveSpeedMC < MoveSpeedMC)
				{
					NowMoveSpeedMC += Time.deltaTime;
				}
				else
				{
					NowMoveSpeedMC = 0;
					camaer.audio.PlayOneShot(P1MOVEMC[Random.Range(0,P1MOVEMC.Length)]);
				}
			}
			else
			{
				camaer.audio.Stop();
				NowMoveSpeedMC = 10;
			}
		}
		else
		{
			camaer.audio.Stop();
			NowMoveSpeedMC = 10;
		}
		// istoJumpFMC latches when the player leaves the ground, so exactly one landing clip plays
		// on the next grounded frame.
		if(!p1c.isGrounded && !istoJumpFMC)
		{
			istoJumpFMC = true;
		}
		if(p1c.isGrounded && istoJumpFMC)
		{
			AudioSource.PlayClipAtPoint(JumptoPanelMC[Random.Range(0,JumptoPanelMC.Length)], transform.position);
			istoJumpFMC = false;
		}
		// Each jump adds to WorkUI.jsNum[8] and plays a jump clip on about half of presses, since
		// Random.Range(0,2) returns 0 or 1.
		if(p1c.isGrounded && !zjr.P1MoveClose && Input.GetButtonDown ("Jump"))
		{
			WorkUI.jsNum[8] +=1;
			int i;
			i = Random.Range(0,2);
			if(i == 1)
			{
				AudioSource.PlayClipAtPoint(JumptoPanelMCU[Random.Range(0,JumptoPanelMCU.Length)], transform.position);
			}
		}
		// isOneHitMC is a one-shot request: it plays a hurt clip and restarts the hurt-sound
		// cooldown.
		if(isOneHitMC)
		{
			AudioSource.PlayClipAtPoint(BeHitMC[Random.Range(0,BeHitMC.Length)], transform.position);
			HitMCTime = 0;
			isOneHitMC = false;
		}
//周期性移位

		MoveTXtime +=Time.deltaTime;
		// Room-shift cycle: at 357 seconds a warning plays once (mcB guards it), and at 360 the
		// shift starts. setMoveTX can move the timer forward and mark the shift as player-chosen.
		if(MoveTXtime >= 357 && !mcB)
		{
			AudioSource.PlayClipAtPoint(RoomMoveTXMC[0], transform.position);
			AudioSource.PlayClipAtPoint(RoomMoveTXMC[4], transform.position);
			if(!isMoveAuto)
				mg.setSimpleTips("各房间周期性移位开始","Warm");
			else
				mg.setSimpleTips("你所处的房间位置即将变化","Warm");

			mcB = true;
		}
		if(MoveTXtime >= 360)
		{
			isMoveRoomTX = true;
			if(!isMoveAuto)
				mg.gameObject.transform.FindChild ("MoveRoomTS").gameObject.SetActive(true);
			AudioSource.PlayClipAtPoint(RoomMoveTXMC[1], transform.position);
			AudioSource.PlayClipAtPoint(RoomMoveTXMC[3], transform.position);
			// The timer restarts at 0, so the same MoveTXtime measures the 5-second shift phase
			// below.
			MoveTXtime = 0;
		}
		if(isMoveRoomTX)//开始移动，灯光特效一开太耗资源所以缩小到局部房间闪烁
		{
			// While shifting, the room light is on in about one frame in ten (i == 3 out of 0..9),
			// which makes it flicker; the camera shake restarts every frame.
			int i;
			i = Random.Range(0,10);
			if(i == 3 && RoomLight)
				RoomLight.SetActive(true);
			else if(RoomLight)
				RoomLight.SetActive(false);
			camaer.GetComponent<ShakeAnimation>().fPosRadius = 0.7f;
			camaer.GetComponent<ShakeAnimation>().ResetToBeginning ();
			camaer.GetComponent<ShakeAnimation>().enabled = true;
			if(MoveTXtime > 5)
			{
				// A periodic shift moves the grid offsets: x by -2, y by +1 and z by -1 to -3,
				// because the int upper bound is exclusive. One time in six (c == 4), the OrganR
				// exit coordinates are also rerolled and the exit UI turns red.
				if(!isMoveAuto)
				{
					addX -= 2;
					addY +=1;
					addZ -= Random.Range(1,4);
					int c;
					c = Random.Range(0,6);
					if(c == 4)
					{
						OrganR.cx =  Random.Range(20,30);
						OrganR.cy =  Random.Range(10,15);
						OrganR.cz =  Random.Range(20,30);
						mg.exitNum.color = Color.red;
						mg.exitts.gameObject.SetActive(true);
						mg.exitts.GetComponent<TweenColor>().to = Color.red;
						mg.exitts.text = "出口位置已变化,需出口感应器";
						mg.setSimpleTips("出口位置被改变！请使用出口感应器","Warm");
					}
					else
						mg.setSimpleTips("你的房间位置已改变","Warm");
				}
				else
					mg.setSimpleTips("你的房间位置已改变","Warm");
				mcB = false;
				isMoveRoomTX = false;
				if(RoomLight)
					RoomLight.SetActive(true);
				AudioSource.PlayClipAtPoint(RoomMoveTXMC[2], transform.position);
				AudioSource.PlayClipAtPoint(RoomMoveTXMC[0], transform.position);
				// Clearing isMoveAuto makes only the one shift after setMoveTX count as
				// player-chosen.
				isMoveAuto = false;
				mg.gameObject.transform.FindChild ("MoveRoomTS").gameObject.SetActive(false);
			}
		}
		if(beHitBTX)//流血动画播放
		{
			beHitTX();
		}
		if(p1HaloTX)//淡出特效
		{
			beHaloTX();
		}
		if(beginPoor)//开始晕眩
		{
			// While beginPoor is set, each minute tick drains 1.4 energy. With p1Halo also set,
			// the player is stunned and locked in place unless State is miss poor. Once p1Halo
			// clears, movement returns, the rate drops to 0.7 and the stun sound can play again.
			p1EhitTime = 1.4f;
			if(p1Halo)
			{
				if(State != "miss poor")//库曼之不会晕眩
				{
					zjr.P1MoveClose = true;
					p1HaloTX = true;
					if(!XMCKZ)
					{
						AudioSource.PlayClipAtPoint(XYMC, transform.position);
						mg.setSimpleTips("击晕！无法移动","Warm");
						XMCKZ = true;
					}
				}
				else
				{
					zjr.P1MoveClose = false;
					beginPoor = false;//防止NPC移动后又可以移动的问题
				}
			}
			else
			{
				zjr.P1MoveClose = false;
				beginPoor=false;//防止NPC移动后又可以移动的问题
				p1EhitTime =0.7f;
				XMCKZ = false;
			}
		}
		// The miss poor state ends as soon as nowRoom differs from DProp.MissName.
		switch(State)
		{
//库曼之迷雾持续时间
		case "miss poor":
			if(DProp.MissName != nowRoom)
			{
				State = string.Empty;
			}
			break;
		case "Excitement":
			break;
		}

		// p1Speed is copied from zjr every frame, so a value written elsewhere only lasts until
		// the next frame.
		p1Speed = zjr.zjrp1Speed;

		// Game clock: each full 60 of S adds a minute and charges one energy tick of p1EhitTime;
		// every 60 minutes add an hour.
		if(S<60)//游戏时间
		{
			S +=Time.deltaTime;
		}
		else
		{
			S = 0;
			M++;
			P1EnergyHit(p1EhitTime);
		}
		if(M>=60)
		{
			M = 0;
			H++;
		}
		// Status label: this first check holds for any non-negative health once energy is 80 or
		// more, and after it the lower of health and energy picks the band. Example: health 40/100
		// with energy 70 gives a ratio of 0.4, which falls in the 0.3 to 0.5 band. A value in no
		// band, such as a ratio of 0.8 or more, keeps the previous label.
		if( p1Health/ZDp1Health >= 0 && p1Energy >=80)//状态显示
		{
			p1HealthState ="精神饱满";//health level
		}
		if(p1Health < p1Energy)
		{
			if(p1Health / ZDp1Health >0.5 && p1Health/ ZDp1Health <0.8)
			{
				p1HealthState ="轻伤";
			}
			if(p1Health/ ZDp1Health >=0.3 &&p1Health/ ZDp1Health <= 0.5)
			{
				p1HealthState ="重伤";
			}
			if(p1Health/ZDp1Health >0f && p1Health/ZDp1Health<0.3)
			{
				p1HealthState ="垂危";
			}
		}
		else
		{
			if(p1Energy >50 && p1Energy < 80)
			{
				p1HealthState ="疲劳";//Energy level
			}
			if(p1Energy >= 30 && p1Energy <= 50)
			{
				p1HealthState ="虚弱";
			}
			if(p1Energy >0 && p1Energy < 30)
			{
				p1HealthState ="衰竭";
			}
		
		}
		// Each spell in the air costs half an energy tick once; istoJump rearms on landing.
		if(!p1c.isGrounded && !istoJump)//摔落
		{
			P1EnergyHit(p1EhitTime/2);
			istoJump = true;
		}
		if(p1c.isGrounded)
		{
			istoJump = false;
		}
		// Low health (20 or less) takes priority over low energy (15 or less) for the head tint.
		if(p1Health <=20)//低生命警告
		{
			headc.to = Color.red;
			headc.enabled = true;
		}
		else if(p1Energy <= 15)//低精神警告
		{
			headc.to = Color.green;
			headc.enabled = true;
		}
		else
		{
			headc.enabled = false;
			head.color = Color.white;
		}
		// With energy in (0,5], the screen blurs and the warning shows once per episode through
		// ETS. Blur grows by 0.05 a frame until it passes 3.5 / energy, for example 0.7 at energy
		// 5 or 3.5 at energy 1.
		if(p1Energy <=5 && p1Energy>0)//低精神警告
		{
			blur.enabled = true;
			if(!ETS)
			{
				mg.setSimpleTips("注意！你的精神不佳！","Warm");
				AudioSource.PlayClipAtPoint(EMC, transform.position);
				ETS = true;
			}
			if(blur.blurSize <= 3.5f/p1Energy)
				blur.blurSize +=0.05f;
		}
		// Energy is floored at 0, so later drains go through P1EnergyHit's else branch as health
		// damage.
		if(p1Energy < 0)
		{
			p1Energy = 0;
		}
		// The blur is left as it is while isfjb.isF is set.
		if(p1Energy>5 && p1Health >0)//缓解低精神警告
		{
			if(!isfjb.isF){blur.enabled = false; blur.blurSize = 0;}
			ETS = false;
		}
		// On death the bag is searched once, guarded by CheckLife, for a Heart pacemaker. If one
		// is found, it restores half of ZDp1Health and 50 energy, is removed, and starts a bloom
		// flash. A negative amount skips P1HealthHit's divisor, so the full half is added, capped
		// at the maximum.
		if(p1Health <=0 && !p1isDie)
		{
			if(!CheckLife)
			{
				for(int i = 0;i < BagCubeKZ.nowHaveProp.Length; i++)
				{
					if(BagCubeKZ.nowHaveProp[i] && BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == "Heart pacemaker")
					{
						isHaveLife = true;
						mg.setSimpleTips("心脏起搏器生效了！","OK");
						P1HealthHit(-(ZDp1Health *50/100));
						P1EnergyHit(-50);
						bkz.DeleteIcon (1,"Heart pacemaker");
						bloom.bloomIntensity = 10;
						bloom.enabled = true;
						AudioSource.PlayClipAtPoint(NotDieMC, transform.position);
						AudioSource.PlayClipAtPoint(NotDieMC2, transform.position);
						break;
					}
				}
				CheckLife = true;
			}
			if(!isHaveLife)
			{
				// Without revival, blur grows by 0.1 a frame past 5.2 while the death animation
				// plays. Only after DieStopTime reaches 2.5 seconds do time and audio stop, the
				// death screen show and p1isDie get set.
				setP1NotGame();
				DieStopTime +=Time.deltaTime;
				zjr.toDie = true;
				if(!dieOne)
				{
					mt.isCloseMenu = true;
					AudioSource.PlayClipAtPoint(DieMC, transform.position);
					AudioSource.PlayClipAtPoint(DieMC2, transform.position);
					dieOne = true;
				}
				if(blur.blurSize <= 5.2f)
				{
					blur.enabled = true;
					setP1NotGame();
					camaer.GetComponent<Animator>().enabled =true;
					camaer.GetComponent<Animator>().SetBool("Die",true);
					blur.blurSize  +=0.1f;
				}
				else if(DieStopTime >= 2.5f)
				{
					AudioListener.pause = true;
					Time.timeScale = 0.0f;
					mg.gameObject.transform.FindChild("Die").gameObject.SetActive(true);
					p1isDie = true;
				}
			}
		}
		if(isHaveLife)
		{
			// The revival flash fades by 0.15 a frame. When it ends, CheckLife and isHaveLife
			// reset so that a later death searches the bag again.
			if(bloom.bloomIntensity > 0)
				bloom.bloomIntensity -= 0.15f;
			else
			{
				bloom.bloomIntensity = 0;
				bloom.enabled = false;
				CheckLife = false;
				isHaveLife = false;
			}
		}
//不在房间扣除氧气
		if(!p1nowIsinRoom && !p1NotINRoomBut && SaveNowRoom && !OrganR.ExitOver)
		{
			// Outside any room, once SaveNowRoom is set and OrganR.ExitOver is false, every 2.5
			// seconds calls P1HealthHit(80). After the 2.9 divisor, that removes about 27.6
			// health.
			notRoomDieTime +=Time.deltaTime;
			if(notRoomDieTime >= 2.5f)
			{
				P1HealthHit(80);
				mg.setSimpleTips("没氧气！赶快回去！！","Warm");
				notRoomDieTime = 0;
			}
		}
//重来流程
		if(p1isDie && Input.anyKeyDown)
		{
			// After death, any key restarts. With no PlayerPrefs key built from p1Name, the scene
			// is reloaded fresh; otherwise SaveAndLoad is told to load that name and RGame
			// reloads.
			if(!PlayerPrefs.HasKey(p1Name+"存"))
			{
				ResGame();
			}
			else
			{
				p1Work = string.Empty;
				NewGamewt.SetActive(false);
				SaveAndLoad.isLoadto = true;
				SaveAndLoad.loadnameto = p1Name;
				RGame();
			}
		}
	//上限显示图片透明度上限
		if(blur.blurSize > 5.3)
		{
			blur.blurSize = 5.3f;
		}
//射线检查碰位物体
		viewLong.transform.position = camaer.transform.position + camaer.transform.forward*20;
		// viewLong sits 20 units along the camera's forward, so the ray follows the camera's view;
		// the cast reaches 300 units.
		Ray ray = new Ray(camaer.transform.position,viewLong.transform.position - camaer.transform.position);
		if(Physics.Raycast(ray,out hit,300,mask))
			{
				// HitWT keeps the last object hit and is not cleared on a miss, so doorAim
				// reflects the previous target.
				HitWT=hit.transform.gameObject;
				// E triggers an opend or topop component under the crosshair unless the
				// room-select view is open; isfjb.notOP blocks this with a reminder.
				if(Input.GetKeyDown(KeyCode.E) && hit.collider.gameObject.GetComponent<opend>()!=null && !p1inSelectRoom)
				{
					if(!isfjb.notOP)
					{
						hit.collider.gameObject.GetComponent<opend>().opOK();
					}
					else
						mg.setSimpleTips("别忘记带上有用的东西！","Warm");
				}
				if(Input.GetKeyDown(KeyCode.E) && hit.collider.gameObject.GetComponent<topop>()!=null && !p1inSelectRoom)
				{
					if(!isfjb.notOP)
					{
						hit.collider.gameObject.GetComponent<topop>().opOK();
					}
					else
						mg.setSimpleTips("别忘记带上有用的东西！","Warm");
				}
				Debug.DrawRay(ray.origin,viewLong.transform.position - camaer.transform.position,Color.green);
			}
		if(HitWT)
		{
			if(HitWT.tag == "door")
				doorAim = true;
			else
				doorAim = false;
		}
		// The icon checks run in order, so when several aim flags are set the last one wins, and
		// getAim ranks highest.
		if(!doorAim && !putAim && !getAim && !hcAim)
			mg.setAimIcon("aim");
		if(doorAim)
			mg.setAimIcon("openDoor");
		if(hcAim)
			mg.setAimIcon("openDoor");
		if(putAim)
			mg.setAimIcon("putProp");
		if(getAim)
			mg.setAimIcon("getProp");	
	}
	//流血动画计时
	public void beHitTX()
	{
		// Called each frame while beHitBTX is set: it keeps zjr.canBloodTX on for 4 seconds, then
		// clears both flags and resets the timer.
		BloodTXjs +=Time.deltaTime;
		if(BloodTXjs <= 4)//设置出现时间一点点
		{
			zjr.canBloodTX = true;
		}
		else
		{
			zjr.canBloodTX = false ;
			BloodTXjs = 0;
			beHitBTX = false;
		}
	}
	/// <summary>
	/// Outside miss poor, it enables motion blur CY for 6 seconds and then ends the stun effect. In
	/// miss poor the timer stays frozen and p1HaloTX stays set.
	/// </summary>
	public void beHaloTX()//晕眩动作持续时间设置
	{
		if(State != "miss poor")
		{
			HaloTXjs +=Time.deltaTime;
			if(HaloTXjs <= 6)
				CY.enabled = true;
			else
			{
				CY.enabled = false ;
				HaloTXjs = 0;
				p1HaloTX = false;
			}
		}
	}

//加速
	public static void Deceleration(float num,float time)
	{
		// A slowdown is forwarded to zjr only outside miss poor, which makes the player immune.
		if(State != "miss poor")
			zjr.p1canDeceleration(num,time);
	}
//位置设置
	public static void CoordinateSet(int x,int y,int z)
	{
		// Integer division by 25 truncates toward zero, and the room-shift offsets are added.
		// Example: x = 130 with addX = -4 gives 5 - 4 = 1.
		CoordinateX = (x/25) + addX;
		CoordinateY = (y/25) + addY;
		CoordinateZ = (z/25) + addZ;
	}
//生命值减少,因为精神逐渐下滑不如去除生命上限
	public void P1HealthHit(float num)
	{
		// Positive damage is divided by 2.9, so 29 becomes 10. About one hit in 27 also calls
		// P1EnergyHit(-p1ADDE), and HitMCTime limits how often the hurt sound plays. Negative
		// amounts heal without the divisor. Health is capped at ZDp1Health but not floored, and
		// each call also takes 0.05 energy.
		if(p1Health >0 && num >0)
		{
			num /= 2.9f;
				int a;
				a = Random.Range(0,27);
				if(a == 1)
				{
					P1EnergyHit (-p1ADDE);
				}
				HitMCTime +=Time.deltaTime;
				if(HitMCTime >1.5f)
				{
					AudioSource.PlayClipAtPoint(BeHitMC[Random.Range(0,BeHitMC.Length)], transform.position);
					HitMCTime = 0;
				}
		}
		p1Health -= num;
		p1Energy -= 0.05f;//轻微连带
		mg.setLLight();//显示布尔值得改变
		if(p1Health >ZDp1Health)
			p1Health = ZDp1Health;
	}
	/// <summary>
	/// With energy above 0, amounts over 1 lose p1ADDH, and a negative result becomes 1. Positive
	/// amounts are then divided by 1.5 and, about one time in 18, reduced by p1ADDE; energy is
	/// capped at 100. Example: 4 with p1ADDH 1 gives 3, then 2. At or below 0 energy, the amount
	/// divided by 1.2 goes to P1HealthHit, and a negative amount still restores energy.
	/// </summary>
	public void P1EnergyHit(float num)
	{
		if(p1Energy>0)
		{
			if(num>1)
			{
				num -=p1ADDH;
				if(num<0)
					num = 1;
			}
			if(num >0)
			{
				num /=1.5f;
				int a;
				a = Random.Range(0,18);
				if(a == 1)
				{
					num -=p1ADDE;
				}
			}

			p1Energy -= num;
			mg.setRLight();
			if(p1Energy > 100)
				p1Energy = 100;
		}
		else
		{
			P1HealthHit(num/1.2f);
			if(num < 0)
			{
				p1Energy -=num;
				mg.setRLight();
				if(p1Energy > 100)
					p1Energy = 100;
			}
		}
	}
	/// <summary>
	/// Locks movement, both MouseLook components, shooting, props and the menu, and shows the
	/// cursor; setP1OKtGame reverses each of these.
	/// </summary>
	public void setP1NotGame()//禁止移动
	{
		zjr.P1MoveClose = true;
		GetComponent<MouseLook>().enabled = false;
		transform.FindChild("GunCamera").GetComponent<MouseLook>().enabled = false;
		nowNotHit = true;
		notUseProp = true;
		nowNotMenu = true;
		MouseTexture.isShow = true;
	}
	public void setP1OKtGame()//能移动
	{
		zjr.P1MoveClose = false;
		GetComponent<MouseLook>().enabled = true;
		transform.FindChild("GunCamera").GetComponent<MouseLook>().enabled = true;
		nowNotHit = false;
		notUseProp = false;
		nowNotMenu = false;
		MouseTexture.isShow = false;
	}
	/// <summary>
	/// Setting t to 357, for example, makes the warning play on the next frame. The coming shift is
	/// marked player-chosen, which skips the grid offset changes.
	/// </summary>
	public static void setMoveTX(float t)//安保局的通风口控制
	{
		MoveTXtime = t;
		isMoveAuto = true;
	}
	Quaternion qc;
//重开游戏设置
	public void ResGame()
	{
		// isf is set only on this restart path; both paths clear NewRoom.canD and NewRoom.f first
		// because statics outlive the reload.
		isf = true;
		NewRoom.canD=false;
		NewRoom.f=false;
		Application.LoadLevel("GameRoom");
	}
	public static void RGame()
	{
		NewRoom.canD=false;
		NewRoom.f=false;
		Application.LoadLevel("GameRoom");
	}
}
