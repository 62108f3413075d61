/*
 * Sits on a robot's fire zone, three parents below its robotAI. While the player stays inside it
 * sets canHitp1, and while the robot fires it shakes the camera and deals 0.4 damage each physics
 * step. Leaving clears canHitp1.
 */
using UnityEngine;

public class FireTirgger : MonoBehaviour {
	
	
	private p1 pjb;
	private ShakeAnimation mainC;
	
	private void Start()
	{
		pjb=GameObject.Find("p1").GetComponent<p1>();
		mainC=GameObject.Find("GunCamera").GetComponent<ShakeAnimation>();
	}
	
	
	private void Update ()
	{
	}
	
	private void OnTriggerStay(Collider other)
	{
		if(other.tag=="Player")
		{
		transform.parent.transform.parent.transform.parent.GetComponent<robotAI>().canHitp1=true;
		}
		
		if(other.tag=="Player" && transform.parent.transform.parent.transform.parent.GetComponent<robotAI>().nowIsFire==true)
		{
			mainC.fPosRadius=0.5f;
	        mainC.ResetToBeginning();
	        mainC.enabled = true;
			p1.beHitBTX=true;
			pjb.P1HealthHit(0.4f);
		}
	}
	
	
	private void OnTriggerExit(Collider other)
	{
		if(other.tag=="Player")
		{	
		transform.parent.transform.parent.transform.parent.GetComponent<robotAI>().canHitp1=false;
		}
	}
	
	
	
	
	
}
