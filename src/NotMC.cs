/*
 * Plays mc once, on the first collision with an object tagged wallpz.
 */
using UnityEngine;

public class NotMC : MonoBehaviour {
	bool isP;
	public AudioClip mc;
	void Start () {
	}
	void Update () {
	}
	void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "wallpz" && !isP) {
			audio.PlayOneShot(mc);
			isP=true;
		}
	}
}
