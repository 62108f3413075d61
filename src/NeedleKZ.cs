/*
 * When the room's P1Trigger fires, shows a tip, activates Prop and sets its NeedlePlateRoom
 * moving. It then clears P1Trigger.
 */
using UnityEngine;

public class NeedleKZ : MonoBehaviour {
	
	public GameObject Prop;
	
	private MainGameTime mg;
	// Use this for initialization
	private void Start () {
		mg =GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
	}
	
	// Update is called once per frame
	private void Update () {
		
		if(transform.root.GetComponent<NewRoom>().P1Trigger==true)
		{
			mg.setSimpleTips("一块从天花板掉下来的针板","Warm");
			Prop.gameObject.SetActive(true);
			Prop.gameObject.GetComponent<NeedlePlateRoom>().move=true;
			transform.root.GetComponent<NewRoom>().P1Trigger=false;
		}
	}
}
