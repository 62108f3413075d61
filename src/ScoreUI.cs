/*
 * Builds a list of saved player entries from PlayerPrefs and lets the user add entries, delete
 * them and slide the panels away. Entries are stored under numbered slot keys, along with a stored
 * count. Start scans those slots and calls FaddDate to create one grid row per entry. addDate and
 * addDate2 write a new name into the first free slot after the count. Each row is named after its
 * slot so that DelDate can remove the matching keys, and MainUI.canOC gates both deletion and the
 * panel tweens.
 */
using UnityEngine;
public class ScoreUI : MonoBehaviour
{
    public GameObject ScoreIN;
    public GameObject Gr;
    public GameObject outto;
    public GameObject leftui;
    public GameObject workUI;
    /// <summary>
    /// In-memory entry count, loaded from the count key. After saving, addDate and addDate2 set it
    /// to the old count plus one, not to the slot actually used.
    /// </summary>
    public int DateNum=0;
    /// <summary>
    /// Slot index of the entry FaddDate is about to build. It must be set before each call because
    /// it becomes the row's name.
    /// </summary>
    public int nowI;
    /// <summary>
    /// When this is true at Start, pn is saved as a new entry and then both are cleared.
    /// </summary>
    public static bool NULLcanSET = false;
    public static string pn;
	// Use this for initialization
	void Start () {
        // A pending entry is saved before loading, so the slot scan below lists it too; it counts
        // on from the stored player count.
        if (NULLcanSET)
        {
            DateNum = PlayerPrefs.GetInt("玩家数量");
            addDate2(pn);
            NULLcanSET = false;
            pn = null;
        }
        UIEventListener.Get(outto).onClick = Outto;
        if (PlayerPrefs.HasKey("玩家数量"))
        {
            DateNum = PlayerPrefs.GetInt("玩家数量");
            // Scans slots 0 through 500 inclusive, so an entry stored above slot 500 is never
            // listed.
            for (int i = 0; i <= 500;i++ )
            {
                if(PlayerPrefs.HasKey(i+"玩家"))
                {
                    nowI = i;
                    FaddDate(WWW.UnEscapeURL( PlayerPrefs.GetString(i + "玩家")));
                }
            }
        }
        
     
        print(PlayerPrefs.GetInt("存数"));
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    public void FaddDate(string name)
    {
        string s1n = string.Empty;
        GameObject row = (GameObject)Instantiate(ScoreIN,transform.position,ScoreIN.transform.localRotation);
        row.transform.parent = Gr.transform;
        row.transform.localPosition = ScoreIN.transform.localPosition;
        row.transform.localScale = ScoreIN.transform.localScale;
        row.transform.FindChild("name").GetComponent<UILabel>().text = name;
        // The second label shows the value stored under the entry name plus p1n, unescaped. A
        // missing key leaves only the prefix.
        s1n = WWW.UnEscapeURL(PlayerPrefs.GetString(name + "p1n"));
        row.transform.FindChild("text").GetComponent<UILabel>().text = "玩家名称：  "+ s1n;
        UIEventListener.Get(row.transform.FindChild("Del").gameObject).onClick = DelDate;
        Gr.gameObject.GetComponent<UIGrid>().repositionNow = true;
        Gr.gameObject.GetComponent<UIGrid>().enabled = true;
        // DelDate reads this name as the slot number of the key to delete.
        row.name = string.Empty+nowI; 
    }
    public void addDate(string name)
    {
        
        int firstSlot;
       
        string s1n = string.Empty;
        GameObject row = (GameObject)Instantiate(ScoreIN, transform.position, ScoreIN.transform.localRotation);
        row.transform.parent = Gr.transform;
        row.transform.localPosition = ScoreIN.transform.localPosition;
        row.transform.localScale = ScoreIN.transform.localScale;
        row.transform.FindChild("name").GetComponent<UILabel>().text = name;
        s1n = WWW.UnEscapeURL(PlayerPrefs.GetString(name + "p1n"));
        row.transform.FindChild("text").GetComponent<UILabel>().text = "玩家名称：  " + s1n;
        UIEventListener.Get(row.transform.FindChild("Del").gameObject).onClick = DelDate;
        Gr.gameObject.GetComponent<UIGrid>().repositionNow = true;
        Gr.gameObject.GetComponent<UIGrid>().enabled = true;
        DateNum++;
        // Example: with DateNum 3 and slots 4 and 5 taken, the loop stops at 6. Slot 6 and count 6
        // are saved, the row is named 6, and DateNum goes back to 4.
        firstSlot = DateNum;
        while (PlayerPrefs.HasKey(DateNum+"玩家"))
        {
            DateNum++;
        }
         
        row.name = DateNum+string.Empty; 
        PlayerPrefs.SetInt("玩家数量", DateNum);
        PlayerPrefs.SetString(DateNum + "玩家", WWW.EscapeURL(name));
        DateNum = firstSlot;
    }

    public void addDate2( string name )
    {
        int firstSlot;
        // Same free-slot search as addDate, but without building a row.
        DateNum++;
        firstSlot = DateNum;
        while (PlayerPrefs.HasKey(DateNum + "玩家"))
        {
            DateNum++;
        }
        PlayerPrefs.SetInt("玩家数量", DateNum);
        PlayerPrefs.SetString(DateNum + "玩家", WWW.EscapeURL(name));
        DateNum = firstSlot;
    }

    public void DelDate(GameObject button)
    {
        if (MainUI.canOC)
        {
            GameObject Destroyer = null;
            // At zero the count is not lowered and no keys are deleted, but the row below is still
            // destroyed.
            if (DateNum > 0)
            {
                DateNum--;
                PlayerPrefs.SetInt("玩家数量", DateNum);
                // The row, which is the button's parent, is named after its slot, so this removes
                // the stored name. The next line removes the name's p1n value.
                PlayerPrefs.DeleteKey(button.transform.parent.gameObject.name + "玩家");
                PlayerPrefs.DeleteKey(button.transform.parent.transform.FindChild("name").GetComponent<UILabel>().text + "p1n");
            }
            Destroyer = button.transform.parent.gameObject;
            Destroy(button);
            Destroy(Destroyer);
            Gr.gameObject.GetComponent<UIGrid>().repositionNow = true;
            Gr.gameObject.GetComponent<UIGrid>().enabled = true;
        }
    }

    public void Outto(GameObject button)
    {
        if (MainUI.canOC)
        {
            // Swaps ends: the tween now runs from the current position back to its previous start,
            // so a second call returns each panel to where the first call found it.
            leftui.gameObject.GetComponent<TweenPosition>().to = leftui.gameObject.GetComponent<TweenPosition>().from;
            leftui.gameObject.GetComponent<TweenPosition>().from = leftui.transform.localPosition;
            leftui.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
            leftui.gameObject.GetComponent<TweenPosition>().enabled = true;

            workUI.gameObject.GetComponent<TweenPosition>().to = workUI.gameObject.GetComponent<TweenPosition>().from;
            workUI.gameObject.GetComponent<TweenPosition>().from = workUI.transform.localPosition;
            workUI.gameObject.GetComponent<TweenPosition>().ResetToBeginning();
            workUI.gameObject.GetComponent<TweenPosition>().enabled = true;
        }
    }
}
