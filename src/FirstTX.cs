/*
 * Runs a crafting screen where the player picks an item recipe and either crafts it (合成) or
 * decomposes it (分解), with staged bench, fire and sound effects before the bag changes. OpenSystem
 * and outSystem only raise the isOpen and isClose flags. Update then drives each phase frame by
 * frame, treating an NGUI tween that has turned itself off as a finished step. The HC and FJ
 * buttons arm OKHC or OKFJ, Update plays that animation, and the result button's handler sufOK
 * changes the bag through BagCubeKZ and clears the selection with refhALLProp. nowSelsctProp holds
 * the chosen recipe button across all of these steps, and Start must build the recipe arrays
 * before anything walks them.
 */
using UnityEngine;

/// <summary>
/// Expects MenuTX and BagCubeKZ on the same GameObject, because OpenSystem and sufOK fetch them
/// with GetComponent.
/// </summary>
public class FirstTX : MonoBehaviour {

	public GameObject OutSystemButton;
	public GameObject AllProp;
	public GameObject Synthesizer;
	public GameObject FirstTXSynthesizer;
	public GameObject light;
	public GameObject nowTXg;
	/// <summary>
	/// Cached from Synthesizer in Start; while it is enabled the bench is still moving in, and
	/// Update takes its disabling as arrival.
	/// </summary>
	public TweenPosition TweenPSynthesizer;
	public TweenPosition PlaneTweenP;
	public GameObject Plane;
	public GameObject SynthesizerUI;
	public GameObject BlackUI;
	public GameObject All;
	public GameObject Care;
	public GameObject Function;
	public GameObject Demand3DPropLog;
	public TweenPosition P3Dp;
	public TweenRotation P3Dr;
	public GameObject DemandText;
	/// <summary>
	/// left and right are BlackUI's and DemandUI's own TweenPosition, cached in Start; the craft
	/// and decompose phases wait until both are disabled, meaning the panels have finished sliding.
	/// </summary>
	public TweenPosition left;
	public TweenPosition right;
	public GameObject DemandUI;
	public GameObject JT;
	public GameObject HCButton;
	public GameObject FJButton;
	/// <summary>
	/// Recipe button last clicked, carrying its BagCubeSX data; set by ALLPropLogButtonClick and
	/// cleared by ClassButtonClick, refhALLProp and the close step. sufOK and the decompose setup
	/// read it directly, so it must still be set when they run.
	/// </summary>
	public GameObject nowSelsctProp;
	public GameObject isHC;
	public GameObject isHave;
	public GameObject HCTX3;
	public GameObject HCTXend;
	public GameObject Prop3DWT;
	public GameObject thisCamera;
	public GameObject SufName;
	public GameObject SufButton;
	public TweenRotation TweenRSynthesizer;
	public GameObject NowFJPropIcon;
	public GameObject nowFJ3IconP;
	public TweenScale NowFJ3IconPS;
	public GameObject TSBagNull;
	public GameObject TSBagNullok;
	public GameObject TSBagNullout;
	public GameObject p1wt;
	public GameObject exitUI;
	
	/// <summary>
	/// Raised by OpenSystem and outSystem; Update consumes each and clears it once its phase is
	/// done.
	/// </summary>
	public bool isOpen = false;
	public bool isClose = false;
	/// <summary>
	/// True from the first opening frame until close; OpenSystem skips its setup while it is set,
	/// so a second call does not restart the opening.
	/// </summary>
	public bool nowisOP = false;
	/// <summary>
	/// True while the craft animation runs; cleared by its final stage in Update.
	/// </summary>
	public bool OKHC = false;
	/// <summary>
	/// One-shot guards for the first three craft steps; all three are set back to true whenever a
	/// craft starts.
	/// </summary>
	public bool HCFirst;
	public bool HCFirst1;
	public bool HCFirst2;
	/// <summary>
	/// True while the craft result is being shown, until its name and button tweens finish.
	/// </summary>
	public bool nowIsHCSuf = false;
	public bool OKFJ = false;
	public bool nowIsFJSuf = false;
	/// <summary>
	/// false means craft and true means decompose; sufOK picks its bag change from this.
	/// </summary>
	public bool isHCorFJ = false;
	public bool FJFirst;
	/// <summary>
	/// Remembers which action the bag-full prompt's OK button should resume: true for craft, false
	/// for decompose.
	/// </summary>
	public bool TSistoHC = false;
	
	/// <summary>
	/// Each entry needs a TweenPosition and a child "b" with a ParticleSystem, used as the bench
	/// fire.
	/// </summary>
	public GameObject[] FourFireProp;
	
	/// <summary>
	/// Base colours captured in Start so selection and disabled tints can be undone.
	/// </summary>
	private Color FClass;
	private Color FHCFJColor;
	private Color FisColor;
	
	public GameObject[] ALLPropLogButton;
	public GameObject[] CarePropLogButton;
	public GameObject[] FunctionPropLogButton;
	public GameObject[] Demand3Log;
	
	public GameObject[] ClassButton;
	public GameObject[] Icon3;//第一个合成按钮摄像机找到的的ui游戏物体
	public GameObject[] IconFJ3;//第一个分解的ui
	
	public GameObject[] CloseUI;
	
	public Vector3 FLeftF;
	public Vector3 FLeftT;
	public Vector3 FrightF;
	public Vector3 FrightT;
	public Light FireLight;
	/// <summary>
	/// Counts every OpenSystem call and nothing here resets it; from the second call on, the extra
	/// MC[5] clip plays as well.
	/// </summary>
	private int openNum = 0;
	
	public AudioClip[] MC;//0开全屏UI/1声音【合成大表】/2声音【从合成台出现】/3声音【物品上升到合成台】/4声音【分解】/5n次打开全屏界面/6声音【合成】/7声音【合成】/8声音【合成成功】
	public bool SERMC = false;
	/// <summary>
	/// Three entries, filled when a decompose starts and read by sufOK, so IconFJ3 and a recipe's
	/// DemandNum must not exceed three.
	/// </summary>
	private int[] RNum;//分解之后的个数
	public MainGameTime mg;
	
	private void Start()
	{
		// Both prompt buttons share tsWindow, which tells them apart by GameObject name.
		UIEventListener.Get(TSBagNullok).onClick = tsWindow;
		UIEventListener.Get(TSBagNullout).onClick = tsWindow;
		RNum = new int[3];
		left = BlackUI.GetComponent<TweenPosition>();
		right = DemandUI.GetComponent<TweenPosition>();
		NowFJ3IconPS = nowFJ3IconP.GetComponent<TweenScale>();
		// The original slide endpoints are saved because craft and decompose swap from and to so
		// the panels slide out; opening and sufOK write these values back.
		FLeftF = BlackUI.GetComponent<TweenPosition>().from;
		FLeftT = BlackUI.GetComponent<TweenPosition>().to;
		FrightF = DemandUI.GetComponent<TweenPosition>().from;
		FrightT = DemandUI.GetComponent<TweenPosition>().to;
		UIEventListener.Get(OutSystemButton).onClick = outSystem;
		UIEventListener.Get (SufButton).onClick = sufOK;
		TweenPSynthesizer = Synthesizer.GetComponent<TweenPosition>();
		TweenRSynthesizer = Synthesizer.GetComponent<TweenRotation>();
		PlaneTweenP = Plane.GetComponent<TweenPosition> ();
		
		FisColor = isHave.GetComponent<UISprite>().color;
		UIEventListener.Get(HCButton).onClick = HCFJButtonClick;
		UIEventListener.Get(FJButton).onClick = HCFJButtonClick;
		FHCFJColor = HCButton.transform.FindChild("Background").GetComponent<UISprite>().color;
		
		// FClass is read from ClassButton[1], so at least two category buttons are required; every
		// reset reapplies it to all of them as the unselected colour.
		FClass = ClassButton[1].GetComponent<UISprite>().color;
		for( int i=0; i<ClassButton.Length; i++)
		{
			UIEventListener.Get(ClassButton[i]).onClick = ClassButtonClick;
		}
		
		// These arrays are rebuilt here with fixed sizes 22, 11 and 11. Entry i is the child named
		// by its index, "0" to "21" under All and "0" to "10" under Care and Function; a missing
		// child makes FindChild return null and the .gameObject access throws.
		ALLPropLogButton = new GameObject[22];
		CarePropLogButton  = new GameObject[11];
		FunctionPropLogButton = new GameObject[11];
		
		for( int i=0; i<ALLPropLogButton.Length; i++)
		{
			ALLPropLogButton[i] = All.transform.FindChild(""+i).gameObject;
			UIEventListener.Get(ALLPropLogButton[i]).onClick = ALLPropLogButtonClick;
		}
		for( int i=0; i<CarePropLogButton.Length; i++)
		{
			CarePropLogButton[i] = Care.transform.FindChild(""+i).gameObject;
			// All three categories share one click handler, which reads what it needs from the
			// clicked button's BagCubeSX.
			UIEventListener.Get(CarePropLogButton[i]).onClick = ALLPropLogButtonClick;
		}
		for( int i=0; i<FunctionPropLogButton.Length; i++)
		{
			FunctionPropLogButton[i] = Function.transform.FindChild(""+i).gameObject;
			UIEventListener.Get(FunctionPropLogButton[i]).onClick = ALLPropLogButtonClick;
		}
		
		P3Dp = Prop3DWT.GetComponent<TweenPosition>();
		P3Dr = Prop3DWT.GetComponent<TweenRotation>();
		
	}
	
	/// <summary>
	/// Each block below polls one flag and clears it when its phase ends, so a phase lasts as many
	/// frames as its tweens take.
	/// </summary>
	private void Update()
	{
		if( isOpen )
		{
			// exitUI is hidden while the screen opens and shown again on close, both only when
			// MenuTX.exitUIisOK is set.
			if( MenuTX.exitUIisOK )
			{
				exitUI.SetActive(false);
			}
			nowisOP = true;
			SynthesizerUI.SetActive(true);
			if(!zjr.canToSynUI)
				AllProp.SetActive(true);
			
			// The original endpoints are written back on every opening frame, since a craft or
			// decompose may have left them swapped.
			BlackUI.GetComponent<TweenPosition>().from = FLeftF;
			BlackUI.GetComponent<TweenPosition>().to = FLeftT;
			
			DemandUI.GetComponent<TweenPosition>().from = FrightF;
			DemandUI.GetComponent<TweenPosition>().to = FrightT;
			
			// The opening sound plays once per opening, while the bench tween is still running;
			// SERMC keeps it from repeating every frame and is cleared once the bench has arrived
			// or the bench is closed.
			if( TweenPSynthesizer.enabled )
			{
				light.SetActive(true);
				if( !SERMC )
				{
					AudioSource.PlayClipAtPoint(MC[2],transform.position);
					SERMC = true;
				}
			}
			// The light is only switched on by the block above while the bench tween runs, so this
			// arrival step fires on the first frame after that tween disables itself; it runs once
			// because it clears isOpen.
			if( light.activeInHierarchy && !TweenPSynthesizer.enabled )
			{
				// No item is selected yet, so both action buttons start disabled, red and labelled
				// as having nothing chosen.
				FJButton.GetComponent<BoxCollider>().enabled = false;
				FJButton.transform.FindChild("Background").GetComponent<UISprite>().color = Color.red;
				FJButton.transform.FindChild("Label").GetComponent<UILabel>().text = "未选择物品";
				HCButton.GetComponent<BoxCollider>().enabled = false;
				HCButton.transform.FindChild("Background").GetComponent<UISprite>().color = Color.red;
				HCButton.transform.FindChild("Label").GetComponent<UILabel>().text = "未选择物品";
				
				BlackUI.SetActive(true);
				DemandUI.SetActive(true);
				AudioSource.PlayClipAtPoint(MC[1],transform.position);
				AudioSource.PlayClipAtPoint(MC[3],transform.position);
				PlaneTweenP.enabled = true;
				// The clone is parented to the light and then given the prefab's world position
				// and rotation as its local pose; the close step destroys it.
				nowTXg = Instantiate (FirstTXSynthesizer,FirstTXSynthesizer.transform.position, FirstTXSynthesizer.transform.rotation)as GameObject;
				nowTXg.transform.parent = light.transform;
				nowTXg.transform.localPosition = FirstTXSynthesizer.transform.position;
				nowTXg.transform.localRotation = FirstTXSynthesizer.transform.rotation;
				SERMC = false;
				isOpen = false;
			}
		}
		
		// The whole teardown happens in the single frame after outSystem raised isClose.
		if( isClose )
		{
			if( MenuTX.exitUIisOK )
			{
				exitUI.SetActive(true);
			}
			BlackUI.SetActive(false);
			// Rewinding and re-enabling re-arms the slide-in for the next opening; the panels are
			// inactive, so the tween only advances once they are shown again.
			BlackUI.GetComponent<TweenPosition>().ResetToBeginning();
			BlackUI.GetComponent<TweenPosition>().enabled = true;
			DemandUI.SetActive(false);
			DemandUI.GetComponent<TweenPosition>().ResetToBeginning();
			DemandUI.GetComponent<TweenPosition>().enabled = true;
			
			// Closing also clears any pending step: the isOpen, OKHC, opening-sound and selection
			// flags are reset so the next opening starts from the empty screen.
			zjr.canOutSynUI = true;
			nowisOP = false;
			isOpen = false;
			SERMC = false;
			Destroy(nowTXg);
			SynthesizerUI.SetActive(false);
			light.SetActive(false);
			AllProp.SetActive(false);
			// The bench tweens are re-armed too, because the opening phase needs TweenPSynthesizer
			// enabled to switch the light on.
			TweenPSynthesizer.ResetToBeginning();
			TweenRSynthesizer.ResetToBeginning();
			TweenPSynthesizer.enabled = true;
			TweenRSynthesizer.enabled = true;
			PlaneTweenP.enabled = false;
			for( int i=0; i<FourFireProp.Length; i++)
			{
				FourFireProp[i].GetComponent<TweenPosition>().ResetToBeginning();
				FourFireProp[i].GetComponent<TweenPosition>().enabled = true;
			}
			
			isHave.SetActive(false);
			isHC.SetActive(false);
			FJButton.GetComponent<BoxCollider>().enabled = false;
			FJButton.transform.FindChild("Background").GetComponent<UISprite>().color = Color.red;
			FJButton.transform.FindChild("Label").GetComponent<UILabel>().text = "未选择物品";
			HCButton.GetComponent<BoxCollider>().enabled = false;
			HCButton.transform.FindChild("Background").GetComponent<UISprite>().color = Color.red;
			HCButton.transform.FindChild("Label").GetComponent<UILabel>().text = "未选择物品";
			
			// Clears the highlight of whichever recipe button was selected and re-enables every
			// one of them.
			for( int i=0; i<ALLPropLogButton.Length; i++)
			{
				ALLPropLogButton[i].GetComponent<UISprite>().color = Color.white;
				ALLPropLogButton[i].GetComponent<UIButton>().enabled = true;
			}
			for( int i=0; i<CarePropLogButton.Length; i++)
			{
				CarePropLogButton[i].GetComponent<UISprite>().color = Color.white;
				CarePropLogButton[i].GetComponent<UIButton>().enabled = true;
			}
			for( int i=0; i<FunctionPropLogButton.Length; i++)
			{
				FunctionPropLogButton[i].GetComponent<UISprite>().color = Color.white;
				FunctionPropLogButton[i].GetComponent<UIButton>().enabled = true;
			}
			
			JT.SetActive(false);
			
			Demand3DPropLog.GetComponent<UISprite>().enabled = false;
			DemandText.transform.FindChild("Label").GetComponent<UILabel>().text = "请选择要合成的物品!";
			for( int i=0; i<3; i++)
			{
				Demand3Log[i].GetComponent<UISprite>().enabled = false;
				Demand3Log[i].transform.FindChild("Name").GetComponent<UILabel>().text = null;
				Demand3Log[i].transform.FindChild("NowNum").GetComponent<UILabel>().text = null;
				Demand3Log[i].transform.FindChild("andNum").GetComponent<UILabel>().text = null;
			}
			
			for(int i=0; i<ClassButton.Length; i++)
			{
				ClassButton[i].GetComponent<UIButton>().enabled = true;
				ClassButton[i].GetComponent<UISprite>().color = FClass;
			}
			
			All.SetActive(true);
			Care.SetActive(false);
			Function.SetActive(false);
			
			nowSelsctProp = null;
			isClose = false;
		}
		
		// Starts only after both side panels have slid away, and keeps running across frames until
		// its final stage clears OKHC.
		if( OKHC && !left.enabled && !right.enabled )//一个ui出现后 一直是激活的~~
		{
			// On the first frame, the flight of the first material icon starts and the fire
			// particles are hidden.
			if( HCFirst )
			{
				Icon3[0].GetComponent<TweenPosition>().enabled = true;//开一次 
				HCFirst = false;
				for(int i=0; i<FourFireProp.Length; i++)
				{
					FourFireProp[i].transform.FindChild("b").gameObject.SetActive(false);
				}
			}
			// Dims the light by 0.4 each frame while above 3; from 7 it takes about ten frames to
			// fall back to about 3, so each stage flares and then fades.
			if( FireLight.light.intensity > 3 )
				FireLight.light.intensity -= 0.4f;
			
			// First stage, after the first icon's tween ends: spawns an HCTX3 effect under
			// Synthesizer, plays MC[6] and relights the fire with looping particles.
			if( !Icon3[0].GetComponent<TweenPosition>().enabled && HCFirst1 )//只触发一次
			{
				GameObject tx = Instantiate (HCTX3,HCTX3.transform.position, HCTX3.transform.rotation)as GameObject;//第一个
				AudioSource.PlayClipAtPoint(MC[6],transform.position);
				tx.transform.parent = Synthesizer.transform;
				tx.transform.localPosition = HCTX3.transform.position;
				tx.transform.localRotation = HCTX3.transform.rotation;
				for(int i=0; i<FourFireProp.Length; i++)
				{
					FourFireProp[i].transform.FindChild("b").gameObject.GetComponent<ParticleSystem>().loop = true;
					FourFireProp[i].transform.FindChild("b").gameObject.SetActive(true);
				}
				FireLight.light.intensity = 7;
				HCFirst1 = false;
			}
			// Second stage needs the first two icon tweens done; it spawns another HCTX3 and plays
			// MC[7].
			if( !Icon3[0].GetComponent<TweenPosition>().enabled && !Icon3[1].GetComponent<TweenPosition>().enabled && HCFirst2 )
			{
				GameObject tx = Instantiate (HCTX3,HCTX3.transform.position, HCTX3.transform.rotation)as GameObject;//第二个
				AudioSource.PlayClipAtPoint(MC[7],transform.position);
				tx.transform.parent = Synthesizer.transform;
				tx.transform.localPosition = HCTX3.transform.position;
				tx.transform.localRotation = HCTX3.transform.rotation;
				FireLight.light.intensity = 7;
				HCFirst2 = false;
			}
			// The last stage has no one-shot guard; it runs once because it clears OKHC. It adds
			// the third effect plus HCTXend, then shows the crafted item's 3D model and the result
			// controls.
			if( !Icon3[0].GetComponent<TweenPosition>().enabled && !Icon3[1].GetComponent<TweenPosition>().enabled && !Icon3[2].GetComponent<TweenPosition>().enabled )
			{
				GameObject tx = Instantiate (HCTX3,HCTX3.transform.position, HCTX3.transform.rotation)as GameObject;//第三个
				AudioSource.PlayClipAtPoint(MC[8],transform.position);
				tx.transform.parent = Synthesizer.transform;
				tx.transform.localPosition = HCTX3.transform.position;
				tx.transform.localRotation = HCTX3.transform.rotation;
				
				GameObject tx1 = Instantiate (HCTXend,HCTXend.transform.position, HCTXend.transform.rotation)as GameObject;//火消除
				tx1.transform.parent = Synthesizer.transform;
				tx1.transform.localPosition = HCTXend.transform.position;
				tx1.transform.localRotation = HCTXend.transform.rotation;
				FireLight.light.intensity = 3;
				//*火消除完后 跳转到3D物相的出现
				Prop3DWT.GetComponent<TweenRotation>().enabled = true;
				Prop3DWT.SetActive(true);
				// The model is the child of Prop3DWT whose name equals the recipe's log; sufOK
				// hides the same child.
				Prop3DWT.transform.FindChild(nowSelsctProp.GetComponent<BagCubeSX>().log).gameObject.SetActive(true);
				OKHC = false;
				
				SufButton.SetActive(true);
				SufName.SetActive(true);
				nowIsHCSuf = true;
			}
		}
		
		// Once the model's rotation tween ends, the camera is set to a fixed local position on
		// every frame until the flag clears; after the position tween also ends, the item name is
		// filled in, and the flag clears when the name and button tweens finish.
		if( nowIsHCSuf && !P3Dr.enabled )
		{
			thisCamera.transform.localPosition = new Vector3(-35247.15f,-2453.229f,0);//-35247.15, -2453.229, 0
			
			if( !P3Dp.enabled )
			{
				SufName.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = nowSelsctProp.GetComponent<BagCubeSX>().ChinaName;
				if( !SufName.GetComponent<TweenScale>().enabled && !SufButton.GetComponent<TweenPosition>().enabled )
					nowIsHCSuf = false;
			}
		}
		
		// Decompose uses the same gate as craft: both side panels must have finished sliding.
		if( OKFJ && !left.enabled && !right.enabled )//一个ui出现后 一直是激活的~~
		{
			if( FJFirst )
			{
				// Starts the flight of the item icon once; its sprite was set to the item's log
				// when the decompose began.
				NowFJPropIcon.GetComponent<TweenPosition>().enabled = true;
				FJFirst = false;
				for(int i=0; i<FourFireProp.Length; i++)
				{
					FourFireProp[i].transform.FindChild("b").gameObject.SetActive(false);
				}
			}
			// After that flight ends: relights the looping fire, spawns HCTXend, plays MC[4] and
			// shows the rolled material icons. It runs once because it clears OKFJ.
			if( !NowFJPropIcon.GetComponent<TweenPosition>().enabled )
			{
				for(int i=0; i<FourFireProp.Length; i++)
				{
					FourFireProp[i].transform.FindChild("b").gameObject.GetComponent<ParticleSystem>().loop = true;
					FourFireProp[i].transform.FindChild("b").gameObject.SetActive(true);
				}
				GameObject tx1 = Instantiate (HCTXend,HCTXend.transform.position, HCTXend.transform.rotation)as GameObject;//火消除
				tx1.transform.parent = Synthesizer.transform;
				tx1.transform.localPosition = HCTXend.transform.position;
				tx1.transform.localRotation = HCTXend.transform.rotation;
				FireLight.light.intensity = 3;
				
				AudioSource.PlayClipAtPoint(MC[4],transform.position);
				OKFJ = false;
				
				SufButton.SetActive(true);
				nowFJ3IconP.SetActive(true);
				nowIsFJSuf = true;
			}
		}
		
		// Waits for the result icons' scale tween, then holds the camera position until the result
		// button's tween ends.
		if( nowIsFJSuf && !NowFJ3IconPS.enabled )
		{
			thisCamera.transform.localPosition = new Vector3(-35247.15f,-2453.229f,0);
			
			if( !SufButton.GetComponent<TweenPosition>().enabled )
				nowIsFJSuf = false;
		}
		
	}
	
	
	/// <summary>
	/// Result button handler for both actions. It hides the result visuals, rewinds their tweens,
	/// writes the original endpoints back so the panels slide in, and stops the fire. Then it
	/// changes the bag according to isHCorFJ and calls refhALLProp to refresh every recipe and
	/// clear the selection.
	/// </summary>
	private void sufOK(GameObject button)
	{
		nowFJ3IconP.SetActive(false);
		NowFJ3IconPS.ResetToBeginning();
		Prop3DWT.SetActive(false);
		// Reads nowSelsctProp, so this must run while a selection is still set.
		Prop3DWT.transform.FindChild(nowSelsctProp.GetComponent<BagCubeSX>().log).gameObject.SetActive(false);
		SufButton.SetActive(false);
		SufName.SetActive(false);
		
		P3Dr.ResetToBeginning();
		P3Dp.ResetToBeginning();
		SufName.GetComponent<TweenScale>().ResetToBeginning();
		SufButton.GetComponent<TweenPosition>().ResetToBeginning();
		// Re-enables the exit button that was disabled when the action began.
		OutSystemButton.GetComponent<BoxCollider>().enabled = true;
		BlackUI.GetComponent<TweenPosition>().to = FLeftT;
		BlackUI.GetComponent<TweenPosition>().from = FLeftF;
		BlackUI.GetComponent<TweenPosition>().ResetToBeginning();
		DemandUI.GetComponent<TweenPosition>().to = FrightT;
		DemandUI.GetComponent<TweenPosition>().from = FrightF;
		DemandUI.GetComponent<TweenPosition>().ResetToBeginning();
		BlackUI.GetComponent<TweenPosition>().enabled = true;
		DemandUI.GetComponent<TweenPosition>().enabled = true;
		for( int i=0; i<FourFireProp.Length; i++)
		{
			// Turning looping off lets the running particles finish instead of cycling.
			FourFireProp[i].transform.FindChild("b").gameObject.GetComponent<ParticleSystem>().loop = false;
		}
		FireLight.light.intensity = 0;
		if( !isHCorFJ )//合成
		{
			
			// Craft removes ZDHaveNum[i] of each DemandName[i] for i below DemandNum, then adds
			// one crafted item. For example, requirements of 2 and 1 with DemandNum 2 give
			// DeleteIcon(2, first), DeleteIcon(1, second), then addIcon(log, 1).
			for(int i=0; i<nowSelsctProp.GetComponent<BagCubeSX>().DemandNum; i++)
			{
				GetComponent<BagCubeKZ>().DeleteIcon(nowSelsctProp.GetComponent<BagCubeSX>().ZDHaveNum[i],nowSelsctProp.GetComponent<BagCubeSX>().DemandName[i]);
			}
			GetComponent<BagCubeKZ>().addIcon(nowSelsctProp.GetComponent<BagCubeSX>().log,1);
			mg.setSimpleTips("获得 "+ nowSelsctProp.GetComponent<BagCubeSX>().ChinaName,"OK");
			WorkUI.jsNum[4] ++;
		}
		else//分解
		{
			// Decompose adds back RNum[i] of each material, possibly 0, then removes one of the
			// item.
			for(int i=0; i<nowSelsctProp.GetComponent<BagCubeSX>().DemandNum; i++)
			{
				GetComponent<BagCubeKZ>().addIcon(nowSelsctProp.GetComponent<BagCubeSX>().DemandName[i],RNum[i]);
			}
			GetComponent<BagCubeKZ>().DeleteIcon(1,nowSelsctProp.GetComponent<BagCubeSX>().log);
			mg.setSimpleTips("失去 "+ nowSelsctProp.GetComponent<BagCubeSX>().ChinaName,"OK");
		}
		refhALLProp();
	}
	
	
		
	private void ButtonHover(GameObject button, bool state)
	{
		if( state )
		{
			button.GetComponent<UISprite>().enabled = true;
			button.transform.FindChild("Label").GetComponent<UILabel>().color = Color.black;
		}
		else
		{
			button.GetComponent<UISprite>().enabled = false;
			button.transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
		}
			
	}
	/// <summary>
	/// Selecting a recipe clears every highlight, marks this button, sets the owned and craftable
	/// status and enables HC or FJ from its BagCubeSX, then fills the requirement rows.
	/// </summary>
	private void ALLPropLogButtonClick(GameObject button)
	{
		for( int i=0; i<ALLPropLogButton.Length; i++)
		{
			ALLPropLogButton[i].GetComponent<UISprite>().color = Color.white;
			ALLPropLogButton[i].GetComponent<UIButton>().enabled = true;
		}
		for( int i=0; i<CarePropLogButton.Length; i++)
		{
			CarePropLogButton[i].GetComponent<UISprite>().color = Color.white;
			CarePropLogButton[i].GetComponent<UIButton>().enabled = true;
		}
		for( int i=0; i<FunctionPropLogButton.Length; i++)
		{
			FunctionPropLogButton[i].GetComponent<UISprite>().color = Color.white;
			FunctionPropLogButton[i].GetComponent<UIButton>().enabled = true;
		}
		
		isHave.SetActive(true);
		isHC.SetActive(true);
		nowSelsctProp = button;
		// Decompose is offered only when isNowHave is set and craft only when isCanHC is set;
		// OpenSystem and refhALLProp refresh both through setDemandProp.
		if( nowSelsctProp.GetComponent<BagCubeSX>().isNowHave )
		{
			isHave.GetComponent<UISprite>().color = FisColor;
			isHave.transform.FindChild("Label").GetComponent<UILabel>().text = "已拥有";
			FJButton.GetComponent<BoxCollider>().enabled = true;
			FJButton.transform.FindChild("Background").GetComponent<UISprite>().color = FHCFJColor;
			FJButton.transform.FindChild("Label").GetComponent<UILabel>().text = "分解";
		}
		else
		{
			isHave.GetComponent<UISprite>().color = Color.red;
			isHave.transform.FindChild("Label").GetComponent<UILabel>().text = "未拥有";
			FJButton.GetComponent<BoxCollider>().enabled = false;
			FJButton.transform.FindChild("Background").GetComponent<UISprite>().color = Color.red;
			FJButton.transform.FindChild("Label").GetComponent<UILabel>().text = "不可分解";
		}
		if( nowSelsctProp.GetComponent<BagCubeSX>().isCanHC )
		{
			isHC.GetComponent<UISprite>().color = FisColor;
			isHC.transform.FindChild("Label").GetComponent<UILabel>().text = "可以合成";
			HCButton.GetComponent<BoxCollider>().enabled = true;
			HCButton.transform.FindChild("Background").GetComponent<UISprite>().color = FHCFJColor;
			HCButton.transform.FindChild("Label").GetComponent<UILabel>().text = "合成";
		}
		else
		{
			isHC.GetComponent<UISprite>().color = Color.red;
			isHC.transform.FindChild("Label").GetComponent<UILabel>().text = "材料不足";
			HCButton.GetComponent<BoxCollider>().enabled = false;
			HCButton.transform.FindChild("Background").GetComponent<UISprite>().color = Color.red;
			HCButton.transform.FindChild("Label").GetComponent<UILabel>().text = "不可合成";
		}
		
		
		// The selected button is disabled and tinted blue; the reset loops at the top undo both on
		// the next selection.
		button.GetComponent<UIButton>().enabled = false;
		button.GetComponent<UISprite>().color = Color.blue;
		JT.SetActive(true);
		
		Demand3DPropLog.GetComponent<UISprite>().spriteName = button.GetComponent<BagCubeSX>().log;
		Demand3DPropLog.GetComponent<UISprite>().enabled = true;
		DemandText.transform.FindChild("Label").GetComponent<UILabel>().text = button.GetComponent<BagCubeSX>().Information;
		DemandText.SetActive(true);
		// Always fills three rows whatever DemandNum is, so DemandName, DemandName2, P1NowHaveNum
		// and ZDHaveNum need at least three entries; the Icon3 sprites the craft animation flies
		// are set here too.
		for(int i=0; i<3; i++)
		{
			Icon3[i].GetComponent<UISprite>().spriteName = button.GetComponent<BagCubeSX>().DemandName[i];
			Demand3Log[i].GetComponent<UISprite>().spriteName = button.GetComponent<BagCubeSX>().DemandName[i];
			Demand3Log[i].GetComponent<UISprite>().enabled = true;
			Demand3Log[i].transform.FindChild("Name").GetComponent<UILabel>().text = button.GetComponent<BagCubeSX>().DemandName2[i];
			Demand3Log[i].transform.FindChild("NowNum").GetComponent<UILabel>().text = ""+button.GetComponent<BagCubeSX>().P1NowHaveNum[i];
			Demand3Log[i].transform.FindChild("andNum").GetComponent<UILabel>().text="/  " +button.GetComponent<BagCubeSX>().ZDHaveNum[i];
			// A count shows green when enough is held and red otherwise; with 2 held and 3 needed
			// the row reads "2" in red next to "/  3".
			if(button.GetComponent<BagCubeSX>().P1NowHaveNum[i] >= button.GetComponent<BagCubeSX>().ZDHaveNum[i])
			{
				Demand3Log[i].transform.FindChild("NowNum").GetComponent<UILabel>().color = Color.green;
			}
			else
			{
				Demand3Log[i].transform.FindChild("NowNum").GetComponent<UILabel>().color = Color.red;
			}
			// A required amount of zero or less blanks both counts, so an unused slot shows only
			// its name.
			if(button.GetComponent<BagCubeSX>().ZDHaveNum[i] <= 0)
			{
				Demand3Log[i].transform.FindChild("NowNum").GetComponent<UILabel>().text = null;
				Demand3Log[i].transform.FindChild("andNum").GetComponent<UILabel>().text = null;
			}
			
		}		
	}
	
	/// <summary>
	/// Switching category clears the selection and status, resets every category colour, marks the
	/// clicked button yellow and shows only the panel matching its name; any other name leaves all
	/// three panels hidden.
	/// </summary>
	private void ClassButtonClick(GameObject button)
	{
		isHave.SetActive(false);
		isHC.SetActive(false);
		FJButton.GetComponent<BoxCollider>().enabled = false;
		FJButton.transform.FindChild("Background").GetComponent<UISprite>().color = Color.red;
		FJButton.transform.FindChild("Label").GetComponent<UILabel>().text = "未选择物品";
		HCButton.GetComponent<BoxCollider>().enabled = false;
		HCButton.transform.FindChild("Background").GetComponent<UISprite>().color = Color.red;
		HCButton.transform.FindChild("Label").GetComponent<UILabel>().text = "未选择物品";
		
		for( int i=0; i<ALLPropLogButton.Length; i++)
		{
			ALLPropLogButton[i].GetComponent<UISprite>().color = Color.white;
			ALLPropLogButton[i].GetComponent<UIButton>().enabled = true;
		}
		for( int i=0; i<CarePropLogButton.Length; i++)
		{
			CarePropLogButton[i].GetComponent<UISprite>().color = Color.white;
			CarePropLogButton[i].GetComponent<UIButton>().enabled = true;
		}
		for( int i=0; i<FunctionPropLogButton.Length; i++)
		{
			FunctionPropLogButton[i].GetComponent<UISprite>().color = Color.white;
			FunctionPropLogButton[i].GetComponent<UIButton>().enabled = true;
		}
		
		JT.SetActive(false);
		
		Demand3DPropLog.GetComponent<UISprite>().enabled = false;
		DemandText.transform.FindChild("Label").GetComponent<UILabel>().text = "请选择要合成的物品!";
		for( int i=0; i<3; i++)
		{
			Demand3Log[i].GetComponent<UISprite>().enabled = false;
			Demand3Log[i].transform.FindChild("Name").GetComponent<UILabel>().text = null;
			Demand3Log[i].transform.FindChild("NowNum").GetComponent<UILabel>().text = null;
			Demand3Log[i].transform.FindChild("andNum").GetComponent<UILabel>().text = null;
		}
		for(int i=0; i<ClassButton.Length; i++)
		{
			ClassButton[i].GetComponent<UIButton>().enabled = true;
			ClassButton[i].GetComponent<UISprite>().color = FClass;
		}
		
		All.SetActive(false);
		Care.SetActive(false);
		Function.SetActive(false);
		nowSelsctProp = null;
		button.GetComponent<UIButton>().enabled = false;
		button.GetComponent<UISprite>().color = Color.yellow;
		
		switch( button.name )
		{
		case "All":
			All.SetActive(true);
			break;
		case "Care":
			Care.SetActive(true);
			break;
		case "Function":
			Function.SetActive(true);
			break;
		}
	}
	
	private void HCFJButtonClick(GameObject button)
	{
		// Does nothing without a selection; the button's name, "HC" or "FJ", picks the action.
		if( nowSelsctProp )
		{
			switch(button.name)
			{
			case "HC":
				// Craft proceeds when BagCubeKZ.nowi is below ZDNum: with ZDNum 20, nowi 19
				// proceeds and nowi 20 opens the prompt with TSistoHC true.
				if( BagCubeKZ.nowi < BagCubeKZ.ZDNum )
				{
					OutSystemButton.GetComponent<BoxCollider>().enabled = false;
					// from and to are swapped so the panels slide from shown to hidden; the
					// opening phase and sufOK write the originals back.
					BlackUI.GetComponent<TweenPosition>().from = FLeftT;//right
					BlackUI.GetComponent<TweenPosition>().to = FLeftF;
					BlackUI.GetComponent<TweenPosition>().ResetToBeginning();
					DemandUI.GetComponent<TweenPosition>().from = FrightT;//left
					DemandUI.GetComponent<TweenPosition>().to = FrightF;
					DemandUI.GetComponent<TweenPosition>().ResetToBeginning();
					BlackUI.GetComponent<TweenPosition>().enabled = true;
					DemandUI.GetComponent<TweenPosition>().enabled = true;
					HCFirst1 = HCFirst2 = HCFirst = true;
					OKHC = true;
					isHCorFJ = false;
				}
				else
				{
					TSistoHC = true;
					TSBagNull.SetActive(true);	
				}
				break;
			case "FJ":
				// Decompose needs ZDNum minus nowi above 2: with ZDNum 20, nowi 17 gives 3 and
				// proceeds, while nowi 18 gives 2 and opens the prompt.
				if( BagCubeKZ.ZDNum - BagCubeKZ.nowi > 2 )
				{
					OutSystemButton.GetComponent<BoxCollider>().enabled = false;
					BlackUI.GetComponent<TweenPosition>().from = FLeftT;//right
					BlackUI.GetComponent<TweenPosition>().to = FLeftF;
					BlackUI.GetComponent<TweenPosition>().ResetToBeginning();
					DemandUI.GetComponent<TweenPosition>().from = FrightT;//left
					DemandUI.GetComponent<TweenPosition>().to = FrightF;
					DemandUI.GetComponent<TweenPosition>().ResetToBeginning();
					BlackUI.GetComponent<TweenPosition>().enabled = true;
					DemandUI.GetComponent<TweenPosition>().enabled = true;
					FJFirst = true;
					NowFJPropIcon.GetComponent<UISprite>().spriteName = nowSelsctProp.GetComponent<BagCubeSX>().log;
					for( int i=0; i<IconFJ3.Length; i++)
					{
						IconFJ3[i].transform.FindChild("Num").GetComponent<UILabel>().text = null;
						// Integer Random.Range excludes its maximum, so the +1 makes each roll run
						// from 0 to ZDHaveNum[i] inclusive; a requirement of 3 yields 0, 1, 2 or
						// 3. The roll happens now so the shown amounts match what sufOK gives.
						RNum[i] = Random.Range(0,nowSelsctProp.GetComponent<BagCubeSX>().ZDHaveNum[i]+1);
						IconFJ3[i].GetComponent<UISprite>().spriteName = nowSelsctProp.GetComponent<BagCubeSX>().DemandName[i];
						IconFJ3[i].transform.FindChild("Label").GetComponent<UILabel>().text = nowSelsctProp.GetComponent<BagCubeSX>().DemandName2[i];
					}
					// Every Num label was blanked above; only the first DemandNum get their
					// amount, so unused slots stay empty.
					for( int i=0; i<nowSelsctProp.GetComponent<BagCubeSX>().DemandNum; i++)
					{
						IconFJ3[i].transform.FindChild("Num").GetComponent<UILabel>().text = "获得：  "+ RNum[i];
					}
					OKFJ = true;
					isHCorFJ = true;
				}
				else
				{
					TSistoHC = false;
					TSBagNull.SetActive(true);	
				}
				break;
			}
		}
	}
	
	public void OpenSystem()
	{
		//播放声音
		AudioSource.PlayClipAtPoint(MC[0],transform.position);
		openNum ++;
		p1wt.GetComponent<p1>().setP1NotGame();
		if( openNum > 1 )
		{
			AudioSource.PlayClipAtPoint(MC[5],transform.position);
		}
		
		// Setup runs only when the screen is not already open: it hides CloseUI, asks MenuTX to
		// close its menu, raises isOpen and refreshes every recipe so ownership and craftability
		// match the current bag.
		if( !nowisOP )
		{
			for(int i=0; i<CloseUI.Length; i++)
			{
				CloseUI[i].SetActive(false);
			}
			MenuTX mtx = transform.GetComponent<MenuTX>();
			mtx.isCloseMenu = true;
			isOpen = true;
			zjr.canToSynUI = true;
			for( int i=0; i<ALLPropLogButton.Length; i++)
			{
				ALLPropLogButton[i].GetComponent<BagCubeSX>().setDemandProp();
			}
			for( int i=0; i<CarePropLogButton.Length; i++)
			{
				CarePropLogButton[i].GetComponent<BagCubeSX>().setDemandProp();
			}
			for( int i=0; i<FunctionPropLogButton.Length; i++)
			{
				FunctionPropLogButton[i].GetComponent<BagCubeSX>().setDemandProp();
			}
		}
	}
	/// <summary>
	/// Exit handler: restores CloseUI at once and leaves the rest of the teardown to Update on the
	/// next frame through isClose.
	/// </summary>
	public void outSystem(GameObject button)
	{
		isClose = true;
		p1wt.GetComponent<p1>().setP1OKtGame();
		for(int i=0; i<CloseUI.Length; i++)
		{
			CloseUI[i].SetActive(true);
		}
	}
	/// <summary>
	/// Recomputes the requirement state of all 44 recipe buttons, then clears the selection and
	/// returns to the All panel with no category highlighted; sufOK calls it after each bag change.
	/// </summary>
	public void refhALLProp()
	{
		for( int i=0; i<ALLPropLogButton.Length; i++)
		{
			ALLPropLogButton[i].GetComponent<BagCubeSX>().setDemandProp();
		}
		for( int i=0; i<CarePropLogButton.Length; i++)
		{
			CarePropLogButton[i].GetComponent<BagCubeSX>().setDemandProp();
		}
		for( int i=0; i<FunctionPropLogButton.Length; i++)
		{
			FunctionPropLogButton[i].GetComponent<BagCubeSX>().setDemandProp();
		}
		
		isHave.SetActive(false);
		isHC.SetActive(false);
		FJButton.GetComponent<BoxCollider>().enabled = false;
		FJButton.transform.FindChild("Background").GetComponent<UISprite>().color = Color.red;
		FJButton.transform.FindChild("Label").GetComponent<UILabel>().text = "未选择物品";
		HCButton.GetComponent<BoxCollider>().enabled = false;
		HCButton.transform.FindChild("Background").GetComponent<UISprite>().color = Color.red;
		HCButton.transform.FindChild("Label").GetComponent<UILabel>().text = "未选择物品";
		
		for( int i=0; i<ALLPropLogButton.Length; i++)
		{
			ALLPropLogButton[i].GetComponent<UISprite>().color = Color.white;
			ALLPropLogButton[i].GetComponent<UIButton>().enabled = true;
		}
		for( int i=0; i<CarePropLogButton.Length; i++)
		{
			CarePropLogButton[i].GetComponent<UISprite>().color = Color.white;
			CarePropLogButton[i].GetComponent<UIButton>().enabled = true;
		}
		for( int i=0; i<FunctionPropLogButton.Length; i++)
		{
			FunctionPropLogButton[i].GetComponent<UISprite>().color = Color.white;
			FunctionPropLogButton[i].GetComponent<UIButton>().enabled = true;
		}
		
		JT.SetActive(false);
		
		Demand3DPropLog.GetComponent<UISprite>().enabled = false;
		DemandText.transform.FindChild("Label").GetComponent<UILabel>().text = "请选择要合成的物品!";
		for( int i=0; i<3; i++)
		{
			Demand3Log[i].GetComponent<UISprite>().enabled = false;
			Demand3Log[i].transform.FindChild("Name").GetComponent<UILabel>().text = null;
			Demand3Log[i].transform.FindChild("NowNum").GetComponent<UILabel>().text = null;
			Demand3Log[i].transform.FindChild("andNum").GetComponent<UILabel>().text = null;
		}
		for(int i=0; i<ClassButton.Length; i++)
		{
			ClassButton[i].GetComponent<UIButton>().enabled = true;
			ClassButton[i].GetComponent<UISprite>().color = FClass;
		}
		
		All.SetActive(true);
		Care.SetActive(false);
		Function.SetActive(false);
		
		nowSelsctProp = null;
	}
	

	/// <summary>
	/// Bag-full prompt handler: "not" just hides the prompt, "ok" starts the remembered action
	/// anyway, and any other name does nothing.
	/// </summary>
	private void tsWindow(GameObject button)
	{
		if(button.name == "not")
		{
			TSBagNull.SetActive(false);
		}
		if( button.name == "ok")
		{
			if( TSistoHC )
			{
				// Repeats the craft setup of HCFJButtonClick without its bag check.
				OutSystemButton.GetComponent<BoxCollider>().enabled = false;
				BlackUI.GetComponent<TweenPosition>().from = FLeftT;//right
				BlackUI.GetComponent<TweenPosition>().to = FLeftF;
				BlackUI.GetComponent<TweenPosition>().ResetToBeginning();
				DemandUI.GetComponent<TweenPosition>().from = FrightT;//left
				DemandUI.GetComponent<TweenPosition>().to = FrightF;
				DemandUI.GetComponent<TweenPosition>().ResetToBeginning();
				BlackUI.GetComponent<TweenPosition>().enabled = true;
				DemandUI.GetComponent<TweenPosition>().enabled = true;
				HCFirst1 = HCFirst2 = HCFirst = true;
				OKHC = true;
				isHCorFJ = false;
			}
			else
			{
				// Repeats the decompose setup without its bag check, rolling RNum afresh.
				OutSystemButton.GetComponent<BoxCollider>().enabled = false;
				BlackUI.GetComponent<TweenPosition>().from = FLeftT;//right
				BlackUI.GetComponent<TweenPosition>().to = FLeftF;
				BlackUI.GetComponent<TweenPosition>().ResetToBeginning();
				DemandUI.GetComponent<TweenPosition>().from = FrightT;//left
				DemandUI.GetComponent<TweenPosition>().to = FrightF;
				DemandUI.GetComponent<TweenPosition>().ResetToBeginning();
				BlackUI.GetComponent<TweenPosition>().enabled = true;
				DemandUI.GetComponent<TweenPosition>().enabled = true;
				FJFirst = true;
				NowFJPropIcon.GetComponent<UISprite>().spriteName = nowSelsctProp.GetComponent<BagCubeSX>().log;
				for( int i=0; i<IconFJ3.Length; i++)
				{
					IconFJ3[i].transform.FindChild("Num").GetComponent<UILabel>().text = null;
					RNum[i] = Random.Range(0,nowSelsctProp.GetComponent<BagCubeSX>().ZDHaveNum[i]+1);
					IconFJ3[i].GetComponent<UISprite>().spriteName = nowSelsctProp.GetComponent<BagCubeSX>().DemandName[i];
					IconFJ3[i].transform.FindChild("Label").GetComponent<UILabel>().text = nowSelsctProp.GetComponent<BagCubeSX>().DemandName2[i];
				}
				for( int i=0; i<nowSelsctProp.GetComponent<BagCubeSX>().DemandNum; i++)
				{
					IconFJ3[i].transform.FindChild("Num").GetComponent<UILabel>().text = "获得：  "+ RNum[i];
				}
				OKFJ = true;
				isHCorFJ = true;
			}
			TSBagNull.SetActive(false);
		}
	}
	
}
