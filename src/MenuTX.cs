/*
 * Opens and closes the in-game menu with Escape, playing it as a rotation tween, and switches
 * which menu panel is shown. Update runs three stages: open, then a close request that starts the
 * 0-to-90 turn, then, once that turn ends, hiding the menu and giving control back to the player.
 * MenuisLook marks the menu as open and MenuisLooktoDown marks it as closing. Both must be false
 * before Escape can open the menu again. ButtonClick highlights one menu button and shows its
 * panel. The bag handling resets shared static state on BagUIKZ and BagCubeKZ.
 */
using UnityEngine;

public class MenuTX : MonoBehaviour
{
public bool MenuisLook;
public bool MenuisLooktoDown;
/// <summary>
/// Set by the close button. Update treats it like a second Escape press.
/// </summary>
public bool isCloseMenu;
public GameObject Menu;
public GameObject MenuCloseButton;
public GameObject BagUI;
public GameObject SystemUI;
public GameObject PlayerUI;
public GameObject LoadUI;
public GameObject SetUI;
public GameObject p1wt;
public GameObject exitUI;
public GameObject[] SystemUIButton;
public GameObject[] MenuButton;
public GameObject[] CloseUI;
/// <summary>
/// The normal button colour, read in Awake from MenuButton[2]. The array needs at least three
/// entries, and every button is put back to this colour on a click.
/// </summary>
Color fc;
MainGameTime mg;
public AudioClip[] MC;
public FirsfStory fst;
public static bool isClickBag=false;
/// <summary>
/// Latches to true the first time exitUI is seen active while the menu is shut. When the menu
/// closes, exitUI is shown again only if this is set. Start clears it.
/// </summary>
public static bool exitUIisOK;
void Awake()
{mg=GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
	fc=MenuButton[2].transform.FindChild("Background").GetComponent<UISprite>().color;
		for(int i=0;i<MenuButton.Length;i++)
		{
		UIEventListener.Get(MenuButton[i]).onClick = ButtonClick;

		}
		
		   UIEventListener.Get(MenuCloseButton).onClick = CloseMenu;
		   
	isClickBag=false;
	
}
void Start()
{exitUIisOK=false;
	
}
	void Update () 
	{if(exitUI.activeInHierarchy)
	{exitUIisOK=true;
	}
		// Opening is blocked while the menu is open or closing, and while p1.nowNotMenu is true.
		if(MenuisLook==false&&MenuisLooktoDown==false&&Input.GetKeyDown(KeyCode.Escape)&&p1.nowNotMenu!=true)
		{
AudioSource.PlayClipAtPoint(MC[0],transform.position);
		// The bag is reset only if it has been opened before: props shown again, cells and
		// category buttons enabled with their stored colours, selection cleared, and the delete
		// window hidden. Category 0 is then marked selected.
		if(isClickBag)
		{for (var i = 0; i < BagCubeKZ.nowHaveProp.Length; i ++)
				{
				if(BagCubeKZ.nowHaveProp[i])
					{
					BagCubeKZ.nowHaveProp[i].SetActive (true);
					}
				}
				
				for(int i=0;i<BagUIKZ.BagCube.Length;i++)
				{BagUIKZ.BagCube[i].GetComponent<UIButton>().enabled=true;
				BagUIKZ.BagCube[i].GetComponent<UISprite>().color=BagUIKZ.CubeColor;
				}
				
				for(int i=0;i<BagUIKZ.ClassButtom.Length;i++)
				{BagUIKZ.ClassButtom[i].GetComponent<UIButton>().enabled=true;
				BagUIKZ.ClassButtom[i].GetComponent<UISprite>().color=BagUIKZ.ClassColor[i];
				}
				BagUIKZ.NowSelectProp=null;
				for(int i=0;i<BagUIKZ.BagCube.Length;i++)
				{BagUIKZ.BagCube[i].transform.FindChild("Equipment").gameObject.SetActive(false);
				BagUIKZ.BagCube[i].transform.FindChild("get").gameObject.SetActive(false);
				}BagUI.GetComponent<BagUIKZ>().setDeleteNumWindow.SetActive(false);
				BagUI.GetComponent<BagUIKZ>().setDeleteNumWindow.GetComponent<TweenScale>().ResetToBeginning();
				BagUI.GetComponent<BagUIKZ>().setDeleteNumWindow.GetComponent<TweenScale>().enabled=true;
				BagUIKZ.BeginArr=true;
				if(BagUIKZ.ClassButtom[0])
				{BagUIKZ.ClassButtom[0].GetComponent<UIButton>().enabled=false;
				BagUIKZ.ClassButtom[0].GetComponent<UISprite>().color=Color.black;
				}
				
			}
			
		MenuisLook=true;
		isCloseMenu=false;
		Menu.GetComponent<TweenRotation>().enabled=true;
		}
		// This block also runs in the frame the menu opened, with the same Escape still down: there
		// it freezes the player and hides the HUD, and the opening turn, already running, keeps it
		// from starting the closing turn.
		if(MenuisLook==true)
		{
		Menu.SetActive(true);
			if(Input.GetKeyDown(KeyCode.Escape)||(isCloseMenu==true))
			{
								AudioSource.PlayClipAtPoint(MC[1],transform.position);
					isCloseMenu=false;
					p1wt.GetComponent<p1>().setP1NotGame();
					
				for(int i=0;i<CloseUI.Length;i++)
				{CloseUI[i].SetActive(false);
				}if(exitUI.activeInHierarchy)
				{
				exitUI.SetActive(false);
				}
				// Starts the 0-to-90 turn only when no tween is running. A second Escape during
				// the turn does not restart it.
				if(Menu.GetComponent<TweenRotation>().enabled!=true)
				{
	Menu.GetComponent<TweenRotation>().from=new Vector3(0,0,0);
	Menu.GetComponent<TweenRotation>().to=new Vector3(0,90,0);
	Menu.GetComponent<TweenRotation>().ResetToBeginning();
	Menu.GetComponent<TweenRotation>().enabled=true;
	MenuisLooktoDown=true;
				}
				
			}
			// Runs only after the closing turn has finished, since the tween disables itself when
			// done.
			if(MenuisLook==true&&MenuisLooktoDown==true&&Menu.GetComponent<TweenRotation>().enabled==false)
				{MenuisLook=false;
	MenuisLooktoDown=false;
	Menu.SetActive(false);
	// Resets the tween to 90-to-0 so that the next time the menu opens it turns back into view.
	Menu.GetComponent<TweenRotation>().from=new Vector3(0,90,0);
	Menu.GetComponent<TweenRotation>().to=new Vector3(0,0,0);
	Menu.GetComponent<TweenRotation>().ResetToBeginning();
	Menu.GetComponent<TweenRotation>().enabled=true;
	// Gives control back only when fst.kk is not true.
	if(fst.kk!=true)
	{p1wt.GetComponent<p1>().setP1OKtGame();
	}
	for(int i=0;i<CloseUI.Length;i++)
				{CloseUI[i].SetActive(true);
				}if(exitUIisOK)
				{exitUI.SetActive(true);
				}
				}	
		}
	}
	/// <summary>
	/// Re-enables every menu button in its normal colour, then disables the clicked one and turns
	/// it black, so only one is marked at a time.
	/// </summary>
	private void ButtonClick(GameObject button)
	{for(int i=0;i<MenuButton.Length;i++)
	{MenuButton[i].GetComponent<UIButton>().enabled=true;
	MenuButton[i].transform.FindChild("Background").GetComponent<UISprite>().color=fc;
	}button.GetComponent<UIButton>().enabled=false;
	button.transform.FindChild("Background").GetComponent<UISprite>().color=Color.black;

			// Saves each WorkUI.jsNum entry under the keys WorkJS0, WorkJS1 and so on, then loads
			// the "load" scene with "main" as its target room.
			if(button.name=="SystemButton")
			{
			for(int i=0;i<WorkUI.jsNum.Length;i++)
			{PlayerPrefs.SetInt("WorkJS"+i,WorkUI.jsNum[i]);
			}
			MainUI.LoadRoomName="main";
				Application.LoadLevel("load");
			}
			if(button.name=="BagButton")
			{
				BagUI.SetActive(true);
				
			// This is the same bag reset as on opening the menu, so the bag opens in a known
			// state.
			if(isClickBag)
			{
				for (var i = 0; i < BagCubeKZ.nowHaveProp.Length; i ++)
				{
				if(BagCubeKZ.nowHaveProp[i])
					{
					BagCubeKZ.nowHaveProp[i].SetActive (true);
					}
				}
				for(int i=0;i<BagUIKZ.BagCube.Length;i++)
				{BagUIKZ.BagCube[i].GetComponent<UIButton>().enabled=true;
				BagUIKZ.BagCube[i].GetComponent<UISprite>().color=BagUIKZ.CubeColor;
				}
				
				for(int i=0;i<BagUIKZ.ClassButtom.Length;i++)
				{BagUIKZ.ClassButtom[i].GetComponent<UIButton>().enabled=true;
				BagUIKZ.ClassButtom[i].GetComponent<UISprite>().color=BagUIKZ.ClassColor[i];
				}
				BagUIKZ.NowSelectProp=null;
				for(int i=0;i<BagUIKZ.BagCube.Length;i++)
				{BagUIKZ.BagCube[i].transform.FindChild("Equipment").gameObject.SetActive(false);
				BagUIKZ.BagCube[i].transform.FindChild("get").gameObject.SetActive(false);
				}BagUI.GetComponent<BagUIKZ>().setDeleteNumWindow.SetActive(false);
				BagUI.GetComponent<BagUIKZ>().setDeleteNumWindow.GetComponent<TweenScale>().ResetToBeginning();
				BagUI.GetComponent<BagUIKZ>().setDeleteNumWindow.GetComponent<TweenScale>().enabled=true;
				BagUIKZ.BeginArr=true;
				if(BagUIKZ.ClassButtom[0])
				{BagUIKZ.ClassButtom[0].GetComponent<UIButton>().enabled=false;
				BagUIKZ.ClassButtom[0].GetComponent<UISprite>().color=Color.black;
				}
				
				}
				
				
			}else
			{
				// Any other button hides the bag and replays the scale tweens on the delete window
				// and the 3D preview.
				BagUI.SetActive(false);
			BagUI.GetComponent<BagUIKZ>().setDeleteNumWindow.SetActive(false);
				BagUI.GetComponent<BagUIKZ>().setDeleteNumWindow.GetComponent<TweenScale>().ResetToBeginning();
				BagUI.GetComponent<BagUIKZ>().setDeleteNumWindow.GetComponent<TweenScale>().enabled=true;
			BagUI.transform.FindChild("Bag").transform.FindChild("BagLeft").transform.FindChild("Prop3DXS").GetComponent<TweenScale>().ResetToBeginning();
				BagUI.transform.FindChild("Bag").transform.FindChild("BagLeft").transform.FindChild("Prop3DXS").GetComponent<TweenScale>().enabled=true;
			}
			// The Player, Load and Set panels are each shown only for their own button and hidden
			// on every other click.
			if(button.name=="Player")
			{
				PlayerUI.SetActive(true);
				// Refreshes the stats, including the name, which only setV writes.
				PlayerUI.GetComponent<PalayerUI>().setV();
			}else
			{	PlayerUI.SetActive(false);
				PlayerUI.transform.FindChild("PlayerBack").GetComponent<TweenScale>().ResetToBeginning();
				PlayerUI.transform.FindChild("PlayerBack").GetComponent<TweenScale>().enabled=true;
			}
			if(button.name=="Load")
			{
				LoadUI.SetActive(true);
				
			}else
			{LoadUI.SetActive(false);
				
			}
			if(button.name=="Set")
			{
				SetUI.SetActive(true);
				
			}else
			{SetUI.SetActive(false);
				
			}
			
			}
			
			private void CloseMenu(GameObject button)
			{isCloseMenu=true;
			}
}
