/*
 * Animates one multi-part door through timed phases driven by flags. opOK, or the room's closeALL,
 * sets wp, and each frame's checks move on through wt, wantop and wantop1, while time2, time and
 * time1 measure each phase. Opening moves x8/x9 apart for 1.3 seconds, then x1 to x4 outward for
 * 1.2, then x5 forward for 2; closing runs the same parts back in reverse order. The root NewRoom
 * supplies the lock, close-all and direction state.
 */
using UnityEngine;

public class topop : MonoBehaviour
{
	public float speed;
	
	public GameObject x1;
	public GameObject x2;
	public GameObject x3;
	public GameObject x4;
	public GameObject x5;
	public GameObject x6;
	public GameObject x7;
	public GameObject x8;
	public GameObject x9;
	public GameObject Blast;
	public bool isclo;
	public bool op;
	public bool wp;
	public bool clo;
	public bool isop;
	public bool isc;
	public bool wantop2;
	public bool wantop;
	public bool wt;
	public bool wantop1;
	public bool cloTimeOK;
	public float time;
	public float time1;
	public float time2;
	public string Direction;   //记录玩家方向坐标
	public float CloseTime;
	public float ZDTime;
	private MainGameTime mg;
	private GameObject p1wt;
	public AudioClip[] doorMC;
//禁止开启
	public bool Notop;
	public bool notnow;
	public bool makeCLO;
	public GameObject notWT;
	public AudioClip BMC;
	// Use this for initialization
	void Start ()
	{
		p1wt = GameObject.Find("fw");
		speed = 1.7f;
		ZDTime = 10f;
		notWT = transform.FindChild("NOT").gameObject;
		mg = GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
	}
	
	//	 Update is called once per frame
	void Update ()
	{
			// closeALL asks every open door to close; makeCLO is set only when this door is open
			// (isclo) and not already closing (isc).
			if(transform.root.GetComponent<NewRoom>().closeALL)
			{
				if(isclo && isc == false)
				{
					makeCLO = true;
				}
			}
//倒计时关闭开关，Breach控制
			if(transform.root.GetComponent<NewRoom>().ALLdoornowNot == true)
			{
				// notnow mirrors the room's ALLdoornowNot every frame, and opOK refuses to open
				// while it is set.
				notnow = true;
			}
			else 
			{
				notnow = false;
			}

		// Once the door is locked, the NOT marker is shown; nothing here hides it again.
		if(Notop)
		{
			notWT.SetActive(true);
		}
		// Opening branch: it runs whenever the door is not open, but parts move only after wp
		// starts the chain.
		if(isclo == false)
		{


			// NowIsOp stays false while the door is closed or opening, and becomes true from the
			// frame it finishes opening.
			gameObject.GetComponent<RoomAllNot>().NowIsOp = false;
			
				if(wt)
				{
					x8.transform.Translate(Time.deltaTime*speed*1.2f, 0, 0);
				}
				if(wt)
				{
					x9.transform.Translate(-Time.deltaTime*speed*1.2f, 0, 0);
				}
				if(wt)
				{
					time2 += Time.deltaTime;
				}
				if(time2 > 1.3f && !wantop1)
				{
					wt = false;
					time2 = 0;
					wantop = true;
				}
				
				if(wantop1)
				{
					x5.transform.Translate(0, 0, Time.deltaTime*6);
				}
				if(wantop1)
				{
					time1 += Time.deltaTime;
				}
				// When opening completes, isop clears, op and clo mark the door open, and the
				// player's looping sound stops.
				if(time1 > 2f && !wantop2)
				{
					wantop1 = false;
					time1 = 0;
					isop = false;
					op = true;
					clo = true;
					PlayAudioClip(doorMC[1], transform.position, 1);
					p1wt.audio.Stop();
				}
				
				if(wp)
				{
					wt = true;
					wp = false;
				}
				
				if(!op && wantop)
				{
					time += Time.deltaTime;
				}
				if(time <= 1.2f && !op && wantop)
				{
					x1.transform.Translate(Time.deltaTime*speed, Time.deltaTime*speed, 0);
					x2.transform.Translate(Time.deltaTime*speed, Time.deltaTime*speed, 0);
					x3.transform.Translate(Time.deltaTime*speed, -Time.deltaTime*speed, 0);
					x4.transform.Translate(Time.deltaTime*speed, -Time.deltaTime*speed, 0);
				}
				if(time > 1.2)
				{
					wantop1 = true;
					time = 0;
					wantop = false;
				}
			
		}
		// Closing branch: isclo is set here every frame to keep the opening branch off, and op is
		// held false so the x1 to x4 phase can run.
		if(clo == true)
		{
			gameObject.GetComponent<RoomAllNot>().NowIsOp = true;
			// E closes the door from anywhere unless the room sets noclo; this check does not use
			// the player's raycast.
			if(Input.GetKeyDown(KeyCode.E)&& isc == false && transform.root.GetComponent<NewRoom>().noclo == false)
			{
				cloTimeOK = true;
				wp = true;
				CloseTime = 0;
				isc = true;
				audio.PlayOneShot(doorMC[0]);
				p1wt.audio.Play();
			}
			if(makeCLO == true && isc == false)
			{
				audio.PlayOneShot(doorMC[0]);
				p1wt.audio.Play();
				cloTimeOK = true;
				CloseTime = 0;
				isc = true;
				wp = true;
				makeCLO = false;
			}
			isclo = true;
			op = false;
			if(wt)
			{
				x8.transform.Translate(-Time.deltaTime*speed*1.2f, 0, 0);
			}
			if(wt)
			{
				x9.transform.Translate(Time.deltaTime*speed*1.2f, 0, 0);
			}
			if(wt)
			{
				time2 += Time.deltaTime;
			}
			// When closing completes, every flag returns to idle, so opOK can open the door again.
			if(time2 > 1.3f)
			{
				wt = false;
				time2 = 0;
				clo = false;
				isclo = false;
				isc = false;
				cloTimeOK = false;
				// The room's request is cleared once a door has closed, so every open door has seen it.
				transform.root.GetComponent<NewRoom>().closeALL = false;
				PlayAudioClip(doorMC[1], transform.position, 1);
				p1wt.audio.Stop();
			}
			
			if(wantop1)
			{
				x5.transform.Translate(0, 0, -Time.deltaTime*6);
			}
			if(wantop1)
			{
				time1 += Time.deltaTime;
			}
			if(time1 > 2f && !wantop2)
			{
				wantop1 = false;
				PlayAudioClip(doorMC[1], transform.position, 1);
				time1 = 0;
				wantop = true;
			}
			
			if(wp)
			{
				wantop1 = true;
				wp = false;
			}
			if(!op && wantop)
			{
				time += Time.deltaTime;
			}
			if(time <= 1.2f && !op && wantop)
			{
				x1.transform.Translate(-Time.deltaTime*speed, -Time.deltaTime*speed, 0);
				x2.transform.Translate(-Time.deltaTime*speed, -Time.deltaTime*speed, 0);
				x3.transform.Translate(-Time.deltaTime*speed, Time.deltaTime*speed, 0);
				x4.transform.Translate(-Time.deltaTime*speed, Time.deltaTime*speed, 0);
			}
			if(time > 1.2)
			{
				wantop = false;
				time = 0;
				wt = true;
			}
		}
		
		
	}

	public void opOK()
	{
		// Opens only when the door is idle, and when neither the room, this door's lock nor the
		// room-wide hold blocks it. It records this door's Direction on the room.
		if(isop == false && clo == false && transform.root.GetComponent<NewRoom>().noop == false && Notop == false && notnow == false)
		{
			mg.setSimpleTips("按住‘空格键’更久可以跳的更高","Warm");
			audio.PlayOneShot(doorMC[0]);
			p1wt.audio.Play();
			isop = true;
			transform.root.GetComponent<NewRoom>().Direction = Direction;
			transform.root.GetComponent<NewRoom>().isopOrClo = true;
			wp = true;
		}
		if(Notop)
		{
			mg.setSimpleTips("门已被锁死，需要爆破器","Warm");
		}
		if(notnow)
		{
			mg.setSimpleTips("暂时无法开启！","Warm");
		}
	}
//爆破门
	public void BlastDoor()
	{
		// Only a locked door accepts the blast, which activates Blast and flags its BombFunction.
		if(Notop)
		{
			audio.PlayOneShot(BMC);
			Blast.SetActive(true);
			Blast.GetComponent<BombFunction>().isset = true;
		}
		else
			mg.setSimpleTips("请对准被锁死的门使用","Warm");
	}
	private AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume) 
	{
		// Plays the clip through a new AudioSource object with linear rolloff, then destroys that
		// object after the clip's length.
		GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = go.AddComponent<AudioSource>();
		source.audio.rolloffMode = AudioRolloffMode.Linear;
		source.clip = clip;
		source.volume = volume;
		source.Play();
		Destroy(go, clip.length);
		return source;
	}
}
