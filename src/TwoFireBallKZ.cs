/*
 * Two-ball form of the fire ball controller. Both balls move only while the room reports the
 * player present. Once the player is recorded in another room, each ball leaves a BTX effect and
 * returns to its local origin, once per departure via canBO. A raised P1Trigger shows a tip,
 * activates both balls and is cleared.
 */
using UnityEngine;

public class TwoFireBallKZ : MonoBehaviour {
	
	public GameObject Ball1;
	public GameObject Ball2;
	
	private bool canBO;
	
	public GameObject BTX;
	
	private NewRoom n;
	private MainGameTime mg;
	
	private void Start()
	{
		n=this.transform.root.GetComponent<NewRoom>();
		mg=GameObject.Find("MainGameTime").gameObject.GetComponent<MainGameTime>();
	}
	
	
	private void Update ()
	{
		if(n.HaveP1==true)
		{
			canBO=false;
			Ball1.GetComponent<TwoFireBallRoom>().canMove=true;
			Ball2.GetComponent<TwoFireBallRoom>().canMove=true;
		}
		else
		{
			Ball1.GetComponent<TwoFireBallRoom>().canMove=false;
			Ball2.GetComponent<TwoFireBallRoom>().canMove=false;
			
			// The reset waits until p1.nowRoom names a different room, not merely until HaveP1 is
			// false.
			if(canBO==false  &&  p1.nowRoom !=this.transform.root.gameObject.name)
			{
				Object.Instantiate(BTX,Ball1.transform.position,BTX.transform.rotation);
				Ball1.transform.localPosition=new Vector3(0,0,0);
				
				Object.Instantiate(BTX,Ball2.transform.position,BTX.transform.rotation);
				Ball2.transform.localPosition=new Vector3(0,0,0);
				canBO=true;
			}
			
		}
		
		if(this.transform.root.GetComponent<NewRoom>().P1Trigger==true)
		{
			mg.setSimpleTips("你触发了火球机关，注意避开火球！","Warm");
			Ball1.SetActive(true);
			Ball2.SetActive(true);
			this.transform.root.GetComponent<NewRoom>().P1Trigger=false;
		}
	}
}
