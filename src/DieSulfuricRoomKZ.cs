/*
 * Starts acid vents one after another. The room trigger shows a tip, enables the scale tween and
 * arms canActiveNext. Each time canActiveNext is set, including by a finishing vent, the next Prop
 * gets isHit.
 */
using UnityEngine;

public class DieSulfuricRoomKZ : MonoBehaviour {
	
	public GameObject[] Prop;
	public bool canActiveNext;
	public int i;
	
	private MainGameTime mg;
	private TweenScale tws;
	
	private void Start()
	{
		mg=GameObject.Find("MainGameTime").gameObject.GetComponent<MainGameTime>();
		tws=GetComponent<TweenScale>();
	}
	
	
	private void Update ()
	{
		
		if(this.transform.root.GetComponent<NewRoom>().P1Trigger==true)
		{
			mg.setSimpleTips("硫酸地狱被触发！","Warm");
			tws.enabled=true;
			
			canActiveNext=true;
			this.transform.root.GetComponent<NewRoom>().P1Trigger=false;
		}
		

		if(canActiveNext)
		{
			// With 3 vents, i goes 0, 1, 2, then wraps to 0.
			if(i>=Prop.Length)
			{
				i=0;
			}
			Prop[i].GetComponent<DieSulfuricRoom1>().isHit=true;
			i++;
			canActiveNext=false;
		}
	}
	
	
}
