/*
 * Turns player input into prop effects. Each frame Update checks the static gates on p1 and the
 * current room's NewRoom, then calls UseProp, which switches on the static PropName. Most
 * consumables end the same way: they set lastUseProp, remove the icon through bkz.DeleteIcon(1,
 * name), reset mg.PropIcon to sprite "1", clear PropName and NoTakeButTake, add one to the room's
 * p1NowUsePropNum, show a tip and play UsePropMC. Space control, Time control, Survey lies and
 * Induction stay held instead. They set a Fix*P flag and call mg.setFixProp, and later uses are
 * refused while that flag is set. The public statics (ADDtime, isReduction, MissName and the
 * others) are only written here, so other classes can read them.
 */
using UnityEngine;
using System.Collections.Generic;

public class DProp : MonoBehaviour
{

    /// <summary>
    /// Name of the prop now held, used as the UseProp switch key. The consumable cases set it back
    /// to null, and a null name falls to the default case.
    /// </summary>
    public static string PropName;

    /// <summary>
    /// Name of the last prop that took effect. Each successful case sets it, so a failed use leaves
    /// the previous name in place.
    /// </summary>
    public static string lastUseProp;
    /// <summary>
    /// Picks the input path. When false, a left mouse click uses the prop. When true, Tab uses it.
    /// Consumables set it back to false once used.
    /// </summary>
    public static bool NoTakeButTake;
    /// <summary>
    /// Decides whether the Lshoes and Machine package cases apply or remove their bonus, so it must
    /// be set before UseProp is called for them.
    /// </summary>
    public static bool isEquipment;
    public GameObject[] PropWT;
    public GameObject[] p1wt;
    public string[] OldUseProp;
    public MainGameTime mg;
    public BagCubeKZ bkz;
    public ChangeProp cp;
    public p1 p1jb;
    public AudioClip UsePropMC;

    /// <summary>
    /// When set, a successful Survey lies use does not mark that prop broken.
    /// </summary>
    public bool isXLZJ;
    /// <summary>
    /// Set by the Induction case. It makes the next E press in Update close the specific tips panel
    /// and call setP1OKtGame.
    /// </summary>
    public bool isMGTS;

    public static bool TrueOrFalse;
    /// <summary>
    /// Survey lies only works while canUseTrueOrFalse is true, and it shows TrueOrFalseColor. This
    /// class only ever clears the flag, so it has to be set true elsewhere.
    /// </summary>
    public static bool canUseTrueOrFalse;
    public static string TrueOrFalseColor;
    /// <summary>
    /// The time props set ADDtimeNUM to the seconds added and raise ADDtime. canADDtime must be
    /// true for any of them except Time control, and nothing in this class sets it true.
    /// </summary>
    public static bool ADDtime;
    public static bool canADDtime;
    /// <summary>
    /// Set only by Time control, together with an allADDtimeNUM of 100.
    /// </summary>
    public static bool isAllTimeAdd;
    public static float ADDtimeNUM;
    public static float allADDtimeNUM;
    /// <summary>
    /// Holds p1.nowRoom when Antibody is used.
    /// </summary>
    public static string MissName;
    public static bool isReduction;
    /// <summary>
    /// Disturb machine needs canReductionNUM to be true. It then stores a ReductionNUM from 1 to 4
    /// and raises isReduction.
    /// </summary>
    public static bool canReductionNUM;
    public static int ReductionNUM;
    /// <summary>
    /// Broken flags for the reusable props: Space control, Time control, Survey lies and Induction.
    /// Each is set by its own successful use, and each blocks that prop afterwards.
    /// </summary>
    public static bool FixlowP;
    public static bool FixTimeP;
    public static bool FixLieP;
    public static bool FixOutP;
    public Bloom bloom;
    /// <summary>
    /// While true, Update fades the bloom down from the 10 that Space control and Time control set.
    /// </summary>
    public bool isMakeNotOR;

    /// <summary>
    /// Clears every prop static at scene start. The broken flags and PlayerFunction's static state
    /// are kept when SaveAndLoad.isLoadto is set, so a loaded game keeps its broken props.
    /// </summary>
    void Start()
    {
        OldUseProp = new string[30];
        PropName = null;
        NoTakeButTake = false;
        lastUseProp = null;
        isEquipment = false;
        TrueOrFalse = canUseTrueOrFalse = false;
        TrueOrFalseColor = null;
        ADDtime = canADDtime = isAllTimeAdd = false;
        ADDtimeNUM = 0;
        allADDtimeNUM = 0;
        MissName = null;
        isReduction = canReductionNUM = false;
        ReductionNUM = 0;
        if (!SaveAndLoad.isLoadto)
        {
            FixOutP = FixLieP = FixTimeP = FixlowP = false;
            PlayerFunction.canUse = false;
            PlayerFunction.fix = false;
        }
    }

    /// <summary>
    /// Runs the bloom fade and the E key resume after Induction, then dispatches prop use from the
    /// mouse or Tab path.
    /// </summary>
    void Update()
    {
        if (isMakeNotOR)
        {
            // The fade takes 0.15 off per frame, not scaled by deltaTime. Starting from 10, the
            // 67th subtraction makes the value go below zero, and the frame after that clamps it
            // to 0 and disables bloom. The fade length therefore depends on frame rate.
            if (bloom.bloomIntensity > 0)
            {
                bloom.bloomIntensity -= 0.15f;
            }
            else
            {
                bloom.bloomIntensity = 0;
                bloom.enabled = false;
                isMakeNotOR = false;
            }
        }
        // Pairs with the setP1NotGame call in the Induction case, so the player is given back
        // control once the exit tip is dismissed.
        if (isMGTS&&Input.GetKeyDown(KeyCode.E))
        {
            mg.setSpecificTipsClose();
            p1jb.setP1OKtGame();   
            isMGTS = false;
        }
        // No prop input is read while p1.NowisHittoOther is set.
        if (!p1.NowisHittoOther)
        {
            // The mouse path also needs p1.isProp to be true and LoadProp.isUse and p1.notUseProp
            // to be false. It only warns when the player is outside a room. When the room's
            // canUsePropInthisRoom is false, it does nothing without a tip.
            if ((!NoTakeButTake) && Input.GetMouseButtonDown(0) &&p1.isProp&&(!LoadProp.isUse)&&(!p1.notUseProp))
            {
                if (!p1.p1nowIsinRoom)
                    mg.setSimpleTips("空能量：必须在房间内使用！", "Warm");
                if (p1.nowRoomWT.GetComponent<NewRoom>().canUsePropInthisRoom && p1.p1nowIsinRoom)
                {
                    UseProp();
                }
            }
            // The Tab path can show both warnings in one press: one when the room has no prop uses
            // left, and one when the player is not in a room.
            if ((NoTakeButTake) && Input.GetKeyDown(KeyCode.Tab)&&(!p1.notUseProp))
            {
                if (!p1.nowRoomWT.GetComponent<NewRoom>().canUsePropInthisRoom)
                    mg.setSimpleTips("溢出：一个房间只可使用有限次道具", "Warm");
                if (!p1.p1nowIsinRoom)
                    mg.setSimpleTips("空能量：必须在房间内使用！", "Warm");
                if (p1.nowRoomWT.GetComponent<NewRoom>().canUsePropInthisRoom && p1.p1nowIsinRoom)
                {
                    UseProp();
                }
            }
        }
    }

    /// <summary>
    /// Applies the held prop's effect. The cases differ in whether they consume the prop, whether
    /// they count a room use, and whether they depend on a flag that other code must set.
    /// </summary>
    public void UseProp()
    {
        // A null PropName matches no case and ends in the default warning tip.
        switch (PropName)
        {
            // Always sets isUse on the player's PlayerFunction. A room use is counted and feedback
            // shown only when PlayerFunction.canUse and PlayerFunction.fix are both false.
            // PropName is never cleared, so this prop is not consumed.
            case "Player":
                p1.PropCSFunction.GetComponent<PlayerFunction>().isUse = true;
                if ((!PlayerFunction.canUse)&&(!PlayerFunction.fix))
                {
                    p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                    lastUseProp = PropName;
                    mg.setPropTX(PropName);
                    AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                }
                break;
            // Incrustation, Second hand, Minute hand, Hour hand and Face share one pattern. They
            // add 10, 20, 30, 40 and 50 seconds respectively. Each clears canADDtime, so only one
            // of them works until canADDtime is raised again.
            case "Incrustation":
                if (canADDtime)
                {
                    ADDtimeNUM = 10;
                    ADDtime = true;
                    canADDtime = false;
                    lastUseProp = PropName;
                    bkz.DeleteIcon(1, PropName);
                    mg.PropIcon.spriteName = "1";
                    mg.setPropTX(PropName);
                    PropName = null;
                    NoTakeButTake = false;
                    p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                    mg.setSimpleTips("限制时间增加了10秒！", "OK");
                    AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                }
                else
                {
                    mg.setSimpleTips("不符合使用环境！", "Warm");
                }
                break;
                case "Second hand":
                if (canADDtime)
                {
                    ADDtimeNUM = 20;
                    ADDtime = true;
                    canADDtime = false;
                    lastUseProp = PropName;
                    bkz.DeleteIcon(1, PropName);
                    mg.PropIcon.spriteName = "1";
                    mg.setPropTX(PropName);
                    PropName = null;
                    NoTakeButTake = false;
                    p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                    mg.setSimpleTips("限制时间增加了20秒！", "OK");
                    AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                }
                else
                {
                    mg.setSimpleTips("不符合使用环境！", "Warm");
                }
                break;
                case "Minute hand":
                if (canADDtime)
                {
                    ADDtimeNUM = 30;
                    ADDtime = true;
                    canADDtime = false;
                    lastUseProp = PropName;
                    bkz.DeleteIcon(1, PropName);
                    mg.PropIcon.spriteName = "1";
                    mg.setPropTX(PropName);
                    PropName = null;
                    NoTakeButTake = false;
                    p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                    mg.setSimpleTips("限制时间增加了30秒！", "OK");
                    AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                }
                else
                {
                    mg.setSimpleTips("不符合使用环境！", "Warm");
                }
                break;
                case "Hour hand":
                if (canADDtime)
                {
                    ADDtimeNUM = 40;
                    ADDtime = true;
                    canADDtime = false;
                    lastUseProp = PropName;
                    bkz.DeleteIcon(1, PropName);
                    mg.PropIcon.spriteName = "1";
                    mg.setPropTX(PropName);
                    PropName = null;
                    NoTakeButTake = false;
                    p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                    mg.setSimpleTips("限制时间增加了40秒！", "OK");
                    AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                }
                else
                {
                    mg.setSimpleTips("不符合使用环境！", "Warm");
                }
                break;
                // Needs no flag. It passes minus a tenth of p1Speed with 10 as the second
                // argument. For example, a speed of 6 gives p1.Deceleration(-0.6, 10).
                case "Damaged lshoes":
               
                    p1.Deceleration(-(p1.p1Speed*0.1f), 10) ;
                    lastUseProp = PropName;
                    bkz.DeleteIcon(1, PropName);
                    mg.PropIcon.spriteName = "1";
                    mg.setPropTX(PropName);
                    PropName = null;
                    NoTakeButTake = false;
                    p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                    mg.setSimpleTips("速度增加了10%！持续10秒！", "OK");
                    AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
               
                break;
            // This case has no effect, consumes nothing and shows no tip.
            case "Shabby seeker":
                    break;
            case "Disturb machine":
                if (canReductionNUM)
                {
                    // The integer Range has an exclusive maximum, so this yields 1, 2, 3 or 4.
                    ReductionNUM = UnityEngine.Random.Range(1, 5);
                    isReduction = true;
                    canReductionNUM = false;
                    lastUseProp = PropName;
                    bkz.DeleteIcon(1, PropName);
                    mg.PropIcon.spriteName = "1";
                    mg.setPropTX(PropName);
                    PropName = null;
                    NoTakeButTake = false;
                    p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                    mg.setSimpleTips("规定数量减少了 "+ReductionNUM+" 个！", "OK");
                    AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                }
                else
                {
                    mg.setSimpleTips("不符合使用环境！", "Warm");
                }
                break;
            // Reads the collider from p1.hit and calls BlastDoor on its topop and/or opend
            // component. The prop is not removed, and no room use is counted.
            case "Bomb":
                if (p1.hit.collider.gameObject.GetComponent<topop>() != null&&(!p1.notUseProp))
                {
                    p1.hit.collider.gameObject.GetComponent<topop>().BlastDoor();
                }
                if (p1.hit.collider.gameObject.GetComponent<opend>() != null && (!p1.notUseProp))
                {
                    p1.hit.collider.gameObject.GetComponent<opend>().BlastDoor();
                }
                break;
            case "Truesure seeker":
                // Range(1, 3) gives 1 or 2, so each branch has a one-in-two chance. Inside the
                // first branch, P2 makes a second even choice between the first and second setGL
                // flag.
                int P = UnityEngine.Random.Range(1, 3);
                if (P == 1)
                {
                    int P2 = UnityEngine.Random.Range(1, 3);

                    OrganR.PropsGL = 100;
                    if (P2 == 1)
                    {
                        PropR.setGL(true, false, false, false);
                    }
                    else
                    {
                        PropR.setGL(false, true, false, false);
                    }

                }
                else
                {
                    // The other branch sets OrganR.MAX to 5 and zeroes both OrganR.PropsGL and
                    // OrganR.PropfGL.
                    OrganR.MAX = 5;
                    OrganR.PropsGL = 0;
                    OrganR.PropfGL = 0;
                }
                lastUseProp = PropName;
                mg.setPropTX(PropName);
                bkz.DeleteIcon(1, PropName);
                mg.PropIcon.spriteName = "1";
                PropName = null;
                NoTakeButTake = false;
                p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                mg.setSimpleTips("寻宝器发动了！", "OK");
                AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                break;
            // Machine clay and Fix only open their panels. Any consuming or counting is left to
            // that UI.
            case "Machine clay":
                mg.OpenclayUI();
                break;
            case "Fix":
                mg.OpenFixUI();
                break;
            // While not broken, it sets setLowerORNot on the room and counts a use. If the room
            // has a LastNoworp, it destroys it and flashes bloom.
            case "Space control":
                if (!FixlowP)
                {
                    p1.nowRoomWT.GetComponent<NewRoom>().setLowerORNot = true;
                    lastUseProp = PropName;
                    p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                    mg.setSimpleTips("立方局部清除程序已执行", "OK");
                    if (p1.nowRoomWT)
                    {
                        if (p1.nowRoomWT.GetComponent<NewRoom>().LastNoworp)
                        {
                            bloom.bloomIntensity = 10;
                            bloom.enabled = true;
                            isMakeNotOR = true;
                            Destroy(p1.nowRoomWT.GetComponent<NewRoom>().LastNoworp);
                        }
                        else
                        {
                            mg.setSimpleTips("清除程序执行无效", "Warm");
                        }
                    }
                    else
                    {
                        mg.setSimpleTips("清除程序执行失败", "Warm");
                    }
                    // The prop is marked broken even when nothing was cleared, because this runs
                    // after both outcomes.
                    FixlowP = true;
                    mg.setFixProp(PropName, cp.toChinaneseName(PropName));
                    mg.setPropTX(PropName);
                    AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                }
                else
                {
                    mg.setSimpleTips("此道具已损坏！无法使用", "Warm");
                }
                break;
                case "Face":
                if (canADDtime)
                {
                    ADDtimeNUM = 50;
                    ADDtime = true;
                    canADDtime = false;
                    lastUseProp = PropName;
                    bkz.DeleteIcon(1, PropName);
                    mg.PropIcon.spriteName = "1";
                    mg.setPropTX(PropName);
                    PropName = null;
                    NoTakeButTake = false;
                    p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                    mg.setSimpleTips("限制时间增加了50秒！", "OK");
                    AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                }
                else
                {
                    mg.setSimpleTips("不符合使用环境！", "Warm");
                }
                break;
                // Needs neither canADDtime nor any other flag. It queues 100 seconds both as
                // ADDtimeNUM and as allADDtimeNUM, leaves canADDtime untouched, and then marks
                // itself broken.
                case "Time control":
                if (!FixTimeP)
                {
                    allADDtimeNUM = 100;
                    isAllTimeAdd = true;
                    ADDtimeNUM = 100;
                    ADDtime = true;
                    p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                    mg.setSimpleTips("已与所有选择房关联，时间干扰成功！", "OK");
                    bloom.bloomIntensity = 10;
                    bloom.enabled = true;
                    isMakeNotOR = true;
                    mg.setPropTX(PropName);
                    lastUseProp = PropName;
                    FixTimeP = true;
                    mg.setFixProp(PropName, cp.toChinaneseName(PropName));
                    AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                }
                else
                {
                    mg.setSimpleTips("此道具已损坏！无法使用", "Warm");
                }
                break;
                case "Survey lies":
                if (!FixLieP)
                {
                    if (canUseTrueOrFalse)
                    {
                        mg.setSimpleTips("正确颜色为 " + TrueOrFalseColor + "！", "OK");
                        canUseTrueOrFalse = false;
                        lastUseProp = PropName;
                        mg.setPropTX(PropName);
                    }
                    else
                    {
                        mg.setSimpleTips("不符合使用环境！", "Warm");
                        // This break leaves the whole switch. A use that fails for lack of
                        // canUseTrueOrFalse therefore neither counts a room use nor breaks the
                        // prop.
                        break;
                    }
                    // Breaks after a use that showed the colour, unless isXLZJ is set.
                    if ((!isXLZJ))
                    {
                        FixLieP = true;
                        mg.setFixProp(PropName, cp.toChinaneseName(PropName));
                    }
                    p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                    AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                }
                else
                {
                    mg.setSimpleTips("此道具已损坏！无法使用", "Warm");
                }
                break;
                // The bonus is 5% of p1Speed at the time of each call. Removing it takes back the
                // same amount only if p1Speed has not changed since it was applied.
                case "Lshoes":
                if (isEquipment)
                {
                    zjr.ChangeP1Speed((p1.p1Speed*0.05f));
                    mg.setSimpleTips("装备了皮鞋！", "Warm");
                }
                else
                {
                    zjr.ChangeP1Speed(-(p1.p1Speed*0.05f));
                }
                break;
                // Equipping raises p1.p1CanUsePropMax by one, and unequipping lowers it by one. A
                // room use is not counted.
                case "Machine package":
                if (isEquipment)
                {
                    p1.p1CanUsePropMax++;
                    mg.setSimpleTips("装备了机械背包！", "Warm");
                }
                else
                {
                    p1.p1CanUsePropMax--;
                }
                break;
                case "Intercom":
                // L is 0 to 12, moved past 7, which has no case, so each use shows one of the 13
                // hints.
                int L = UnityEngine.Random.Range(0, 13);
                if (L >= 7) L++;
                // A use is counted and feedback shown, but PropName and the icon are left alone,
                // so Intercom can be used again. Each hint goes to setStoryLabel with 10 as its
                // second argument.
                mg.setSimpleTips("屏幕下方随机给出了提示", "OK");
                lastUseProp = PropName;
                mg.setPropTX(PropName);
                AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                switch (L)
                {
                    case 0:
                        MainGameTime.setStoryLabel("无法使用的道具一般是合成更好的道具所需的材料，一定要好好珍惜与收集", 10);
                        break;
                    case 1:
                        MainGameTime.setStoryLabel("学会用右上角的指南针，找到出口坐标会事半功倍", 10);
                        break;
                    case 2:
                        MainGameTime.setStoryLabel("打败机械巨人将很大几率出现好枪", 10);
                        break;
                    case 3:
                        MainGameTime.setStoryLabel("通过激光训练将很大几率出现好枪", 10);
                        break;
                    case 4:
                        MainGameTime.setStoryLabel("铁箱的出现并不代表有极品道具出现", 10);
                        break;
                    case 5:
                        MainGameTime.setStoryLabel("机关干扰器只可以干扰某些低级机关房，所以你不要指望用他通路", 10);
                        break;
                    case 6:
                        MainGameTime.setStoryLabel("用鞋子探测机关时，只要鞋子扔出去后没有被销毁，就不会消耗使用道具的次数，并且可以再次捡起鞋子", 10);
                        break;
                    case 8:
                        MainGameTime.setStoryLabel("所有有规则性的机关房都叫做选择房", 10);
                        break;
                    case 9:
                        MainGameTime.setStoryLabel("遇到女机械人们的袭击，可以选择逃跑，但是击杀她将有几率出现道具", 10);
                        break;
                    case 10:
                        MainGameTime.setStoryLabel("每次跳跃都会损耗精神值", 10);
                        break;
                    case 11:
                        MainGameTime.setStoryLabel("多参加选择房的挑战，得到珍贵道具的几率会更高", 10);
                        break;
                    case 12:
                        MainGameTime.setStoryLabel("你进房间时可以跳下去再马上跳回隧道，这样可以在有机关的情况下减少伤害", 10);
                        break;
                    case 13:
                        MainGameTime.setStoryLabel("巨型机械人其实不难打，不要正面对着他就行了", 10);
                        break;
                }
                break;
                // Shows the OrganR.cx, cy and cz exit coordinates in a tip and in mg.exitNum,
                // hides exitts and shows the "exit" child. It also calls setP1NotGame, which stays
                // in effect until the E press handled in Update.
                case "Induction":
                if (!FixOutP)
                {
                    mg.setSimpleTips("出口坐标 X: " + OrganR.cx + " Y: " + OrganR.cy + " Z: " + OrganR.cz, "OK");
                    mg.setSpecificTips("    你现在可以在右上角看到该密室的出口位置，根据指南针的方向，赶快找到出口，进入新世界！", "你的任务");
                    isMGTS = true;
                    mg.exitNum.text = "X:" + OrganR.cx + "  Y:" + OrganR.cy + "  Z:" + OrganR.cz;
                    mg.exitNum.color = Color.green;
                    mg.exitts.transform.gameObject.SetActive(false);
                    mg.gameObject.transform.FindChild("exit").gameObject.SetActive(true);
                    lastUseProp = PropName;
                    FixOutP = true;
                    mg.setFixProp(PropName, cp.toChinaneseName(PropName));
                    mg.setPropTX(PropName);
                    AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                    p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                    p1jb.setP1NotGame();
                }
                else
                {
                    mg.setSimpleTips("此道具已损坏！无法使用", "Warm");
                }
                break;
                // The health props pass a negative amount to P1HealthHit, scaled from ZDp1Health.
                // For example, a ZDp1Health of 200 gives -10 here, -20 for Powerful pill, -80 for
                // Medical package and -100 for Heart pacemaker.
                case "Hemostasis":
                p1jb.P1HealthHit(-p1.ZDp1Health * 0.05f);
                lastUseProp = PropName;
                mg.setPropTX(PropName);
                bkz.DeleteIcon(1, PropName);
                mg.PropIcon.spriteName = "1";
                PropName = null;
                NoTakeButTake = false;
                p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                mg.setSimpleTips("生命回复 5%！", "OK");
                AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                break;
                case "Antalgesic":
                p1jb.P1HealthHit(-p1.ZDp1Health * 0.05f);
                lastUseProp = PropName;
                mg.setPropTX(PropName);
                bkz.DeleteIcon(1, PropName);
                mg.PropIcon.spriteName = "1";
                PropName = null;
                NoTakeButTake = false;
                p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                mg.setSimpleTips("生命回复 10%！", "OK");
                AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                break;
                case "Powerful pill":
                p1jb.P1HealthHit(-p1.ZDp1Health * 0.1f);
                lastUseProp = PropName;
                mg.setPropTX(PropName);
                bkz.DeleteIcon(1, PropName);
                mg.PropIcon.spriteName = "1";
                PropName = null;
                NoTakeButTake = false;
                p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                mg.setSimpleTips("生命回复 20%！", "OK");
                AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                break;
                case "Powerful agentia":
                // Raises ZDp1Health by a flat 1, whatever its current size.
                p1.ZDp1Health += 1;
                lastUseProp = PropName;
                mg.setPropTX(PropName);
                bkz.DeleteIcon(1, PropName);
                mg.PropIcon.spriteName = "1";
                PropName = null;
                NoTakeButTake = false;
                p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                mg.setSimpleTips("生命上限增加 1%！", "OK");
                AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                break;
                case "Medical package":
                // Health is scaled from ZDp1Health, but energy gets a flat -40.
                p1jb.P1HealthHit(-(p1.ZDp1Health * 0.4f));
                p1jb.P1EnergyHit(-40f);
                lastUseProp = PropName;
                mg.setPropTX(PropName);
                bkz.DeleteIcon(1, PropName);
                mg.PropIcon.spriteName = "1";
                PropName = null;
                NoTakeButTake = false;
                p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                mg.setSimpleTips("生命，精力回复 40%！", "OK");
                AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                break;
                case "Heart pacemaker":
                p1jb.P1HealthHit(-(p1.ZDp1Health * 50 / 100));
                p1jb.P1EnergyHit(-50f);
                lastUseProp = PropName;
                mg.setPropTX(PropName);
                bkz.DeleteIcon(1, PropName);
                mg.PropIcon.spriteName = "1";
                PropName = null;
                NoTakeButTake = false;
                p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                mg.setSimpleTips("生命，精力回复 50%！", "OK");
                AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                break;
                // Raises p1Hit by 10% first, so Thit is taken from the raised value. For example,
                // a p1Hit of 20 becomes 22, and Thit becomes 2.2. The state is named "Excitement",
                // with Te set to 5 and Th set to 0.
                case "Analeptic":
                p1.p1Hit += (p1.p1Hit*0.1f);
                p1jb.P1HealthHit(-p1.ZDp1Health * 0f);
                zjr.ChangeP1Speed((p1.p1Speed*0.1f));
                lastUseProp = PropName;
                mg.setPropTX(PropName);
                bkz.DeleteIcon(1, PropName);
                mg.PropIcon.spriteName = "1";
                PropName = null;
                NoTakeButTake = false;
                p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                p1.State = "Excitement";
                p1.Thit = (p1.p1Hit*0.1f);
                p1.Th = p1.ZDp1Health * 0f;
                p1.Tsp = (p1.p1Speed*0.1f);
                p1.Te = 5;
                mg.setSimpleTips("你感到极度兴奋！", "OK");
                AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                break;
                case "Antibody":
                // Stores the current room's name and sets the player state to "miss poor".
                MissName = p1.nowRoom;
                p1.State = "miss poor";
                lastUseProp = PropName;
                mg.setPropTX(PropName);
                bkz.DeleteIcon(1, PropName);
                mg.PropIcon.spriteName = "1";
                PropName = null;
                NoTakeButTake = false;
                p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                mg.setSimpleTips("当前房间负面效果解除！", "OK");
                AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                break;
                case "Dizzy pill":
                // Dizzy pill passes -10 to P1EnergyHit, and Sober passes -20. Both are consumed
                // like the other consumables.
                p1jb.P1EnergyHit(-10f);
                lastUseProp = PropName;
                mg.setPropTX(PropName);
                bkz.DeleteIcon(1, PropName);
                mg.PropIcon.spriteName = "1";
                PropName = null;
                NoTakeButTake = false;
                p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                mg.setSimpleTips("精力回复 10%！", "OK");
                AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                break;
                case "Sober":
                p1jb.P1EnergyHit(-20f);
                lastUseProp = PropName;
                mg.setPropTX(PropName);
                bkz.DeleteIcon(1, PropName);
                mg.PropIcon.spriteName = "1";
                PropName = null;
                NoTakeButTake = false;
                p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                mg.setSimpleTips("精力回复 20%！", "OK");
                AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                break;
                case "Mystical capsule":
                // P1 is 0 or 1 with even odds. L1 is 1 to 99 because the maximum is exclusive.
                int P1 = UnityEngine.Random.Range(0, 2);
                int L1 = UnityEngine.Random.Range(1, 100);
                if (P1 == 1)
                {
                    p1jb.P1EnergyHit(-L1);
                    mg.setSimpleTips("精力回复 "+L1+" %！","OK");
                    AudioSource.PlayClipAtPoint(UsePropMC, transform.position);
                }
                else
                {
                    // Health uses L1 as a percentage of ZDp1Health. For example, an L1 of 37 with
                    // a ZDp1Health of 200 passes -74.
                    p1jb.P1HealthHit(-p1.ZDp1Health * (L1 / 100f));
                    mg.setSimpleTips("生命回复 " + L1 + " %！", "OK");
                }

                lastUseProp = PropName;
                mg.setPropTX(PropName);
                bkz.DeleteIcon(1, PropName);
                mg.PropIcon.spriteName = "1";
                PropName = null;
                NoTakeButTake = false;
                p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
                break;
            default:
                // Covers any name not listed above, including null. No state changes.
                mg.setSimpleTips("此道具不可使用！", "Warm");
                break;

        }
    }
}
