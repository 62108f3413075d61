/*
 * Runs the bag panel. Category tabs filter the items held in BagCubeKZ.nowHaveProp. Clicking one
 * of the 30 bag cubes selects an item and shows its 3D model, description, value and name, and
 * hovering previews another item before falling back to the selection. The selection is kept in
 * the static NowSelectProp and the clicked cube in NowSelectB, and the trash, quantity-window,
 * equip and take actions all work on it, then reset cube colors, action buttons and the detail
 * panel. Start must run first: it fills the static arrays, saves the original colors, wires every
 * NGUI listener and arms the one-time grid relayout that Update performs.
 */
using UnityEngine;

public class BagUIKZ : MonoBehaviour
{
	
    public GameObject[] AllClassButtom;//所有的分类按钮
    /// <summary>
    /// Static copy of the inspector array, sized to 5 in Start so that other scripts can reach the
    /// tabs without a reference to this component.
    /// </summary>
    public static GameObject[] ClassButtom;//所有的分类按钮
    /// <summary>
    /// Each tab's sprite color, saved in Start before tab 0 is blackened and indexed like
    /// ClassButtom, so that switching tabs can restore the ones not chosen.
    /// </summary>
    public static Color[] ClassColor;
    /// <summary>
    /// Cube 0's starting color, used as the unselected color for every cube whenever a selection is
    /// cleared.
    /// </summary>
    public static Color CubeColor;
	/// <summary>
	/// Holds 30 cubes, found under BagG by the child names "0" to "29". A cube's name is parsed
	/// back into its index in BagCubeKZ.nowHaveProp.
	/// </summary>
	public static GameObject[] BagCube;//背包方块
	/// <summary>
	/// 3D preview objects. Each is matched by name against an item's log field, and at most one is
	/// shown at a time.
	/// </summary>
	public GameObject[] Prop3DWT;
	public GameObject BagG;//背包中组件

    public GameObject BagKJ;
    
    public GameObject UIRoot;
    public GameObject setDeleteNumWindow;//窗口
    /// <summary>
    /// Both this button and setDeleteNumWindowOUT call setDeleteNumWindowButton, which tells them
    /// apart by the names "ok" and "not".
    /// </summary>
    public GameObject setDeleteNumWindowOK;
    public GameObject setDeleteNumWindowOUT;
    public GameObject PlayerUIwt;//玩家ui组件
	public static GameObject NowSelectProp;//当前选中的道具
    /// <summary>
    /// Cube of the current selection. Hover-exit parses its name to restore that item's details
    /// after another cube was previewed.
    /// </summary>
    public GameObject NowSelectB;
    

    private BagCubeKZ BagKZSc;

    public MainGameTime mg;
    public GameObject loadPropwt;
    
    /// <summary>
    /// The window's child named "Input". It is prefilled with the item's full count and parsed as
    /// the number to delete.
    /// </summary>
    private UIInput setDeleteNumWindowInput;
    
    public UITextList PropSXText;//道具属性
    public UILabel PropPrecious;
    public UILabel PropName;

    /// <summary>
    /// Time gathered since BeginArr was set, used to delay the grid relayout.
    /// </summary>
    private float timeys;

    /// <summary>
    /// Set at the end of Start, and cleared by Update once the delayed relayout has been requested.
    /// </summary>
    public static bool BeginArr;
    /// <summary>
    /// DProp on the scene object "p1". toEquipment calls its UseProp after setting
    /// DProp.isEquipment and DProp.PropName.
    /// </summary>
    private DProp dp;
	void Awake ()
	{
		
    }

    void Start ()
    {
        // Clears any selection left in the static field from an earlier instance before the panel
        // is used.
        NowSelectProp = null;
        BeginArr = false;
        dp = (GameObject.Find("p1")).GetComponent<DProp>();
        // The copy loop below assumes AllClassButtom has at most five entries. ClassColor and the
        // listener loop use this array's length of 5.
        ClassButtom = new GameObject[5];
        for (int a = 0; a < AllClassButtom.Length; a++)
        {
            ClassButtom[a] = AllClassButtom[a];
        }
        setDeleteNumWindowInput = (setDeleteNumWindow.transform.FindChild("Input")).GetComponent<UIInput>();
        BagKZSc = UIRoot.GetComponent<BagCubeKZ>();
        // Colors are read before tab 0 is turned black, so ClassColor[0] holds its real color for
        // later restoring.
        ClassColor = new Color[ClassButtom.Length];
        BagCube = new GameObject[30];
		for (int i1=0;i1<ClassButtom.Length;i1++)
		{
			UIEventListener.Get(ClassButtom[i1]).onClick=ClassButtonClick;
            ClassColor[i1] = ClassButtom[i1].GetComponent<UISprite>().color;
        }
        // Tab 0 starts as the active tab, disabled and black, just as ClassButtonClick marks a
        // chosen tab.
        ClassButtom[0].GetComponent<UIButton>().enabled = false;
        ClassButtom[0].GetComponent<UISprite>().color = Color.black;

        for (int c = 0; c < BagCube.Length; c++)
        {
            // The cube's name doubles as its slot index, which the click and hover handlers parse
            // with int.Parse.
            BagCube[c] = (BagG.transform.FindChild("" + c)).gameObject;
            UIEventListener.Get(BagCube[c]).onClick = BagCubeButtonClick;
            UIEventListener.Get(BagCube[c]).onHover = moveBagCubeButtonClick;
            // Both action buttons go to toEquipment, which branches on the clicked child's name.
            UIEventListener.Get((BagCube[c].transform.FindChild("Equipment")).gameObject).onClick = toEquipment;
            UIEventListener.Get((BagCube[c].transform.FindChild("get")).gameObject).onClick = toEquipment;
        }
        // Read after the lookup loop, so BagCube[0] is already assigned.
        CubeColor = BagCube[0].GetComponent<UISprite>().color;
        
        UIEventListener.Get(setDeleteNumWindowOK).onClick = setDeleteNumWindowButton;
        UIEventListener.Get(setDeleteNumWindowOUT).onClick = setDeleteNumWindowButton;
        timeys = 0;
        // Arms the delayed relayout in Update, only after every cube and listener is set up.
        BeginArr = true;
       MenuTX.isClickBag = true;
    }
    void Update()
    {
        if (BeginArr)
        {
            timeys += Time.deltaTime;
            // Waits until at least 0.02 s has built up. At 60 fps (about 0.0167 s per frame) that
            // happens on the second frame, at about 0.033 s. The grid is then repositioned once
            // and the flag cleared.
            if (timeys >= 0.02f)
            {
                BagCubeKZ.uig.repositionNow = true;
                BagCubeKZ.uig.enabled = true;
                BagCubeKZ.Arrangement = true;
                timeys = 0;
                BeginArr = false;
            }
        }
    }
    /// <summary>
    /// Any tab except "Trash" clears the selection, marks itself as active, reshows every item and
    /// then hides the items whose PropClass differs from the tab's name. "Trash" deletes the
    /// selected item or asks how many to delete.
    /// </summary>
    void ClassButtonClick(GameObject button)
    {
        if (button.name != "Trash")
        {
            // Requests a grid relayout so the items still visible close up after filtering.
            BagCubeKZ.uig.repositionNow = true;
            BagCubeKZ.uig.enabled = true;

            BagCubeKZ.Arrangement = true;

            NowSelectProp = null;
            setDeleteNumWindow.SetActive(false);
            // The window's scale tween is rewound and re-enabled after hiding, ready to play from
            // the start when the window is next shown.
            setDeleteNumWindow.GetComponent<TweenScale>().ResetToBeginning();
            setDeleteNumWindow.GetComponent<TweenScale>().enabled = true;
            for (int i = 0; i < BagCube.Length; i++)
            {
                (BagCube[i].transform.FindChild("Equipment")).gameObject.SetActive(false);
                (BagCube[i].transform.FindChild("get")).gameObject.SetActive(false);
            }
            for (int a = 0; a < BagCube.Length; a++)
            {
                BagCube[a].GetComponent<UIButton>().enabled = true;
                BagCube[a].GetComponent<UISprite>().color = CubeColor;
            }
            for (int b = 0; b < ClassButtom.Length; b++)
            {
                ClassButtom[b].GetComponent<UIButton>().enabled = true;
                ClassButtom[b].GetComponent<UISprite>().color = ClassColor[b];
            }
            // The chosen tab is disabled and blackened after all tabs are restored, so exactly one
            // tab is marked.
            button.GetComponent<UIButton>().enabled = false;
            button.GetComponent<UISprite>().color = Color.black;
            // Every stored item is reactivated first, so the filter below starts from the full set
            // and not from the last tab's result.
            for (int c = 0; c < BagCubeKZ.nowHaveProp.Length; c++)
            {
                if (BagCubeKZ.nowHaveProp[c])
                {
                    BagCubeKZ.nowHaveProp[c].SetActive(true);
                }
            }
        }
        else
        {
            // Acts only on a selection that is also visible under the current filter, because
            // hidden items report activeInHierarchy as false.
            if (NowSelectProp && NowSelectProp.activeInHierarchy)
            {
                // A single unit is deleted at once. For example, num 1 calls DeleteIcon(1, log),
                // while num 3 opens the window prefilled with "3".
                if (NowSelectProp.GetComponent<BagCubeSX>().num <= 1)
                {
                    BagKZSc.DeleteIcon(1, NowSelectProp.GetComponent<BagCubeSX>().log);
                    for (int i = 0; i <BagCube.Length; i++)
                    {
                        BagCube[i].GetComponent<UIButton>().enabled = true;
                        BagCube[i].GetComponent<UISprite>().color = CubeColor;
                    }
                    for (int a = 0; a < Prop3DWT.Length; a++)
                    {
                        Prop3DWT[a].SetActive(false);
                    }
                    PropSXText.Clear();
                    PropPrecious.text = null;
                    PropName.text = null;
                    for (int b = 0; b < BagCube.Length; b++)
                    {
                        (BagCube[b].transform.FindChild("Equipment")).gameObject.SetActive(false);
                        (BagCube[b].transform.FindChild("get")).gameObject.SetActive(false);
                    }
                }
                else
                {
                    print("数量大于1");
                    setDeleteNumWindowInput.value = NowSelectProp.GetComponent<BagCubeSX>().num + "";
                    setDeleteNumWindow.SetActive(true);
                }
            }
        }
        // Names other than the ones listed below, including "Trash", match no case and leave
        // visibility as set above. Filtering depends on PropClass being spelled exactly like the
        // tab's name.
        switch (button.name)
		{
            case "All":
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; i++)
                {
                    if (BagCubeKZ.nowHaveProp[i])
                    {
                        BagCubeKZ.nowHaveProp[i].SetActive(true);
                    }
                }
                break;
            case "Care":
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; i++)
                { 
                    if (BagCubeKZ.nowHaveProp[i])
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().PropClass != button.name)
                        {
                            BagCubeKZ.nowHaveProp[i].SetActive(false);
                            
                        }
                    }
                }
                break;
            case "Function":
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; i++)
                {
                    if (BagCubeKZ.nowHaveProp[i])
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().PropClass != button.name)
                        {
                            BagCubeKZ.nowHaveProp[i].SetActive(false);
                            
                        }
                    }
                }
                break;
            case "Spare parts":
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; i++)
                {
                    if (BagCubeKZ.nowHaveProp[i])
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().PropClass != button.name)
                        {
                            BagCubeKZ.nowHaveProp[i].SetActive(false);
                            
                        }
                    }
                }
                break;


        }
	}

    /// <summary>
    /// Selects the item in the clicked cube. It first clears every cube's highlight, the action
    /// buttons and the detail panel, then fills them again only if the slot holds an item that is
    /// visible under the current tab. Clicking an empty or filtered slot therefore just deselects.
    /// </summary>
    void  BagCubeButtonClick(GameObject button)
    {
        for (int a = 0; a < BagCube.Length; a++)
        {
            (BagCube[a].transform.FindChild("Equipment")).gameObject.SetActive(false);
            (BagCube[a].transform.FindChild("get")).gameObject.SetActive(false);
        }
        for (int i = 0; i < BagCube.Length; i++)
        {
            BagCube[i].GetComponent<UIButton>().enabled = true;
            BagCube[i].GetComponent<UISprite>().color = CubeColor;
        }
        NowSelectProp = null;
        PropSXText.Clear();
        PropPrecious.text = null;
        PropName.text = null;
        for (int b = 0; b < Prop3DWT.Length; b++)
        {
            Prop3DWT[b].SetActive(false);
        }
        // The cube's name, for example "7", is parsed to index 7 of nowHaveProp. A null entry or
        // an item hidden by the filter fails this test.
        if (BagCubeKZ.nowHaveProp[int.Parse(button.name)] && BagCubeKZ.nowHaveProp[int.Parse(button.name)].activeInHierarchy)
        {
            (button.transform.FindChild("Equipment")).gameObject.SetActive(true);
            (button.transform.FindChild("get")).gameObject.SetActive(true);
            // Equippable items get a clickable "Equipment" child, and the others a clickable "get"
            // child. Only the BoxCollider decides which one reacts, since both stay visible. The
            // UIButtons are turned off before the collider change and back on after it.
            if (BagCubeKZ.nowHaveProp[int.Parse(button.name)].GetComponent<BagCubeSX>().isEquipment)
            {
                (button.transform.FindChild("Equipment")).gameObject.GetComponent<UIButton>().enabled = false;
                (button.transform.FindChild("get")).gameObject.GetComponent<UIButton>().enabled = false;
                (button.transform.FindChild("Equipment")).gameObject.GetComponent<BoxCollider>().enabled = true;
                (button.transform.FindChild("get")).gameObject.GetComponent<BoxCollider>().enabled = false;
                (button.transform.FindChild("Equipment")).gameObject.GetComponent<UIButton>().enabled = true;
                (button.transform.FindChild("get")).gameObject.GetComponent<UIButton>().enabled = true;
            }
            else
            {
                (button.transform.FindChild("Equipment")).gameObject.GetComponent<UIButton>().enabled = false;
                (button.transform.FindChild("get")).gameObject.GetComponent<UIButton>().enabled = false;
                (button.transform.FindChild("Equipment")).gameObject.GetComponent<BoxCollider>().enabled = false;
                (button.transform.FindChild("get")).gameObject.GetComponent<BoxCollider>().enabled = true;
                (button.transform.FindChild("Equipment")).gameObject.GetComponent<UIButton>().enabled = true;
                (button.transform.FindChild("get")).gameObject.GetComponent<UIButton>().enabled = true;
            }
            
            
            // The selected cube is disabled and blackened so that it stays marked until the next
            // reset.
            button.GetComponent<UIButton>().enabled = false;
            button.GetComponent<UISprite>().color = Color.black;
            
            // Both the item and its cube are stored. Hover-exit and toEquipment read them later.
            NowSelectProp = BagCubeKZ.nowHaveProp[int.Parse(button.name)].gameObject;
            NowSelectB = button;
            
            for (int a = 0; a < Prop3DWT.Length; a++)
            {
                Prop3DWT[a].SetActive(false);
            }
            for (int a = 0; a < Prop3DWT.Length; a++)
            {
                // Shows the first preview whose name equals the item's log. If none matches, none
                // is shown.
                if (Prop3DWT[a].name ==BagCubeKZ.nowHaveProp[int.Parse(button.name)].gameObject.GetComponent<BagCubeSX>().log)
                {
                    Prop3DWT[a].SetActive(true);
                    break;
                }
            }
            PropSXText.Add(BagCubeKZ.nowHaveProp[int.Parse(button.name)].GetComponent<BagCubeSX>().Information);
            PropPrecious.text = ""+ BagCubeKZ.nowHaveProp[int.Parse(button.name)].GetComponent<BagCubeSX>().Precious;
            PropName.text = BagCubeKZ.nowHaveProp[int.Parse(button.name)].GetComponent<BagCubeSX>().ChinaName;
            
        }
    }
    /// <summary>
    /// Hover handler. Entering a cube previews that slot's item, and leaving restores the details
    /// of the selected item (through NowSelectB) or clears the panel when nothing is selected.
    /// </summary>
    void moveBagCubeButtonClick(GameObject button,bool h)
    {
        // Any exception, such as from an empty slot whose nowHaveProp entry is null, is caught and
        // ignored. Whatever was changed before it, such as hiding the previews, stays as it is.
        try
        {
            if (h)
            {
                for (int a = 0; a < Prop3DWT.Length; a++)
                {
                    Prop3DWT[a].SetActive(false);
                }
                for (int a = 0; a < Prop3DWT.Length; a++)
                {
                    if (Prop3DWT[a].name == BagCubeKZ.nowHaveProp[int.Parse(button.name)].gameObject.GetComponent<BagCubeSX>().log)
                    {
                        Prop3DWT[a].SetActive(true);
                        break;
                    }
                }
                PropSXText.Clear();
                PropSXText.Add(BagCubeKZ.nowHaveProp[int.Parse(button.name)].GetComponent<BagCubeSX>().Information);
                PropPrecious.text = "" + BagCubeKZ.nowHaveProp[int.Parse(button.name)].GetComponent<BagCubeSX>().Precious;
                PropName.text = BagCubeKZ.nowHaveProp[int.Parse(button.name)].GetComponent<BagCubeSX>().ChinaName;
            }
            else
            {
                // Tested with == null, so a selection whose object has been destroyed also counts
                // as empty here.
                if ( NowSelectProp == null)
                {
                    PropSXText.Clear();
                    PropPrecious.text = null;
                    PropName.text = null;
                    for (int a = 0; a < Prop3DWT.Length; a++)
                    {
                        Prop3DWT[a].SetActive(false);
                    }
                }
                else
                {
                    for (int i = 0; i < Prop3DWT.Length; i++)
                    {
                        Prop3DWT[i].SetActive(false);
                    }
                    for (int i = 0; i < Prop3DWT.Length; i++)
                    {
                        if (Prop3DWT[i].name == BagCubeKZ.nowHaveProp[int.Parse(NowSelectB.name)].gameObject.GetComponent<BagCubeSX>().log)
                        {
                            Prop3DWT[i].SetActive(true);
                            break;
                        }
                    }
                    PropSXText.Clear();
                    PropSXText.Add(BagCubeKZ.nowHaveProp[int.Parse(NowSelectB.name)].GetComponent<BagCubeSX>().Information);
                    PropPrecious.text = "" + BagCubeKZ.nowHaveProp[int.Parse(NowSelectB.name)].GetComponent<BagCubeSX>().Precious;
                    PropName.text = BagCubeKZ.nowHaveProp[int.Parse(NowSelectB.name)].GetComponent<BagCubeSX>().ChinaName;
                }
            }
        }
        catch (System.Exception)
        {
        }
    }
    /// <summary>
    /// "ok" deletes the typed quantity of the selected item, and "not" only closes the window. Both
    /// close it the same way as ClassButtonClick does.
    /// </summary>
    void setDeleteNumWindowButton(GameObject button)
    {
        if (button.name == "ok")
        {
            // int.Parse throws if the input is not a whole number. In that case nothing below it
            // in this branch runs and the window stays open.
            BagKZSc.DeleteIcon(int.Parse(setDeleteNumWindowInput.value), NowSelectProp.GetComponent<BagCubeSX>().log);

            // The quantity is compared against the item's num as read after DeleteIcon has run.
            // When it is at least that count, the selection visuals are cleared like a full
            // delete. Otherwise the cube stays selected.
            if (int.Parse(setDeleteNumWindowInput.value) >= NowSelectProp.GetComponent<BagCubeSX>().num)
            {
                for (int i = 0; i < BagCube.Length; i++)
                {
                    BagCube[i].GetComponent<UIButton>().enabled = true;
                    BagCube[i].GetComponent<UISprite>().color = CubeColor;
                }
                for (int i = 0; i < Prop3DWT.Length; i++)
                {
                        Prop3DWT[i].SetActive(false);
                }
                PropSXText.Clear();
                PropPrecious.text = null;
                PropName.text = null;
                for (int i = 0; i < BagCube.Length; i++)
                {
                    (BagCube[i].transform.FindChild("Equipment")).gameObject.SetActive(false);
                    (BagCube[i].transform.FindChild("get")).gameObject.SetActive(false);
                }
            }
            setDeleteNumWindow.SetActive(false);
            setDeleteNumWindow.GetComponent<TweenScale>().ResetToBeginning();
            setDeleteNumWindow.GetComponent<TweenScale>().enabled = true;
        }
        if (button.name == "not")
        {
            setDeleteNumWindow.SetActive(false);
            setDeleteNumWindow.GetComponent<TweenScale>().ResetToBeginning();
            setDeleteNumWindow.GetComponent<TweenScale>().enabled = true;
        }
    }
    /// <summary>
    /// Handles the selected cube's "Equipment" and "get" buttons. Equip puts the item into its
    /// player slot and takes one unit out of the bag. Get prepares the item to be used with TAB.
    /// Both finish by clearing all highlights and the detail panel.
    /// </summary>
    void toEquipment(GameObject button)
    {
        if (button.name == "Equipment")
        {
            // EquipmentClass picks the slot: "gun" is slot 0, "body" is slot 1 and "shoes" is slot
            // 2 of PalayerUI.EquipmentIcon. The string "null" as a sprite name means the slot is
            // empty.
            switch (NowSelectProp.GetComponent<BagCubeSX>().EquipmentClass)
            {
                case "gun":
                    if ((PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[0].gameObject.GetComponent<UISprite>().spriteName != "null"))
                    {
                        // An item already in the slot goes back into the bag, and then UseProp
                        // runs with isEquipment false and its name. The new item is then applied
                        // with isEquipment true. PropName is reset to null after each call.
                        UIRoot.GetComponent<BagCubeKZ>().addIcon((PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[0].gameObject.GetComponent<UISprite>().spriteName), 1);
                        DProp.isEquipment = false;
                        DProp.PropName = PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[0].gameObject.GetComponent<UISprite>().spriteName;
                        dp.UseProp();
                        DProp.PropName = null;
                    }
                    PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[0].gameObject.GetComponent<UISprite>().spriteName = NowSelectProp.GetComponent<BagCubeSX>().log;
                    DProp.isEquipment = true;
                    DProp.PropName = PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[0].gameObject.GetComponent<UISprite>().spriteName;
                    dp.UseProp();
                    DProp.PropName = null;
                    break;
                case "body":
                    if ((PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[1].gameObject.GetComponent<UISprite>().spriteName != "null"))
                    {
                        UIRoot.GetComponent<BagCubeKZ>().addIcon((PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[1].gameObject.GetComponent<UISprite>().spriteName), 1);
                        DProp.isEquipment = false;
                        DProp.PropName = PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[1].gameObject.GetComponent<UISprite>().spriteName;
                        dp.UseProp();
                        DProp.PropName = null;
                    }
                    PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[1].gameObject.GetComponent<UISprite>().spriteName = NowSelectProp.GetComponent<BagCubeSX>().log;
                    DProp.isEquipment = true;
                    DProp.PropName = PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[1].gameObject.GetComponent<UISprite>().spriteName;
                    dp.UseProp();
                    DProp.PropName = null;
                    // Body and shoes are also recorded in p1.nowE[0] and p1.nowE[1]. The gun slot
                    // is not.
                    p1.nowE[0] = NowSelectProp.GetComponent<BagCubeSX>().log;
                    break;
                case "shoes":
                    if ((PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[2].gameObject.GetComponent<UISprite>().spriteName != "null"))
                    {
                        UIRoot.GetComponent<BagCubeKZ>().addIcon((PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[2].gameObject.GetComponent<UISprite>().spriteName), 1);
                        DProp.isEquipment = false;
                        DProp.PropName = PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[2].gameObject.GetComponent<UISprite>().spriteName;
                        dp.UseProp();
                        DProp.PropName = null;
                    }
                    PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[2].gameObject.GetComponent<UISprite>().spriteName = NowSelectProp.GetComponent<BagCubeSX>().log;
                    DProp.isEquipment = true;
                    DProp.PropName = PlayerUIwt.GetComponent<PalayerUI>().EquipmentIcon[2].gameObject.GetComponent<UISprite>().spriteName;
                    dp.UseProp();
                    DProp.PropName = null;
                    p1.nowE[1] = NowSelectProp.GetComponent<BagCubeSX>().log;
                    break;


            }
            // Runs after the switch for every class value and removes one unit of the selected
            // item from the bag.
            UIRoot.GetComponent<BagCubeKZ>().DeleteIcon(1, NowSelectProp.GetComponent<BagCubeSX>().log);
        }
        else 
        {

            mg.PropIcon.spriteName = NowSelectProp.GetComponent<BagCubeSX>().log;
            if (NowSelectProp.GetComponent<BagCubeSX>().isCanTake)
            {
                // Items that can be taken set LoadProp.ZDgetProp, and LoadProp.Prop becomes the
                // child of loadPropwt named by the item's log.
                LoadProp.ZDgetProp = true;DProp.PropName = null;
                DProp.NoTakeButTake = false;
                LoadProp.Prop = loadPropwt.transform.FindChild(NowSelectProp.GetComponent<BagCubeSX>().log).gameObject;
            }
            else
            {
                // Otherwise any prop in hand is hidden and released, the aim icon switches to
                // "putProp", and DProp.PropName is set to the item's log with NoTakeButTake true.
                if (LoadProp.Prop)
                {
                    LoadProp.Prop.SetActive(false);
                }
                LoadProp.Prop = null;
                p1.putAim = false;
                mg.setAimIcon("putProp");
                LoadProp.Take = false;
                if (LoadProp.Prop)
                {
                    LoadProp.Prop.SetActive(false);
                }
                LoadProp.Prop = null;
                p1.isProp = false;
                p1.isGun = false;
                DProp.PropName = null;
                DProp.PropName = NowSelectProp.GetComponent<BagCubeSX>().log;
                DProp.NoTakeButTake = true;
            }
            mg.setSimpleTips("按下 TAB 键来使用道具", "OK");
        }

        // Clears the whole selection display once the action is done. NowSelectProp itself keeps
        // its value.
        for (int i = 0; i < BagCube.Length; i++)
        {
            BagCube[i].GetComponent<UIButton>().enabled = true;
            BagCube[i].GetComponent<UISprite>().color = CubeColor;
        }
        for (int a = 0; a < Prop3DWT.Length; a++)
        {
            Prop3DWT[a].SetActive(false);
        }
        PropSXText.Clear();
        PropPrecious.text = null;
        PropName.text = null;
        for (int a = 0; a < BagCube.Length; a++)
        {
            (BagCube[a].transform.FindChild("Equipment")).gameObject.SetActive(false);
            (BagCube[a].transform.FindChild("get")).gameObject.SetActive(false);
        }
    }
}
