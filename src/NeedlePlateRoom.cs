/*
 * Cycles a needle plate: while move is set and not idle, it descends to local y -3.586197, then
 * rises to 8.41658. It then idles for zdidleTime seconds before descending again. Touching the
 * player deals 18 damage and holds the plate for ZDhitTime seconds, setting stun flags each frame,
 * and then it resumes rising.
 */
using UnityEngine;

public class NeedlePlateRoom : MonoBehaviour {
	public bool up;
	public bool move;
	public bool ishit;
	public bool idle;

	public float speed;
	
	
	public float idleTime;
	public float zdidleTime;


	public float hitTime;
	
	public float ZDhitTime;
	public GameObject p1wt;
	
	public AudioClip[] mc;
	// Use this for initialization
	private void Start () {
		p1wt = GameObject.FindWithTag("Player").gameObject;
	}
	
	// Update is called once per frame
	private void Update () {
		
		
		if(move==true && idle==false)
		{
			// Bounds are tested before the translate, so the plate can pass a bound by up to one
			// frame's step.
			if(transform.localPosition.y>=8.41658f && up==true)
			{
				idle=true;
				audio.PlayOneShot(mc[0]);
				
			}
			if(transform.localPosition.y<=-3.586197f && up==false)
			{
				up=true;
				audio.PlayOneShot(mc[0]);
			}
			if(up==false)
			{
				
				transform.Translate(0,-Time.deltaTime*speed,0);
			}
			else
			{
				transform.Translate(0,Time.deltaTime*speed,0);
			}
		}
		if(idle==true)
		{
			idleTime+=Time.deltaTime;
			if(idleTime>=zdidleTime)
			{
				idleTime=0;
				up=false;
				idle=false;
				audio.PlayOneShot(mc[1]);
			}
			
		}
		if(ishit==true)
		{
			hitTime+=Time.deltaTime;
			p1.beginPoor=true;
			p1.p1Halo=true;
			p1.beHitBTX=true;
			if(hitTime>=ZDhitTime)
			{
				ishit=false;
				move=true;
				up=true;
				hitTime=0;
				p1.p1Halo=false;
				audio.PlayOneShot(mc[1]);
			}
		}
		
		
	}
	
	
	private void OnTriggerEnter(Collider other) {
		if(other.tag=="Player")
		{
			other.gameObject.GetComponent<p1>().P1HealthHit(18);
			other.gameObject.GetComponent<p1>().isOneHitMC=true;
			audio.PlayOneShot(mc[2]);
			// Clearing move freezes the plate where it hit until hitTime reaches ZDhitTime.
			move=false;
			ishit=true;
		}
	}
}
