/*
 * Handles a projectile's collisions. On a wallpz object it spawns two hitTX effects 3 units apart
 * on either side along world z and plays a wall clip. On the Player it pushes the
 * CharacterController back, deals 10 health damage and raises hit flags.
 */
using UnityEngine;

public class HITprop : MonoBehaviour {
	public GameObject hitTX;
	
	
	
	// Use this for initialization
	private void Start () {
		
		
		
	}
	
	// Update is called once per frame
	private void Update () {
	}
	
	private void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.tag=="wallpz")
		{
			Instantiate(hitTX, transform.position+new Vector3(0,0,3), collision.transform.rotation);
			Instantiate(hitTX, transform.position+new Vector3(0,0,-3), collision.transform.rotation);
			// Random.Range(0,3) yields 0 to 2, and mc[3] is the player clip, so mc needs at least
			// four clips.
			audio.PlayOneShot(mc[Random.Range(0,3)]);
			
		}
		if(collision.gameObject.tag=="Player")
		{
			collision.gameObject.GetComponent<CharacterController>().Move(-transform.forward*2);
			collision.gameObject.GetComponent<p1>().P1HealthHit(10);
			collision.gameObject.GetComponent<p1>().isOneHitMC=true;
			audio.PlayOneShot(mc[3]);
			p1.beHitBTX=true;
		}
	}

		public AudioClip[] mc;
}
