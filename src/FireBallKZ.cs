/*
 * Lets the fire ball move only while the player is in this room. When the player is in another
 * room, it spawns BTX at the ball and returns the ball to its parent origin. P1Trigger activates
 * the ball.
 */
using UnityEngine;

public class FireBallKZ : MonoBehaviour {
	
	public GameObject Ball;
	private bool canBO;
	public GameObject BTX;
	private NewRoom n;
	private MainGameTime mg;
	// Use this for initialization
	private void Start () {
		n=transform.root.GetComponent<NewRoom>();
		mg =GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
	}
	
	// Update is called once per frame
	private void Update () {
		if(n.HaveP1==true)
		{
			canBO=false;
			Ball.GetComponent<FireBallRoom>().canMove=true;
		}
		else
		{
			Ball.GetComponent<FireBallRoom>().canMove=false;
			// canBO limits the reset to once per absence, and the next frame with the player
			// inside clears it.
			if(!canBO&&p1.nowRoom!=transform.root.gameObject.name)
			{
				Instantiate(BTX, Ball.transform.position, BTX.transform.rotation);
				Ball.transform.localPosition=new Vector3(0,0,0);
				canBO=true;
			}
		}
		if(transform.root.GetComponent<NewRoom>().P1Trigger==true)
		{
			mg.setSimpleTips("你触发了火球机关，注意避开火球！","Warm");
			Ball.SetActive(true);
			transform.root.GetComponent<NewRoom>().P1Trigger=false;
		}
	}
}
