/*
 * Applies a cold room's effects while the player is inside, as reported by NewRoom.HaveP1. It
 * plays an entry sound once per visit, warns once after 4 s and drains energy and health every
 * frame. A separate P1Trigger shows a tip, enables ice and plays the room audio.
 */
using UnityEngine;

public class ColdRoom : MonoBehaviour {
	public GameObject ice;
	
	private MainGameTime mg;
	private p1 p1jb;
	private NewRoom n;

	private float timets;
	public AudioClip p1CoodMC;
	private bool MCkz;
	private float mcKZtIME;
	
	// Use this for initialization
	private void Start () {
		n=transform.root.GetComponent<NewRoom>();
		p1jb=GameObject.Find("p1").GetComponent<p1>();
		mg =GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
	}
	
	// Update is called once per frame
	private void Update () {
		
		if(n.HaveP1==true)
		{
			if(!MCkz)
			{
				AudioSource.PlayClipAtPoint(p1CoodMC,transform.position);
				MCkz=true;
			}
			if(timets>=0)
			{
				timets+=Time.deltaTime;
			}
			
			if(timets>4)
			{
				mg.setSimpleTips("赶紧离开房间！","Warm");
				// A value of -8 fails the timets>=0 test, so the timer stops and the warning can
				// show only once.
				timets=-8;
			}
			p1jb.P1EnergyHit(0.06f);
			p1jb.P1HealthHit(0.08f);
		}
		else
		{
			// The entry sound is re-armed only after more than 25 s of accumulated absence.
			mcKZtIME+=Time.deltaTime;
			if(mcKZtIME>25)
			{
				MCkz=false;
				mcKZtIME=0;
			}
		}
		
		
		
		
		if(transform.root.GetComponent<NewRoom>().P1Trigger==true)
		{
			mg.setSimpleTips("身体异常寒冷，属性骤降","Warm");
			ice.SetActive(true);
			audio.Play();
			transform.root.GetComponent<NewRoom>().P1Trigger=false;
		}
	}
}
