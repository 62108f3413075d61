/*
 * Crafting station prompt. While the player's aim target is this object, it flags hcAim within 5
 * units. Pressing E, with the FirstTX panel closed and props allowed, opens a confirm window with
 * control off. "ok" opens crafting; the other button restores control; both hide the window.
 */
using UnityEngine;

public class HCroom : MonoBehaviour {
	
	private float dp1;
	private GameObject p1wt;
	private MainGameTime mg;
	private FirstTX ft;
	private bool canAim;
	
	private void Start()
	{
		p1wt=GameObject.Find("p1").gameObject;
		mg=GameObject.Find("MainGameTime").gameObject.GetComponent<MainGameTime>();
		mg.setSimpleTips("附近有合成装置可用！","Warm");
		ft=GameObject.Find("UI Root").GetComponent<FirstTX>();
	}
	
	
	private void Update ()
	{
		if(p1.HitWT==this.gameObject)
		{
			
			// Other scripts also assign handlers to these shared dialog buttons, so this one
			// reclaims them every aimed frame.
			UIEventListener.Get(mg.HCok).onClick=HConClick;
			UIEventListener.Get(mg.HCnot).onClick=HConClick;
			
			dp1=Vector3.Distance(p1wt.transform.position,this.transform.position);
			// Beyond 5 units hcAim clears but canAim stays set until the aim moves away.
			if(dp1<=5)
			{
				p1.hcAim=true;
				canAim=true;
			}
			else
			{
				p1.hcAim=false;
			}
			if(Input.GetKeyDown(KeyCode.E)&&ft.isOpen==false&&p1.notUseProp==false&&dp1<=5)
			{
				p1wt.GetComponent<p1>().setP1NotGame();
				mg.HCWindow.transform.FindChild("title").transform.FindChild("Label").GetComponent<UILabel>().text="确定要进入道具合成空间吗？";
				mg.HCWindow.transform.FindChild("ok").transform.FindChild("Label").GetComponent<UILabel>().text="开启";
				mg.HCWindow.transform.FindChild("not").transform.FindChild("Label").GetComponent<UILabel>().text="取消";
				mg.HCWindow.SetActive(true);
			}
		}
		else if(canAim)
		{
			// Only the station that set the aim flag clears it when the player looks away.
			p1.hcAim=false;
			canAim=false;
		}
	}
	/// <summary>
	/// Dispatches on the clicked button's name, so the buttons must be named "ok" and "not".
	/// </summary>
	public void HConClick(GameObject button)
	{
		if(button.name=="ok")
		{
			ft.OpenSystem();	
		}
		else
		{
			p1wt.GetComponent<p1>().setP1OKtGame();	
		}
		
		mg.HCWindow.SetActive(false);
		
	}
}
