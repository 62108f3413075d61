/*
 * Once P1Trigger fires, shows a tip, enables gas and its sound, and sets canG. From then on, every
 * frame the player is in the room, p1 is slowed and loses energy and health.
 */
using UnityEngine;

public class GasRoom : MonoBehaviour {
	public GameObject gas;
	private bool canG;
	
	private NewRoom n;
	private p1 p1jb;
	private MainGameTime mg;
	// Use this for initialization
	private void Start () {
		n=transform.root.GetComponent<NewRoom>();
		p1jb=GameObject.Find("p1").GetComponent<p1>();
		mg =GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
	}
	
	// Update is called once per frame
	private void Update () {
		if(n.HaveP1==true&&canG==true)
		{
			p1.Deceleration(4,2);
			p1jb.P1EnergyHit(0.06f);
			p1jb.P1HealthHit(0.05f);
		}
		if(transform.root.GetComponent<NewRoom>().P1Trigger==true)
		{
			mg.setSimpleTips("你触发了毒水，精血与速度骤降！","Warm");
			// Nothing here clears canG, so the effect applies on every later visit.
			canG=true;
			gas.SetActive(true);
			audio.Play();
			transform.root.GetComponent<NewRoom>().P1Trigger=false;
		}
	}
}
