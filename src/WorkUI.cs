/*
 * Runs a job-selection screen and the start of a new game. Start loads ten saved progress counters
 * from PlayerPrefs, and istojs compares them with per-index thresholds to mark jobs unlocked.
 * Clicking a job button opens a detail view for that index, and Update enables the confirm button
 * each frame only for an unlocked selection. okoutoC branches on the clicked object's name to go
 * back, leave, confirm the job, or accept a player name. An accepted name rolls and saves random
 * exit coordinates, then the open coroutine plays the door sequence and loads the "load" scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WorkUI
    : MonoBehaviour
{
    
    /// <summary>
    /// Detail panels indexed like ButtonWork; OPonC reads each panel's child "Name" label as the
    /// job name.
    /// </summary>
    public GameObject[] TextureUI;
    
    /// <summary>
    /// Each button's object name must parse as an integer, which indexes TextureUI, isJS and jsNum.
    /// </summary>
    public GameObject[] ButtonWork;
    
    /// <summary>
    /// Unlock flags per index; istojs only sets them to true.
    /// </summary>
    public bool[] isJS;
    
    /// <summary>
    /// Unlock thresholds; istojs reads indices 0 to 9, so this, isJS and ButtonWork need at least
    /// ten entries.
    /// </summary>
    public int[] zdjsNum;
    
    /// <summary>
    /// Static progress counters, reallocated with ten slots on every Start.
    /// </summary>
    public static int[] jsNum;
    
    public UILabel JSname;
    
    public UILabel JStext;
    
    public UILabel okl;
    
    public UILabel txt;
    
    public GameObject okb;
    
    public GameObject outb;
    
    public GameObject jsout;
    
    public GameObject OPView;
    
    public GameObject jsView;
    
    public GameObject leftui;
    
    public GameObject workUI;
    
    public GameObject mainC;
    
    public GameObject DoorWT;
    
    public GameObject black;
    
    public GameObject NameSetWin;
    
    public GameObject okname;
    
    public GameObject nameinput;
    
    public GameObject notname;
    
    public GameObject nownotname;
    
    public GameObject lastOUT;
    
    public GameObject SimpleTips;
    
    public GameObject nowSimple;
    
    /// <summary>
    /// okbb, okbp and cf are cached in Start so Update can toggle and recolor the confirm button
    /// every frame.
    /// </summary>
    private BoxCollider okbb;
    
    private UISprite okbp;
    
    private Color cf;
    
    /// <summary>
    /// Null or empty means nothing is selected, which keeps the confirm button disabled.
    /// </summary>
    public string nowSelectName;
    
    public int nowSelectINT;
    
    public ScoreUI s;
    
    /// <summary>
    /// Indices 0 through 6 are played, so at least seven clips are required.
    /// </summary>
    public AudioClip[] mc;
    
    /// <summary>
    /// Running count of unlocked jobs, compared with the saved count in istojs.
    /// </summary>
    private int nowJS;
    
    private int lastJS;
    
    private void Start()
    {
        for (int i = 0; (i < ButtonWork.Length); i = (i + 1)) {
            // Every job button shares OPonC, which tells them apart by object name.
            UIEventListener.Get(ButtonWork[i]).onClick = this.OPonC;
        }
        // These four objects share okoutoC, so their object names ("OK", "OUT", "jsout", "OKNAME")
        // decide what a click does.
        UIEventListener.Get(okb).onClick = this.okoutoC;
        UIEventListener.Get(outb).onClick = this.okoutoC;
        UIEventListener.Get(jsout).onClick = this.okoutoC;
        UIEventListener.Get(okname).onClick = this.okoutoC;
        UIEventListener.Get(lastOUT).onClick = this.lastOUTp;
        this.okbb = okb.GetComponent<BoxCollider>();
        this.okbp = okb.transform.FindChild("Background").GetComponent<UISprite>();
        // The exit button's normal tint is kept so the confirm button can be restored to it when
        // enabled.
        this.cf = outb.transform.FindChild("Background").GetComponent<UISprite>().color;
        jsNum = new int[10];
        // Only the first key is checked; when it exists all ten are read, and GetInt returns 0 for
        // any key that is absent.
        if (PlayerPrefs.HasKey("WorkJS0")) {
            for (int i = 0; (i < jsNum.Length); i = (i + 1)) {
                jsNum[i] = PlayerPrefs.GetInt(("WorkJS" + i));
            }
        }
        // Must follow the load above, since unlock state is derived from jsNum.
        this.istojs();
    }
    
    private void Update()
    {
        if (((this.nowSelectName != null) 
                    && (this.nowSelectName != string.Empty))) {
            // A name is set here, so nowSelectINT is a real button index and not the value
            // assigned on going back.
            if (this.isJS[this.nowSelectINT]) {
                this.okbb.enabled = true;
                this.okbp.color = this.cf;
                this.okl.text = "确定选择";
            }
            else {
                this.okbb.enabled = false;
                this.okbp.color = Color.red;
                this.okl.text = "未解锁";
            }
        }
        else {
            this.okbb.enabled = false;
            this.okbp.color = Color.red;
            this.okl.text = "未选择";
        }
    }
    
    public void OPonC(GameObject button)
    {
        // Clicks are ignored while MainUI.canOC is false.
        if (MainUI.canOC) {
            this.OPView.SetActive(false);
            this.jsView.SetActive(true);
            // The loop bound is ButtonWork.Length, so TextureUI must be at least as long.
            for (int i = 0; (i < this.ButtonWork.Length); i = (i + 1)) {
                this.TextureUI[i].SetActive(false);
            }
            // int.Parse throws if the button's name is not an integer; a button named "3" shows
            // TextureUI[3].
            this.TextureUI[int.Parse(button.name)].SetActive(true);
            this.nowSelectINT = int.Parse(button.name);
            // This label text drives the switch below, so it must match a case string exactly.
            this.nowSelectName = TextureUI[int.Parse(button.name)]
                .transform.FindChild("Name").GetComponent<UILabel>().text;
            this.JSname.text = ("职业： " + (this.nowSelectName + " 解锁条件："));
            print(this.nowSelectINT);
            // The first three jobs have no condition; the rest show progress as count over a
            // literal denominator, e.g. jsNum of 12 gives "12/25". A name with no matching case
            // leaves both labels unchanged.
            switch (this.nowSelectName) {
                case "警察":
                    this.JStext.text = "    无";
                    this.txt.text = "    你肌肉结实，生命值上限得到了提升，并且你精通枪械改造，所有枪支的弹夹容量增加5颗,初始攻击力提高。";
                    break;
                case "学生":
                    this.JStext.text = "    无";
                    this.txt.text = "    你很年轻，速度得到了加成，并且由于天真乐观，你的精神值损耗程度降低。";
                    break;
                case "医生":
                    this.JStext.text = "    无";
                    this.txt.text = "    每隔8分钟，你会自己制作出一个止血贴。";
                    break;
                case "算命先生":
                    if ((this.isJS[this.nowSelectINT] == false)) {
                        this.JStext.text = ("    获取道具的次数达到25次时解锁。目前获取道具次数：" + (jsNum[this.nowSelectINT] + "/25"));
                    }
                    else {
                        this.JStext.text = "已解锁";
                    }
                    this.txt.text = "    你擅长掌握周围的风水，可以提高道具的出现率，你在心理学方面也略有所成，通过忽悠自己，精神值消耗减少。";
                    break;
                case "校长":
                    if ((this.isJS[this.nowSelectINT] == false)) {
                        this.JStext.text = ("    使用合成空间成功合成道具2次即可解锁。目前合成道具次数：" + (jsNum[this.nowSelectINT] + "/2"));
                    }
                    else {
                        this.JStext.text = "已解锁";
                    }
                    this.txt.text = "    你对利益的获取有着滴水不漏，不择手段的天赋，所以你的一切看起来总是非常齐全，道具出现概率稍微提升，生命值上限提升。并且精神损耗减少。";
                    break;
                case "恐怖分子":
                    if ((this.isJS[this.nowSelectINT] == false)) {
                        this.JStext.text = ("    射击次数达到1500次时解锁，目前射击次数：" + (jsNum[this.nowSelectINT] + "/1500"));
                    }
                    else {
                        this.JStext.text = "已解锁";
                    }
                    this.txt.text = "    你本来就一无所有，来到这里反而给你的生活带来乐趣，你的心理承受力等等各方面都得到了加强。生命值上限减少，速度提升,攻击力上升，被攻击时，反而有几率提升精神值。";
                    break;
                case "和尚":
                    if ((this.isJS[this.nowSelectINT] == false)) {
                        this.JStext.text = ("    受到小型机械人攻击次数达到50次即可解锁，目前受攻击次数：" + (jsNum[this.nowSelectINT] + "/50"));
                    }
                    else {
                        this.JStext.text = "已解锁";
                    }
                    this.txt.text = "    你的功夫使你能大大减少受到的伤害，你的静心修养使你精神值损耗降低。";
                    break;
                case "越狱专家":
                    if ((this.isJS[this.nowSelectINT] == false)) {
                        this.JStext.text = ("    触发5次任意选择房的机关即可解锁(除了时空房，一切有规则限制的房间统称选择房)，目前触发次数：" + (jsNum[this.nowSelectINT] + "/5"));
                    }
                    else {
                        this.JStext.text = "已解锁";
                    }
                    this.txt.text = "    你对机关有着敏锐的察觉力，并且能更快的找到出口，减少机关出现概率，移动速度加快。";
                    break;
                case "运动员":
                    if ((this.isJS[this.nowSelectINT] == false)) {
                        this.JStext.text = ("    跳跃次数达到300次即可解锁，目前跳跃次数：" + (jsNum[this.nowSelectINT] + "/300"));
                    }
                    else {
                        this.JStext.text = "已解锁";
                    }
                    this.txt.text = "    你非常持久。。。生命值上限大量上升，行为过程中，精神损耗几乎没有。";
                    break;
                case "心理学家":
                    if ((this.isJS[this.nowSelectINT] == false)) {
                        this.JStext.text = ("    通关2次有真假提示的选择房即可触发(除了时空房，一切有规则限制的房间统称选择房)，目前通过次数：" + (jsNum[this.nowSelectINT] + "/2"));
                    }
                    else {
                        this.JStext.text = "已解锁";
                    }
                    this.txt.text = "    你从一开始就会拥有看破机关谎言的测谎仪，并且永远不会损坏，通过心里暗示，你在受到精神损失时，有几率反而增加少量精神值,每隔8分钟，你会获得一个神秘胶南。";
                    break;
            }
        }
    }
    
    public void lastOUTp(GameObject button)
    {
        p1.p1Work = null;
        // Reverses the tween: the old start becomes the target and the current position becomes
        // the start, so a panel tweened from A to B now plays from B back to A.
        this.workUI.GetComponent<TweenPosition>().to = this.workUI.GetComponent<TweenPosition>().from;
        this.workUI.GetComponent<TweenPosition>().from = this.workUI.transform.localPosition;
        // Resetting before enabling makes the tween restart from the new start instead of
        // continuing.
        this.workUI.GetComponent<TweenPosition>().ResetToBeginning();
        this.workUI.GetComponent<TweenPosition>().enabled = true;
        this.NameSetWin.SetActive(false);
    }
    
    public void okoutoC(GameObject button)
    {
        if (MainUI.canOC) {
            // These are separate ifs, but the names are distinct, so at most one branch runs.
            if ((button.name == "jsout")) {
                this.OPView.SetActive(true);
                this.jsView.SetActive(false);
                for (int i = 0; (i < this.ButtonWork.Length); i = (i + 1)) {
                    this.TextureUI[i].SetActive(false);
                }
                // Only the null name marks the empty selection; Update never reads this index
                // while the name is null.
                this.nowSelectINT = 20;
                this.nowSelectName = null;
            }
            // Both the side panel and the job panel tween back to their starting positions.
            if ((button.name == "OUT")) {
                this.leftui.GetComponent<TweenPosition>().to = this.leftui.GetComponent<TweenPosition>().from;
                this.leftui.GetComponent<TweenPosition>().from = this.leftui.transform.localPosition;
                this.leftui.GetComponent<TweenPosition>().ResetToBeginning();
                this.leftui.GetComponent<TweenPosition>().enabled = true;
                this.workUI.GetComponent<TweenPosition>().to = this.workUI.GetComponent<TweenPosition>().from;
                this.workUI.GetComponent<TweenPosition>().from = this.workUI.transform.localPosition;
                this.workUI.GetComponent<TweenPosition>().ResetToBeginning();
                this.workUI.GetComponent<TweenPosition>().enabled = true;
            }
            if ((button.name == "OK")) {
                // Update enables OK only for an unlocked selection, so an unlocked job name is
                // stored here.
                p1.p1Work = this.nowSelectName;
                this.workUI.GetComponent<TweenPosition>().to = this.workUI.GetComponent<TweenPosition>().from;
                this.workUI.GetComponent<TweenPosition>().from = this.workUI.transform.localPosition;
                this.workUI.GetComponent<TweenPosition>().ResetToBeginning();
                this.workUI.GetComponent<TweenPosition>().enabled = true;
                this.NameSetWin.SetActive(true);
            }
            if ((button.name == "OKNAME")) {
                // An empty name only plays the error clip.
                if (((this.nameinput.GetComponent<UIInput>().value != null) 
                            && (this.nameinput.GetComponent<UIInput>().value != string.Empty))) {
                    // A name counts as taken when a key of the name plus "p1n" exists; this method
                    // never writes that key.
                    if (PlayerPrefs.HasKey(this.nameinput.GetComponent<UIInput>().value + "p1n") == false) {
                        AudioSource.PlayClipAtPoint(this.mc[0], this.transform.position);
                        p1.p1Name = this.nameinput.GetComponent<UIInput>().value;
                        // Random.Range with ints excludes the maximum, so x and z fall in 20–29
                        // and y in 10–14; all three are saved under keys prefixed by the player
                        // name.
                        OrganR.cx = UnityEngine.Random.Range(20, 30);
                        OrganR.cy = UnityEngine.Random.Range(10, 15);
                        OrganR.cz = UnityEngine.Random.Range(20, 30);
                        PlayerPrefs.SetInt((p1.p1Name + "出口坐标x"), OrganR.cx);
                        PlayerPrefs.SetInt((p1.p1Name + "出口坐标y"), OrganR.cy);
                        PlayerPrefs.SetInt((p1.p1Name + "出口坐标z"), OrganR.cz);
                        // Started by name, so the string must match the coroutine method's name.
                        this.StartCoroutine("open");
                    }
                    else {
                        AudioSource.PlayClipAtPoint(this.mc[1], this.transform.position);
                        // Only one warning copy is kept; the previous one is destroyed first.
                        if (this.nownotname) {
                            UnityEngine.Object.Destroy(this.nownotname);
                        }
                        this.nownotname = ((GameObject)(UnityEngine.Object.Instantiate(this.notname, this.transform.position, this.notname.transform.localRotation)));
                        // Setting the parent keeps the world transform, so the prefab's local
                        // position and scale are copied back afterwards.
                        this.nownotname.transform.parent = NameSetWin.transform;
                        this.nownotname.transform.localPosition = notname.transform.localPosition;
                        this.nownotname.transform.localScale = notname.transform.localScale;
                    }
                }
                else {
                    AudioSource.PlayClipAtPoint(this.mc[1], this.transform.position);
                }
            }
        }
    }
    
    public void istojs()
    {
        for (int i = 0; (i < jsNum.Length); i = (i + 1)) {
            // A job unlocks once its counter reaches its threshold; equality counts.
            if ((jsNum[i] >= this.zdjsNum[i])) {
                this.isJS[i] = true;
                this.ButtonWork[i].transform.FindChild("Label").GetComponent<UILabel>().color = Color.white;
                this.nowJS = (this.nowJS + 1);
            }
        }
        // Creates the saved unlock count at 0 on first run so the comparison below has a baseline.
        if ((PlayerPrefs.HasKey("解锁数") == false)) {
            PlayerPrefs.SetInt("解锁数", 0);
        }
        // The tip shows only when the count has grown since the last save; e.g. saved 2 and now 3
        // shows it and saves 3, so it does not repeat.
        if ((PlayerPrefs.GetInt("解锁数") < this.nowJS)) {
            this.setSimpleTips("恭喜！解锁了新职业！", "OK");
            PlayerPrefs.SetInt("解锁数", this.nowJS);
        }
    }
    
    /// <summary>
    /// Class is used as the sprite name of the tip's "log" child; creating a tip destroys the one
    /// before it.
    /// </summary>
    public void setSimpleTips(string text, string Class)
    {
        if (this.nowSimple) {
            UnityEngine.Object.Destroy(this.nowSimple);
        }
        this.nowSimple = ((GameObject)(UnityEngine.Object.Instantiate(this.SimpleTips, this.transform.position, this.transform.rotation)));
        // After parenting, the prefab's local position and rotation are reapplied so the tip sits
        // where the prefab was laid out.
        this.nowSimple.transform.parent = this.transform;
        this.nowSimple.transform.localPosition = SimpleTips.transform.localPosition;
        this.nowSimple.transform.localRotation = SimpleTips.transform.localRotation;
        this.nowSimple.transform.FindChild("log").gameObject.GetComponent<UISprite>().spriteName = Class;
        this.nowSimple.transform.FindChild("text").gameObject.GetComponent<UILabel>().text = text;
        AudioSource.PlayClipAtPoint(this.mc[6], this.transform.position);
    }
    
    /// <summary>
    /// Hides the name window, starts the camera animator and plays clips, then waits 1.5 s, 1 s and
    /// 1 s (3.5 s in all) before the black overlay and scene load.
    /// </summary>
    private IEnumerator open()
    {
        NameSetWin.SetActive(false);
        this.mainC.GetComponent<Animator>().enabled = true;
        AudioSource.PlayClipAtPoint(this.mc[2], this.transform.position);
        yield return new WaitForSeconds(1.5f);
        AudioSource.PlayClipAtPoint(this.mc[5], this.transform.position);
        this.DoorWT.GetComponent<TweenPosition>().enabled = true;
        AudioSource.PlayClipAtPoint(this.mc[3], this.transform.position);
        AudioSource.PlayClipAtPoint(this.mc[4], this.transform.position);
        yield return new WaitForSeconds(1);
        this.black.SetActive(true);
        yield return new WaitForSeconds(1);
        // Static flags and the target room name are set before Application.LoadLevel, because the
        // static fields persist into the loaded scene.
        NewRoom.canD = false;
        NewRoom.f = false;
        MainUI.LoadRoomName = "GameRoom";
        Application.LoadLevel("load");
    }
}
