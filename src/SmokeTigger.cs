/*
 * While HaveP1 holds, calls P1EnergyHit(0.1f) every frame. P1Trigger2 starts the smoke, the sound,
 * a tip and a timer, and setLowerORNot stops both emitters.
 */
using UnityEngine;

public class SmokeTigger : MonoBehaviour {
	
	public GameObject smoke;
	public GameObject smoke2;
	private p1 p1jb;
	private NewRoom n;
	private float timets;
	private MainGameTime mg;
	
	public AudioClip mc;
	private bool mckz;
	// Use this for initialization
	void Start () {
		n =transform.root.GetComponent<NewRoom>();
		p1jb =GameObject.Find("p1").GetComponent<p1>();
		mg =GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
	}
	
	// Update is called once per frame
	void Update () {
		
		if( n.HaveP1){
			p1jb.P1EnergyHit(0.1f);
			// timets counts only while positive. Set to 0.1 by the trigger, it plays mc after
			// about 1.9 s and shows the warning at 4 s, and then -8 stops it for good.
			if(timets > 0){
				timets += Time.deltaTime;
			}
			if(timets > 2 && !mckz){
			audio.PlayOneShot(mc);
			mckz=true;
			}
			if(timets >4){
				timets =-8;
				mg.setSimpleTips("立即离开！","Warm");
			}
		}
		
		if(transform.root.GetComponent<NewRoom>().P1Trigger2){
			audio.Play();
			timets =0.1f;
			mg.setSimpleTips("咳嗽使你耗费精力！","Warm");
			smoke.SetActive(true);
			smoke2.SetActive(true);
			transform.root.GetComponent<NewRoom>().P1Trigger2 =false;
		}
		if(n.setLowerORNot){
			smoke.GetComponent<ParticleEmitter>().emit =false;
			smoke2.GetComponent<ParticleEmitter>().emit =false;
		}
	}
}
