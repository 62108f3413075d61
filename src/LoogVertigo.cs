/*
 * Runs a stun laser while the player is in the room, using three phase flags in turn. Move waits
 * ZDDelayJS seconds while the light fades. canHit charges for ZDcanHitJS seconds while turning to
 * the player. isHit fires for ZDHitJS seconds. The child Fireball's Hit reports contacts, and a
 * second entry stuns the player for 2 s. Leaving the room resets every phase to Move.
 */
using UnityEngine;

public class LoogVertigo : MonoBehaviour {

	public float DelayJS;
	public float ZDDelayJS;
	
	public float canHitJS;
	public float ZDcanHitJS;
	
	public float HitJS;
	public float ZDHitJS;
	
	public float isStopP1JS;
	
	public bool canHit;
	
	public bool isHit;
	
	public bool Move;
	
	public bool isStopP1;
	
	private Quaternion rotate;
	private GameObject p1wt;

	public GameObject canHitTX;
	public GameObject HitTX;
	public GameObject TXLight;
	public Hit h;
	public NewRoom hp1;
	private ParticleSystem HitTXP;
	private BoxCollider HitTXB;
	private MainGameTime mg;
	private bool noth;
	public AudioClip[] mc;
	// Use this for initialization
	private void Start () {
		// True means the stop sound mc[3] has already played. Starting a cycle clears it, so
		// leaving the room plays mc[3] once.
		noth=true;
		mg =GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
		HitTXP=HitTX.GetComponent<ParticleSystem>();
		HitTXB=HitTX.GetComponent<BoxCollider>();
		p1wt = GameObject.FindWithTag("Player").gameObject;
		h=transform.FindChild("Fireball").GetComponent<Hit>();
		hp1=transform.root.GetComponent<NewRoom>();
	}
	
	// Update is called once per frame
	private void Update () {
		
		if(isStopP1)
		{
			isStopP1JS+=Time.deltaTime;
		}
		// The stun lasts 2 s counted here and then clears p1Halo. This check runs even after the
		// player has left the room.
		if(isStopP1JS>=2 && isStopP1)
		{
			isStopP1JS=0;
			isStopP1=false;
			p1.p1Halo=false;
		}
		
		if(hp1.HaveP1)
		{
			if(Move==true)
			{
				noth=false;
				if(TXLight.light.intensity>0)
				{
					TXLight.light.intensity-=0.2f;
				}
				// DelayJS grows only while not charging. Once it passes ZDDelayJS, charging begins
				// and Move is dropped.
				if(DelayJS<=ZDDelayJS && canHit==false)
				{
					DelayJS+=Time.deltaTime;
				}
				if(DelayJS>ZDDelayJS)
				{
					DelayJS=0;
					canHit=true;
					audio.PlayOneShot(mc[0]);
					mg.setSimpleTips("麻痹激光正在蓄力！小心！","Warm");
					Move=false;
				}
			}
			if(canHit==true)
			{
				HitTX.SetActive(false);
				canHitJS+=Time.deltaTime;
				canHitTX.SetActive(true);
				TXLight.light.intensity+=0.08f;
				rotate = Quaternion.LookRotation(transform.position - p1wt.transform.position);
				// Eases toward a rotation built from the player-to-laser direction at a rate of
				// deltaTime × 2. While firing, the same turn uses half that rate.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotate*new Quaternion(0.7071f,0,0,-0.7071f)*new Quaternion(0.7071f,0,0,-0.7071f)  , Time.deltaTime * 2);
				if(canHitJS>=ZDcanHitJS)
				{
					audio.PlayOneShot(mc[1]);
					canHitTX.SetActive(false);
					isHit=true;
					canHitJS=0;
					canHit=false;
				}
			}
			if(isHit==true)
			{
				HitJS+=Time.deltaTime;
				HitTXP.loop=true;
				// The beam's collider turns on only after 0.3 s of firing, so the first frames
				// show the effect without hitting.
				if(HitJS>=0.3)
				{
					HitTXB.enabled=true;
				}
				HitTX.SetActive(true);
				rotate = Quaternion.LookRotation(transform.position - p1wt.transform.position);
				transform.rotation = Quaternion.Slerp(transform.rotation, rotate*new Quaternion(0.7071f,0,0,-0.7071f)*new Quaternion(0.7071f,0,0,-0.7071f)  , Time.deltaTime * 1);
				if(h.isHitIt==true)
				{
					if(!isStopP1)
					{
						p1.Deceleration(2,2);
					}
					// For example, the beam enters the player (HitNum 1), leaves and enters again
					// (HitNum 2). That stuns the player and resets HitNum to 0.
					if(h.HitNum>=2)
					{
						mg.setSimpleTips("击晕！无法移动","Warm");
						audio.PlayOneShot(mc[2]);
						h.HitNum=0;
						isStopP1=true;
						p1.beginPoor=true;
						p1.p1Halo=true;
					}
				}
				if(HitJS>ZDHitJS)
				{
					HitTXP.loop=false;
					HitTXB.enabled=false;
					// Played on a temporary object, so the audio.Stop() on the next line, which
					// stops this object's own source, does not cut it off.
					PlayAudioClip(mc[3], transform.position, 1.0F);
					audio.Stop();
					HitJS=0;
					isHit=false;
					// Returning to Move restarts the delay from DelayJS 0.
					Move=true;
				}
			}
		}
		else
		{
			if(!noth)
			{
				PlayAudioClip(mc[3], transform.position, 1.0F);
				noth=true;
			}
			audio.Stop();
			TXLight.light.intensity-=0.2f;
			// Presets the delay for the next visit. If ZDDelayJS is below 6, the first frame back
			// in the room starts charging at once.
			DelayJS=6;
			canHitTX.SetActive(false);
			canHitJS=0;
			canHit=false;
			HitTXP.loop=false;
			HitTXB.enabled=false;
			HitJS=0;
			isHit=false;
			Move=true;
		}
	
	}
	
	
		AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
	     GameObject go = new GameObject ("One shot audio"); //创建游戏物体
	     go.transform.position = position; //游戏物体的位置设为目标位置 
	 
	     AudioSource source = (AudioSource)go.AddComponent ("AudioSource"); //添加声音源组件
	     source.audio.rolloffMode = AudioRolloffMode.Linear;
	 
	     source.clip = clip;
	     source.volume = volume;
	     source.Play (); //只播放一次 
	 
	     GameObject.Destroy (go, clip.length); //销毁游戏对象 
	 
	    return source;
	}
	
	
	
	
	
}
