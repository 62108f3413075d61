/*
 * Controls any number of fire balls in a room. The balls move only while the root NewRoom reports
 * the player inside. Once the player is recorded in another room, each ball spawns a BTX effect
 * where it is and snaps back to its local origin. A raised P1Trigger shows a tip, activates every
 * ball and is cleared, so it fires once.
 */
using UnityEngine;

public class DieFireBallKZ1 : MonoBehaviour {
	
	public GameObject[] Ball;
	
	/// <summary>
	/// Set after the reset so the effect and snap-back run once per departure; cleared whenever the
	/// player is back in the room.
	/// </summary>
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
			
			for(int i=0;i<Ball.Length;i++)
			{
				Ball[i].GetComponent<TwoFireBallRoom>().canMove=true;
			}
		}
		else
		{
			
			for(int i=0;i<Ball.Length;i++)
			{
				Ball[i].GetComponent<TwoFireBallRoom>().canMove=false;
			}
			
			if(canBO==false  &&  p1.nowRoom !=this.transform.root.gameObject.name)
			{
				
				for(int i=0;i<Ball.Length;i++)
				{
					Object.Instantiate(BTX,Ball[i].transform.position,BTX.transform.rotation);
					Ball[i].transform.localPosition=new Vector3(0,0,0);
				}
				
				canBO=true;
			}
			
		}
		
		if(this.transform.root.GetComponent<NewRoom>().P1Trigger==true)
		{
			mg.setSimpleTips("让人绝望的火球装置被触发！","Warm");
			for(int i=0;i<Ball.Length;i++)
			{
				Ball[i].SetActive(true);
			}
			this.transform.root.GetComponent<NewRoom>().P1Trigger=false;
		}
	}
	
	
}
