/*
 * Runs a door as a timed state machine driven by booleans and timers in Update. opOK, or the
 * object named p1 staying in the trigger for 5.5 seconds, sets isop and wp. The open branch then
 * moves x8/x9, x5, x6/x7 and x1 to x4 in that order and ends with clo set. In the clo branch, the
 * E key or the room's closeALL request sets isc and wp, and the same objects move back in reverse
 * order until every flag returns to idle. Notop blocks opening and is the only state in which
 * BlastDoor acts.
 */
using UnityEngine;

public class opend : MonoBehaviour {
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
	public GameObject down;
	public GameObject Blast;

	public bool isclo;
	public bool op;
	public bool wp;
	public bool clo;
	public bool isop;
	public bool isc;
	public bool isDown;
	public bool wantop2;
	
	public bool wantop;
	public bool wt;
	
	public bool wantop1;
	public bool cloTimeOK;
	public float time;
	public float time1;
	public float time2;

	public string Direction;

	public float CloseTime;
	public float ZDTime;

	public bool Notop;
	public bool notnow;
	public bool makeCLO;
	public GameObject notWT;

	public AudioClip BMC;

	private MainGameTime mg;

	public AudioClip[] doorMC;

	private bool mckz;

	private GameObject p1wt;
	// Use this for initialization

	private float MoveTime;

	void Start () {
		isDown = false;
		p1wt = GameObject.Find("fw");
		// The PlayOneShot calls below go through the legacy audio property, which relies on an
		// AudioSource on this object such as the one added here.
		gameObject.AddComponent<AudioSource>();
		speed = 1.7f;
		ZDTime = 10;
		notWT = transform.FindChild("NOT").gameObject;
		mg = GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
		// down starts hidden and without collision. This class never sets isDown, so down only
		// moves if isDown is set from outside.
		if(down){
			down.GetComponent<BoxCollider>().enabled = false;
			down.GetComponent<MeshRenderer>().enabled = false;
		}
	}
	// Update is called once per frame
	void Update () {
		// makeCLO queues a close for a fully open door that is not already closing; it is consumed
		// in the clo branch.
		if(transform.root.GetComponent<NewRoom>().closeALL &&  isclo && !isc){
			makeCLO = true;
		}
		if(transform.root.GetComponent<NewRoom>().ALLdoornowNot){
			notnow = true;
		}else{
			notnow = false;
		}
		// notWT is only switched on here, never off.
		if(Notop){
			notWT.SetActive(true);
		}
		#region     门的开启过程
		// isclo is false until the door is fully open, so this branch covers idle and opening.
		// Each stage hands over through a flag: wp, then wt (1.3 s on time2), wantop1 (0.25 s on
		// time1), wantop2, wantop (1.2 s on time), then clo.
		if(!isclo){


			gameObject.GetComponent<RoomAllNot>().NowIsOp = false;

			if(wt){//边远的响玻璃
				x8.transform.Translate(Time.deltaTime * speed * 1.2f, 0, 0);
			}
			if(wt){
				x9.transform.Translate(-Time.deltaTime * speed * 1.2f, 0, 0);
			}
			if(wt){
				time2 += Time.deltaTime;
			}
			if (time2 > 1.3f && !wantop1) {							
				wt = false;
				time2 = 0;
				wantop1 = true;
			}
			if(wantop1){//向下走
				x5.transform.Translate(0, 0, Time.deltaTime * speed);
			}
			if(wantop1){
				time1 += Time.deltaTime;
			}
			if(time1 > 0.25f && !wantop2){							
				wantop1 = false;
				time1 = 0;
				wantop2 = true;
			}
			if(wantop2){//开门的抖动响玻璃
				x6.transform.Translate(0, -Time.deltaTime * speed, 0);
			}
			if(wantop2){
				x7.transform.Translate(0, Time.deltaTime * speed, 0);
			}
			if(wantop2){
				time1 += Time.deltaTime;
			}
			if(time1 > 2.7f){							
				wantop2 = false;
				time1 = 0;
				wantop = true;
			}
			// time1 is advanced here and again above while wantop2 holds, so 2.7 is reached after
			// about 1.35 seconds of frames.
			if(wantop2){//开门的抖动响玻璃
				time1 += Time.deltaTime;
			}
			if(time1 > 2.7f){							
				wantop2 = false;
				time1 = 0;
				wantop = true;
			}
			// wp is read after the wt step, so motion starts on the frame after opOK or the
			// trigger set it.
			if(wp){//开启完成关闭玻璃
				wt = true;
				wp = false;
			}

			
			if(!op && wantop){
				time += Time.deltaTime;
			}
			
			if(time <= 1.2f && !op && wantop){//抖动玻璃
				if(isDown){
					down.transform.Translate(0, 0, -Time.deltaTime * 0.5f);
				}
				x1.transform.Translate(Time.deltaTime * speed, Time.deltaTime * speed, 0);
				x2.transform.Translate(Time.deltaTime * speed, Time.deltaTime * speed, 0);
				x3.transform.Translate(Time.deltaTime * speed, -Time.deltaTime * speed, 0);
				x4.transform.Translate(Time.deltaTime * speed, -Time.deltaTime * speed, 0);

				
			}
			
			// When opening finishes, x6 and x7 become triggers, op and clo are set and isop is
			// cleared. The clo branch below then takes over in the same frame.
			if(time > 1.2){
				x6.GetComponent<BoxCollider>().isTrigger = true;
				x7.GetComponent<BoxCollider>().isTrigger = true;
				isop = false;
				op = true;
				wantop = false;
				time = 0;
				clo = true;
				PlayAudioClip(doorMC[1],transform.position,1);
				p1wt.audio.Stop();
			}
			
		}
#endregion
		#region       门的关闭过程
		// While clo holds, isclo is forced true and op false every frame, which keeps the open
		// branch from running.
		if(clo){	
			gameObject.GetComponent<RoomAllNot>().NowIsOp = true;

			// Both close paths do the same setup: x6 and x7 colliders turn solid, isc marks a
			// close in progress and wp starts the reverse sequence.
			if(Input.GetKeyDown(KeyCode.E) && !isc && !transform.root.GetComponent<NewRoom>().noclo){
				x6.GetComponent<BoxCollider>().isTrigger = false;
				x7.GetComponent<BoxCollider>().isTrigger = false;
				audio.PlayOneShot(doorMC[0]);
				p1wt.audio.Play();
				cloTimeOK = true;
				CloseTime = 0;
				isc = true;
				wp = true;
			}
			if(makeCLO && !isc){
				x6.GetComponent<BoxCollider>().isTrigger = false;
				x7.GetComponent<BoxCollider>().isTrigger = false;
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
			if(wt){
				x8.transform.Translate(-Time.deltaTime * speed * 1.2f, 0, 0);
			}
			if(wt){
				x9.transform.Translate(Time.deltaTime * speed * 1.2f, 0, 0);
			}
			if(wt){
				time2 += Time.deltaTime;
			}
			// After the last reverse stage (x8/x9 for 1.3 s) the state returns to idle, so opOK or
			// the trigger can open the door again.
			if (time2 > 1.3f) {							
				wt = false;
				time2 = 0;
				clo = false;
				isclo = false;
				isc = false;
				cloTimeOK = false;
				// Clears the room request once a door has closed, so every open door has seen it.
				transform.root.GetComponent<NewRoom>().closeALL = false;
				PlayAudioClip(doorMC[1],transform.position,1);
				p1wt.audio.Stop();
			}
			if(wantop1){
				x5.transform.Translate(0, 0, -Time.deltaTime * speed);
			}
			if(wantop1){
				time1 += Time.deltaTime;
			}
			// Reverse order: wantop (1.2 s) hands to wantop2, wantop2 to wantop1, and wantop1 to
			// wt.
			if(time1 > 0.25f && !wantop2){							
				wantop1 = false;
				time1 = 0;
				wt = true;
			}
			if(wantop2){
				x6.transform.Translate(0, Time.deltaTime * speed, 0);
			}
			if(wantop2){
				x7.transform.Translate(0, -Time.deltaTime * speed, 0);
			}
			if(wantop2){
				time1 += Time.deltaTime;
			}
			if(time1 > 2.7f){							
				wantop2 = false;
				time1 = 0;
				wantop1 = true;
			}
			if(wantop2){
				time1 += Time.deltaTime;
			}
			if(time1 > 2.7f){							
				wantop2 = false;
				time1 = 0;
				wantop1 = true;
			}
			if(wp){
				wantop = true;
				wp = false;
			}
			
			if(!op && wantop){
				time += Time.deltaTime;
			}
			
			if(time <= 1.2f && !op && wantop){
				if(isDown){
					down.transform.Translate(0, 0, Time.deltaTime * 0.5f);
				}
				x1.transform.Translate(-Time.deltaTime * speed, -Time.deltaTime * speed, 0);
				x2.transform.Translate(-Time.deltaTime * speed, -Time.deltaTime * speed, 0);
				x3.transform.Translate(-Time.deltaTime * speed, Time.deltaTime * speed, 0);
				x4.transform.Translate(-Time.deltaTime * speed, Time.deltaTime * speed, 0);
				
			}
			
			if(time > 1.2){
				wantop = false;
				time = 0;
				wantop2 = true;
			}
		}
#endregion
	}
	
	public void opOK(){
		// Opening needs the door idle (neither isop nor clo) and noop, Notop and notnow all false.
		// Direction is copied to the room's NewRoom with isopOrClo set. The tips below are checked
		// independently, so a blocked door still shows its message.
		if(!isop && !clo && !transform.root.GetComponent<NewRoom>().noop  && !Notop && !notnow && !notnow){	 
			audio.PlayOneShot(doorMC[0]);
			p1wt.audio.Play();
			isop = true;
			transform.root.GetComponent<NewRoom>().Direction = Direction;
			transform.root.GetComponent<NewRoom>().isopOrClo = true;
			wp = true;
		}
		if(Notop){
			mg.setSimpleTips("门已被锁死，需要爆破器","Warm");
		}
		if(notnow){
			mg.setSimpleTips("暂时无法开启！","Warm");
		}
	}
	
	/// <summary>
	/// Only a door with Notop set reacts by playing BMC and activating Blast with its BombFunction
	/// isset raised; otherwise a tip is shown.
	/// </summary>
	public void BlastDoor(){
		if(Notop){
			audio.PlayOneShot(BMC);
			Blast.SetActive(true);
			Blast.GetComponent<BombFunction>().isset = true;
		}else{
			mg.setSimpleTips("请对准被锁死的门使用","Warm");
		}
	}

	void OnTriggerStay(Collider other){

		// While a close is in progress, p1.p1c.Move is called with the door's forward. If Notop is
		// also set, a second call with the opposite direction follows.
		if(isc && other.name == "p1" && !transform.root.GetComponent<NewRoom>().isSelectRoom){
			p1.p1c.Move(transform.forward);
		}
		if(isc && other.name == "p1" && !transform.root.GetComponent<NewRoom>().isSelectRoom && Notop){
			p1.p1c.Move(-1 * transform.forward);
		}

		// MoveTime grows only while the door is idle and p1 is inside, and it is not cleared on
		// leaving the trigger. At 5.5 seconds the door opens like opOK but without the noop and
		// notnow checks, and MoveTime resets either way.
		if(!isop && !clo && other.name == "p1"){
			MoveTime+=Time.deltaTime;
			if(MoveTime >= 5.5f){
				if(!isop && !clo && !Notop){	 
					audio.PlayOneShot(doorMC[0]);
					p1wt.audio.Play();
					isop = true;
					transform.root.GetComponent<NewRoom>().Direction = Direction;
					transform.root.GetComponent<NewRoom>().isopOrClo = true;
					wp = true;
				}
				MoveTime = 0;
			}

		}
	}

	
	/// <summary>
	/// Plays clip from a temporary object at position with linear rolloff and volume, destroying
	/// that object after clip.length seconds.
	/// </summary>
	private AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		var go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = go.AddComponent<AudioSource>();
		source.rolloffMode = AudioRolloffMode.Linear;
		source.clip = clip;
		source.volume = volume;
		source.Play();
		Destroy(go, clip.length);
		return source;
	}
}
