/*
 * A hidden debug mode for the game scene. Holding C and pressing V turns it on and shows the
 * "test" child. From then on, every frame the game is frozen through setP1NotGame and a zero
 * timeScale. While in this mode, holding C with a digit or D runs one action: open the room
 * window, destroy NowRoom, add bag icons, move the exit coordinate, toggle FPS, spawn AI, grant
 * guns, or clear PlayerPrefs. C with 0 leaves the mode. Start caches the window's children, and
 * setRoom reads its two inputs as a room category and an index.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestGame : MonoBehaviour {
	
	public BagUIKZ BagScript;
	public OrganR orScript;
	public p1 p1Scipt;
	public GunLoadToP1 gunScript;
	private bool isTest;
	private GameObject FPS;
	private GameObject test;
	
	private GameObject WinRoom;
	private GameObject winok;
	private GameObject winnot;
	private GameObject winip1;
	private GameObject winip2;
	
	/// <summary>
	/// Static, so every instance shares it; this script only reads it and destroys it.
	/// </summary>
	public static GameObject NowRoom;
	
	private void Start()
	{
		// Each lookup reads .gameObject on the found Transform, so Start throws if any child on
		// these paths is missing.
		FPS = transform.FindChild("FPS").gameObject;
		test = transform.FindChild("test").gameObject;
		WinRoom = transform.FindChild("test").transform.FindChild("BagSetDeleteNumWindow").gameObject;
		winok = transform.FindChild("test").transform.FindChild("BagSetDeleteNumWindow").transform.FindChild("ok").gameObject;
		winnot = transform.FindChild("test").transform.FindChild("BagSetDeleteNumWindow").transform.FindChild("not").gameObject;
		winip1 = transform.FindChild("test").transform.FindChild("BagSetDeleteNumWindow").transform.FindChild("Input1").gameObject;
		winip2 = transform.FindChild("test").transform.FindChild("BagSetDeleteNumWindow").transform.FindChild("Input2").gameObject;
		
		// Both buttons share setRoom, which tells them apart by their object name.
		UIEventListener.Get(winok).onClick = setRoom;
		UIEventListener.Get(winnot).onClick = setRoom;
	}
	
	private void Update()
	{
		// C must be held down in the same frame that V is pressed.
		if (Input.GetKey(KeyCode.C))
		{
			if (Input.GetKeyDown(KeyCode.V))
			{
				//测试模式
				isTest = true;
				test.SetActive(true);
			}
		}
		
		if (isTest)
		{
			// This runs every frame while isTest is set, so the freeze holds until the C and 0
			// branch clears it.
			p1Scipt.setP1NotGame();
			// With timeScale at zero, Update still runs, so the key polling below keeps working.
			Time.timeScale = 0;
			if (Input.GetKey(KeyCode.C))
			{
				if (Input.GetKeyDown(KeyCode.Alpha1))
				{//设置房间号
					WinRoom.SetActive(true);
				}
				if ( Input.GetKeyDown(KeyCode.Alpha2))
				{//移除房间
				    if (NowRoom)
					{
				    	Destroy(NowRoom);
				   	}
					BagScript.mg.setSimpleTips("已执行移除代码","OK");
				}
				if (Input.GetKeyDown(KeyCode.Alpha3))
				{//添加所有
					for (int i = 0; i < BagScript.Prop3DWT.Length; i++)
					{
						BagScript.UIRoot.GetComponent<BagCubeKZ>().addIcon(BagScript.Prop3DWT[i].name, 1);
					}
					BagScript.mg.setSimpleTips("已执行添加代码","OK");
				}
				if (Input.GetKeyDown(KeyCode.Alpha4))
				{//添加指定物品
					// The loop starts at index 30, so with 30 or fewer entries nothing is added.
					for (int i = 30; i < BagScript.Prop3DWT.Length; i++)
					{
						BagScript.UIRoot.GetComponent<BagCubeKZ>().addIcon(BagScript.Prop3DWT[i].name, 1);
					}
					BagScript.mg.setSimpleTips("已执行添加代码","OK");
				}
				if (Input.GetKeyDown(KeyCode.Alpha5))
				{//设置出口
					// The exit X is one past the current CoordinateX, and Y and Z are copied as
					// they are; for example, (4,2,7) gives an exit of (5,2,7).
					OrganR.cx = p1.CoordinateX + 1;
					OrganR.cy = p1.CoordinateY;
					OrganR.cz = p1.CoordinateZ;
					BagScript.mg.exitNum.text = "X:" + OrganR.cx + "  Y:" + OrganR.cy + "  Z:" + OrganR.cz;
					BagScript.mg.setSimpleTips("出口坐标已更改","OK");
				}
				if (Input.GetKeyDown(KeyCode.Alpha6))
				{//开启FPS
					FPS.SetActive(true);
				}
				if (Input.GetKeyDown(KeyCode.Alpha7))
				{//关闭FPS
					FPS.SetActive(false);
				}
				if (Input.GetKeyDown(KeyCode.Alpha8))
				{//新产生机关
					p1.nowRoomWT.GetComponent<NewRoom>().setAI();
					BagScript.mg.setSimpleTips("AI已产生","OK");
				}
				if (Input.GetKeyDown(KeyCode.Alpha9))
				{//打开所有缝合怪
					// Calls getGun(i) thirteen times for each i from 0 to 4, which makes 65 calls
					// in all.
					for (int i = 0; i < 5; i++)
					{
						for (int j = 0; j < 13; j++)
						{
							gunScript.getGun(i);
						}
					}
					
				}
				if (Input.GetKeyDown(KeyCode.D))
				{//清除本地存储
					PlayerPrefs.DeleteAll();
					BagScript.mg.setSimpleTips("清除代码已执行","OK");
				}
				if (Input.GetKeyDown(KeyCode.Alpha0))
				{
					isTest = false;
					test.SetActive(false);
					p1Scipt.setP1OKtGame();
					Time.timeScale = 1;
				}
			}
		}
	}
	
	public void setRoom(GameObject button)
	{
		if (button.name == "ok")
		{
			// The existing room is destroyed before the input is checked, so it is gone even when
			// the input turns out to be invalid.
			if (NowRoom)
			{
				Destroy(NowRoom);
			}
			// A non-numeric index makes int.Parse throw, and an out-of-range index throws when the
			// array is read; both go to the catch tip. For example, "LowerRoom" with "2" passes
			// LowerRoom[2] to setOR.
			try
			{
				switch (winip1.GetComponent<UIInput>().value)
				{
				case "SelectRoom":
					p1.nowRoomWT.GetComponent<NewRoom>().setOR(winip1.GetComponent<UIInput>().value,orScript.SelectRoom[
					                                           int.Parse(winip2.GetComponent<UIInput>().value)]);
					BagScript.mg.setSimpleTips("机关产生代码已执行","OK");
					break;
				case "LowerRoom":
					p1.nowRoomWT.GetComponent<NewRoom>().setOR(winip1.GetComponent<UIInput>().value,orScript.LowerRoom[
					                                           int.Parse(winip2.GetComponent<UIInput>().value)]);
					BagScript.mg.setSimpleTips("机关产生代码已执行","OK");
					break;
				case "IntermediateRoom":
					p1.nowRoomWT.GetComponent<NewRoom>().setOR(winip1.GetComponent<UIInput>().value,orScript.IntermediateRoom[
					                                           int.Parse(winip2.GetComponent<UIInput>().value)]);
					BagScript.mg.setSimpleTips("机关产生代码已执行","OK");
					break;
				case "SeniorRoom":
					p1.nowRoomWT.GetComponent<NewRoom>().setOR(winip1.GetComponent<UIInput>().value,orScript.SeniorRoom[
					                                           int.Parse(winip2.GetComponent<UIInput>().value)]);
					BagScript.mg.setSimpleTips("机关产生代码已执行","OK");
					break;
				case "UltimateRoom":
					p1.nowRoomWT.GetComponent<NewRoom>().setOR(winip1.GetComponent<UIInput>().value,orScript.UltimateRoom[
					                                           int.Parse(winip2.GetComponent<UIInput>().value)]);
					BagScript.mg.setSimpleTips("机关产生代码已执行","OK");
					break;
				default:
					BagScript.mg.setSimpleTips("无该类别房间","Warm");
					break;
				}
				
			}
			catch (System.Exception)
			{
				BagScript.mg.setSimpleTips("代码执行有误，请重新操作","Warm");
			}
		}
		else
		{
			// The other button only hides the window and leaves both inputs unchanged.
			WinRoom.SetActive(false);
		}
	}
}
