/*
 * Builds the load-game list from PlayerPrefs and lets the player pick, load or delete a save.
 * Start probes indexed keys and calls FaddDate for each one found, which clones a template entry
 * into the grid and names it by its index. Clicking an entry stores it as the selection and shows
 * its stored coordinates. The OK, OUT and jsout buttons then load it, delete all of its keys, or
 * slide the panels back. Clicks are ignored while MainUI.canOC is false.
 */
using UnityEngine;

public class MainLoadUI : MonoBehaviour {
	
	public GameObject LoadCubeIn;

	public GameObject Gr;
	public GameObject nowSelectWT;
	
	public GameObject load;
	public GameObject delete;
	public GameObject close;
	public GameObject workUI;
	public GameObject leftui;
	public GameObject black;
	public GameObject dq;
	
	public UILabel nowSelectName;
	

	public UILabel xyz;

	private int DateNum;
	private int nowI;
	private string DateString;
	void Start () {
	
		UIEventListener.Get (load).onClick=loadOrD;
		UIEventListener.Get (delete).onClick=loadOrD;
		UIEventListener.Get (close).onClick=loadOrD;
	
		if(PlayerPrefs.HasKey("存档数"))
		{	DateNum=PlayerPrefs.GetInt("存档数");
			// Indexes 0 to 500 are probed one by one; nowI must be set before FaddDate, because
			// the new entry takes its name from it.
			for(int i=0;i<=500;i++)
			{
				if(PlayerPrefs.HasKey(DateString+""+i))
				{
					nowI=i;
					FaddDate(WWW.UnEscapeURL(PlayerPrefs.GetString(DateString+""+i)));
				}
			}
		}
	}
	void Update () {
	
	}
	public void FaddDate(string name)
	{GameObject Os=((GameObject)Instantiate(LoadCubeIn,transform.position,LoadCubeIn.transform.localRotation));
		Os.transform.parent=Gr.transform;
		
		// Set after parenting, so the clone takes the template's local position and scale relative
		// to the grid.
		Os.transform.localPosition=LoadCubeIn.transform.localPosition;
		
		Os.transform.localScale=LoadCubeIn.transform.localScale;
		Os.transform.FindChild("Name").GetComponent<UILabel>().text=WWW.UnEscapeURL(PlayerPrefs.GetString(name+"名"));
		Os.transform.FindChild("Sname").GetComponent<UILabel>().text=WWW.UnEscapeURL(PlayerPrefs.GetString(name+"时间"))+":"+WWW.UnEscapeURL(PlayerPrefs.GetString(name+"职"));
		UIEventListener.Get (Os).onClick=LoadOnclick;
		Gr.gameObject.GetComponent<UIGrid>().repositionNow=true;
		Gr.gameObject.GetComponent<UIGrid>().enabled=true;
		// The entry's object name is its save index, which DeleteDate later uses to remove the
		// index key.
		Os.name=""+nowI;
		Os.transform.FindChild("num").GetComponent<UILabel>().text=nowI+"";
	}
	


	
	public void LoadOnclick (GameObject button)
	{	if(MainUI.canOC)
		{
			nowSelectName.text=button.transform.FindChild("Name").GetComponent<UILabel>().text;
			nowSelectWT=button;		
		// Coordinates are read as integers from the save name followed by X, Y and Z.
		xyz.text="X:"+PlayerPrefs.GetInt(nowSelectName.text+"X")+" Y:"+PlayerPrefs.GetInt(nowSelectName.text+"Y")+" Z:"+PlayerPrefs.GetInt(nowSelectName.text+"Z");}}
	public void DeleteDate()
	{	if(nowSelectWT&&nowSelectName.text!="")
		{
			if(DateNum>0)
			{	DateNum--;
						PlayerPrefs.SetInt ("存档数", DateNum);
						PlayerPrefs.DeleteKey(DateString+""+nowSelectWT.name);
			PlayerPrefs.DeleteKey(nowSelectName.text+"存");
				
			}
			// Removes the per-save keys, destroys the list entry and re-flows the grid before the
			// selection labels are cleared.
			DeleteDate(nowSelectName.text);
			Destroy(nowSelectWT);
			Gr.gameObject.GetComponent<UIGrid>().repositionNow=true;
			Gr.gameObject.GetComponent<UIGrid>().enabled=true;
			nowSelectName.text=null;
			xyz.text=null;
		}
	}
	public void loadOrD (GameObject button) 
	{
		if(MainUI.canOC)
		{
			if(button.name=="OK")
			{	if(nowSelectName.text!="" && nowSelectWT)
				{
					dq.SetActive(true);
					black.SetActive(true);
				p1.p1Work="";
				SaveAndLoad.isLoadto=true;
				SaveAndLoad.loadnameto=nowSelectName.text;
					p1.RGame();
				}
			}
			else
			{
				if(button.name=="OUT")
				{

					DeleteDate();
				}
				if(button.name=="jsout")
				{
					leftui.GetComponent<TweenPosition>().to=leftui.GetComponent<TweenPosition>().from;
					leftui.GetComponent<TweenPosition>().from=leftui.transform.localPosition;
					leftui.GetComponent<TweenPosition>().ResetToBeginning();
					leftui.GetComponent<TweenPosition>().enabled=true;

					workUI.GetComponent<TweenPosition>().to=workUI.GetComponent<TweenPosition>().from;
					workUI.GetComponent<TweenPosition>().from=workUI.transform.localPosition;
					workUI.GetComponent<TweenPosition>().ResetToBeginning();
					workUI.GetComponent<TweenPosition>().enabled=true;
				}
			}
			
		}
	}
	/// <summary>
	/// Deletes every key stored under a save name: stats, five weapon and magazine slots (0 to 4),
	/// position and aX/aY/aZ values, 200 item slots (0 to 199) and the remaining named keys.
	/// </summary>
	public void DeleteDate(string SaveName)
	{
		PlayerPrefs.DeleteKey(SaveName+"速");
		PlayerPrefs.DeleteKey(SaveName+"时");
		PlayerPrefs.DeleteKey(SaveName+"分");
		PlayerPrefs.DeleteKey(SaveName+"秒");
		PlayerPrefs.DeleteKey(SaveName+"精");
		PlayerPrefs.DeleteKey(SaveName+"血");
		PlayerPrefs.DeleteKey(SaveName+"大血");
		PlayerPrefs.DeleteKey(SaveName+"攻");
		PlayerPrefs.DeleteKey(SaveName+"精耗");
		for(int i=0;i<5;i++)
		{
		
			PlayerPrefs.DeleteKey(SaveName+"哪些枪"+i);
			PlayerPrefs.DeleteKey(SaveName+"弹夹数"+i);
		}
		PlayerPrefs.DeleteKey(SaveName+"可使用道具数");
		PlayerPrefs.DeleteKey(SaveName+"天");
		PlayerPrefs.DeleteKey(SaveName+"X");
		PlayerPrefs.DeleteKey(SaveName+"Y");
		PlayerPrefs.DeleteKey(SaveName+"Z");
		PlayerPrefs.DeleteKey(SaveName+"aX");
		PlayerPrefs.DeleteKey(SaveName+"aY");
		PlayerPrefs.DeleteKey(SaveName+"aZ");

		PlayerPrefs.DeleteKey(SaveName+"大包格");
		for(int i=0;i<200;i++)
		{
			PlayerPrefs.DeleteKey(SaveName+"道具"+i);
			PlayerPrefs.DeleteKey(SaveName+"道具数"+i);
		}
		PlayerPrefs.DeleteKey(SaveName+"名");
		PlayerPrefs.DeleteKey(SaveName+"职");
		PlayerPrefs.DeleteKey(SaveName+"天赋名");
		PlayerPrefs.DeleteKey(SaveName+"天赋介绍");
		PlayerPrefs.DeleteKey(SaveName+"态");
		if(PlayerPrefs.HasKey(SaveName+"身")){
			PlayerPrefs.DeleteKey(SaveName+"身");}
		if(PlayerPrefs.HasKey(SaveName+"鞋")){
			PlayerPrefs.DeleteKey(SaveName+"鞋");}
	}
}
