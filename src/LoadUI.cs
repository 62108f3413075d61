/*
 * Lists saved games as entries in a UIGrid and keeps the save index in PlayerPrefs. Each save name
 * is a prefix for keys that hold its display name, time, job, coordinates and a saved marker.
 * addDate creates an entry and index key for a newly saved name, and FaddDate only builds an entry
 * for a save that already exists. Clicking an entry selects it (LoadOnclick), after which the
 * shared load/delete buttons either start a reload through static flags on SaveAndLoad and p1, or
 * delete the save's keys and its entry.
 */
using UnityEngine;

public class LoadUI : MonoBehaviour
{
    public GameObject Gr;
    public GameObject LoadCubeIn;
    public GameObject load;
    public GameObject delete;
    public UILabel nowSelectName;
    public UILabel xyz;

    public GameObject nowSelectWT;
    public GameObject NewGamewt;
    public SaveAndLoad sl;

    /// <summary>
    /// Highest save index handed out, also written to the "存档数" key. DeleteDate lowers it by one.
    /// </summary>
    public int DateNum;//数量
    /// <summary>
    /// Prefix for the index keys, so that DateString + n maps slot n to an escaped save name.
    /// </summary>
    public string DateString;//标记

    /// <summary>
    /// Index that FaddDate gives the entry as its name and number label.
    /// </summary>
    public int nowI;
	// Use this for initialization
	void Start ()
    {
        // Both buttons share one handler, which branches on the names "Load" and "Delete".
        UIEventListener.Get(load).onClick = loadOrD;
        UIEventListener.Get(delete).onClick = loadOrD;
    }
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    /// <summary>
    /// Builds a grid entry for an existing save. Its labels come from the URL-escaped PlayerPrefs
    /// strings stored under the save name plus each suffix.
    /// </summary>
    public void FaddDate(string name)
    {
        GameObject QBT = (GameObject)Instantiate(LoadCubeIn, transform.position, LoadCubeIn.transform.localRotation);
        QBT.transform.parent = Gr.transform;
        QBT.transform.localPosition = LoadCubeIn.transform.localPosition;
        QBT.transform.localScale = LoadCubeIn.transform.localScale;
        QBT.transform.FindChild("SaveName").GetComponent<UILabel>().text = WWW.UnEscapeURL(PlayerPrefs.GetString(name + "名"));
        QBT.transform.FindChild("Sname").GetComponent<UILabel>().text = WWW.UnEscapeURL(PlayerPrefs.GetString(name + "时间")) + ":" + WWW.UnEscapeURL(PlayerPrefs.GetString(name + "职"));
        UIEventListener.Get(QBT).onClick = LoadOnclick;
        // Sets repositionNow and enables the grid so that the new entry is laid out.
        Gr.gameObject.GetComponent<UIGrid>().repositionNow = true;
        Gr.gameObject.GetComponent<UIGrid>().enabled = true;

        QBT.name = "" + nowI;
        QBT.transform.FindChild("num").GetComponent<UILabel>().text = nowI + "";
    }

    /// <summary>
    /// Does nothing if the name already has its saved marker, so repeated saves under the same name
    /// add no new entry.
    /// </summary>
    public void addDate(string name)//每当存档之后都有
    {
        if (!PlayerPrefs.HasKey(name + "存"))
        {
            int savedDateNum = 0;
            GameObject QBT = (GameObject)Instantiate(LoadCubeIn, transform.position, LoadCubeIn.transform.localRotation);
            QBT.transform.parent = Gr.transform;
            QBT.transform.localPosition = LoadCubeIn.transform.localPosition;
            QBT.transform.localScale = LoadCubeIn.transform.localScale;
            QBT.transform.localRotation = Gr.transform.localRotation;
            QBT.transform.FindChild("SaveName").GetComponent<UILabel>().text = WWW.UnEscapeURL(PlayerPrefs.GetString(name + "名"));
            QBT.transform.FindChild("Sname").GetComponent<UILabel>().text = WWW.UnEscapeURL(PlayerPrefs.GetString(name + "时间")) + ":" + p1.p1Work;
            UIEventListener.Get(QBT).onClick = LoadOnclick;
            Gr.gameObject.GetComponent<UIGrid>().repositionNow = true;
            Gr.gameObject.GetComponent<UIGrid>().enabled = true;

            DateNum++;
            savedDateNum = DateNum;
            // Finds the first free index above DateNum. For example, with DateNum 3 and key
            // DateString+4 taken but DateString+5 free, the entry is named 5 and "存档数" becomes 5,
            // then DateNum is restored to 4.
            while (PlayerPrefs.HasKey(DateString  + DateNum))
            {
                DateNum++;
            }
            QBT.name = DateNum + "";
            QBT.transform.FindChild("num").GetComponent<UILabel>().text = QBT.name;
            PlayerPrefs.SetInt("存档数", DateNum);
            PlayerPrefs.SetString(DateString + DateNum, WWW.EscapeURL(name));
            DateNum = savedDateNum;

            // The marker is written after the index, so the guard above skips this name on later
            // saves.
            PlayerPrefs.SetString(name + "存", "ok");
            if (!PlayerPrefs.HasKey("存数"))
            {
                PlayerPrefs.SetInt("存数", 1);
            }
            else
            {
                PlayerPrefs.SetInt("存数", PlayerPrefs.GetInt("存数") + 1);
            }
        }
    }
    /// <summary>
    /// Needs a selected entry with a non-empty name. The counter and index key are only touched
    /// while DateNum is above zero, but the save data and the entry are removed in either case.
    /// </summary>
    public void DeleteDate()
    {
        if (nowSelectWT && nowSelectName.text != "")
        {
            
            if (DateNum > 0)
            {
                DateNum--;

                PlayerPrefs.SetInt("存档数", DateNum);
                // The entry's name is its index, so this removes the DateString + index key that
                // addDate wrote.
                PlayerPrefs.DeleteKey(DateString + nowSelectWT.name);
                PlayerPrefs.DeleteKey(nowSelectName.text + "存");
            }
            
            sl.DeleteDate(nowSelectName.text);
            Destroy(nowSelectWT);
            Gr.gameObject.GetComponent<UIGrid>().repositionNow = true;
            Gr.gameObject.GetComponent<UIGrid>().enabled = true;
            nowSelectName.text = null;
            xyz.text = null;
        }
    }
    
    /// <summary>
    /// Selects a save entry and shows its stored X, Y and Z as integers. GetInt returns 0 for keys
    /// that are missing.
    /// </summary>
    public void LoadOnclick(GameObject button)
    {
        nowSelectName.text = button.transform.FindChild("SaveName").GetComponent<UILabel>().text;
        nowSelectWT = button;
        xyz.text = "X:" + PlayerPrefs.GetInt(nowSelectName.text + "X") + " Y:" + PlayerPrefs.GetInt(nowSelectName.text + "Y") + " Z:" + PlayerPrefs.GetInt(nowSelectName.text + "Z");

    }
    public void loadOrD(GameObject button)
    {
        if (button.name == "Load")
        {
            if (nowSelectName.text != "" && nowSelectWT)
            {
                p1.p1Work = "";
                NewGamewt.SetActive(false);
                // The static load flag and the save name are set before p1.RGame is called.
                SaveAndLoad.isLoadto = true;
                SaveAndLoad.loadnameto = nowSelectName.text;
                p1.RGame();
            }
        }
        if (button.name == "Delete")
        {
            DeleteDate();
        }
    }
}
