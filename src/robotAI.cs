/*
 * Drives a robot enemy through a loop of randomly chosen behaviours, firing flames, reacting to
 * hits and dying. Each frame it first casts six rays from the two flame emitters toward six marker
 * objects and stores where they land; the fire states use those points for scorch marks. It then
 * updates the damage visuals from the health ratio. While the animator's base layer is in "think"
 * and isth is set, it draws a new state string. A switch sends that state to run, fire, bigfire,
 * tofire or die; each of these advances the shared timer js and sets isth back to true when it
 * finishes, so the next think draws again.
 */
using UnityEngine;
public class robotAI : MonoBehaviour {

    public string state;//状态
    public Animator am;//动画
    /// <summary>
    /// "run" appears twice, so a uniform draw picks run with chance 2/5 and each of the three fire
    /// states with 1/5.
    /// </summary>
    string[] RState = new string[]{ 
		"run",
		"fire",
		"bigfire",
		"tofire",
		"run"};//状态池子
    private AnimatorStateInfo stateInfo;//动画状态
    private AnimatorStateInfo stateInfo1;//动画状态
    Quaternion rotate;//控制转向
    /// <summary>
    /// Defaults to false, so no state is drawn until something sets it; run, fire, tofire and
    /// bigfire set it true when they end, and a draw clears it so only one draw happens per think.
    /// </summary>
    public bool isth;//开关是否开始考虑
    public GameObject p1wt;//p1
    public GameObject f1;//火
    public GameObject f2;//火
    public GameObject colorBody;//身体用来变色
    public GameObject ChitBody;//容易被打到的身体
    public GameObject behitTX;//被击中的特效
	public GameObject behitTX2;//被击中的特效
	public GameObject behitTX3;//被击中的特效

    public GameObject overTX;//游戏结束特效

    /// <summary>
    /// One-frame flag: when set, the next pass through Update clears the animator bools and resets
    /// the timers and fireTime before any state code runs.
    /// </summary>
    public bool StateSwitch;


    /// <summary>
    /// Health is checked as the ratio nowBlood / zdBlood against 0.5 (back fires on), 0.4 (state
    /// odds) and 0.3 (colour flashing).
    /// </summary>
    public float zdBlood;//总血量
    public float nowBlood;//现在的血量
    public bool canHitp1;//是否能击中p1

    public AudioClip[] mc;//声音数据
    public bool isGame;//判断是否是开始界面
    public Vector3 RunTager;//巡逻的目标
    /// <summary>
    /// Shared by every state method and zeroed on each state change, so a state's time is measured
    /// from its own start.
    /// </summary>
    float js;//总计时器m


    //判断是否被击中的变量
    public bool beHit;
    public bool nowIsFire;
    public bool colorB;//颜色变量
    public Vector3 p1HitV;//p1被击中的目标点
    public GameObject fireTX1;//由于两个火焰特效

    public GameObject fireTX2;
    public GameObject fireTX11;//由于两个火焰特效

    public GameObject fireTX22;
    public GameObject battTX;//火焰子弹

    //射线6个落点对象
    public GameObject sx1;
	public GameObject sx2;
	public GameObject sx3;
	public GameObject sx4;
	public GameObject sx5;
	public GameObject sx6;
    
    public GameObject hitWallTX;//弹孔特效

    /// <summary>
    /// A slot is only overwritten when its ray hits, so after a miss it keeps the last point it
    /// had.
    /// </summary>
    public Vector3[] fireV;//对应射线的hit点
    /// <summary>
    /// batTXjs paces flame projectiles and htiTXjs paces scorch marks; both are zeroed on each
    /// state change.
    /// </summary>
    public float batTXjs;//火焰子弹声称计时器
    public float htiTXjs;//
    /// <summary>
    /// Reset to 8 on a state change and lowered by deltaTime each frame while canHitp1 is false,
    /// while js rises by the same amount. If canHitp1 stays false the two meet at 4 seconds, so a
    /// fire state ends after about 4 s instead of 8.
    /// </summary>
    public float fireTime;//喷射火焰的时间
    public RaycastHit[] hit;
    LayerMask mask;
    //死亡特效
    public GameObject dieTX1;
    public GameObject dieTX2;
    public GameObject dieTX3;
    public GameObject dieTX4;

    bool jumpMCkz;//跳跃声音控制
    bool ThinkMc;//考虑声音控制
    bool DieMC;//死亡声音控制
    bool toFireMCKZ;//转身喷火声音控制
    float JumpTimeMC;//跳跃声音计时器
    public AudioClip[] MoveMC;//行进声音
    public AudioClip[] beHitMC;//被击中声音
	// Use this for initialization
    void Start()
    {
        // Shifts a single bit to the index of the "Default" layer, so the raycasts only report
        // colliders on that layer.
        mask = 1 << LayerMask.NameToLayer("Default"); 
        am = gameObject.GetComponent<Animator>();
        stateInfo = am.GetCurrentAnimatorStateInfo(0);
        // The player object is looked up by name once; its position is sampled into p1HitV when a
        // state is drawn or the robot is hit.
        p1wt = GameObject.Find("p1").gameObject;
        //初始化数据

        //p1的初始位置
        p1HitV = p1wt.transform.position;
        //初始化向量组的大小
        fireV = new Vector3[6]; 
        // Slots 0 to 2 belong to the rays from fireTX1 and slots 3 to 5 to the rays from fireTX2.
        hit = new RaycastHit[6];

        
    }
	
	// Update is called once per frame
	void Update () {
        //射线的方向
        /************************************/
        Ray ray = new Ray(fireTX1.transform.position, sx1.transform.position - fireTX1.transform.position);
        // The direction is the unnormalised vector to the marker and the reach is capped at 300
        // units; DrawRay only shows in the Scene view.
        if (Physics.Raycast(ray, out hit[0], 300, mask))
        {
            fireV[0] = hit[0].point;
            Debug.DrawRay(ray.origin, sx1.transform.position - fireTX1.transform.position, Color.red);
        }
        Ray ray1 = new Ray(fireTX1.transform.position, sx2.transform.position - fireTX1.transform.position);
        if (Physics.Raycast(ray1, out hit[1], 300, mask))
        {
            fireV[1] = hit[1].point;
            Debug.DrawRay(ray1.origin, sx2.transform.position - fireTX1.transform.position, Color.red);
        }
        Ray ray2 = new Ray(fireTX1.transform.position, sx3.transform.position - fireTX1.transform.position);
        if (Physics.Raycast(ray2, out hit[2], 300, mask))
        {
            fireV[2] = hit[2].point;
            Debug.DrawRay(ray2.origin, sx3.transform.position - fireTX1.transform.position, Color.red);
        }
        // From here the origin is the second emitter, fireTX2, aimed at markers sx4 to sx6.
        Ray ray3 = new Ray(fireTX2.transform.position, sx4.transform.position - fireTX2.transform.position);
        if (Physics.Raycast(ray3, out hit[3], 300, mask))
        {
            fireV[3] = hit[3].point;
            Debug.DrawRay(ray3.origin, sx4.transform.position - fireTX2.transform.position, Color.red);
        }
        Ray ray4 = new Ray(fireTX2.transform.position, sx5.transform.position - fireTX2.transform.position);
        if (Physics.Raycast(ray4, out hit[4], 300, mask))
        {
            fireV[4] = hit[4].point;
            Debug.DrawRay(ray4.origin, sx5.transform.position - fireTX2.transform.position, Color.red);
        }
        Ray ray5 = new Ray(fireTX2.transform.position, sx6.transform.position - fireTX2.transform.position);
        if (Physics.Raycast(ray5, out hit[5], 300, mask))
        {
            fireV[5] = hit[5].point;
            Debug.DrawRay(ray5.origin, sx6.transform.position - fireTX2.transform.position, Color.red);
        }
        /*********************************************/



		stateInfo = am.GetCurrentAnimatorStateInfo(0);//获取动画状态信息
        // Layer 1 is read separately so the "hit" reaction state can be checked apart from the
        // base-layer state.
        stateInfo1 = am.GetCurrentAnimatorStateInfo(1);
        //背部开始着火血量小于50%
        if (nowBlood / zdBlood <= 0.5f)
        {
            // Nothing in this class turns these off again, so once health falls to half they stay
            // on.
            f1.SetActive(true);
            f2.SetActive(true);
        }
        //血量小于30%身体开始变色
        if (nowBlood / zdBlood <= 0.3f)
        {
            // Green is moved 0.02 per frame, down until it is below 0.1 and then up until it
            // reaches 0.79, so the body flashes. Going from 0.79 to below 0.1 takes about 35
            // frames, so the speed follows the frame rate.
            if (!colorB)
            {
                colorBody.GetComponent<SkinnedMeshRenderer>().material.color = new Color(colorBody.GetComponent<SkinnedMeshRenderer>().material.color.r,       colorBody.GetComponent<SkinnedMeshRenderer>().material.color.g - 0.02f,     colorBody.GetComponent<SkinnedMeshRenderer>().material.color.b,    colorBody.GetComponent<SkinnedMeshRenderer>().material.color.a);
            }
            else
            {
                colorBody.GetComponent<SkinnedMeshRenderer>().material.color = new Color(colorBody.GetComponent<SkinnedMeshRenderer>().material.color.r,       colorBody.GetComponent<SkinnedMeshRenderer>().material.color.g + 0.02f,     colorBody.GetComponent<SkinnedMeshRenderer>().material.color.b,    colorBody.GetComponent<SkinnedMeshRenderer>().material.color.a);
            }

            //一直循环闪烁
            if (colorBody.GetComponent<SkinnedMeshRenderer>().material.color.g < 0.1f)
            {
                colorB = true;

            }
            if (colorBody.GetComponent<SkinnedMeshRenderer>().material.color.g >= 0.79f)
            {
                colorB = false;
            }
        }



        //判断状态切换是否执行
        if (StateSwitch)
        {
            //循环关闭所有动画状态
            for (int i = 0; i < RState.Length; i++)
            {
                // Only the names in RState are cleared; "die" and "hit" are left as they are.
                am.SetBool(RState[i], false);
            }
            js = 0;//计时器清零

            batTXjs = 0;
            htiTXjs = 0;
            // Restores the full 8-second fire length and re-arms the one-time turn sound in
            // tofire.
            fireTime = 8;
            toFireMCKZ = true;
            StateSwitch = false;
            
        }


        //在think状态时才开始抽取状态

        if (stateInfo.IsName("think") && isth && state != "die")
        {

            // A draw here also sets StateSwitch, so on the next frame the bools and timers are
            // reset once more and the new state method sets its own bool again.
            StateSwitch= true;
            js = 0;//计时器清零

            batTXjs = 0;
            htiTXjs = 0;
            //抽取状态
            //当血量大于40%
            if (nowBlood / zdBlood > 0.4f)
            {
                state = RState[Random.Range(0, RState.Length)];
                //通过判断抽取的状态 添加声音
                if (state == "bigfire" && !ThinkMc)
                {
                    // ThinkMc stops the warning sound from repeating on every frame of the same
                    // think period; it is cleared in the else branch once the robot leaves think.
                    audio.PlayOneShot(mc[4]);
                    ThinkMc = true;
                }
            }
            else
            {
                int bfirek = Random.Range(0, 4);
                //低血量用火状态造
                if (bfirek != 1)
                {
                    state = RState[Random.Range(0, RState.Length)];
                    if (state == "bigfire" && !ThinkMc)
                    {
                        audio.PlayOneShot(mc[4]);
                        ThinkMc = true;
                    }
                }
                else
                {
                    state = "bigfire";
                    if (!ThinkMc)
                    {
                        audio.PlayOneShot(mc[4]);
                        ThinkMc = true;
                    }

                }
            }


            //法触巡逻的目标点
            RunTager = new Vector3(Random.Range(-4.5f, -11.5f), transform.localPosition.y, Random.Range(-1.5f, -8.5f));

            //p1的位置
            p1HitV = p1wt.transform.position;
            //准备考虑结束
            isth = false;

            
           


        }
        else
        {
            ThinkMc = false;
        }


       //判断当前所处的状态但前状态执行的时候isth=false消除考虑提示
        switch (state)
        {

            // An empty or unknown state matches no case, so nothing runs until the first draw.
            case "run":
                run(RunTager);
                break;
            case "fire":
                fire();
                break;
            case "bigfire":
                bigfire(p1HitV);
                break;
            case "tofire":

                tofire(p1HitV);
                break;
            case "die":
                die();
                break;
        }


           //判断是否被打中 p1Hit=假 代表p1是手枪 p1hit=真 是大片火焰 击中
            try
            {
                // Any exception in this block is caught and ignored, so the rest of Update still
                // runs. Damage only applies when the hit object is ChitBody and the robot is not
                // dead.
                if (p1.hit.transform.gameObject == ChitBody.gameObject && p1.NowisHittoOther && state != "die")
                {

                    // The base subtraction of p1.p1Hit is made first, and the power branches below
                    // add more. For example, with p1.p1Hit of 1 the totals are 51 at power 1, 124
                    // at power 2 and 325 at power 3.
                    nowBlood = nowBlood - p1.p1Hit;
                    beHit = true;
                    int IsHit = Random.Range(0, 8);
                    GameObject behitclone = (GameObject)Instantiate(behitTX, p1.hit.point, transform.rotation);
                    behitclone.transform.LookAt(p1wt.transform.position);

	
                    // IsHit is 0 to 7, so power 3 starts the hit animation with chance 1/8; the
                    // hit sound is beHitMC[6] or [7], then [8].
                    if (GunLoadToP1.nowGunPower == 3)
                    {
                        //炮弹血量加成
						nowBlood = nowBlood - 324 * p1.p1Hit;
                        int m = Random.Range(0, 2);//掉血声音
                        PlayAudioClip(beHitMC[Random.Range(6, 8)], transform.position, 1);
						GameObject behitclone3 = (GameObject)Instantiate(behitTX3, p1.hit.point, transform.rotation);
						if (IsHit == 1)
						{
                            //随机数决定高威力手枪的掉血动画
							PlayAudioClip(beHitMC[8], transform.position, 1);
							am.SetBool("hit", true);
						}
                     
                    }
                    // m is 0 to 2, so power 2 starts the hit animation with chance 1/3; it uses
                    // sounds 3 or 4, then 5.
                    if (GunLoadToP1.nowGunPower == 2)
                    {
                        nowBlood = nowBlood - 123 * p1.p1Hit;
						int m = Random.Range(0, 3);//随机数决定火焰枪的掉血动画
                        PlayAudioClip(beHitMC[Random.Range(3, 5)], transform.position, 1);
						GameObject behitclone2 = (GameObject)Instantiate(behitTX2, p1.hit.point, transform.rotation);
						if (m == 1)
						{
							PlayAudioClip(beHitMC[5], transform.position, 1);
							am.SetBool("hit", true);
						}
                        
                    }
					// m is 0 to 3, so power 1 starts the hit animation with chance 1/4, with
					// sounds 0 or 1, then 2. Across the three levels, beHitMC needs at least nine
					// clips.
					if (GunLoadToP1.nowGunPower == 1)
					{
						nowBlood = nowBlood - 50 * p1.p1Hit;
						int m = Random.Range(0, 4);//随机数决定普通手枪的掉血动画
						PlayAudioClip(beHitMC[Random.Range(0, 2)], transform.position, 1);
						if (m == 1)
						{
							am.SetBool("hit", true);
							PlayAudioClip(beHitMC[2], transform.position, 1);
                            GameObject behitclone2 = (GameObject)Instantiate(behitTX2, p1.hit.point, transform.rotation);
						}

					}
                }

            }
            catch (System.Exception)
            {
            }


       
        //由于playclip声音无法切割循环，只能这样强制切割
        if (stateInfo1.IsName("hit"))
        {
            // Clearing the bool as soon as layer 1 enters "hit" lets that reaction play once per
            // hit instead of looping.
            am.SetBool("hit", false);
        }

        //跳跃声音控制
        if (stateInfo.IsName("jump"))
        {
            // The timer counts only while in "jump". mc[1] plays once between 0.7 and 1.2 s and
            // mc[2] after 1.5 s; each clears the other's guard, and leaving the jump resets the
            // timer.
            JumpTimeMC += Time.deltaTime;
            if (JumpTimeMC >= 0.7f && JumpTimeMC < 1.2f&&!jumpMCkz)
            {
                PlayAudioClip(mc[1], transform.position, 1);
               jumpMCkz = true;
            }
            if (JumpTimeMC > 1.5f && jumpMCkz)
            {
                PlayAudioClip(mc[2], transform.position, 1);
                jumpMCkz = false;
            }

        }
        else
        {
            JumpTimeMC = 0;
        }


        //当被击打1/3的概率转身攻击p1
        if (beHit)
        {
            // hs is 0 to 2, so a hit turns the robot toward the player with chance 1/3, unless it
            // is already in tofire or bigfire.
            int hs = Random.Range(0, 3);
            if (hs == 2 && state != "tofire" && state != "bigfire")
            {
                StateSwitch = true;
                p1HitV = p1wt.transform.position;
                state = "tofire";
            }
            beHit = false;
        }



        //当机器人死亡
        if (nowBlood <= 0 && state != "die")
        {
            // Health is clamped at zero. The state != "die" guard, together with the think check,
            // keeps this from repeating and from drawing a new state.
            nowBlood = 0;
            StateSwitch = true;
            state = "die";
            PlayAudioClip(mc[5], transform.position, 1);
        }



        //火焰状态切换 判断方式是游戏对象组件中的isplay状态 和 nowIsFre 状态
        if (nowIsFire)
        {
            // The looping source follows nowIsFire: it is started once when fire begins, and while
            // not firing it is paused on every frame.
            if (!audio.isPlaying)
            {
                audio.Play();
                audio.loop = true;
                audio.PlayOneShot(mc[0]);
            }
            
        }
        else
        {
            if(audio.isPlaying)
                audio.PlayOneShot(mc[0]);
            audio.loop = false;
            audio.Pause();
        }




	}
    /// <summary>
    /// Starting at 5 makes the first footstep play on the first running frame; after that, one
    /// plays every 0.5 s.
    /// </summary>
    float runTimeMC = 5f;//行进声音的计时器

    //继续考虑当前所处的状态 开启考虑标志位 后面有其他方法操作 真考虑状态 继续第二个判断 则切换状态
    public void run(Vector3 tagerV)
    {

        nowIsFire = false;
        float runEndTime = 3.5f;//巡逻需要结束的时间值
        
        am.SetBool("bigfire", false);
        fireTX1.SetActive(false);
        fireTX2.SetActive(false);
        js += Time.deltaTime;//全局计时器计时
        //将身体眼中死的朝向巡逻目标点
        rotate = Quaternion.LookRotation(tagerV - transform.localPosition);
        transform.localRotation = Quaternion.Slerp(transform.localRotation, rotate, Time.deltaTime * 2);
        am.SetBool("run", true);
        // The robot only moves forward once the animator has actually entered "run", so it does
        // not slide during the transition.
        if (stateInfo.IsName("run"))
        {
            transform.Translate(0, 0, Time.deltaTime * 4);
            runTimeMC += Time.deltaTime;
            //行进声音播放
            if (runTimeMC > 0.5f)
            {
                audio.PlayOneShot(MoveMC[Random.Range(0, MoveMC.Length)]);
                runTimeMC = 0;
            }
        }


        //巡逻结束开启考虑标志位，继续考虑下一个状态
        if (js >= runEndTime)
        {
            am.SetBool("run", false);
            isth = true;
            js = 0;
            runTimeMC = 5f;
            audio.Stop();
        }
       
    }

    //继续考虑当前所处的状态 开启考虑标志位 后面有其他方法操作 真考虑状态 继续第二个判断 则切换状态
    public void fire()//火焰状态
    {
        am.SetBool("fire", true);
        js += Time.deltaTime;
        ////火焰的结束时间是有当前机器人是否能攻击p1状态决定
        if (!canHitp1)
        {
            fireTime = fireTime - Time.deltaTime;
            
        }
        else
        {
            fireTime = 8;
        }

        //火焰动画时长2S 火焰的动画完全播放
        if (js >= 0.2 && stateInfo.IsName("fire"))
        {
            nowIsFire = true;
            fireTX1.SetActive(true);
            fireTX2.SetActive(true);
            //喷射火焰的频率是0.2S
            batTXjs += Time.deltaTime;
            // The threshold is drawn again on every frame, so the gap between shots falls between
            // 0.1 and 0.3 s. Each shot spawns one projectile one unit in front of each emitter.
            if (batTXjs >= Random.Range(0.1f, 0.3f))
            {
                GameObject batTXClon = (GameObject)Instantiate(battTX, fireTX1.transform.position + transform.forward * 1, transform.rotation);
                GameObject batTX2Clon = (GameObject)Instantiate(battTX, fireTX2.transform.position + transform.forward * 1, transform.rotation);
                batTXjs = 0;
            }
            htiTXjs += Time.deltaTime;
            if (htiTXjs >= Random.Range(0.1f, 0.4f))
            {
                int hiti = Random.Range(0, 6);//随机抽取六个落点出现弹孔的位置
                try
                {
                    // If the chosen ray has never hit anything, hit[hiti].transform is null and
                    // the exception is caught, so no mark is placed on that tick.
                    GameObject htiTXclon = (GameObject)Instantiate(hitWallTX, fireV[hiti], hit[hiti].transform.gameObject.transform.rotation);
                    
                }
                catch (System.Exception)
                {
                }
               
                htiTXjs = 0;
            }

        }


        //当消防队在火焰时间内没击中p1则延迟火焰结束的时间
        
   
      //8秒结束火焰动画
        if (js >= fireTime)
        {
            am.SetBool("fire", false);
            isth = true;
            js = 0;
            fireTX1.SetActive(false);
            fireTX2.SetActive(false);
            // The secondary effects fireTX11 and fireTX22 are switched on at the end of each fire
            // state and are not switched off anywhere in this class.
            fireTX11.SetActive(true);
            fireTX22.SetActive(true);
            nowIsFire = false;
        }
    }

    //继续考虑当前所处的状态 开启考虑标志位 后面有其他方法操作 真考虑状态 继续第二个判断 则切换状态
    public void tofire(Vector3 tagerV)
    {
        ////火焰的结束时间是有当前机器人是否能攻击p1状态决定
        if (!canHitp1)
        {
            fireTime = fireTime - Time.deltaTime;
           
        }
        else
        {
            fireTime = 8;
        }
        am.SetBool("tofire",true);
        js += Time.deltaTime;
        //将身体首先朝p1被击中源
        rotate = Quaternion.LookRotation(tagerV - transform.position);

        // Dropping the x and z components of the rotation keeps the turn mostly around the
        // vertical axis instead of pitching toward the target.
        rotate.x = 0;//不要让身体过于仰望
        rotate.z = 0;//和前面那句算多余吧

        transform.localRotation = Quaternion.Slerp(transform.localRotation, rotate, Time.deltaTime * 2);
        if (js > 1)
        {
            if (toFireMCKZ)
            {
                // Plays once per tofire, 1 s in; toFireMCKZ is set again only by the reset on a
                // state change.
                audio.PlayOneShot(MoveMC[0]);
                toFireMCKZ = false;
            }

        }
        else
        {

        }

        //准备时间1.9S
        if (js < 1.9f)
        {
            // Warm-up: for the first 1.9 s the flames stay off, even when the state was entered
            // straight from a hit.
            fireTX1.SetActive(false);
            fireTX2.SetActive(false);
            nowIsFire = false;
        }
        //准备完成开启特效
       	if (js >= 1.9f && stateInfo.IsName("tofire"))
        {
            fireTX1.SetActive(true);
            fireTX2.SetActive(true);
        }

        if (js >= 1.9f)
        {
            // Unlike the effects above, nowIsFire and the projectiles do not wait for the animator
            // to be in "tofire".
            nowIsFire = true;
            batTXjs += Time.deltaTime;//喷射火焰频率0.2S
            if (batTXjs >= Random.Range(0.1f, 0.3f))
            {
                GameObject batTXClon = (GameObject)Instantiate(battTX, fireTX1.transform.position + transform.forward * 1, transform.rotation);
                GameObject batTX2Clon = (GameObject)Instantiate(battTX, fireTX2.transform.position + transform.forward * 1, transform.rotation);
                batTXjs = 0;

            }
            htiTXjs += Time.deltaTime;
            if (htiTXjs >= Random.Range(0.1f, 0.4f))
            {
                int hiti = Random.Range(0, 6);//出现弹孔的时间
                try
                {
                    GameObject htiTXclon = (GameObject)Instantiate(hitWallTX, fireV[hiti], hit[hiti].transform.gameObject.transform.rotation);

                }
                catch (System.Exception)
                {
                }
                

                htiTXjs = 0;
            }
            
        }



        //8秒为执行的时间，这些都和 普通燕火那个火焰状态一样，这就是动状态机时岂常麻烦
        if (js >= fireTime)
        {
            am.SetBool("tofire", false);
            isth = true;
            js = 0;
            fireTX1.SetActive(false);
            fireTX2.SetActive(false);
            fireTX11.SetActive(true);
            fireTX22.SetActive(true);
            nowIsFire = false;
        }



    }


    //继续考虑当前所处的状态 开启考虑标志位 后面有其他方法操作 真考虑状态 继续第二个判断 则切换状态
    public void bigfire(Vector3 tagerV)
    {

        am.SetBool("bigfire", true);
        js += Time.deltaTime;
        rotate = Quaternion.LookRotation(tagerV - transform.position);

        rotate.x = 0;
        rotate.z = 0;
        // The turn starts after 0.7 s and uses a factor of 9, much faster than the other states.
        if (js >= 0.7f)
        {
            transform.localRotation = Quaternion.Slerp(transform.localRotation, rotate, Time.deltaTime * 9);
        }
       
        // Flames start 3 s in, and only while the base layer is in "bigfire".
        if (js >= 3f && stateInfo.IsName("bigfire"))
        {
            nowIsFire = true;
            fireTX1.SetActive(true);
            fireTX2.SetActive(true);
            batTXjs += Time.deltaTime;
            if (batTXjs >= Random.Range(0.1f, 0.3f))
            {
                GameObject batTXClon = (GameObject)Instantiate(battTX, fireTX1.transform.position + transform.forward * 1, transform.rotation);
                GameObject batTX2Clon = (GameObject)Instantiate(battTX, fireTX2.transform.position + transform.forward * 1, transform.rotation);
                batTXjs = 0;
            }
            htiTXjs += Time.deltaTime;
            if (htiTXjs >= Random.Range(0.1f, 0.4f))
            {
                int hiti = Random.Range(0, 6);
                try
                {
                    GameObject htiTXclon = (GameObject)Instantiate(hitWallTX, fireV[hiti], hit[hiti].transform.gameObject.transform.rotation);
                    
                }
                catch (System.Exception)
                {
                }

                htiTXjs = 0;
              
            }
        }

        // bigfire has no timer end: it finishes once 0.3 s have passed and the animator has left
        // "bigfire". The !isth check makes the cleanup run only once.
        if (js >= 0.3f && !stateInfo.IsName("bigfire") && !isth)
        {
            am.SetBool("bigfire", false);
            isth = true;
            fireTX1.SetActive(false);
            fireTX2.SetActive(false);
            fireTX11.SetActive(true);
            fireTX22.SetActive(true);
            nowIsFire = false;
        }
      
    }

    public void die()
    {
        nowIsFire = false;
        // die is not in RState, so this bool is never cleared by the state-change reset.
        am.SetBool("die", true);
        dieTX1.SetActive(true);
        dieTX2.SetActive(true);
        // js is zeroed by the reset on the frame after death, so these effects and the sound come
        // 2.5 s after that.
        if (js >= 2.5f)
        {
            dieTX3.SetActive(true);
            // The Unity object test lets dieTX4 be left unassigned.
            if (dieTX4)
            {
                dieTX4.SetActive(true);
            }
          
            if (!DieMC)
            {
                PlayAudioClip(mc[6], transform.position,1);
                colorBody.audio.Play();
                DieMC = true;
            }
        }
        fireTX1.SetActive(false);
        fireTX2.SetActive(false);



        js +=Time.deltaTime;
        // With isGame set, the robot is replaced by overTX on its first dying frame; otherwise
        // that happens after 12 s.
        if (isGame)
        {
 
            Instantiate(overTX, transform.position + new Vector3(0, 1, 0), transform.rotation);
            Destroy(gameObject);
        }
        if (js >= 12f)
        {
            PlayAudioClip(mc[6], transform.position, 1);
            Instantiate(overTX, transform.position+new Vector3(0,1,0), transform.rotation);
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Plays a clip on a temporary object at the given position, using linear distance falloff, and
    /// destroys the object after the clip's length. The AudioSource is returned, but the callers
    /// here ignore it.
    /// </summary>
    AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.rolloffMode = AudioRolloffMode.Linear;
        source.clip = clip;
        source.volume = volume;
        source.Play();
        Destroy(go,clip.length);
        return source;
    }
}
