/*
 * One acid vent in a chain. Once isHit is set, a timer runs: at 2 s it starts the attached
 * AudioSource once and turns on the TX emitters. From 2.8 s it deals 0.5 damage each frame while
 * the player is in this room. At ZDhitTime it stops emitters and sound, plays the closing clip,
 * resets, and tells the parent controller to start the next vent.
 */
using UnityEngine;

public class DieSulfuricRoom1 : MonoBehaviour {
	
	public float hitTime;
	public float ZDhitTime;
	
	public GameObject[] TX;
	
	public bool isHit;
		
	private p1 p1jb;
	private NewRoom n;
	/// <summary>
	/// True while the attached source is playing, so Play runs once and the closing clip plays only
	/// if it started.
	/// </summary>
	private bool mckz;
	
	public AudioClip mc;
	
	private void Start()
	{
		p1jb=GameObject.Find("p1").GetComponent<p1>();
		n=this.transform.root.GetComponent<NewRoom>();
	}
	
	
	private void Update ()
	{
		if(isHit)
		{
			hitTime+=Time.deltaTime;
			if(hitTime>=2.8f && n.HaveP1)
			{
				p1.beHitBTX=true;
				p1jb.P1HealthHit(0.5f);
			}
			if(hitTime>=2)
			{
				if(mckz==false)
				{
					audio.Play();
					mckz=true;
				}
				
				for(int i=0;i<TX.Length;i++)
				{
					TX[i].SetActive(true);
					TX[i].GetComponent<ParticleEmitter>().emit=true;
				}
			}
			// The 2.8 s damage window only exists if ZDhitTime is above 2.8.
			if(hitTime>=ZDhitTime)
			{	
				isHit=false;
				hitTime=0;
				if(mckz)
				{
					PlayAudioClip(mc,transform.position,1f);
					audio.Stop();
					mckz=false;
				}
				
				for(int i=0;i<TX.Length;i++)
				{
					TX[i].GetComponent<ParticleEmitter>().emit=false;
				}
				transform.parent.GetComponent<DieSulfuricRoomKZ>().canActiveNext=true;
			}
		}
	}
	
	private AudioSource PlayAudioClip (AudioClip clip, Vector3 position, float volume) 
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
