/*
 * Drives the main menu. Each button in allButton gets a click handler that slides the left menu
 * out and the chosen panel in, plus a hover handler that toggles the button's sprite. Update
 * derives the static canOC flag from leftui's tween every frame, and MainLoadUI reads that flag to
 * ignore clicks while the menu is moving. LoadRoomName is the shared scene name that LoadGameRoom
 * loads.
 */
using UnityEngine;
public class MainUI : MonoBehaviour {
	/// <summary>
	/// True only while leftui's TweenPosition is disabled; rewritten every frame in Update.
	/// </summary>
	public static bool canOC;

	public GameObject[] allButton;
	
	public GameObject leftui;
	
	public GameObject WorkUI;
	
	public GameObject LoadUI;
	
	public GameObject ScoreUI;
	
	public GameObject SetUI;
	
	public GameObject WorkerUI;
	public GameObject wout;
	
	private TweenPosition lep;

	public static string LoadRoomName;
	void Start () {
		Screen.showCursor=true;
	
		for(int i=0;i<allButton.Length;i++)
		{
			// All buttons share one click handler and one hover handler, which tell them apart by
			// GameObject name.
			UIEventListener.Get(allButton[i]).onClick=onCBMain;
			UIEventListener.Get(allButton[i]).onHover=onCHMain;
		}
		lep=leftui.GetComponent<TweenPosition>();
		// wout only closes the worker panel, through clo.
		UIEventListener.Get (wout).onClick=clo;
	}
	
	void Update () {
		if(lep.enabled==true)
		{
			canOC=false;
		}
		else
		{
			canOC=true;
		}
	}
	
	public void onCBMain(GameObject button)
	{
		if(canOC==true)
		{
			// Each panel case reverses two tweens by swapping their ends. If a panel last tweened
			// from A to B and rests at B, then to becomes A and from becomes B, so it slides back;
			// the next press sends it to B again. ResetToBeginning and enabling the tween start
			// the move, and SetActive shows the panel if it was hidden.
			switch(button.name)
			{
			case "NewGame":
				leftui.GetComponent<TweenPosition>().to=leftui.GetComponent<TweenPosition>().from;
				leftui.GetComponent<TweenPosition>().from=leftui.transform.localPosition;
				leftui.GetComponent<TweenPosition>().ResetToBeginning();
				leftui.GetComponent<TweenPosition>().enabled=true;
				
				
				
				WorkUI.GetComponent<TweenPosition>().to=WorkUI.GetComponent<TweenPosition>().from;
				WorkUI.GetComponent<TweenPosition>().from=WorkUI.transform.localPosition;
				WorkUI.GetComponent<TweenPosition>().ResetToBeginning();
				WorkUI.GetComponent<TweenPosition>().enabled=true;
				WorkUI.SetActive(true);
				
				
				break;
			case "LoadGame":
				leftui.GetComponent<TweenPosition>().to=leftui.GetComponent<TweenPosition>().from;
				leftui.GetComponent<TweenPosition>().from=leftui.transform.localPosition;
				leftui.GetComponent<TweenPosition>().ResetToBeginning();
				leftui.GetComponent<TweenPosition>().enabled=true;
				
				LoadUI.GetComponent<TweenPosition>().to=LoadUI.GetComponent<TweenPosition>().from;
				LoadUI.GetComponent<TweenPosition>().from=LoadUI.transform.localPosition;
				LoadUI.GetComponent<TweenPosition>().ResetToBeginning();
				LoadUI.GetComponent<TweenPosition>().enabled=true;
				LoadUI.SetActive(true);
				break;
				
			case "Score":
				leftui.GetComponent<TweenPosition>().to=leftui.GetComponent<TweenPosition>().from;
				leftui.GetComponent<TweenPosition>().from=leftui.transform.localPosition;
				leftui.GetComponent<TweenPosition>().ResetToBeginning();
				leftui.GetComponent<TweenPosition>().enabled=true;
				
				ScoreUI.GetComponent<TweenPosition>().to=ScoreUI.GetComponent<TweenPosition>().from;
				ScoreUI.GetComponent<TweenPosition>().from=ScoreUI.transform.localPosition;
				ScoreUI.GetComponent<TweenPosition>().ResetToBeginning();
				ScoreUI.GetComponent<TweenPosition>().enabled=true;
				ScoreUI.SetActive(true);
				break;
			case "Set":
				leftui.GetComponent<TweenPosition>().to=leftui.GetComponent<TweenPosition>().from;
				leftui.GetComponent<TweenPosition>().from=leftui.transform.localPosition;
				leftui.GetComponent<TweenPosition>().ResetToBeginning();
				leftui.GetComponent<TweenPosition>().enabled=true;
				
				SetUI.GetComponent<TweenPosition>().to=SetUI.GetComponent<TweenPosition>().from;
				SetUI.GetComponent<TweenPosition>().from=SetUI.transform.localPosition;
				SetUI.GetComponent<TweenPosition>().ResetToBeginning();
				SetUI.GetComponent<TweenPosition>().enabled=true;
				SetUI.SetActive(true);
				break;
			case "ZXK":
				leftui.GetComponent<TweenPosition>().to=leftui.GetComponent<TweenPosition>().from;
				leftui.GetComponent<TweenPosition>().from=leftui.transform.localPosition;
				leftui.GetComponent<TweenPosition>().ResetToBeginning();
				leftui.GetComponent<TweenPosition>().enabled=true;
				
				WorkerUI.GetComponent<TweenPosition>().to=WorkerUI.GetComponent<TweenPosition>().from;
				WorkerUI.GetComponent<TweenPosition>().from=WorkerUI.transform.localPosition;
				WorkerUI.GetComponent<TweenPosition>().ResetToBeginning();
				WorkerUI.GetComponent<TweenPosition>().enabled=true;
				WorkerUI.SetActive(true);
				break;
			case "Out":
				
				Application.Quit();
				
				break;
			}
		}
	}
	/// <summary>
	/// Runs the same reversal as the ZXK case but leaves WorkerUI active, so it only slides the
	/// panels back.
	/// </summary>
	public void clo (GameObject button)
	{
		leftui.GetComponent<TweenPosition>().to=leftui.GetComponent<TweenPosition>().from;
		leftui.GetComponent<TweenPosition>().from=leftui.transform.localPosition;
		leftui.GetComponent<TweenPosition>().ResetToBeginning();
		leftui.GetComponent<TweenPosition>().enabled=true;
		
		WorkerUI.GetComponent<TweenPosition>().to=WorkerUI.GetComponent<TweenPosition>().from;
		WorkerUI.GetComponent<TweenPosition>().from=WorkerUI.transform.localPosition;
		WorkerUI.GetComponent<TweenPosition>().ResetToBeginning();
		WorkerUI.GetComponent<TweenPosition>().enabled=true;
	}
	/// <summary>
	/// Hover highlight: the button's UISprite is shown while the pointer is over it and hidden when
	/// it leaves.
	/// </summary>
	public void onCHMain(GameObject button,bool state)
	{
		
		if(state==true)
		{
			button.GetComponent<UISprite>().enabled=true;}
		else
		{
			button.GetComponent<UISprite>().enabled=false;}
	}
}
