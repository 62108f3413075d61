/*
 * While NewRoom.P1Trigger2 is set, each frame calls P1EnergyHit(2), lowers ambient red by 0.004
 * and the light by 0.5 until red reaches 0.022, then clears the trigger. setLowerORNot reverses
 * this up to 0.25 and then calls P1EnergyHit(-2).
 */
using UnityEngine;

public class SetLight : MonoBehaviour {


	private GameObject Rlight;

	private p1 p1jb;
	public AudioClip mc;
	private bool mckz;
	// Use this for initialization
	void Start () {
		Rlight =transform.root.FindChild("light").gameObject;
		p1jb =GameObject.Find("p1").GetComponent<p1>();
	}
	
	// Update is called once per frame
	void Update () {

		if(transform.root.GetComponent<NewRoom>().P1Trigger2){

			p1jb.P1EnergyHit(2);
			// mckz is never reset, so the clip plays once per object.
			if(!mckz){
			audio.PlayOneShot(mc);
			mckz=true;
			}
			if(RenderSettings.ambientLight.r > 0.022f){
				RenderSettings.ambientLight = new Color(RenderSettings.ambientLight.r-0.004f,0.031f,0.031f,1);
				Rlight.light.intensity-=0.5f;
			}else{
				transform.root.GetComponent<NewRoom>().P1Trigger2 =false;
			}
		}

		if(transform.root.GetComponent<NewRoom>().setLowerORNot){
			if(RenderSettings.ambientLight.r < 0.25f){
				RenderSettings.ambientLight = new Color(RenderSettings.ambientLight.r+0.004f,0.235f,0.235f,1);
				Rlight.light.intensity+=0.5f;
			}else{
				p1jb.P1EnergyHit(-2);
				transform.root.GetComponent<NewRoom>().setLowerORNot =false;
			}
		}
	}
}
