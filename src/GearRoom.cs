/*
 * On P1Trigger, shows a tip, activates pr1 and pr2, and disables collision between v1 and v2. It
 * also starts repeating MoveMC.
 */
using UnityEngine;

public class GearRoom : MonoBehaviour {
	public GameObject pr1;
	public GameObject pr2;
	public GameObject v1;
	public GameObject v2;
	
	
	private float MoveTImeMC;
	public AudioClip MoveMC;
	private bool ok;

	private MainGameTime mg;
	// Use this for initialization
	private void Start () {
		// Starting at 3 makes MoveMC play on the first frame after the trigger. After that it
		// replays about every 0.1 s.
		MoveTImeMC=3;
		mg =GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
		
	}

	
	// Update is called once per frame
	private void Update () {
		if(ok)
		{
			MoveTImeMC+=Time.deltaTime;
			if(MoveTImeMC>0.1f)
			{
				audio.PlayOneShot(MoveMC);
				MoveTImeMC=0;
			}
		}
		if(transform.root.GetComponent<NewRoom>().P1Trigger==true)
		{
			mg.setSimpleTips("你触发了齿轮，不要被击中！","Warm");
			ok=true;
			pr1.SetActive(true);
			pr2.SetActive(true);
			Physics.IgnoreCollision(v1.collider, v2.collider);
			transform.root.GetComponent<NewRoom>().P1Trigger=false;
		}
	}
}
