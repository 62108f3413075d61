/*
 * Keeps the settings panel and the static MainSetUI values in step each frame, and applies volume,
 * mouse sensitivity and fullscreen; the OK button also applies the quality level and resolution.
 */
using UnityEngine;
public class SetUI : MonoBehaviour {
	
	public GameObject OK;
	
	public UIToggle opMC;
	public UIToggle FullS;
	public UISlider MCV;
	public UISlider MouseSpeed;
	public UILabel ViewQ;
	public UILabel ViewW;
	public MouseLook xm;
	public MouseLook ym;
	public MainGameTime mg;
	
	bool isF;

	void Start () {
		UIEventListener.Get (OK).onClick=OKonC;
	}
	
	void Update () {
		if(opMC.value==true)
		{
			AudioListener.volume=MCV.value;
		}
		else 
		{
			AudioListener.volume=0;

		}

		// The slider value is scaled by 20, so 0.5 gives a sensitivity of 10 on both axes.
		xm.sensitivityX=MouseSpeed.value*20;
		ym.sensitivityY=MouseSpeed.value*20;
		// On the first frame isF is false, so the widgets are filled from MainSetUI; on later
		// frames the widgets are copied back into MainSetUI.
		if(isF==true)
		{

			MainSetUI.fullS=FullS.value;
			MainSetUI.ViewQS=ViewQ.text;
			MainSetUI.winS=ViewW.text;
		}
		else
		{

			FullS.value=MainSetUI.fullS;
			ViewQ.text=MainSetUI.ViewQS;
			ViewW.text=MainSetUI.winS;
			isF=true;
		}
		if(MainSetUI.fullS==true)
		{
			Screen.fullScreen=true;
		}
		else
		{
			Screen.fullScreen=false;
		}

		
	}
	
	void OKonC(GameObject button)
	{
		mg.setSimpleTips("设置已生效","OK");
		if(opMC.value==true)
		{
			AudioListener.volume=MCV.value;
		}
		else 
		{
			AudioListener.volume=0;
			
		}
		AudioListener.volume=MCV.value;
		
		xm.sensitivityX=MouseSpeed.value*20;
		ym.sensitivityY=MouseSpeed.value*20;//视角速度初始化
		// Only the listed labels change the quality level or resolution; any other text leaves
		// them as they are.
		switch(MainSetUI.ViewQS)
		{
		case "较差":
			QualitySettings.currentLevel=QualityLevel.Fastest;
			break;
		case "差":
			QualitySettings.currentLevel=QualityLevel.Fast;
			break;
		case "一般":
			QualitySettings.currentLevel=QualityLevel.Simple;
			break;
		case "好":
			QualitySettings.currentLevel=QualityLevel.Good;
			break;
		case "极好":
			QualitySettings.currentLevel=QualityLevel.Beautiful;
			break;
		case "最高":
			QualitySettings.currentLevel=QualityLevel.Fantastic;
			break;
		}//质量初始化
		switch(MainSetUI.winS)
		{
		case "1280*720":
			Screen.SetResolution(1280,720,false);
			break;
		case "1366*768":
			Screen.SetResolution(1366,768,false);
			break;
		}


		if(FullS.value==true)
		{
			Screen.fullScreen=true;
		}
		else
		{
			Screen.fullScreen=false;
		}//全屏
	}
}
