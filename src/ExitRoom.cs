/*
 * Runs the exit-room ending in stages chosen by flags in Update. While BigWhile is false, bloom on
 * the gun camera ramps up with time slowed. When BigWhile is true, bloom whitens to 15, then every
 * other room is destroyed, the player is moved into room, and bloom fades back, turning on OKSET.
 * During OKSET lights and a figure flicker at random. Stepping on bodyTigger drops the bodies and,
 * 1.5 s later, pins the player and starts timed voice clips and questions. Answers in Qtook lead
 * to die or life; life ends in a score screen, and any key saves it and loads "main".
 */
using UnityEngine;
using System.Collections;

public class ExitRoom : MonoBehaviour {
	
	public Bloom mainCB;
	public float OpenDoorTime;
	
	public float openLight;
	
	
	public GameObject Lightty;
	public GameObject lightb;
	public GameObject room;
	public GameObject cube;
	public GameObject p1wz;
	public GameObject p1wz2;
	public GameObject l1;
	public GameObject bl;
	public GameObject zWaman;
	public GameObject bodyTigger;
	public GameObject p1hand;
	
	public GameObject Fire;
	
	public GameObject exitUI;
	
	public bool BigWhile;
	public bool setRoom;
	public bool TheF;
	public bool OKSET;
	
	public bool canSetP1WZ2;
	public bool setP12;
	public float setp12Time;
	
	public GameObject[] body;
	public GameObject bloodTX;
	public AudioClip[] mc;
	public AudioClip[] watermc;
	public AudioClip[] PZmc;
	public float waterTime;
	public Material Black;
	
	private MainGameTime mg;
	private NewRoom n;
	public int nowNUM;
	
	public GameObject nwt;
	public GameObject p1wt;
	
	private GunLoadToP1 lgun;
	
	public bool die;
	
	public bool life;
	public bool end;
	
	private MenuTX mtx;
	
	private p1 p1jb;
	
	public AudioClip[] mcmc;
	private void Start()
	{
		// If no "exit" object exists, Find returns null and .gameObject throws; the catch leaves
		// exitUI at its inspector value.
		try{
		exitUI=GameObject.Find("exit").gameObject;
		}
		catch(System.Exception){}
		mtx=GameObject.Find("UI Root").GetComponent<MenuTX>();
		lgun=GameObject.Find("GunPrefab").GetComponent<GunLoadToP1>();
		p1wt=GameObject.Find("p1").gameObject;
		mainCB=GameObject.Find("GunCamera").GetComponent<Bloom>();
		mainCB.enabled=true;
		p1jb=GameObject.Find("p1").GetComponent<p1>();
		// Control stays off until the first bloom ramp reaches 1.5.
		p1jb.setP1NotGame();
		nwt=this.transform.root.gameObject;
		n=nwt.GetComponent<NewRoom>();
		n.isExitRoom=true;
		mg=GameObject.Find("MainGameTime").GetComponent<MainGameTime>();

		
		// mcmc needs three clips: 0 here, 2 at the room swap, 1 when the fade ends.
		audio.PlayOneShot(mcmc[0]);
		
	}
	
	
	private void Update ()
	{
		if(TheF==false)
		{
			if(BigWhile==false)
			{
				zjr.canNoGRoom=false;
				OpenDoorTime+=Time.deltaTime;
				// Bloom grows 0.005 per frame regardless of timeScale, so from 1.0 it needs 100
				// frames to reach 1.5.
				if(mainCB.bloomIntensity<1.5f && OpenDoorTime>3)
				{
					lightb.GetComponent<TweenScale>().enabled=true;
					Time.timeScale=0.1f;
					mainCB.bloomIntensity+=0.005f;
				}
				if(mainCB.bloomIntensity>=1.5f)
				{
					Time.timeScale=1;
					p1jb.setP1OKtGame();
				}
			}
			else
			{
				// Bloom climbs 0.1 per frame up to 15 before the swap.
				if(mainCB.bloomIntensity<15&& setRoom==false)
				{
					mainCB.bloomIntensity+=0.1f;
				}
				else
				{
					if(!setRoom)
					{
						RenderSettings.skybox=Black;
						
						// Rooms are named by the string form of their HaveRoom Vector3. Each room
						// whose key differs from this one's name is destroyed and its entry
						// zeroed. A room that can't be found throws on .gameObject and is only
						// logged.
						for(int i=0;i<NewRoom.HaveRoom.Length;i++)
						{
							if(NewRoom.HaveRoom[i]+""!= nwt.gameObject.name)
							{
								try
								{
									Destroy(GameObject.Find(NewRoom.HaveRoom[i]+"").gameObject);
									NewRoom.HaveRoom[i]=new Vector3(0,0,0);
								}
								catch(System.Exception)
								{
									print("空");
								}
							}
						}
						
						Destroy(lightb);
						Destroy(Lightty);
						p1jb.setP1NotGame();
						p1wt.transform.position=p1wz.transform.position;
						p1wt.transform.localRotation=p1wz.transform.localRotation;
						cube.SetActive(false);
						RenderSettings.ambientLight=Color.black;
						room.SetActive(true);
						// setRoom makes the swap run once and switches this branch to fading.
						setRoom=true;
						audio.PlayOneShot(mcmc[2]);
					}
					if(setRoom)
					{
					// After the swap bloom drops 0.1 per frame; from 15 that is about 147 frames
					// to 0.3.
					if(mainCB.bloomIntensity>0.3f)
					{
						mainCB.bloomIntensity-=0.1f;
					}
					}
					// At 0.3 bloom is clamped, TheF ends all staging above, and OKSET starts the
					// ambience.
					if(mainCB.bloomIntensity<=0.3f)
					{
						mainCB.bloomIntensity=0.3f;
						TheF=true;
						audio.PlayOneShot(mcmc[1]);
						p1jb.setP1OKtGame();
						OKSET=true;
					}
				}
			}
		}
		if(OKSET)
		{
			// The int Range excludes 11, so a is 0 to 10. Values 3 and 7 flash bl, 2 chances in 11
			// per frame. Value 3 alone also shows zWaman and plays mc[1] there.
			int a=Random.Range(0,11);
			openLight+=Time.deltaTime;
			waterTime+=Time.deltaTime;
			// The 3 to 5 s threshold is redrawn every frame, so a water clip plays once waterTime
			// exceeds that frame's draw.
			if(waterTime>=Random.Range(3f,5f))
			{
				PlayAudioClip1(watermc[Random.Range(0,watermc.Length)],transform.position,1f);
				waterTime=0;
			}
			if(a==3||a==7)
			{
				bl.SetActive(true);
			}
			else
			{
				bl.SetActive(false);
			}
			
			if(a==3)
			{
				zWaman.SetActive(true);
				AudioSource.PlayClipAtPoint(mc[1],zWaman.transform.position);
			}
			else
			{
				zWaman.SetActive(false);
			}
			
			// l1 turns on after 3 s of ambience and is never switched off here.
			if(openLight>3)
			{
				l1.SetActive(true);
			}
			
			
			
			// Unity's null check on bodyTigger fails once it is destroyed below, so the body drop
			// happens once.
			if(bodyTigger)	
			{
				if(bodyTigger.GetComponent<Tigger>().ok==true)
				{
					// body needs at least 16 entries. Index 15 anchors the blood effect and all
					// later voice clips. Each body gets a BodyPZ with PZmc and becomes a falling
					// rigidbody.
					Object.Instantiate(bloodTX,body[15].transform.position,bloodTX.transform.localRotation);
					PlayAudioClip1(mc[0],body[15].transform.position,1f);
					for(int i=0;i<body.Length;i++)
					{
						body[i].AddComponent<BodyPZ>();
						body[i].GetComponent<BodyPZ>().mc=PZmc;
						body[i].GetComponent<Rigidbody>().isKinematic=false;
						body[i].GetComponent<Rigidbody>().useGravity=true;
					}
					
					canSetP1WZ2=true;
					Destroy(bodyTigger);
				}
			}
			
			if(canSetP1WZ2)
			{
				// setp12Time only counts up to 1.5 s; after that the capture block runs once,
				// guarded by setP12.
				if(setp12Time>=1.5f)
				{
					{
						if(setP12==false)
						{
							// The capture blacks out the screen and moves the player to p1wz2. It
							// locks movement, props and the menu, clears every gun slot and
							// destroys the held gun, shows the hand, and starts the first question
							// coroutine by name.
							mg.setQBlackWt(3,"");
							p1wt.transform.position=p1wz2.transform.position;
							PlayAudioClip1(mc[2],body[15].transform.position,1f);
							zjr.P1MoveClose=true;
							p1.notUseProp=true;
							p1.nowNotMenu=true;
							for(int i=0;i<GunLoadToP1.nowP1HaveGunNum.Length;i++)
							{
								GunLoadToP1.nowP1HaveGunNum[i]=false;
							}
							p1.isGun=false;
							GunLoadToP1.p1HaveGun=false;
							Destroy(lgun.nowP1TakeGun);
							p1hand.SetActive(true);
							StartCoroutine("setTook1");
							setP12=true;
						}			
					}
				}
				else
				{
					setp12Time+=Time.deltaTime;
				}
				// Each frame the player is held at p1wz2, and yaw is clamped by testing the raw
				// quaternion y at ±0.7, roughly ±89 degrees.
				if(setP12)
				{
					p1wt.transform.position=p1wz2.transform.position;
					if(p1wt.transform.localRotation.y>0.7f)
					{
						p1wt.transform.localRotation=new Quaternion(0,0.7f,0,0.7f);
					}
					if(p1wt.transform.localRotation.y<-0.7f)
					{
						p1wt.transform.localRotation=new Quaternion(0,-0.7f,0,0.7f);
					}
				}
			}
		}
		
		// Deals 1 damage every frame; nothing here clears die.
		if(die)
		{
			p1jb.P1HealthHit(1);
		}
		
		
		if(life)
		{
			// Bloom whitens to 15, then, in one frame, control goes off and mc[10] plays (so mc
			// needs 11 clips). MenuTX UI and the exit UI are hidden, and the end label shows p1's
			// day and time counters.
			if(mainCB.bloomIntensity<15)
			{
				mainCB.bloomIntensity+=0.1f;
			}
			else
			{
				p1jb.setP1NotGame();
				PlayAudioClip1(mc[10],body[15].transform.position,1f);
				for(int i=0;i<mtx.CloseUI.Length;i++)
				{
					mtx.CloseUI[i].SetActive(false);
				}
				if(exitUI)
				{
				exitUI.SetActive(false);
				}
				
				
				mg.gameObject.transform.FindChild("end").GetComponent<UILabel>().text="    恭喜你找到出口，并存活了下来，成为异次元杀阵的幸存者！";
				mg.gameObject.transform.FindChild("end").transform.FindChild("Score").GetComponent<UILabel>().text="成绩： "+p1.p1Day+"天 "+p1.H+"小时"+p1.M+"分"+p1.S+"秒";
				mg.gameObject.transform.FindChild("end").gameObject.SetActive(true);
				life=false;
				end=true;
				
			}
		}
		
		if(end)
		{
			// Any key saves the URL-escaped score under the player's name plus "p1n"; only a first
			// save sets the ScoreUI flags. Work counters are saved by index, then "main" loads
			// with "GameRoom" set.
			if(Input.anyKeyDown)
			{
				
				if(!PlayerPrefs.HasKey(p1.p1Name+"p1n"))
				{
					PlayerPrefs.SetString(p1.p1Name+"p1n",WWW.EscapeURL(p1.p1Name+"    成绩："+p1.p1Day+"天 "+p1.H+"小时"+p1.M+"分"+p1.S+"秒"));
					ScoreUI.NULLcanSET=true;
					ScoreUI.pn=p1.p1Name;
				}
				else
				{
						PlayerPrefs.SetString(p1.p1Name+"p1n",WWW.EscapeURL(p1.p1Name+"    成绩："+p1.p1Day+"天 "+p1.H+"小时"+p1.M+"分"+p1.S+"秒"));		
				}
				
				
				for(int i=0;i<WorkUI.jsNum.Length;i++)
				{
					PlayerPrefs.SetInt("WorkJS"+i,WorkUI.jsNum[i]);
				}
					
				
				MainUI.LoadRoomName="GameRoom";
				Application.LoadLevel("main");
			}
		}
		
	}
	
	/// <summary>
	/// Clips play at 3, 8 and 11 s, and nowNUM becomes 1. At 19 s the question window opens with
	/// control off and both buttons wired to Qtook.
	/// </summary>
	private IEnumerator setTook1()
	{
		yield return new WaitForSeconds(3);
		PlayAudioClip1(mc[6],body[15].transform.position,1f);
		yield return new WaitForSeconds(5);
		PlayAudioClip1(mc[7],body[15].transform.position,1f);
		yield return new WaitForSeconds(3);
		PlayAudioClip1(mc[3],body[15].transform.position,1f);
		nowNUM=1;
		yield return new WaitForSeconds(8);
		mg.HCWindow.SetActive(true);
		p1jb.setP1NotGame();
		mg.HCWindow.transform.FindChild("title").transform.FindChild("Label").GetComponent<UILabel>().text="请说出你的名字：";
		mg.HCWindow.transform.FindChild("ok").transform.FindChild("Label").GetComponent<UILabel>().text="告诉他";
		mg.HCWindow.transform.FindChild("not").transform.FindChild("Label").GetComponent<UILabel>().text="不说！";
		UIEventListener.Get(mg.HCok).onClick=Qtook;
		UIEventListener.Get(mg.HCnot).onClick=Qtook;
	}
	
	/// <summary>
	/// A clip plays at 2 s and nowNUM becomes 2; the window opens at 10 s.
	/// </summary>
	private IEnumerator setTook2()
	{
		yield return new WaitForSeconds(2);
		PlayAudioClip1(mc[4],body[15].transform.position,1f);
		nowNUM=2;
		yield return new WaitForSeconds(8);
		mg.HCWindow.SetActive(true);
		p1jb.setP1NotGame();
		mg.HCWindow.transform.FindChild("title").transform.FindChild("Label").GetComponent<UILabel>().text="你，相信神吗？";
		mg.HCWindow.transform.FindChild("ok").transform.FindChild("Label").GetComponent<UILabel>().text="是的";
		mg.HCWindow.transform.FindChild("not").transform.FindChild("Label").GetComponent<UILabel>().text="TMD!Fuck!";
		UIEventListener.Get(mg.HCok).onClick=Qtook;
		UIEventListener.Get(mg.HCnot).onClick=Qtook;
	}
	
	/// <summary>
	/// A clip plays at 2 s and nowNUM becomes 3; the window opens at 9 s.
	/// </summary>
	private IEnumerator setTook3()
	{
		yield return new WaitForSeconds(2);
		PlayAudioClip1(mc[5],body[15].transform.position,1f);
		nowNUM=3;
		yield return new WaitForSeconds(7);
		mg.HCWindow.SetActive(true);
		p1jb.setP1NotGame();
		mg.HCWindow.transform.FindChild("title").transform.FindChild("Label").GetComponent<UILabel>().text="请回答是，或不是？";
		mg.HCWindow.transform.FindChild("ok").transform.FindChild("Label").GetComponent<UILabel>().text="是的";
		mg.HCWindow.transform.FindChild("not").transform.FindChild("Label").GetComponent<UILabel>().text="不是！";
		UIEventListener.Get(mg.HCok).onClick=Qtook;
		UIEventListener.Get(mg.HCnot).onClick=Qtook;
	}
	
	/// <summary>
	/// Plays the death lines: mc[8] at 1 s, mc[9] at 4 s.
	/// </summary>
	private IEnumerator dieYS()
	{
		yield return new WaitForSeconds(1);
		PlayAudioClip1(mc[8],body[15].transform.position,1f);
		yield return new WaitForSeconds(3);
		PlayAudioClip1(mc[9],body[15].transform.position,1f);
	}
	
	
	/// <summary>
	/// Hides the window and restores control, but re-applies the movement, prop and gun lock.
	/// Question 1: ok leads to question 2, the other button to fire and death. Question 2: ok leads
	/// to life, the other button to question 3. Question 3: ok leads to life, the other button to
	/// death. nowNUM changes only after a coroutine's first wait, so one branch matches per click.
	/// </summary>
	private void Qtook(GameObject button)
	{
		mg.HCWindow.SetActive(false);
		p1jb.setP1OKtGame();
		
		zjr.P1MoveClose=true;
		p1.notUseProp=true;
		p1.nowNotMenu=true;
		for(int i=0;i<GunLoadToP1.nowP1HaveGunNum.Length;i++)
		{
			GunLoadToP1.nowP1HaveGunNum[i]=false;
		}
		p1.isGun=false;
		GunLoadToP1.p1HaveGun=false;
		Destroy(lgun.nowP1TakeGun);
		
		
		
		if(button.name=="ok")
		{
			if(nowNUM==1)
			{
				StartCoroutine("setTook2");
			}
			if(nowNUM==2)
			{
				life=true;
			}
			if(nowNUM==3)
			{
				life=true;
			}
		}
		else
		{
			if(nowNUM==1)
			{
				Fire.SetActive(true);
				die=true;
				StartCoroutine("dieYS");
			}
			if(nowNUM==2)
			{
				StartCoroutine("setTook3");
			}
			if(nowNUM==3)
			{
				Fire.SetActive(true);
				die=true;
				StartCoroutine("dieYS");
			}
		}
	}
	
	/// <summary>
	/// Same throwaway one-shot audio helper as in BodyPZ.
	/// </summary>
	private AudioSource PlayAudioClip1 (AudioClip clip, Vector3 position, float volume) 
	{
		GameObject go = new GameObject ("One shot audio");
		go.transform.position = position;
		
		AudioSource source = go.AddComponent<AudioSource>();
		source.audio.rolloffMode=AudioRolloffMode.Linear;
		
		source.clip = clip;
		source.volume = volume;
		source.Play ();
		Destroy (go, clip.length);
		return source;
	}
	
	
}
