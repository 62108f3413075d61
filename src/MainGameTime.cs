/*
 * Drives the in-game HUD and the repair and reshape prop windows. Each frame, Update copies the
 * player state held in static `p1` fields into labels and bars, turns the compass, tints the aim,
 * and advances a two-phase popup through the `ysSpecific` and `ysSpecificClo` flags. Other scripts
 * call the public setters, which spawn copies of template objects under this transform. The fix
 * and clay windows follow one cycle: Open* pauses the player, set*Prop fills a grid with clickable
 * entries, Select* remembers the clicked entry, and the ok/out handler resumes the player, updates
 * the bag and `DProp` statics, and replays the close tween. `story` is assigned in Start, so
 * `setStoryLabel` must not be called before it runs.
 */
using UnityEngine;

public class MainGameTime : MonoBehaviour {
	public GameObject p1wt;
	public GameObject CompassIcon;
	
	public GameObject nowSimple;
	
	public GameObject SimpleTips;
	public GameObject SimpleTipslog;
	public GameObject SimpleTipstext;
	public GameObject SpecificTips;
	public GameObject SpecificTipstext;
	public GameObject SpecificTipsname;
	public GameObject SpecificTipsEJX;
	public GameObject SpecificTipsEJXtext;
	
	public GameObject FixUI;
	public GameObject clayUI;
	
	public GameObject lightL;
	public GameObject lightR;
	/// <summary>
	/// These hold the light copies currently spawned, so setLLight and setRLight can destroy the
	/// previous one before making another.
	/// </summary>
	private GameObject l;
	private GameObject r;
	public GameObject FixUIok;
	public GameObject FixUIout;
	public GameObject FixProp;
	public GameObject FixPanel;
	public GameObject FixnowSelectName;
	public GameObject proptxwt;
	public GameObject QBlackWt;
	
	public GameObject clayUIok;
	public GameObject clayUIout;
	public GameObject clayProp;
	public GameObject clayPanel;
	public GameObject claynowSelectName;
	
	/// <summary>
	/// Stays null until an entry is clicked; while it is null, the ok handlers show a warning
	/// instead of acting.
	/// </summary>
	private GameObject nowSelectFixProp;
	private GameObject nowSelectclayProp;
	
	public GameObject HCWindow;
	public GameObject HCok;
	public GameObject HCnot;
	
	public BagCubeKZ bagkz;
	public BagUIKZ bu;
	
	public UILabel Day;
	public UILabel PTime;
	public UILabel VecXYZ;
	public UILabel PropUseNum;
	public UILabel exitNum;
	public UILabel exitts;
	
	public UISprite HealtP;
	public UISprite EnergyP;
	public UISprite WorkIcon;
	public UISprite PropIcon;
	public UISprite GunIcon;
	public UISprite Aim;
	/// <summary>
	/// Scratch rotation rebuilt every frame as the compass target.
	/// </summary>
	private Quaternion rotate;
	
	/// <summary>
	/// Set by setSpecificTips and cleared by Update once the popup text, second text and name are
	/// all shown.
	/// </summary>
	public bool ysSpecific;
	public bool ysSpecificClo;
	/// <summary>
	/// Once SetDayTimeChange runs, Update stops overwriting PTime and Day; nothing here sets it
	/// back to false.
	/// </summary>
	public bool isChange;
	
	public ChangeProp cp;
	private GameObject loadPropwt;
	
	public AudioClip[] MC;
	
	/// <summary>
	/// Static, so setStoryLabel can be called without an instance; it holds whichever instance's
	/// Start ran last.
	/// </summary>
	public static UILabel story;
	public bool canCloSPTS;
	
	/// <summary>
	/// Remembers that the open sound already played for the current showing of HCWindow.
	/// </summary>
	private bool HCWMC;


	// Use this for initialization
	void Start () {
		// Any exception while building the exit text is swallowed, leaving the label as it was.
		try{exitNum.text = "X:" + OrganR.cx + "  Y:" + OrganR.cy + "  Z:" + OrganR.cz;}catch(System.Exception){}

		story = transform.FindChild("Story").GetComponent<UILabel>();
		// GameObject.Find only returns active objects, so "PropPrefab" must be active at this
		// point; the clay handler later looks up its children by prop name.
		loadPropwt = GameObject.Find("PropPrefab").gameObject;
		
		cp = GetComponent<ChangeProp>();
		PropIcon.spriteName = "1";
		// Placeholder text until Update sees a current room and replaces it.
		PropUseNum.text = "已使用次数：0/1";
		
		// ok and out share one handler, which tells them apart by checking whether the clicked
		// object's name is "ok".
		UIEventListener.Get(FixUIok).onClick = setFixUIonClick;
		UIEventListener.Get(FixUIout).onClick = setFixUIonClick;
		
		UIEventListener.Get(clayUIok).onClick = setclayUIonClick;
		UIEventListener.Get(clayUIout).onClick = setclayUIonClick;
	}
	
	/// <summary>
	/// Resets the StoryLabel timer so the new caption stays for the full `time` seconds before
	/// StoryLabel clears it.
	/// </summary>
	public static void setStoryLabel(string t , float time){
		story.text = t;
		story.gameObject.GetComponent<StoryLabel>().nowt = 0;
		story.gameObject.GetComponent<StoryLabel>().time = time;
	}
	
	// Update is called once per frame
	void Update () {
		// Edge detection: the sound plays once when the window appears, and the flag resets when
		// it hides so the next opening plays it again.
		if(HCWindow.activeInHierarchy && !HCWMC){
			AudioSource.PlayClipAtPoint(MC[0],transform.position);
			HCWMC = true;
		}
		if(!HCWindow.activeInHierarchy && HCWMC){
			HCWMC = false;
		}
		
		
		// The aim turns red only on a hit tagged "AIGunPZ" while the plain "aim" sprite is shown;
		// hint sprites such as "openDoor" stay white.
		if(p1.HitWT.tag == "AIGunPZ" && Aim.spriteName == "aim")
		{
			Aim.color = Color.red;
		}else{
			Aim.color = Color.white;
		}
		// The player's y rotation component is moved into z, and x and y are zeroed, so the icon
		// turns in the screen plane; Slerp with Time.deltaTime*2 eases toward it, about 3% of the
		// remaining turn per frame at 60 fps.
		rotate = p1wt.transform.localRotation;
		rotate.x = 0;
		rotate.z = rotate.y;
		rotate.y = 0;
		CompassIcon.transform.localRotation = Quaternion.Slerp(CompassIcon.transform.localRotation ,rotate,Time.deltaTime * 2);
		
		VecXYZ.text = "X:"+p1.CoordinateX + "  Y:" + p1.CoordinateY + "  Z:" + p1.CoordinateZ;
		
		if(!isChange){
			// Each part is floored and printed without zero padding, for example 1:5:9.
			PTime.text = "清醒存活时间：" + Mathf.FloorToInt(p1.H) + ":" +  Mathf.FloorToInt(p1.M) + ":" + Mathf.FloorToInt(p1.S);
			Day.text =   "第" + p1.p1Day + "天(" + p1.p1HealthState + ")";
		}
		
		if(p1.nowRoomWT != null){
			PropUseNum.text = "已使用次数：" + p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum + "/" + p1.p1CanUsePropMax;
		}
		
		// Health fills relative to ZDp1Health, while energy is treated as a 0–100 scale.
		HealtP.fillAmount = p1.p1Health / p1.ZDp1Health;
		EnergyP.fillAmount = p1.p1Energy / 100;
		
		// Reveal phase: the text shows once the scale tween stops, and the second text shows once
		// its own scale tween stops; the phase ends only when that second text is visible and the
		// TypewriterEffect added by setSpecificTips is gone.
		if(ysSpecific){
			if(!SpecificTips.GetComponent<TweenScale>().enabled)
			{
				SpecificTipstext.gameObject.SetActive(true);
				if(!SpecificTipsEJX.GetComponent<TweenScale>().enabled)
				{
					SpecificTipsEJXtext.SetActive(true);
				}
			}
			if(SpecificTipsEJXtext.gameObject.activeInHierarchy && !SpecificTipstext.gameObject.GetComponent<TypewriterEffect>())
			{
				audio.Stop();
				SpecificTipsname.gameObject.SetActive(true);
				ysSpecific = false;
				canCloSPTS = false;
			}
		}
		
		// Close phase: it waits for the fade tween to stop, then hides the parts and empties both
		// labels, so the next popup starts blank.
		if(ysSpecificClo){
			if(!SpecificTips.GetComponent<TweenAlpha>().enabled){
				SpecificTipstext.gameObject.SetActive(false);
				SpecificTipsEJXtext.SetActive(false);
				
				SpecificTipsname.gameObject.SetActive(false);
				SpecificTipstext.gameObject.GetComponent<UILabel>().text = null;
				SpecificTipsname.gameObject.GetComponent<UILabel>().text = null;
				ysSpecificClo = false;
			}
		}
	}
	
	public void setPropIcon(string name)
	{
		PropIcon.GetComponent<UISprite>().spriteName = name;
	}
	
	public void setAimIcon(string state){
		Aim.spriteName = state;
		UILabel Aimts = Aim.transform.FindChild("ts").GetComponent<UILabel>();
		// States not listed here leave the previous hint text in place.
		switch(state){
			case "openDoor" : Aimts.text = "按下“E”开关门"; break;
			case "putProp" : Aimts.text = ""; break;
			case "getProp" : Aimts.text = "按下“F”拾取"; 	break;
			case "aim" : Aimts.text = "";	break;
		}
	}
	
	/// <summary>
	/// Only one simple tip exists at a time. `Class` picks the icon sprite, such as "OK" or "Warm"
	/// as used below.
	/// </summary>
	public void setSimpleTips(string text ,string Class){
		if(nowSimple != null){
			Destroy(nowSimple);
		}
		// The copy is reparented and given the template's local pose so it appears where the
		// template sits. The log/text fields are then repointed at the copy's children.
		nowSimple = (GameObject)Instantiate(SimpleTips.gameObject,transform.position,transform.rotation);
		nowSimple.transform.parent = this.transform;
		nowSimple.transform.localPosition = SimpleTips.transform.localPosition;
		nowSimple.transform.localRotation = SimpleTips.transform.localRotation;
		
		SimpleTipslog = nowSimple.transform.FindChild("log").gameObject;
		SimpleTipstext = nowSimple.transform.FindChild("text").gameObject;
		
		SimpleTipslog.gameObject.GetComponent<UISprite>().spriteName = Class;
		SimpleTipstext.gameObject.GetComponent<UILabel>().text = text;
		AudioSource.PlayClipAtPoint(MC[1],transform.position);
	}
	
	public void setSpecificTips(string text , string OR){
		canCloSPTS = true;
		// Each call adds a fresh TypewriterEffect; Update waits for it to disappear before
		// finishing the reveal.
		SpecificTipstext.AddComponent<TypewriterEffect>();
		SpecificTips.GetComponent<TweenScale>().enabled = true;
		SpecificTipstext.gameObject.GetComponent<UILabel>().text = text;
		
		SpecificTipsname.gameObject.GetComponent<UILabel>().text = "事物:" + OR;
		ysSpecific = true;
		AudioSource.PlayClipAtPoint(MC[2],transform.position);
		// This object's own AudioSource plays through the reveal and is stopped by Update when the
		// reveal ends.
		audio.Play();
	}
	
	public void setSpecificTipsClose(){
		AudioSource.PlayClipAtPoint(MC[3],transform.position);
		SpecificTips.GetComponent<TweenAlpha>().enabled = true;
		ysSpecificClo = true;
	}
	
	public void SetDayTimeChange(string bottom , string top){
		isChange = true;
		PTime.text = bottom;
		Day.text = top;
	}
	
	
	/// <summary>
	/// The copy is parented beside the health bar, so it overlays that bar; setRLight does the same
	/// beside the energy bar.
	/// </summary>
	public void setLLight(){
		Destroy(l);
		l = (GameObject)Instantiate(lightL.gameObject,transform.position,transform.rotation);
		l.transform.parent = HealtP.gameObject.transform.parent;
		l.transform.localPosition = lightL.transform.localPosition;
		l.transform.localRotation = lightL.transform.localRotation;
		l.transform.localScale = lightL.transform.localScale;
	}
	public void setRLight(){
		Destroy(r);
		r = (GameObject)Instantiate(lightR.gameObject,transform.position,transform.rotation);
		r.transform.parent = EnergyP.gameObject.transform.parent;
		r.transform.localPosition = lightR.transform.localPosition;
		r.transform.localRotation = lightR.transform.localRotation;
		r.transform.localScale = lightR.transform.localScale;
	}
	
	public void OpenFixUI()
	{
		// Pauses the player; both exit paths of setFixUIonClick resume it with setP1OKtGame.
		p1wt.GetComponent<p1>().setP1NotGame();
		FixUI.SetActive(true);
		// repositionNow makes the UIGrid re-lay-out the entries added by setFixProp.
		FixPanel.transform.FindChild("U").gameObject.GetComponent<UIGrid>().repositionNow = true;
		FixPanel.transform.FindChild("U").gameObject.GetComponent<UIGrid>().enabled = true;
	}
	public void setFixProp(string name,string ChinaeseName){
		// The entry keeps the internal name, which the ok handler later uses to find it and to
		// pick a flag; the label shows the display name.
		GameObject tWT = (GameObject)Instantiate(FixProp.gameObject ,transform.position, FixProp.transform.localRotation);
		tWT.transform.parent = FixUI.transform.FindChild("Panel").transform.FindChild("U").transform;
		tWT.transform.localPosition = FixProp.transform.localPosition;
		tWT.transform.localRotation = FixProp.transform.localRotation;
		tWT.transform.localScale = FixProp.transform.localScale;
		tWT.name = name;
		tWT.transform.FindChild("Name").GetComponent<UILabel>().text = ChinaeseName;
		UIEventListener.Get(tWT).onClick = SelectFixProp;
	}
	
	public void SelectFixProp(GameObject button){
		nowSelectFixProp = button;
		FixnowSelectName.GetComponent<UILabel>().text = "修复：" + button.transform.FindChild("Name").GetComponent<UILabel>().text;
	}
	
	public void setFixUIonClick(GameObject button){
		if(button.name == "ok"){
			if(nowSelectFixProp != null){
				setSimpleTips(nowSelectFixProp.transform.FindChild("Name").GetComponent<UILabel>().text + " 已修复！","OK");
				// Removes the first grid child whose name matches the selected entry.
				Destroy(FixUI.transform.FindChild("Panel").transform.FindChild("U").transform.FindChild(nowSelectFixProp.name).gameObject);
				p1wt.GetComponent<p1>().setP1OKtGame();
				
				// Consumes the held prop: one is removed from the bag, the icon resets to "1", and
				// the name moves to lastUseProp.
				bagkz.DeleteIcon(1,DProp.PropName);
				PropIcon.spriteName = "1";
				DProp.lastUseProp = DProp.PropName;
				DProp.PropName = null;
				DProp.NoTakeButTake = false;
				FixUI.SetActive(false);
					
				// Resetting before enabling makes the rotation tween replay from its start on
				// every close.
				FixUI.GetComponent<TweenRotation>().ResetToBeginning();
				FixUI.GetComponent<TweenRotation>().enabled = true;
				
				// Clears the flag belonging to the repaired prop; any other name only loses its
				// grid entry.
				switch(nowSelectFixProp.name){
					case "Player"        : PlayerFunction.canUse = false; PlayerFunction.fix = false;	break;
					case "Space control" : DProp.FixlowP = false;	break;
					case "Time control"  : DProp.FixTimeP = false;	break;
					case "Survey lies"   : DProp.FixLieP = false;	break;
					case "Induction"     : DProp.FixOutP = false;	break;
				}
			}else{
				setSimpleTips("请选择要修复的道具！","Warm");
			}
		}else{
			
			p1wt.GetComponent<p1>().setP1OKtGame();
			FixUI.SetActive(false);
			
			FixUI.GetComponent<TweenRotation>().ResetToBeginning();
			FixUI.GetComponent<TweenRotation>().enabled = true;
		}
	}
	
	public void OpenclayUI()
	{
		p1wt.GetComponent<p1>().setP1NotGame();
		clayPanel.transform.FindChild("U").gameObject.GetComponent<UIGrid>().repositionNow = true;
		clayPanel.transform.FindChild("U").gameObject.GetComponent<UIGrid>().enabled = true;
		clayUI.SetActive(true);
	}
	public void setclayProp(string name,string ChinaeseName){
		// Only props for which both toAllOne and toCanTake are false get an entry.
		if(!cp.toAllOne(name) && !cp.toCanTake(name)){
			GameObject tWT = (GameObject)Instantiate(clayProp.gameObject ,transform.position, clayProp.transform.localRotation);
			tWT.transform.parent = clayUI.transform.FindChild("Panel").transform.FindChild("U").transform;
			tWT.transform.localPosition = clayProp.transform.localPosition;
			tWT.transform.localRotation = clayProp.transform.localRotation;
			tWT.transform.localScale = clayProp.transform.localScale;
			tWT.name = name;
			tWT.transform.FindChild("Name").GetComponent<UILabel>().text = ChinaeseName;
			UIEventListener.Get(tWT).onClick = SelectclayProp;
		}
	}
	
	public void SelectclayProp(GameObject button){
		nowSelectclayProp = button;
		claynowSelectName.GetComponent<UILabel>().text = "形变：" + button.transform.FindChild("Name").GetComponent<UILabel>().text;
	}
	
	public void setclayUIonClick(GameObject button){
		if(button.name == "ok"){
			if(nowSelectclayProp != null){
				bool isok = false;
				// The player resumes before the outcome is known, so this also happens when the
				// bag turns out to be full.
				p1wt.GetComponent<p1>().setP1OKtGame();
				// Scans the bag for a slot whose log matches the selected name, skipping empty
				// slots; a match means no free slot is needed.
				for(int i = 0;i<BagCubeKZ.nowHaveProp.Length;i++){
					if(BagCubeKZ.nowHaveProp[i] != null){
						if(BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == nowSelectclayProp.name){
							isok = true;
							break;
						}
					}
				}
				
				if(isok){
					bagkz.addIcon(nowSelectclayProp.name,1);
					setSimpleTips("获得 " + nowSelectclayProp.transform.FindChild("Name").GetComponent<UILabel>().text ,"OK");
					// The same steps run in both branches: the new icon is added, the room records
					// the result, the held prop is consumed, and the icon is switched.
					p1.nowRoomWT.GetComponent<NewRoom>().logToClay = nowSelectclayProp.name;
					
					DProp.lastUseProp = DProp.PropName;
					bagkz.DeleteIcon(1,DProp.PropName);
					PropIcon.spriteName = nowSelectclayProp.name;
					
					// A prop that cannot be taken has no LoadProp prefab and stays as
					// DProp.PropName with NoTakeButTake true. A takeable one clears DProp and
					// loads the PropPrefab child of the same name.
					if(!cp.toCanTake(nowSelectclayProp.name)){
						LoadProp.Prop = null;
						DProp.PropName = nowSelectclayProp.name;
						DProp.NoTakeButTake = true;
					}else{
						DProp.PropName = null;
						DProp.NoTakeButTake = false;
						LoadProp.Prop = loadPropwt.transform.FindChild(nowSelectclayProp.name).gameObject;
					}
				
					
				}else{
					// A prop not already owned needs a free slot: with ZDNum 6 and nowi 6, the bag
					// is full, only a warning appears, and the window still closes.
					if(BagCubeKZ.nowi >= BagCubeKZ.ZDNum){
						setSimpleTips("使用失败：背包已满！","Warm");
					}else{
						bagkz.addIcon(nowSelectclayProp.name,1);
						setSimpleTips("获得 " + nowSelectclayProp.transform.FindChild("Name").GetComponent<UILabel>().text ,"OK");
						p1.nowRoomWT.GetComponent<NewRoom>().logToClay = nowSelectclayProp.name;
						
						DProp.lastUseProp = DProp.PropName;
						bagkz.DeleteIcon(1,DProp.PropName);
						PropIcon.spriteName = nowSelectclayProp.name;
						
						if(!cp.toCanTake(nowSelectclayProp.name)){
							LoadProp.Prop = null;
							DProp.PropName = nowSelectclayProp.name;
							DProp.NoTakeButTake = true;
						}else{
							DProp.PropName = null;
							DProp.NoTakeButTake = false;
							LoadProp.Prop = loadPropwt.transform.FindChild(nowSelectclayProp.name).gameObject;
						}
					}
				}
				
				clayUI.SetActive(false);
				clayUI.GetComponent<TweenRotation>().ResetToBeginning();
				clayUI.GetComponent<TweenRotation>().enabled = true;
			}else{
				setSimpleTips("请选择要形变的道具！","Warm");
			}
		}else{
			p1wt.GetComponent<p1>().setP1OKtGame();
			clayUI.SetActive(false);
			
			clayUI.GetComponent<TweenRotation>().ResetToBeginning();
			clayUI.GetComponent<TweenRotation>().enabled = true;
		}
	}
	
	/// <summary>
	/// `time` becomes the fade's delay, so the overlay stays fully shown for that many seconds;
	/// nothing here destroys the copy.
	/// </summary>
	public void setQBlackWt(float time,string text){
		GameObject tWT = (GameObject)Instantiate(QBlackWt.gameObject ,transform.position, QBlackWt.transform.localRotation);
		tWT.GetComponent<TweenAlpha>().delay = time;
		tWT.transform.FindChild("text").GetComponent<UILabel>().text = text;
		tWT.transform.parent = this.transform;
		tWT.transform.localScale = new Vector3(1,1,1);
		tWT.transform.localPosition = QBlackWt.transform.localPosition;
		tWT.GetComponent<TweenAlpha>().enabled = true;
	}
	
	/// <summary>
	/// Spawns a sprite effect named after the prop at the template's local position; nothing here
	/// removes it.
	/// </summary>
	public void setPropTX(string name){
		GameObject tWT = (GameObject)Instantiate(proptxwt.gameObject ,transform.position, proptxwt.transform.localRotation);
		tWT.GetComponent<UISprite>().spriteName = name;
		tWT.transform.parent = this.transform;
		tWT.transform.localPosition = proptxwt.transform.localPosition;
	}
}
