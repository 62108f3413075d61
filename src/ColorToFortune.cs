/*
 * Runs a color challenge in a room. Start picks one of the four ALLColor entries as RightColor.
 * Each frame, Update publishes the pick to DProp and keeps ChinaNeseRightColor in step with it.
 * When the room's NewRoom reports P1Trigger without isShoesCF, the player is held, the tip is
 * shown and canLook is set. Pressing E then counts the attempt in WorkUI.jsNum, releases the
 * player and sets iscanTrigger. Until GameOK, the light flickers through CubeM colors.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class ColorToFortune : MonoBehaviour {
	public Material[] CubeM;
	public GameObject light;
	public bool GameOK; 
	public string P1color,ChinaNeseRightColor;
	public string cr;
	public string cn;
	public int p1Err;
	public int p1go;
	public int y,r,b,g;
	public string Prompt;
	public bool TrueOrFale,iscanTrigger;
	public bool gameGO,canLook;
	public GameObject p1;

	public bool errTo5,GOOD;
	public string right,not;
	public GameObject[] KLL,KL;
	public bool P1ERRnow;
	public string[] ALLColor = new string [4]{"yellow","red","bule","green"};
	public int HaveColorNum = 0;
	public string RightColor = "yellow";
	public int notD;
	public MainGameTime mg;
	// Use this for initialization
	void Start () {
		this.p1 = GameObject.Find ("p1");
		// Random.Range with int bounds excludes the upper one, so the index is 0 to 3 and each of
		// the four colors can be drawn.
		RightColor = ALLColor[UnityEngine.Random.Range(0,4)];
		right =  RightColor ;
		HaveColorNum = 4;
		TrueOrFale = true;
		DProp.TrueOrFalse = TrueOrFale;
		mg = GameObject.Find ("MainGameTime").GetComponent<MainGameTime> ();
	}
	
	// Update is called once per frame
	void Update () {
		DProp.TrueOrFalseColor = right;
		// There is no default case, so a RightColor outside the four spellings leaves the previous
		// label in place.
		switch (RightColor)
		{
		case "yellow":
			ChinaNeseRightColor = "黄色";
			break;
		case "red":
			ChinaNeseRightColor = "红色";
			break;
		case "bule":
			ChinaNeseRightColor = "蓝色";
			break;
		case "green":
			ChinaNeseRightColor = "绿色";
			break;
		}
		// Every KLTX in KLL has its ok flag rewritten each frame to match P1ERRnow.
		if (P1ERRnow)
		{
			for (int i=0; i<KLL.Length;i++)
			{
				KLL[i].GetComponent<KLTX>().ok = true;
			}
		}
		else 
		{
			for (int i=0; i<KLL.Length;i++)
			{
				KLL[i].GetComponent<KLTX>().ok = false;
			}
		}
		if(!canLook)
		{light.light.enabled = false;}
		else if (light != null)
		{light.light.enabled = true;}
		if (transform.root .GetComponent<NewRoom>().P1Trigger && !transform.root.GetComponent<NewRoom>().isShoesCF)
		{
			for (int i=0; i<transform.root.GetComponent<NewRoom>().doors.Length ; i++)
			{
				// If several doors are open, the last one wins. With doors 1 and 4 open, notD ends
				// as 4.
				if (transform.root.GetComponent<NewRoom>().doors[i].GetComponent<RoomAllNot>().NowIsOp == true)
				{
					notD = i;
				}
			}
			for (int i=0; i<KL.Length;i++)
			{
				KL[i].SetActive(true);
			}
			transform.root.GetComponent<NewRoom> ().ALLdoornowNot = true;
			canLook = true;
			zjr.P1MoveClose = true;
			this.p1.GetComponent<p1>().setP1NotGame();
			audio.Play();
			mg.setSpecificTips ("    根据提示踩灭所有LED灯板，提示不一定是真的！（通过考验时，以后的房间出现装备型道具概率增加）","空间逻辑");
			transform.root.GetComponent<NewRoom> ().closeALL = true;
			// Clearing P1Trigger makes this setup run once per trigger rather than every frame.
			transform.root.GetComponent<NewRoom> ().P1Trigger = false;
			transform.root.FindChild ("light").light.intensity = 1.2f;
			DProp.canUseTrueOrFalse = true;
		}
		if (GameOK)
		{
			mg.SetDayTimeChange(Prompt,mg.Day.text+string.Empty);
			light.SetActive(false);
		}
		if (!GameOK)
		{
			// The index is 0 to 4, so CubeM needs at least five materials. A new pick each frame
			// makes the light flicker.
			light.light .color = CubeM[UnityEngine.Random.Range (0,5)].color;
		}
		if (canLook && !GameOK && !mg.canCloSPTS&&Input.GetKeyDown(KeyCode.E))
		{
			WorkUI.jsNum[6]++;
			WorkUI.jsNum [9] = WorkUI.jsNum [9] + 1;
			this.p1.GetComponent<p1>().setP1OKtGame();
			audio.Stop();
			iscanTrigger = true;
			mg.setSpecificTipsClose();
		}

	}
}
