/*
 * Handles the fire ball's hits. Hitting a wallpz object pushes the ball back along -forward and
 * plays a bounce clip. Hitting the Player shakes GunCamera, knocks the player back, deals 10
 * health damage and raises hit flags.
 */
using UnityEngine;

public class FireBallRoom : MonoBehaviour {
	public bool canMove;
	private p1 p1jb;
	private ShakeAnimation mainC;
	public AudioClip[] mc;
	// Use this for initialization
	private void Start () {
		p1jb=GameObject.Find("p1").GetComponent<p1>();
		mainC=GameObject.Find("GunCamera").GetComponent<ShakeAnimation>();
	}
	
	// Update is called once per frame
	private void Update () {
	}
	
	private void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.tag=="wallpz"&&canMove==true)
		{
			gameObject.rigidbody.AddForce(-transform.forward*1000);
			// An integer Random.Range excludes its maximum, so only mc[0] or mc[1] plays here,
			// while mc[2] plays on player hits.
			audio.PlayOneShot(mc[Random.Range(0,2)]);
		}
		 if(collision.gameObject.tag=="Player")
		{	
			audio.PlayOneShot(mc[2]);
			mainC.fPosRadius=0.1f;
			mainC.ResetToBeginning();
			mainC.enabled=true;
			p1.p1c.Move(-transform.forward*2);
			p1jb.isOneHitMC=true;
			p1jb.P1HealthHit(10);
			p1.beHitBTX=true;
		}
	}
}
