/*
 * Plays two clips and a randomly picked idle animation at start, then from five seconds on runs
 * forward; entering a trigger tagged "hitam" spawns TX, plays two more clips and destroys this
 * object.
 */
using UnityEngine;

public class AM : MonoBehaviour {
	public GameObject  TX;

	float timer ;

	public AudioClip[] mc;
	public AudioClip mc2;
	// Use this for initialization
	void  Start (){
		AudioSource.PlayClipAtPoint (mc2, transform.position);
		// mc must hold at least three clips, since indices 0, 1 and 2 are used.
		AudioSource.PlayClipAtPoint (mc [2], transform.position);
		// The integer Range excludes its maximum, so a is 0 or 1.
		int a = Random.Range (0, 2);
		if (a == 1) {
			animation.Play ("idle1");
				} else {
			animation.Play ("idle2");
				}
		animation.CrossFade ("idle2");
		animation.CrossFade ("idle1");
	}
	
	// Update is called once per frame
	void  Update (){
		timer += Time.deltaTime;
		if (timer > 5) {
			animation.Play ("run");
			animation.CrossFade ("run");
			transform.Translate (transform.forward * 3 * Time.deltaTime, Space.World);
				}
	}
	void  OnTriggerEnter ( Collider other  ){
		if (other.tag == "hitam") {
			Instantiate (TX, transform.position, TX.transform.localRotation);
			AudioSource.PlayClipAtPoint (mc [0], transform.position);
			AudioSource.PlayClipAtPoint (mc [1], transform.position);
			Destroy (gameObject);
				}
	}
}
