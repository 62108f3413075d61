/*
 * Runs the player's guns: it tracks which of five gun slots are owned, swaps the held gun model,
 * counts ammo, fires, reloads and keeps the HUD labels and the 12 clip icons in step. Every
 * per-gun array is indexed by nowGunNum, which loadGun sets by matching the spawned model's name
 * against GunAll. getGun marks a slot as owned and loads it. Update then reads the gun animator's
 * state tags each frame to gate scrolling, reload requests and shots. A reload only moves rounds
 * through ReloadGun after the animator has left its "Reload"-tagged state, so ammo changes wait
 * for the animation to finish.
 */
using UnityEngine;

public class GunLoadToP1 : MonoBehaviour {
	
	public GameObject nowP1TakeGun;
	public GameObject MainGametimeUI;
	public GameObject buttleIcon;
	public GameObject nowGunEf;	//枪口效果
	public GameObject maincamera;
	
	public GameObject[] GunAll;	//枪数组
	
	public GameObject[] GunBulletIcon;		//子弹图标
	public GameObject[] GunHitWallTX;		//打墙火光
	public GameObject[] GunHitNotPontTX;		//砸地火光

	public AudioClip[] GunHitMC;		//开枪声音
	public AudioClip[] GunReloadMC;		//枪的换弹声音
	public AudioClip notBulletMC;		//没子弹声
	public AudioClip HitWallMC;		//打墙和地面声
	public AudioClip HitWallMCBig;	//打墙和地面声(重响)
	public AudioClip bulletDownMC;		//掉落的弹夹声
	
	public string[] gunChineseName = {"轻型机枪","手枪","冲锋步枪","轰弹枪","散弹枪"};
	/// <summary>
	/// Reserve rounds for each gun that are not in the magazine yet. ReloadGun draws from this, and
	/// addBullet adds BulletMax rounds to it for each clip.
	/// </summary>
	public int[] nowAllBullet;		//剩余子弹
	/// <summary>
	/// Clip count for each gun, shown as GunBulletIcon objects. It is kept at 12 or below because
	/// Start builds exactly 12 icons.
	/// </summary>
	public int[] BulletNum;			//子弹数
	/// <summary>
	/// Rounds left in each gun's magazine. Each shot takes one, and ReloadGun tops it up to
	/// BulletMax.
	/// </summary>
	public int[] BulletHitNum;		//可打子弹数
	
	/// <summary>
	/// Magazine size for each gun, in rounds. It converts clips to rounds (BulletNum * BulletMax)
	/// and rounds back to clips by integer division.
	/// </summary>
	public int[] BulletMax;		//每用一个枪就需要乘的子弹
	
	public UILabel nowB;
	public UILabel AllB;
	public UISprite GunIcon;//枪的快捷栏图标
	
	public TweenRotation bulletUI;//子弹UI
	
	/// <summary>
	/// Seconds between shots for each gun, copied into HandGunYSTime when a shot fires.
	/// </summary>
	public float[] GunTimeMax;//几种枪的射速

	public bool[] gunfirst;	//枪是不是第一次拿

	public static bool[] nowP1HaveGunNum;//	拥有的枪  这个代码主要在PalayerUI这个脚本

	public static int nowGunPower;//玩家现在拿的枪的威力，道具中会判断枪的威力来赋值具体判定
	
	private ShakeAnimation mainC;//主相机的抖动脚本
	
	/// <summary>
	/// Seconds the muzzle effect has left to show. A shot sets it to 0.1, and it counts down on
	/// frames with no shot.
	/// </summary>
	float YSGunEf;//几段攻击不同的枪口效果加载时间
	/// <summary>
	/// Shot cooldown for whichever gun is held, not only the handgun. A shot is allowed only at 0
	/// or below, and the timer counts down only on frames when no shot fires.
	/// </summary>
	float HandGunYSTime;//初级枪攻击间隔
	public int nowGunNum;//现在拿着的枪
	public int nowSelectNum;//现在选的枪
	/// <summary>
	/// Asks for a reload on the next frame. An empty magazine with reserve left sets it, and the
	/// reload block always clears it after acting.
	/// </summary>
	public bool toReload;	//正在换弹夹
	public bool nowIsReloadAn;//	正在播放换弹夹动画

	/// <summary>
	/// Set by p1NotGunSet while no gun is in use. On the first frame back with a gun, it redraws
	/// the clip icons and resets the cooldown and the reload latch.
	/// </summary>
	public bool NotToisGunF;

	/// <summary>
	/// Reload latch. It is set when a reload starts and cleared by ReloadGun, loadGun or the
	/// return-to-gun reset, so one reload cannot be started twice.
	/// </summary>
	public bool SetoneMC;//一次mc换弹
	
	/// <summary>
	/// Makes the empty-gun click play once per trigger hold for the automatic guns. It is cleared
	/// when Fire1 is released.
	/// </summary>
	public bool ysMC;// 枪攻击最多播放一次声音
	
	Animator nowGunAnimator;
	AnimatorStateInfo nowGunInfo;
	KnifeHit kjb;//小刀继承

	public PalayerUI PlayerUIwt;


	public static bool p1HaveGun;//拥有枪
	// Use this for initialization
	void Start () {	
		
			// Static and rebuilt on every Start, so ownership is lost on a reload of the scene;
			// the five slots match gunChineseName and gunfirst.
			nowP1HaveGunNum = new bool[5];
		
		nowGunPower = 0;
		
		kjb = GetComponent<KnifeHit>();
				
		mainC = maincamera.GetComponent<ShakeAnimation>();
		
		// Any inspector-assigned icons are replaced. The icons are found as children of buttleIcon
		// named "1" to "12", so icon j is the child named j+1.
		GunBulletIcon = new GameObject[12];
		
		gunfirst = new bool[5];
		
		for(int j=0;j<GunBulletIcon.Length;j++)
		{
			GunBulletIcon[j] = buttleIcon.transform.FindChild(""+(j+1)).gameObject;
		}
		
		p1HaveGun = false;
		
		// Primes the starting gun. gunfirst is still all false here, so ReloadGun turns BulletNum
		// clips into reserve rounds and then fills the magazine.
		nowSelectNum = nowGunNum;
		ReloadGun();
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// nowGunInfo is cached once per frame so that every later IsTag check in Update sees the
		// same animator state.
		if(nowGunAnimator)
		{
			nowGunInfo = nowGunAnimator.GetCurrentAnimatorStateInfo(0);
		}
		
		
		//威力
		if(nowGunNum==1||nowGunNum==2)
		{
			// Damage tier read elsewhere: guns 1 and 2 give 1, gun 0 gives 2, guns 3 and 4 give 3,
			// and 9 gives 9. Any other index leaves the previous value unchanged.
			nowGunPower = 1;
		}
		if(nowGunNum==0)
		{
			nowGunPower = 2;
		}
		if(nowGunNum==3||nowGunNum==4)
		{
			nowGunPower = 3;
		}
		if(nowGunNum==9)
		{
			nowGunPower = 9;
		}
		
		
		//走路动画
		if(!p1.nowNotHit)
		{
			// Walk follows the movement axes only while p1.isGun is true. If p1.nowNotHit is true
			// and a gun is owned, Walk is forced off instead.
			if(p1.isGun)
			{
				if(Input.GetAxis("Horizontal")!=0||Input.GetAxis("Vertical")!=0)
				{
					nowGunAnimator.SetBool("Walk",true);
				}
				else
				{
					nowGunAnimator.SetBool("Walk",false);
				}
			}
			
		}
		//选中就不动
		else if(p1HaveGun && nowGunAnimator)
		{
			nowGunAnimator.SetBool("Walk",false);
		}
		
		if(p1.isGun)
		{
			if(!p1.nowNotHit)
			{
				//选枪
				if(Input.GetAxis("Mouse ScrollWheel")!=0&&!nowIsReloadAn)
				{
					// Any wheel movement steps the selection by one, down or up by its sign.
					nowSelectNum+=Input.GetAxis("Mouse ScrollWheel")<0?-1:1;
					// Wraps the selection at both ends. With five guns, stepping down from 0 gives
					// 4 and stepping up from 4 gives 0.
					if(nowSelectNum<0)
					{
						nowSelectNum =GunAll.Length-1;
					}
					if(nowSelectNum>=GunAll.Length)
					{
						nowSelectNum =0;
					}
					
					//循环有枪的枪号
					for(int i=0;i<GunAll.Length;i++)
					{
						// Walks up to GunAll.Length slots in the scroll direction, skipping slots
						// that are not owned. Example: owned {1,3}, holding 1, scroll up: slot 2
						// is skipped, slot 3 is owned and loaded. If nothing is owned, no gun
						// loads.
						if(nowP1HaveGunNum[nowSelectNum])
						{
							loadGun(GunAll[nowSelectNum]);
						}
						else
						{
							if(Input.GetAxis("Mouse ScrollWheel")<0)
							{
								nowSelectNum--;
							}
							else
							{
								nowSelectNum++;
							}
						}
						
						if(nowSelectNum<0)
						{
							nowSelectNum =GunAll.Length-1;
						}
						if(nowSelectNum>=GunAll.Length)
						{
							nowSelectNum =0;
						}
					}
					
				}
				
				
				// Restores the HUD that p1NotGunSet blanked. It runs once per return, because the
				// flag is cleared right after.
				if(NotToisGunF)
				{
					for(int i=0;i<GunBulletIcon.Length;i++)
					{
						if(i<BulletNum[nowGunNum])
						{
							GunBulletIcon[i].SetActive(true);
						}
						else
						{
							GunBulletIcon[i].SetActive(false);
						}
					}
					
					bulletUI.transform.parent.GetComponent<UISprite>().color = Color.white;
					NotToisGunF = false;
					HandGunYSTime = 0;
					SetoneMC = false;
				}
				
				
				// Caps the clip count at 12 so the icon loop below never needs more icons than
				// exist.
				if(BulletNum[nowGunNum]>12)
				{
					
					BulletNum[nowGunNum]=12;
				}
			
				nowB.text = ""+BulletHitNum[nowGunNum];
				AllB.text = ""+nowAllBullet[nowGunNum];
				
				// A reload can only start outside the "Start"-tagged animation and when no reload
				// is already latched. It can come from the GunReload button or from an automatic
				// request set by an empty magazine.
				if(!nowGunInfo.IsTag("Start"))
				{
				if(!SetoneMC)
					{
					if(Input.GetButtonDown("GunReload")||toReload)
					{
						if(nowAllBullet[nowGunNum] >0)
						{
							SetoneMC = true;
						audio.PlayOneShot(GunReloadMC[nowGunNum]);//播放装弹声
						// Gun 3 also plays the dropped-magazine clip at the player's position.
						if(nowGunNum==3)
						{
							AudioSource.PlayClipAtPoint(bulletDownMC,transform.position);
						}
						MainGametimeUI.GetComponent<MainGameTime>().setRLight();
						if(nowGunNum!=4)
						{
							// Gun 4 is the only one that does not spin the bullet UI tween during
							// its reload.
							bulletUI.enabled = true;
						}
						nowGunAnimator.SetBool("Reload",true);
						nowGunEf.SetActive(false);
						}
						else
						{
							audio.PlayOneShot(notBulletMC);//没装弹量
						}
						
						toReload = false;
						
					}
					}
				}
				
				//播放动画计数判定换弹是否有播放完成
				if(nowGunInfo.IsTag("Reload"))
				{
					// While the reload animation plays, the Reload bool is cleared so it won't
					// restart. nowIsReloadAn also blocks scroll switching until it ends.
					toReload = false;
					nowIsReloadAn = true;
					
					nowGunAnimator.SetBool("Reload",false);
					nowGunEf.SetActive(false);
				}
					
				// The first frame after the "Reload"-tagged state ends is when the rounds actually
				// move into the magazine.
				if(!nowGunInfo.IsTag("Reload")&&nowIsReloadAn)
				{
					nowIsReloadAn =false;
					ReloadGun();
				}
				
				//各种枪
				
				switch(nowGunNum)
				{
					case 1://0支
						// Gun 1 is semi-automatic: GetButtonDown needs a separate click for each
						// shot, plus the cooldown and no Hit, Start or Reload animation.
						if(HandGunYSTime <=0&&Input.GetButtonDown("Fire1")&&!nowGunInfo.IsTag("Hit")&&!nowGunInfo.IsTag("Start")&&!nowGunInfo.IsTag("Reload"))
						{
							
							
							if(BulletHitNum[1]>0)
							{
								p1.NowisHittoOther = true;
								HandGunYSTime = GunTimeMax[1];
								YSGunEf = 0.1f;
								nowGunAnimator.SetBool("Hit",true);
								WorkUI.jsNum[5]+=1;

								BulletHitNum[1]-=1;
								
								nowGunEf.SetActive(true);
								
								AudioSource.PlayClipAtPoint(GunHitMC[1],transform.position);//枪声
								
								//判定打地方
								if(p1.HitWT.gameObject.tag=="AIGunPZ")
								{
									// The integer Random.Range excludes its upper bound, so this
									// picks 0 to 3. The impact sound plays only on 2, which is one
									// shot in four.
									int suiji =Random.Range(0,4);
									Instantiate(GunHitNotPontTX[1],p1.hit.point,p1.HitWT.transform.rotation);
									if(suiji==2)
									{
										AudioSource.PlayClipAtPoint(HitWallMC,p1.hit.point);//触碰声
									}
								}
								if(p1.HitWT.gameObject.tag == "wallpz")
								{
									int suiji =Random.Range(0,4);
									Instantiate(GunHitWallTX[1],p1.hit.point,p1.HitWT.transform.rotation);
									if(suiji==2)
									{
										AudioSource.PlayClipAtPoint(HitWallMC,p1.hit.point);//触碰声
									}
								}
								// A "door" target gets impact effects only while its RoomAllNot
								// reports it as not open.
								if(p1.HitWT.gameObject.tag == "door" &&!p1.HitWT.gameObject.GetComponent<RoomAllNot>().NowIsOp )
								{
									int suiji =Random.Range(0,4);
									Instantiate(GunHitNotPontTX[1],p1.hit.point,p1.HitWT.transform.rotation);
									if(suiji==2)
									{
										AudioSource.PlayClipAtPoint(HitWallMC,p1.hit.point);//触碰声
									}
								}
								
								// Gun 1 only nudges MouseLook.addRoat and does not trigger the
								// ShakeAnimation that the other guns use.
								maincamera.GetComponent<MouseLook>().addRoat -= Random.Range(-1.3f,1.3f);//摄像头空中微小抖动
								
							}
							else
							{
								nowGunEf.SetActive(false);
								
								// Pulling the trigger on an empty magazine starts an automatic
								// reload through toReload if reserve remains; otherwise it plays
								// the empty click.
								if(nowAllBullet[1] >0)//如果还有弹夹
								{
									toReload = true;
								}
								else
								{
									AudioSource.PlayClipAtPoint(notBulletMC,transform.position);//没子弹声
								}
							}
						}
						else
						{
							p1.NowisHittoOther = false;
							// The cooldown and the muzzle timer only count down on frames that did
							// not fire.
							if(HandGunYSTime >0)
								{
								HandGunYSTime-=Time.deltaTime;
								}
								
								if(YSGunEf <=0)
								{
									nowGunEf.SetActive(false);
								}
								else
								{
								YSGunEf -= Time.deltaTime;
								}
								
								if(Input.GetButtonUp("Fire1"))
								{
									// Releasing the trigger with both magazine and reserve empty
									// zeroes the clip count and hides every icon.
									if(nowAllBullet[nowGunNum]<=0&&BulletHitNum[nowGunNum] <=0)
									{
										BulletNum[nowGunNum] = 0;
										for(int i=0;i<GunBulletIcon.Length;i++)
										{
											GunBulletIcon[i].SetActive(false);
										}
									}
								
								}
								
						}
						//重置动画状态
						if(nowGunInfo.IsTag("Hit"))
						{
							nowGunAnimator.SetBool("Hit",false);
						}
						break;
						
					case 2://0支
						// Gun 2 fires while Fire1 is held, so its fire rate comes from
						// GunTimeMax[2] alone.
						if(HandGunYSTime <=0&&Input.GetButton("Fire1")&&!nowGunInfo.IsTag("Hit")&&!nowGunInfo.IsTag("Start")&&!nowGunInfo.IsTag("Reload"))
						{
							if(BulletHitNum[nowGunNum]>0)
							{
								p1.NowisHittoOther = true;
								HandGunYSTime = GunTimeMax[nowGunNum];
								YSGunEf = 0.1f;
								nowGunAnimator.SetBool("Hit",true);
								WorkUI.jsNum[5]+=1;

								BulletHitNum[nowGunNum]-=1;
								
								nowGunEf.SetActive(true);
								
								AudioSource.PlayClipAtPoint(GunHitMC[nowGunNum],transform.position);//枪声
								
								if(p1.HitWT.gameObject.tag=="AIGunPZ")
								{
									int suiji =Random.Range(0,4);
									// A roll of 1 uses the alternate effect at index 2 and every
									// other roll uses index 1, giving a one-in-four chance of each
									// variant.
									if(suiji==1)
									{
										Instantiate(GunHitNotPontTX[2],p1.hit.point,p1.HitWT.transform.rotation);
									}
									else
									{
										Instantiate(GunHitNotPontTX[1],p1.hit.point,p1.HitWT.transform.rotation);
									}
									if(suiji==2)
									{
										AudioSource.PlayClipAtPoint(HitWallMC,p1.hit.point);//触碰声
									}
								}
								if(p1.HitWT.gameObject.tag == "wallpz")
								{
								int suiji =Random.Range(0,4);
								if(suiji==1)
									{
										Instantiate(GunHitWallTX[2],p1.hit.point,p1.HitWT.transform.rotation);
									}
									else
									{
										Instantiate(GunHitWallTX[1],p1.hit.point,p1.HitWT.transform.rotation);
									}
								
								if(suiji==2)
									{
										AudioSource.PlayClipAtPoint(HitWallMC,p1.hit.point);//触碰声
									}
								}
								if(p1.HitWT.gameObject.tag == "door" &&!p1.HitWT.gameObject.GetComponent<RoomAllNot>().NowIsOp )
								{
								
								int suiji =Random.Range(0,4);
								if(suiji==1)
									{
										Instantiate(GunHitNotPontTX[2],p1.hit.point,p1.HitWT.transform.rotation);
									}
									else
									{
										Instantiate(GunHitNotPontTX[1],p1.hit.point,p1.HitWT.transform.rotation);
									}
								
								if(suiji==2)
									{
										AudioSource.PlayClipAtPoint(HitWallMC,p1.hit.point);//触碰声
									}
								}
								
								// Resets and enables the camera shake with a small radius on every
								// shot; guns 3 and 4 use 0.6 instead.
								mainC.fPosRadius = 0.1f;
								mainC.ResetToBeginning();
								mainC.enabled = true;//主摄像机抖动
								
								maincamera.GetComponent<MouseLook>().addRoat -= Random.Range(-1.3f,1.3f);//摄像头空中微小抖动
								
							}
							else
							{
								nowGunEf.SetActive(false);
								
								if(nowAllBullet[nowGunNum] >0)//如果还有弹夹
								{
									toReload = true;
								}
								else
								{
									// Automatic guns would repeat the empty click every frame, so
									// ysMC limits it to once until Fire1 is released.
									if(!ysMC)
									{
									AudioSource.PlayClipAtPoint(notBulletMC,transform.position);//没子弹声
									ysMC = true;
									}
								}
							}
						}
						else
						{
							p1.NowisHittoOther = false;
							if(HandGunYSTime >0)
								{
								HandGunYSTime-=Time.deltaTime;
								}
								
								if(YSGunEf <=0)
								{
									nowGunEf.SetActive(false);
								}
								else
								{
								YSGunEf -= Time.deltaTime;
								}
							if(Input.GetButtonUp("Fire1"))
									{
									ysMC = false;
									if(nowAllBullet[nowGunNum]<=0&&BulletHitNum[nowGunNum] <=0)
									{
										BulletNum[nowGunNum] = 0;
										for(int i=0;i<GunBulletIcon.Length;i++)
										{
											GunBulletIcon[i].SetActive(false);
										}
									}
								
								}
						}
						//重置动画状态
						if(nowGunInfo.IsTag("Hit"))
						{
							nowGunAnimator.SetBool("Hit",false);
						}
						break;
						
						case 3://0支
						// Gun 3 is click-to-fire like gun 1, but it also plays the heavy impact
						// clip at the player on every shot.
						if(HandGunYSTime <=0&&Input.GetButtonDown("Fire1")&&!nowGunInfo.IsTag("Hit")&&!nowGunInfo.IsTag("Start")&&!nowGunInfo.IsTag("Reload"))
						{
							if(BulletHitNum[nowGunNum]>0)
							{
								p1.NowisHittoOther = true;
								HandGunYSTime = GunTimeMax[nowGunNum];
								YSGunEf = 0.1f;
								nowGunAnimator.SetBool("Hit",true);
								WorkUI.jsNum[5]+=1;

								BulletHitNum[nowGunNum]-=1;
								
								nowGunEf.SetActive(true);
								
								AudioSource.PlayClipAtPoint(GunHitMC[nowGunNum],transform.position);//枪声
								AudioSource.PlayClipAtPoint(HitWallMCBig,transform.position);//触碰声
								
								if(p1.HitWT.gameObject.tag=="AIGunPZ")
								{
									// Random.Range(2,3) always returns 2, so for guns 3 and 4 the
									// heavy impact sound always plays at the hit point.
									int suiji =Random.Range(2,3);
									Instantiate(GunHitNotPontTX[3],p1.hit.point,p1.HitWT.transform.rotation);
									if(suiji==2)
									{
										AudioSource.PlayClipAtPoint(HitWallMCBig,p1.hit.point);//触碰声
									}
								}
								if(p1.HitWT.gameObject.tag == "wallpz")
								{
									int suiji =Random.Range(2,3);
									Instantiate(GunHitWallTX[3],p1.hit.point,p1.HitWT.transform.rotation);
									if(suiji==2)
									{
										AudioSource.PlayClipAtPoint(HitWallMCBig,p1.hit.point);//触碰声
									}
								}
								if(p1.HitWT.gameObject.tag == "door" &&!p1.HitWT.gameObject.GetComponent<RoomAllNot>().NowIsOp )
								{
									int suiji =Random.Range(2,3);
									Instantiate(GunHitNotPontTX[3],p1.hit.point,p1.HitWT.transform.rotation);
									if(suiji==2)
									{
										AudioSource.PlayClipAtPoint(HitWallMCBig,p1.hit.point);//触碰声
									}
								}
								
								mainC.fPosRadius = 0.6f;
								mainC.ResetToBeginning();
								mainC.enabled = true;//主摄像机抖动
								
								maincamera.GetComponent<MouseLook>().addRoat -= Random.Range(-3f,3f);//摄像头空中微小抖动
								
							}
							else
							{
								nowGunEf.SetActive(false);
								
								if(nowAllBullet[nowGunNum] >0)//如果还有弹夹
								{
									toReload = true;
								}
								else
								{
									AudioSource.PlayClipAtPoint(notBulletMC,transform.position);//没子弹声
								}
							}
						}
						else
						{
							p1.NowisHittoOther = false;
							if(HandGunYSTime >0)
								{
								HandGunYSTime-=Time.deltaTime;
								}
								
								if(YSGunEf <=0)
								{
									nowGunEf.SetActive(false);
								}
								else
								{
								YSGunEf -= Time.deltaTime;
								}
							if(Input.GetButtonUp("Fire1"))
									{
									// Guns 3 and 4 also ask for a reload when the trigger is
									// released with an empty magazine and reserve left.
									if(BulletHitNum[nowGunNum] <=0&&nowAllBullet[nowGunNum]>0)
									{
										toReload = true;
									}
									if(nowAllBullet[nowGunNum]<=0&&BulletHitNum[nowGunNum] <=0)
									{
										BulletNum[nowGunNum] = 0;
										for(int i=0;i<GunBulletIcon.Length;i++)
										{
											GunBulletIcon[i].SetActive(false);
										}
									}
								
								}
						}
						//重置动画状态
						if(nowGunInfo.IsTag("Hit"))
						{
							nowGunAnimator.SetBool("Hit",false);
						}
						break;
						
						case 4://0支
						// Gun 4 matches gun 3 apart from firing while the button is held and using
						// ysMC for the empty click.
						if(HandGunYSTime <=0&&Input.GetButton("Fire1")&&!nowGunInfo.IsTag("Hit")&&!nowGunInfo.IsTag("Start")&&!nowGunInfo.IsTag("Reload"))
						{
							if(BulletHitNum[nowGunNum]>0)
							{
								p1.NowisHittoOther = true;
								HandGunYSTime = GunTimeMax[nowGunNum];
								YSGunEf = 0.1f;
								nowGunAnimator.SetBool("Hit",true);
								WorkUI.jsNum[5]+=1;

								BulletHitNum[nowGunNum]-=1;
								
								nowGunEf.SetActive(true);
								
								AudioSource.PlayClipAtPoint(GunHitMC[nowGunNum],transform.position);//枪声
								AudioSource.PlayClipAtPoint(HitWallMCBig,transform.position);//触碰声
								
								if(p1.HitWT.gameObject.tag=="AIGunPZ")
								{
									int suiji =Random.Range(2,3);
									Instantiate(GunHitNotPontTX[3],p1.hit.point,p1.HitWT.transform.rotation);
									if(suiji==2)
									{
										AudioSource.PlayClipAtPoint(HitWallMCBig,p1.hit.point);//触碰声
									}
								}
								if(p1.HitWT.gameObject.tag == "wallpz")
								{
									int suiji =Random.Range(2,3);
									Instantiate(GunHitWallTX[3],p1.hit.point,p1.HitWT.transform.rotation);
									if(suiji==2)
									{
										AudioSource.PlayClipAtPoint(HitWallMCBig,p1.hit.point);//触碰声
									}
								}
								if(p1.HitWT.gameObject.tag == "door" &&!p1.HitWT.gameObject.GetComponent<RoomAllNot>().NowIsOp )
								{
									int suiji =Random.Range(2,3);
									Instantiate(GunHitNotPontTX[3],p1.hit.point,p1.HitWT.transform.rotation);
									if(suiji==2)
									{
										AudioSource.PlayClipAtPoint(HitWallMCBig,p1.hit.point);//触碰声
									}
								}
								
								mainC.fPosRadius = 0.6f;
								mainC.ResetToBeginning();
								mainC.enabled = true;//主摄像机抖动
								
								maincamera.GetComponent<MouseLook>().addRoat -= Random.Range(-3f,3f);//摄像头空中微小抖动
								
							}
							else
							{
								nowGunEf.SetActive(false);
								
								if(nowAllBullet[nowGunNum] >0)//如果还有弹夹
								{
									toReload = true;
								}
								else
								{
									if(!ysMC)
									{
									AudioSource.PlayClipAtPoint(notBulletMC,transform.position);//没子弹声
									ysMC = true;
									}
								}
							}
						}
						else
						{
							p1.NowisHittoOther = false;
							if(HandGunYSTime >0)
								{
								HandGunYSTime-=Time.deltaTime;
								}
								
								if(YSGunEf <=0)
								{
									nowGunEf.SetActive(false);
								}
								else
								{
								YSGunEf -= Time.deltaTime;
								}
							if(Input.GetButtonUp("Fire1"))
									{
									
									ysMC=false;
									if(BulletHitNum[nowGunNum] <=0&&nowAllBullet[nowGunNum]>0)
									{
										toReload = true;
									}
									if(nowAllBullet[nowGunNum]<=0&&BulletHitNum[nowGunNum] <=0)
									{
										BulletNum[nowGunNum] = 0;
										for(int i=0;i<GunBulletIcon.Length;i++)
										{
											GunBulletIcon[i].SetActive(false);
										}
									}
								
								}
						}
						//重置动画状态
						if(nowGunInfo.IsTag("Hit"))
						{
							nowGunAnimator.SetBool("Hit",false);
						}
						break;
						
						// Gun 0 is held-fire with the same impact-effect roll as gun 2, but with a
						// smaller camera nudge of ±0.8.
						case 0://0支
						if(HandGunYSTime <=0&&Input.GetButton("Fire1")&&!nowGunInfo.IsTag("Hit")&&!nowGunInfo.IsTag("Start")&&!nowGunInfo.IsTag("Reload"))
						{
							if(BulletHitNum[nowGunNum]>0)
							{
								p1.NowisHittoOther = true;
								HandGunYSTime = GunTimeMax[nowGunNum];
								YSGunEf = 0.1f;
								nowGunAnimator.SetBool("Hit",true);
								WorkUI.jsNum[5]+=1;

								BulletHitNum[nowGunNum]-=1;
								
								nowGunEf.SetActive(true);
								
								AudioSource.PlayClipAtPoint(GunHitMC[nowGunNum],transform.position);//枪声
								
								if(p1.HitWT.gameObject.tag=="AIGunPZ")
								{
									int suiji =Random.Range(0,4);
									if(suiji==1)
									{
										Instantiate(GunHitNotPontTX[2],p1.hit.point,p1.HitWT.transform.rotation);
									}
									else
									{
										Instantiate(GunHitNotPontTX[1],p1.hit.point,p1.HitWT.transform.rotation);
									}
									if(suiji==2)
									{
										AudioSource.PlayClipAtPoint(HitWallMC,p1.hit.point);//触碰声
									}
								}
								if(p1.HitWT.gameObject.tag == "wallpz")
								{
								int suiji =Random.Range(0,4);
								if(suiji==1)
									{
										Instantiate(GunHitWallTX[2],p1.hit.point,p1.HitWT.transform.rotation);
									}
									else
									{
										Instantiate(GunHitWallTX[1],p1.hit.point,p1.HitWT.transform.rotation);
									}
								
								if(suiji==2)
									{
										AudioSource.PlayClipAtPoint(HitWallMC,p1.hit.point);//触碰声
									}
								}
								if(p1.HitWT.gameObject.tag == "door" &&!p1.HitWT.gameObject.GetComponent<RoomAllNot>().NowIsOp )
								{
								
								int suiji =Random.Range(0,4);
								if(suiji==1)
									{
										Instantiate(GunHitNotPontTX[2],p1.hit.point,p1.HitWT.transform.rotation);
									}
									else
									{
										Instantiate(GunHitNotPontTX[1],p1.hit.point,p1.HitWT.transform.rotation);
									}
								
								if(suiji==2)
									{
										AudioSource.PlayClipAtPoint(HitWallMC,p1.hit.point);//触碰声
									}
								}
								
								mainC.fPosRadius = 0.1f;
								mainC.ResetToBeginning();
								mainC.enabled = true;//主摄像机抖动
								
								maincamera.GetComponent<MouseLook>().addRoat -= Random.Range(-0.8f,0.8f);//摄像头空中微小抖动
								
							}
							else
							{
								nowGunEf.SetActive(false);
								
								if(nowAllBullet[nowGunNum] >0)//如果还有弹夹
								{
									toReload = true;
								}
								else
								{
									if(!ysMC)
									{
									AudioSource.PlayClipAtPoint(notBulletMC,transform.position);//没子弹声
									ysMC = true;
									}
								}
							}
						}
						else
						{
							p1.NowisHittoOther = false;
							if(HandGunYSTime >0)
								{
								HandGunYSTime-=Time.deltaTime;
								}
								
								if(YSGunEf <=0)
								{
									nowGunEf.SetActive(false);
								}
								else
								{
								YSGunEf -= Time.deltaTime;
								}
								if(Input.GetButtonUp("Fire1"))
									{
									ysMC=false;
									if(nowAllBullet[nowGunNum]<=0&&BulletHitNum[nowGunNum] <=0)
									{
										BulletNum[nowGunNum] = 0;
										for(int i=0;i<GunBulletIcon.Length;i++)
										{
											GunBulletIcon[i].SetActive(false);
										}
									}
								
								}
						}
						//重置动画状态
						if(nowGunInfo.IsTag("Hit"))
						{
							nowGunAnimator.SetBool("Hit",false);
						}
						break;
				}
			}
			else
			{
				// While p1.nowNotHit is true nothing fires, and the muzzle effect is kept hidden.
				nowGunEf.SetActive(false);
			}
		}//选中枪
		else
		{
			// Runs every frame that p1.isGun is false, which is why NotToisGunF is needed to
			// redraw the HUD afterwards.
			p1NotGunSet();
		}
	}//fupdata
	
	/// <summary>
	/// Tops up the held gun's magazine from reserve and recounts clips. Example with BulletMax 10:
	/// BulletHitNum 6 and reserve 20 need 4, leaving reserve 16 and magazine 10, so the clip count
	/// is 26/10 = 2. With reserve 3 and magazine 2, the 8 needed is more than 3, so the magazine
	/// gets 5, reserve drops to 0 and the clip count is 5/10 = 0.
	/// </summary>
	public void ReloadGun()
	{
		
			
		// On a gun's first load, its starting clip count becomes reserve rounds. Example: 3 clips
		// of 10 give 30, and later loads skip this step.
		if(!gunfirst[nowGunNum])
		{
			nowAllBullet[nowGunNum] = BulletNum[nowGunNum]*BulletMax[nowGunNum];
			gunfirst[nowGunNum] = true;
		}
		//当枪的最大数-枪的子弹量小于等于弹夹的子弹总量
		if(BulletMax[nowGunNum] -BulletHitNum[nowGunNum] <=nowAllBullet[nowGunNum])
		{
			//弹夹子弹-枪的基础量
			nowAllBullet[nowGunNum] -= BulletMax[nowGunNum] -BulletHitNum[nowGunNum];
			//加载满
			BulletHitNum[nowGunNum] =BulletMax[nowGunNum];
		}
		else
		{
			//把弹夹中的子弹加到枪的子弹量
			BulletHitNum[nowGunNum] +=nowAllBullet[nowGunNum];
			
			//弹夹子弹归零
			nowAllBullet[nowGunNum] = 0;
		}
		
		//把UI的数量加上
		BulletNum[nowGunNum] =(nowAllBullet[nowGunNum]+BulletHitNum[nowGunNum])/BulletMax[nowGunNum];
		
		for(int i=0;i<GunBulletIcon.Length;i++)
		{
			if(i<BulletNum[nowGunNum])
			{
				GunBulletIcon[i].SetActive(true);
			}
			else
			{
				GunBulletIcon[i].SetActive(false);
			}
		}
		
		// Clearing the latch and rewinding the tween lets the next reload start.
		SetoneMC = false;
		bulletUI.ResetToBeginning();
		
	}
	
	
	/// <summary>
	/// Replaces the held model with a new instance of gunPrefab parented to this object, then sets
	/// nowGunNum from the prefab's name.
	/// </summary>
	public void loadGun(GameObject gunPrefab)
	{
		Destroy(nowP1TakeGun);
		
		nowP1TakeGun = (GameObject)Instantiate(gunPrefab,transform.localPosition+gunPrefab.transform.localPosition,
											gunPrefab.transform.localRotation);
		// The clone keeps the prefab's name, without Unity's "(Clone)" suffix, so it can match
		// GunAll names and serve as sprite names below.
		nowP1TakeGun.name = gunPrefab.name;
		
		nowGunAnimator = nowP1TakeGun.GetComponent<Animator>();
		
		nowP1TakeGun.transform.parent = transform;
		nowP1TakeGun.transform.localPosition = gunPrefab.transform.localPosition;
		nowP1TakeGun.transform.localRotation = gunPrefab.transform.localRotation;
		
		//设置枪
		for(int i=0;i<GunAll.Length;i++)
		{
			// The lookup is by name; if no GunAll entry matches, nowGunNum and nowSelectNum keep
			// their previous values.
			if(GunAll[i].name ==gunPrefab.name)
			{
				nowGunNum = i;
				nowSelectNum = i;
				break;
			}
		}
		//枪口效果
		nowGunEf = nowP1TakeGun.transform.FindChild("ef").gameObject;
		
		
		GunIcon.spriteName = nowP1TakeGun.name;
		
		//设置枪的子弹
		for(int i=0;i<GunBulletIcon.Length;i++)
		{
			if(i<BulletNum[nowGunNum])
			{
				GunBulletIcon[i].SetActive(true);
			}
			else
			{
				GunBulletIcon[i].SetActive(false);
			}
		}
		
		
		// Only a gun that has never been loaded gets its first ammo fill here. Guns already loaded
		// keep their magazine as it was.
		if(!gunfirst[nowGunNum])
		{
			ReloadGun();
		}
		
		//换武襟装备枪的图标
		
		PlayerUIwt.EquipmentIcon[0].GetComponent<UISprite>().spriteName = nowP1TakeGun.name+" 1";
		
		
		// Resetting the cooldown lets a newly switched gun fire at once.
		HandGunYSTime = 0;
		SetoneMC = false;
	
	}
	
	/// <summary>
	/// Blanks the ammo labels and clip icons and darkens the gun icon. It also sets NotToisGunF so
	/// Update restores them when a gun is back in use.
	/// </summary>
	public void p1NotGunSet()
	{
	nowB.text = "";
	AllB.text = "";
		for(int i=0;i<GunBulletIcon.Length;i++)
		{
			GunBulletIcon[i].SetActive(false);
		}
	GunIcon.color = Color.black;
	NotToisGunF = true;
	
	
	}
	
	/// <summary>
	/// Adds addNum clips to gunNum, each worth BulletMax reserve rounds, up to 12 clips. Example:
	/// holding 10 clips of 30 and adding 4 adds only 2 * 30 = 60 rounds and sets 12.
	/// </summary>
	public void addBullet(int gunNum,int addNum)
	{
		MainGametimeUI.GetComponent<MainGameTime>().setRLight();
		MainGametimeUI.GetComponent<MainGameTime>().setSimpleTips("获得 "+addNum + " 套 "+ gunChineseName[gunNum]+" 弹夹！","OK");//文字提示
		
		//如果增加弹夹子弹大于12
		if(BulletNum[gunNum]+addNum>12)
		{
			nowAllBullet[gunNum]+=(12-BulletNum[gunNum])*BulletMax[gunNum];
			BulletNum[gunNum] = 12;
			
			MainGametimeUI.GetComponent<MainGameTime>().setSimpleTips(gunChineseName[gunNum] +" 弹夹已满,无追加！","OK");//文字提示
		}
		else
		{
			BulletNum[gunNum]+=addNum;
			nowAllBullet[gunNum] +=addNum*BulletMax[gunNum];
		}
		
		// The shared icons show only the held gun, so they are redrawn only when the ammo went to
		// that gun.
		if(nowGunNum==gunNum)
		{
			for(int i=0;i<GunBulletIcon.Length;i++)
			{
				if(i<BulletNum[gunNum])
				{
					GunBulletIcon[i].SetActive(true);
				}
				else
				{
					GunBulletIcon[i].SetActive(false);
				}
			}
		}
		
		
	}
	
	/// <summary>
	/// Picking up a gun that is already owned adds one clip through addBullet before the gun is
	/// loaded again; a new gun is just marked as owned.
	/// </summary>
	public void getGun(int i)
	{
	
		MainGametimeUI.GetComponent<MainGameTime>().setSimpleTips("获得 "+gunChineseName[i] +" ！","OK");//文字提示
	
		p1HaveGun = true;
		if(nowP1HaveGunNum[i])
		{
			addBullet(i,1);
		}
		nowP1HaveGunNum[i] = true;
		loadGun(GunAll[i]);
	
	}
	
	
}
