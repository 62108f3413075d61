/*
 * Damages the player inside this trigger: each physics step it drains health, or energy when isE
 * is set. It plays mc once per stay, and can slow the player or set p1HaloTX. isHitIt and HitNum
 * let other scripts, such as LoogVertigo, read contact.
 */
using UnityEngine;

public class Hit : MonoBehaviour {
	public bool isHitIt;
	public bool canDeceleration;
	public bool canLongDeceleration;
	public bool canHaloTX;
	public bool isE;
	public int HitNum;
	public int DTime;
	public int DNum;
	public int HTime;
	private p1 p1jb ;
	public AudioClip mc;
	private bool mckz;
	
	// Use this for initialization
	private void Start () {
		p1jb =GameObject.Find("p1").GetComponent<p1>();
	}
	
	// Update is called once per frame
	private void Update () {
	}
		
	private void OnTriggerStay(Collider other) {
		if(other.tag=="Player")
		{
			if(!mckz && mc!=null)
			{
				mckz=true;
				audio.PlayOneShot(mc);
			}
			if(!isE)
			{
				p1jb.P1HealthHit(0.4f);
				p1.beHitBTX=true;
			}
			else
			{
				p1jb.P1EnergyHit(0.07f);
			}
			isHitIt=true;
			if(canLongDeceleration)
			{
				// Reapplied on every stay step, and the Deceleration(0, 0) call on exit undoes it.
				p1.Deceleration(DNum, 500);
			}
			if(canHaloTX)
			{
				p1.p1HaloTX=true;
			}

		}
	}
	
	private void OnTriggerExit(Collider other) {
		if(other.tag=="Player")
		{
			mckz=false;
			p1.Deceleration(0, 0);
			isHitIt=false;
		}
	}
	
	private void OnTriggerEnter(Collider other) {
		if(other.tag=="Player")
		{
			if(canDeceleration)
			{
				p1.Deceleration(DNum, DTime);	
			}
			// Counts entries, not frames, and LoogVertigo resets it to 0 when it stuns the player.
			HitNum++;
		}
	}
	

}
