/*
 * Starts the game scene by applying the MainSetUI mouse settings and passing the saves it finds to
 * LoadUI. A new game then fades in; when SaveAndLoad.isLoadto is set, the scene prepares to load
 * the save named by loadnameto. Update then runs a timed loading screen that calls LoadGame,
 * places the room and player, and waits for a key with time frozen.
 */
using UnityEngine;

public class NewGame : MonoBehaviour {
	float LoadDateTime;
	float setP1VTime;
	SaveAndLoad sl;
	public GameObject[] SetFalesWT;
	public GameObject roomwt;
	public GameObject SaveWT;
	public GameObject BeginBlack;
	public GameObject Bar;
	public GameObject Text;
	public GameObject Logo;
	public LoadUI lui;
	public GameObject p1wt;
	bool okSetP1;
	bool isLoad;
	public MainGameTime mg;
	public FirsfStory isfjb;
	public MouseLook mx;
	public MouseLook my;
	public SetUI sui;
	// Use this for initialization
	void Start () {
		if(MainSetUI.isset)
		{
			mx.sensitivityX=MainSetUI.xm;
			my.sensitivityY=MainSetUI.ym;
			sui.MouseSpeed.value=MainSetUI.ym/20;
			MainSetUI.isset=false;
		}
		sl=GameObject.Find("p1").GetComponent<SaveAndLoad>();
		if(PlayerPrefs.HasKey("存档数"))
		{
		lui.DateNum=PlayerPrefs.GetInt("存档数");
		// Keys DateString+i are probed for every i from 0 to 500, so saves at higher indices are
		// not listed.
		for(int i=0;i<=500;i++)
		{
			if(PlayerPrefs.HasKey(lui.DateString+i))
			{
				lui.nowI=i;
				lui.FaddDate(WWW.UnEscapeURL(PlayerPrefs.GetString(lui.DateString+i)));
			}
		}
		}
		if(SaveAndLoad.isLoadto==false)
		{
		BeginBlack.GetComponent<TweenAlpha>().enabled=true;
		if(PlayerPrefs.HasKey(p1.p1Name+"出口坐标"))
		{
		}
		}
		else
		{
			OrganR.cx=PlayerPrefs.GetInt(SaveAndLoad.loadnameto+"出口坐标x");
			OrganR.cy=PlayerPrefs.GetInt(SaveAndLoad.loadnameto+"出口坐标y");
			OrganR.cz=PlayerPrefs.GetInt(SaveAndLoad.loadnameto+"出口坐标z");
			isfjb.isF=false;
			BeginBlack.GetComponent<UISprite>().color=Color.white;
			p1wt.GetComponent<p1>().setP1NotGame();
			mg.setSimpleTips("已提取该角色存档数据","Warm");
		}
	}	
	// Update is called once per frame
	void Update () {
		if(SaveAndLoad.isLoadto==true)
		{
			isLoad=true;
		}
		if(isLoad==true)
		{
			try
			{
				mg.exitNum.text="X:"+OrganR.cx+"  Y:"+OrganR.cy+"  Z:"+OrganR.cz;
			}catch(System.Exception)
			{
			
			}
			Logo.SetActive(true);
			// The bar fills over 4.5 seconds: 3.5 seconds of waiting, then 1 second after loading.
			// For example, at LoadDateTime 3.5 and setP1VTime 0.5 it reads 4/4.5, about 0.89.
			Bar.GetComponent<UISprite>().fillAmount=(LoadDateTime+setP1VTime)/4.5f;
			if(LoadDateTime<3.5f)
			{
				LoadDateTime=LoadDateTime+Time.deltaTime;
			}
			else
			{
				setP1VTime=setP1VTime+Time.deltaTime;
				// LoadGame runs only on the first frame past 3.5 seconds, because isLoadto is
				// cleared right after it.
				if(SaveAndLoad.isLoadto==true)
				{
					sl.LoadGame(SaveAndLoad.loadnameto);
					roomwt.transform.localPosition=SaveAndLoad.roomV;
					roomwt.name=roomwt.transform.localPosition+"";
					for(int i=0;i<SetFalesWT.Length;i++)
					{
						Destroy(SetFalesWT[i]);
					}
					SaveWT.SetActive(true);
					SaveAndLoad.isLoadto=false;
					SaveAndLoad.loadnameto=null;
				}
				mg.HCWindow.SetActive(false);
				// The player is pinned to p1V every frame until a key is pressed, because okSetP1
				// becomes true only then.
				if(okSetP1==false)
				{
				p1wt.transform.position=SaveAndLoad.p1V;
				}
				if(setP1VTime>1)
				{
					Text.GetComponent<UILabel>().text="按下任意键继续";
					// With timeScale at 0, deltaTime is 0, so setP1VTime stops growing while the
					// prompt waits.
					Time.timeScale=0;
					Text.GetComponent<TweenAlpha>().enabled=true;
					if(Input.anyKeyDown)
					{
						NewRoom.HaveRoom[0]=roomwt.transform.localPosition;
						for(int i=1;i<NewRoom.HaveRoom.Length;i++)
						{
							NewRoom.HaveRoom[i]=new Vector3(2.2f,2.2f,2.2f);
						}
						Time.timeScale=1;
						Logo.SetActive(false);
						BeginBlack.GetComponent<UISprite>().color=Color.black;
						okSetP1=true;
						isLoad=false;
						BeginBlack.GetComponent<TweenAlpha>().enabled=true;
						p1wt.GetComponent<p1>().setP1OKtGame();
					}
				}
			}
		}
	
	}
}
