/*
 * While NewRoom has HaveP1 and not setLowerORNot, each frame sets p1.p1EhitTime to 3.0 and
 * zjr.canNoGRoom true; otherwise it writes 0.7 and false.
 */
using UnityEngine;

public class KZ : MonoBehaviour {

	private NewRoom n;
	private MainGameTime mg;
	private bool ts;
	// Use this for initialization
	void Start () {
		n =transform.root.GetComponent<NewRoom>();
		mg =GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
	}
	
	// Update is called once per frame
	void Update () {
		if( n.HaveP1 && !n.setLowerORNot){
			p1.p1EhitTime = 3.0f;
			zjr.canNoGRoom = true;
			// ts limits the tip to one per stay, and the else branch clears it for the next entry.
			if(!ts){
				mg.setSimpleTips("你触发了反重力空间","Warm");
				ts=true;
			}
		}else{
			zjr.canNoGRoom = false;
			p1.p1EhitTime = 0.7f;
			ts=false;
		}
	}
}
