/*
 * Writes the player's state to PlayerPrefs under keys that begin with the save name, reads it back
 * with LoadGame and removes it with DeleteDate. The values come from static fields of p1,
 * GunLoadToP1, BagCubeKZ, DProp, PlayerFunction and OrganR, and LoadGame writes them back there.
 * The room and player positions are parked in the static roomV and p1V for the caller to apply.
 * Update runs a three-second cooldown that SaveGame requires and then restarts. Start creates the
 * static arrays that SaveGame fills, so saving relies on Start having run.
 */
using UnityEngine;

public class SaveAndLoad : MonoBehaviour {
	string SaveName;
	string SaveTime;
	public GunLoadToP1 gp1;
	public BagCubeKZ bkz;
	public ChangeProp cp;
	DProp dp;
	/// <summary>
	/// Start sizes these arrays to 100 and SaveGame indexes them by bag slot, so the bag must have
	/// at most 100 slots.
	/// </summary>
	public static string[] nowHavePropName;
	public static int[] nowHavePropNum;
	public static int p1HaveGun;
	public static int[] p1HaveGunNum;
	/// <summary>
	/// NewGame reads isLoadto and loadnameto, calls LoadGame with loadnameto, and then clears both.
	/// </summary>
	public static bool isLoadto;
	public static string loadnameto;
	/// <summary>
	/// LoadGame fills these fields. NewGame applies roomV to the room's local position and p1V to
	/// the player's world position.
	/// </summary>
	public static Vector3 roomV;
	public static Vector3 p1V;
	MainGameTime mg;
	public p1TalentFunction p1t;
	public GameObject PlayerUIwt;
	public LoadUI loadjb;
	// Use this for initialization
	void Start () {
		mg=GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
		dp=GameObject.Find("p1").GetComponent<DProp>();
		nowHavePropName=new string[100];
		nowHavePropNum=new int[100];
		p1HaveGun=0;
		p1HaveGunNum=new int[5];
	}

	/// <summary>
	/// saveTime counts up while isSave is false and turns isSave true at 3 seconds; SaveGame sets
	/// isSave back to false. For example, a save made at time t allows the next one at about t+3
	/// seconds.
	/// </summary>
	float saveTime;
	bool isSave;
	public GameObject p1wt;
	void Update()
	{
		if(isSave==false)
		{
			if(saveTime<3)
			{
				saveTime=saveTime+Time.deltaTime;
			}
			else
			{
				isSave=true;
				saveTime=0;
			}
		}
	}
	public void SaveGame ()
	{
		// Both the cooldown and a positive p1Health are needed. Otherwise only a warning tip is
		// shown and nothing is written.
		if(isSave==true && p1.p1Health>0)
		{
		// The timestamp is built from the local clock in year, month, day order followed by the
		// long time string, and is stored escaped further down.
		SaveTime=System.DateTime.Now.Year+"年"+System.DateTime.Now.Month+"月"+System.DateTime.Now.Day+"日 "+System.DateTime.Now.ToLongTimeString();
		// Every key below is SaveName plus a fixed suffix, so characters with the same p1Name
		// share one save.
		SaveName=p1.p1Name;
		PlayerPrefs.SetFloat(SaveName+"速",p1.p1Speed);
		PlayerPrefs.SetFloat(SaveName+"时",p1.H);
		PlayerPrefs.SetFloat(SaveName+"分",p1.M);
		PlayerPrefs.SetFloat(SaveName+"秒",p1.S);
		PlayerPrefs.SetFloat(SaveName+"精",p1. p1Energy);
		PlayerPrefs.SetFloat(SaveName+"血",p1.p1Health);
		PlayerPrefs.SetFloat(SaveName+"大血",p1.ZDp1Health);
		PlayerPrefs.SetFloat(SaveName+"攻",p1.p1Hit);
		PlayerPrefs.SetFloat(SaveName+"精耗",p1.p1EhitTime);
		PlayerPrefs.SetFloat(SaveName+"p1x",p1wt.transform.localPosition.x);
		PlayerPrefs.SetFloat(SaveName+"p1y",p1wt.transform.localPosition.y);
		PlayerPrefs.SetFloat(SaveName+"p1z",p1wt.transform.localPosition.z);
		PlayerPrefs.SetFloat(SaveName+"rx",p1.SaveNowRoom.transform.localPosition.x);
		PlayerPrefs.SetFloat(SaveName+"ry",p1.SaveNowRoom.transform.localPosition.y);
		PlayerPrefs.SetFloat(SaveName+"rz",p1.SaveNowRoom.transform.localPosition.z);
		// The per-gun loop runs only when a gun is held. Otherwise only the flag is written, and
		// LoadGame skips the per-gun keys because the flag is 0.
		if(GunLoadToP1.p1HaveGun)
		{
			p1HaveGun=1;
			PlayerPrefs.SetInt(SaveName+"有枪吗",p1HaveGun);
		
		// Each slot i gets an owned flag of 1 or 0 and its clip count from gp1.BulletNum[i]. That
		// array is read at the same index, so it must be at least as long as nowP1HaveGunNum.
		for(int i =0; i < GunLoadToP1.nowP1HaveGunNum.Length ; i++)
		{
			if(GunLoadToP1.nowP1HaveGunNum[i])
			{
				p1HaveGunNum[i]=1;
			}
			else
			{
				p1HaveGunNum[i]=0;
			}
			PlayerPrefs.SetInt(SaveName+"哪些枪"+i,p1HaveGunNum[i]);
			PlayerPrefs.SetInt(SaveName+"弹夹数"+i,gp1.BulletNum[i]);
		}
		}
		else
		{
			p1HaveGun=0;
			PlayerPrefs.SetInt(SaveName+"有枪吗",p1HaveGun);
		}
		PlayerPrefs.SetInt(SaveName+"可使用道具数",p1.p1CanUsePropMax);
		PlayerPrefs.SetInt(SaveName+"天",p1.p1Day);
		PlayerPrefs.SetInt(SaveName+"X",p1.CoordinateX);
		PlayerPrefs.SetInt(SaveName+"Y",p1.CoordinateY);
		PlayerPrefs.SetInt(SaveName+"Z",p1.CoordinateZ);
		PlayerPrefs.SetInt(SaveName+"aX",p1.addX);
		PlayerPrefs.SetInt(SaveName+"aY",p1.addY);
		PlayerPrefs.SetInt(SaveName+"aZ",p1.addZ);
		PlayerPrefs.SetInt(SaveName+"大包格",BagCubeKZ.ZDNum);
		// Tool flags are written as 1 when set and 0 otherwise, so a later save clears an earlier 1.
		if(DProp.FixLieP)
		{
			PlayerPrefs.SetInt(SaveName+"测谎仪",1);
		}
		else
		{
			PlayerPrefs.SetInt(SaveName+"测谎仪",0);
		}
		if(DProp.FixlowP)
		{
			PlayerPrefs.SetInt(SaveName+"机关干扰器",1);
		}
		else
		{
			PlayerPrefs.SetInt(SaveName+"机关干扰器",0);
		}
		if(DProp.FixTimeP)
		{
			PlayerPrefs.SetInt(SaveName+"时间操纵器",1);
		}
		else
		{
			PlayerPrefs.SetInt(SaveName+"时间操纵器",0);
		}
		if(DProp.FixOutP)
		{
			PlayerPrefs.SetInt(SaveName+"出口感应器",1);
		}
		else
		{
			PlayerPrefs.SetInt(SaveName+"出口感应器",0);
		}
		if(PlayerFunction.fix)
		{
			PlayerPrefs.SetInt(SaveName+"音乐播放器",1);
		}
		else
		{
			PlayerPrefs.SetInt(SaveName+"音乐播放器",0);
		}
		for(int i =0; i <BagCubeKZ.nowHaveProp.Length; i++)
		{
			// Empty bag slots delete their keys, so an item saved there before is not read back on
			// load.
			if(BagCubeKZ.nowHaveProp[i])
			{
		 		// An occupied slot stores the log string and num count of its BagCubeSX, and the
		 		// static arrays keep a copy.
		 		nowHavePropName[i]=BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log;
				print(nowHavePropNum[i]);
				nowHavePropNum[i]=BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;
				PlayerPrefs.SetString(SaveName+"道具"+i,nowHavePropName[i]);
				PlayerPrefs.SetInt(SaveName+"道具数"+i,nowHavePropNum[i]);
			}
			else
			{
				PlayerPrefs.DeleteKey(SaveName+"道具"+i);
				PlayerPrefs.DeleteKey(SaveName+"道具数"+i);
			}

	}
	// Free-text strings are stored URL-escaped and LoadGame unescapes them. The equipment names
	// below are stored as they are.
	PlayerPrefs.SetString(SaveName+"时间",WWW.EscapeURL(SaveTime));
	PlayerPrefs.SetString(SaveName+"名",WWW.EscapeURL(p1.p1Name));
	PlayerPrefs.SetString(SaveName+"职",WWW.EscapeURL( p1.p1Work));
	PlayerPrefs.SetString(SaveName+"天赋名",WWW.EscapeURL(p1.p1Talent));
	PlayerPrefs.SetString(SaveName+"天赋介绍",WWW.EscapeURL(p1.p1TalentText));
	PlayerPrefs.SetString(SaveName+"态", WWW.EscapeURL( p1.p1HealthState));
		// The two nowE entries use separate keys. A null entry deletes its key, so LoadGame leaves
		// that slot unchanged.
		if(p1.nowE[0]!=null)
		{
			PlayerPrefs.SetString(SaveName+"身",p1.nowE[0]);
		}
		else
		{
			PlayerPrefs.DeleteKey(SaveName+"身");
		}
		if(p1.nowE[1]!=null)
		{
			PlayerPrefs.SetString(SaveName+"鞋",p1.nowE[1]);
		}
		else
		{
			PlayerPrefs.DeleteKey(SaveName+"鞋");
		}
		// The exit coordinates are keyed by p1.p1Name, which equals SaveName here. NewGame reads
		// them back under the load name before LoadGame runs.
		PlayerPrefs.SetInt(p1.p1Name+"出口坐标x", OrganR.cx);
		PlayerPrefs.SetInt(p1.p1Name+"出口坐标y", OrganR.cy);
		PlayerPrefs.SetInt(p1.p1Name+"出口坐标z", OrganR.cz);
		// LoadUI.addDate receives the save name, and then the cooldown restarts.
		loadjb.addDate(SaveName);
		isSave=false;
		mg.setSimpleTips("数据已保存！","Warm");
		}
		else
		{
			mg.setSimpleTips("保存间隔过小！","Warm");
		}
	}
	/// <summary>
	/// Reads a save written by SaveGame back into the static game state. The work value is read and
	/// setP1Talent called before the stats, so the saved stats read afterwards replace any values
	/// it sets. The saved speed goes to zjr.zjrp1Speed.
	/// </summary>
	public void LoadGame(string SaveName) {
		p1.p1Work=WWW.UnEscapeURL(PlayerPrefs.GetString(SaveName+"职"));
		p1t.setP1Talent();
		p1t.isSpeed=false;
		zjr.zjrp1Speed=PlayerPrefs.GetFloat(SaveName+"速");
		p1.H=PlayerPrefs.GetFloat(SaveName+"时");
		p1.M=PlayerPrefs.GetFloat(SaveName+"分");
		p1.S=PlayerPrefs.GetFloat(SaveName+"秒");
		p1.p1Energy=PlayerPrefs.GetFloat(SaveName+"精");
		p1.p1Health=PlayerPrefs.GetFloat(SaveName+"血");
		p1.ZDp1Health=PlayerPrefs.GetFloat(SaveName+"大血");
		p1.p1Hit=PlayerPrefs.GetFloat(SaveName+"攻");
		p1.p1EhitTime=PlayerPrefs.GetFloat(SaveName+"精耗");
		p1V.x=PlayerPrefs.GetFloat(SaveName+"p1x");
		p1V.y=PlayerPrefs.GetFloat(SaveName+"p1y");
		p1V.z=PlayerPrefs.GetFloat(SaveName+"p1z");
		roomV.x=PlayerPrefs.GetFloat(SaveName+"rx");
		roomV.y=PlayerPrefs.GetFloat(SaveName+"ry");

		roomV.z=PlayerPrefs.GetFloat(SaveName+"rz");
		// Guns are only added here: getGun runs for each flagged slot and addBullet only for a
		// positive stored count. Nothing in this method removes guns that are already held.
		if(PlayerPrefs.GetInt(SaveName+"有枪吗")==1)
		{
			GunLoadToP1.p1HaveGun=true;
			for(int i =0; i < GunLoadToP1.nowP1HaveGunNum.Length ; i++)
			{
				if(PlayerPrefs.GetInt(SaveName+"哪些枪"+i)==1)
				{
					gp1.getGun(i);
					if(PlayerPrefs.GetInt(SaveName+"弹夹数"+i)>0)
					{
						gp1.addBullet(i,PlayerPrefs.GetInt(SaveName+"弹夹数"+i));
					}
				}
			}
		}
		p1.p1CanUsePropMax=PlayerPrefs.GetInt(SaveName+"可使用道具数");
		p1.p1Day=PlayerPrefs.GetInt(SaveName+"天");
		p1.CoordinateX=PlayerPrefs.GetInt(SaveName+"X");
		p1.CoordinateY=PlayerPrefs.GetInt(SaveName+"Y");
		p1.CoordinateZ=PlayerPrefs.GetInt(SaveName+"Z");
		p1.addX=PlayerPrefs.GetInt(SaveName+"aX");
		p1.addY=PlayerPrefs.GetInt(SaveName+"aY");
		p1.addZ=PlayerPrefs.GetInt(SaveName+"aZ");
		BagCubeKZ.ZDNum=PlayerPrefs.GetInt(SaveName+"大包格");
		// Each tool flag sets its DProp or PlayerFunction static. When the flag is 1, the tool is
		// also registered with mg.setFixProp under its English name and the name that
		// cp.toChinaneseName returns.
		if(PlayerPrefs.GetInt(SaveName+"测谎仪")==1)
		{
			DProp.FixLieP=true;
			mg.setFixProp("Survey lies",cp.toChinaneseName("Survey lies"));
		}
		else
		{
			DProp.FixLieP=false;
		}
		if(PlayerPrefs.GetInt(SaveName+"机关干扰器")==1)
		{
			DProp.FixlowP=true;
			mg.setFixProp("Space control",cp.toChinaneseName("Space control"));
		}
		else
		{
			DProp.FixlowP=false;
		}
		if(PlayerPrefs.GetInt(SaveName+"时间操纵器")==1)
		{
			DProp.FixTimeP=true;
			mg.setFixProp("Time control",cp.toChinaneseName("Time control"));
		}
		else
		{
			DProp.FixTimeP=false;
		}
		// This tool also switches the exit display. With it, mg's child named exit is shown and
		// exitts is hidden; without it, exitts is shown.
		if(PlayerPrefs.GetInt(SaveName+"出口感应器")==1)
		{
			DProp.FixOutP=true;
			mg.gameObject.transform.FindChild("exit").gameObject.SetActive(true);
			mg.exitts.gameObject.SetActive(false);
			mg.setFixProp("Induction",cp.toChinaneseName("Induction"));
		}
		else
		{
			DProp.FixOutP=false;
			mg.exitts.gameObject.SetActive(true);
		}
		if(PlayerPrefs.GetInt(SaveName+"音乐播放器")==1)
		{
			PlayerFunction.fix=true;
			PlayerFunction.canUse=true;
			mg.setFixProp("Player",cp.toChinaneseName("Player"));
		}
		else
		{
			PlayerFunction.fix=false;
			PlayerFunction.canUse=false;
		}
		// A slot is refilled through bkz.addIcon only when both its name key and its count key
		// exist. SaveGame keeps these paired by deleting both keys for an empty slot.
		for(int i =0; i <BagCubeKZ.nowHaveProp.Length; i++)
		{
			if(PlayerPrefs.HasKey(SaveName+"道具"+i) && PlayerPrefs.HasKey(SaveName+"道具数"+i))
			{
				bkz.addIcon(PlayerPrefs.GetString(SaveName+"道具"+i),PlayerPrefs.GetInt(SaveName+"道具数"+i));
			}

	}
		p1.p1Name=WWW.UnEscapeURL(PlayerPrefs.GetString(SaveName+"名"));
		p1.p1Talent=WWW.UnEscapeURL(PlayerPrefs.GetString(SaveName+"天赋名"));
		p1.p1TalentText=WWW.UnEscapeURL(PlayerPrefs.GetString(SaveName+"天赋介绍"));
		p1.p1HealthState=WWW.UnEscapeURL(PlayerPrefs.GetString(SaveName+"态"));
		if(PlayerPrefs.HasKey(SaveName+"身"))
		{
			PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[1].GetComponent<UISprite>().spriteName=PlayerPrefs.GetString(SaveName+"身");
			p1.nowE[0]=PlayerPrefs.GetString(SaveName+"身");
		}
		if(PlayerPrefs.HasKey(SaveName+"鞋"))
		{
			PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[2].GetComponent<UISprite>().spriteName=PlayerPrefs.GetString(SaveName+"鞋");
			p1.nowE[1]=PlayerPrefs.GetString(SaveName+"鞋");
		}
		// These keys use p1.p1Name, which was just assigned from the saved name.
		OrganR.cx=PlayerPrefs.GetInt(p1.p1Name+"出口坐标x");
		OrganR.cy=PlayerPrefs.GetInt(p1.p1Name+"出口坐标y");
		OrganR.cz=PlayerPrefs.GetInt(p1.p1Name+"出口坐标z");
	
	}
	/// <summary>
	/// Removes keys stored for this save name. The per-slot loops use the current gun and bag array
	/// lengths, so slots beyond those lengths are not touched.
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
		for(int i =0; i < GunLoadToP1.nowP1HaveGunNum.Length ; i++)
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
	for(int i =0; i <BagCubeKZ.nowHaveProp.Length; i++)
		{
		 		PlayerPrefs.DeleteKey(SaveName+"道具"+i);
				PlayerPrefs.DeleteKey(SaveName+"道具数"+i);
		
	}
		PlayerPrefs.DeleteKey(SaveName+"时间");
		PlayerPrefs.DeleteKey(SaveName+"名");
		PlayerPrefs.DeleteKey(SaveName+"职");
		PlayerPrefs.DeleteKey(SaveName+"天赋名");
		PlayerPrefs.DeleteKey(SaveName+"天赋介绍");
		PlayerPrefs.DeleteKey(SaveName+"态");
		if(PlayerPrefs.HasKey(SaveName+"身"))
		{
			PlayerPrefs.DeleteKey(SaveName+"身");
		}
		if(PlayerPrefs.HasKey(SaveName+"鞋"))
		{
			PlayerPrefs.DeleteKey(SaveName+"鞋");
		}
		// Finally deletes the name's 存 key and lowers the 存数 counter by one when it exists.
		// SaveTigger compares 存数 with its limit before it saves.
		PlayerPrefs.DeleteKey(SaveName+"存");
		if(PlayerPrefs.HasKey("存数"))
		{
			PlayerPrefs.SetInt("存数",PlayerPrefs.GetInt("存数")-1);
		}
	}
}
