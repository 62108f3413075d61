/*
 * Keeps the Notop flag of the door's opend or topop component in step with can. On the first frame
 * can holds, it subtracts one from p1.addY, addZ or addX, chosen by istop or the door object's
 * name, unless isD is set.
 */
using UnityEngine;

public class RoomAllNot : MonoBehaviour {
	public bool can;
	public bool istop;
	public bool NowIsOp;
	public bool isToADD;
	public bool isD;
	public bool canIsAllNotCan;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	// With canIsAllNotCan set, can is cleared while the room has HaveP1 and OrganR.ExitOver is
	// false; nothing here sets it back.
	if(canIsAllNotCan){
		if(transform.root.GetComponent<NewRoom>().HaveP1 && !OrganR.ExitOver){
			can = false;
		}
	}


	//执行门的开/关状态，如果关着则执行堵住门洞的脚本（clo）开着则执行关门脚本（opend）
		if(can){
			if(!istop){
				gameObject.GetComponent<opend>().Notop = true; //执行不可开门状态，虽然这里是true
				if (!isD && !isToADD) {
					if(gameObject.name == "door-down"){
						p1.addY -= 1;
					}
					if(gameObject.name == "door-forward" || gameObject.name == "door-out"){
						p1.addZ-=1;
					}
					if(gameObject.name == "door-left" || gameObject.name == "door-right"){
						p1.addX-=1;
					}
					isToADD = true;
				}
			}else{
				gameObject.GetComponent<topop>().Notop = true;
				if(!isToADD){
					if(!isD){
						p1.addY -= 1;
					}
					isToADD = true;
				}
			}
		}else{
			if(!istop){
				gameObject.GetComponent<opend>().Notop = false;
			}else{
				gameObject.GetComponent<topop>().Notop = false;
			}
			
		}
	}
}
