/*
 * Fire ball collisions. Hitting a wall or another ball while canMove pushes it with 1000 force
 * along its backward direction and plays mc[0] or mc[1]. Hitting the player plays mc[2], shakes
 * the camera, shoves the player 2 units and deals 8 damage.
 */
using UnityEngine;

public class TwoFireBallRoom : MonoBehaviour {
	
	public bool canMove;
	
	private p1 p1jb;
	private ShakeAnimation mainC;
	
	
	public AudioClip[] mc;
	
	private void Start()
	{
		p1jb=GameObject.Find("p1").GetComponent<p1>();
		mainC=GameObject.Find("GunCamera").GetComponent<ShakeAnimation>();
	}
	
	private void Update ()
	{
	}
	
	void OnCollisionEnter(Collision collision) 
	{
		if(collision.gameObject.tag=="wallpz"||collision.gameObject.tag=="FireBall")
		{
			if(canMove)
			{
		        gameObject.rigidbody.AddForce( -transform.forward * 1000 );
				// The int Range(0,2) yields 0 or 1, leaving mc[2] for player hits.
				audio.PlayOneShot(mc[Random.Range(0,2)]);
			}
		}
		if(collision.gameObject.tag=="Player")
		{
			audio.PlayOneShot(mc[2]);
			mainC.fPosRadius=0.1f;
	        mainC.ResetToBeginning();
	        mainC.enabled = true;
			p1.p1c.Move(-transform.forward*2);
			p1jb.P1HealthHit(8);
			p1jb.isOneHitMC=true;
			p1.beHitBTX=true;
		}
	}
	
}
