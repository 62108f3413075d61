/*
 * Keeps the settings panel's audio, mouse-speed, quality, resolution and full-screen choices in
 * static fields, so they outlive this component and the scene. Update copies the widgets into
 * those statics every frame and applies volume and full-screen at once. Start writes the statics
 * back into the widgets the next time a panel starts. The OK handler applies quality and
 * resolution, and the back handler slides two panels to where they started.
 */
using UnityEngine;
using System.Collections.Generic;
public class MainSetUI : MonoBehaviour 
{

	public GameObject OK;
	public GameObject OUT;
	public GameObject leftui;
	public GameObject workUI;
	
	public UIToggle opMC;
 	public UIToggle FullS;
 	public UISlider MCV;
 	
public UISlider MouseSpeed;
public UILabel ViewQ;
public UILabel ViewW;
/// <summary>
/// Mouse speed scaled by 20 in Update and OKonC: a slider value of 0.5 gives 10.
/// </summary>
public static float xm;
public static float ym;
/// <summary>
/// Set by the OK button only; nothing in this class reads it.
/// </summary>
public static bool isset;
public static string ViewQS;
public static string winS;
public static bool fullS;
/// <summary>
/// False only before any panel has started. The first Start sets it, and every later Start restores
/// the saved values instead of keeping the widgets' defaults.
/// </summary>
public static bool isf;
void Start () {
UIEventListener.Get(OK).onClick=OKonC;
UIEventListener.Get(OUT).onClick=outto;
	if(isf)
	{FullS.value=fullS;
	ViewQ.text=ViewQS;
	ViewW.text=winS;
		}else
		{isf=true;
		}
 	
 	
 
}
	void Update () {
		if(opMC.value)
		{	AudioListener.volume=MCV.value;
		}
		else
		{
				AudioListener.volume=0;
		}
	// Recomputed every frame, so the speed changes while the slider moves, before OK is pressed.
	xm=MouseSpeed.value*20;
	 ym=MouseSpeed.value*20;
	 ViewQS=ViewQ.text;
	 fullS=FullS.value;
	 winS=ViewW.text;
	 if(fullS==true)
	{Screen.fullScreen=true;
	}else
	{Screen.fullScreen=false;
}}
void OKonC(GameObject button)
{ 		isset=true;
	if(opMC.value)
		{	AudioListener.volume=MCV.value;
		}
		else
		{
				AudioListener.volume=0;
		}
		AudioListener.volume=MCV.value;
		xm=MouseSpeed.value*20;
	 ym=MouseSpeed.value*20;
		// Maps six fixed label texts, in order, to the Fastest through Fantastic levels. Any other
		// text leaves the quality level as it was.
		switch(ViewQS)
		{case "较差":
			QualitySettings.currentLevel=QualityLevel.Fastest;
			break; case "差":
			QualitySettings.currentLevel=QualityLevel.Fast;
			break;case "一般":
			QualitySettings.currentLevel=QualityLevel.Simple;
			break;case "好":
			QualitySettings.currentLevel=QualityLevel.Good;
			break;case "极好":
			QualitySettings.currentLevel=QualityLevel.Beautiful;
			break;case "最高":
			QualitySettings.currentLevel=QualityLevel.Fantastic;
			break;}
		// Only these two strings change the resolution. Both calls pass windowed, and full-screen
		// is reapplied from the toggle right after.
		switch(winS)
		{case "1280*720":
			Screen.SetResolution(1280,720,false);print(winS);
			break;case "1366*768":
			Screen.SetResolution(1366,768,false);print(winS);
			break;
			}
			if(fullS==true)
	{Screen.fullScreen=true;
	}else
	{Screen.fullScreen=false;
}}
/// <summary>
/// Runs only while MainUI.canOC is true. It makes each tween's old start point its target and the
/// current position its start, so the panel slides back from wherever it is.
/// </summary>
public void outto(GameObject button)
{if(MainUI.canOC)
{leftui.GetComponent<TweenPosition>().to=leftui.GetComponent<TweenPosition>().from;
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
