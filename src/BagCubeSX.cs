/*
 * Describes one bag or crafting item as a Unity component. The string in log is both the icon's
 * sprite name and the key that picks the item's description, value, category and flags. On Awake,
 * a bag slot (isDemand false) shows its count and icon, while a recipe slot (isDemand true) shows
 * only the item's display name; the same log switch fills the item data in both cases.
 * setDemandProp, called later on a recipe slot, scans the shared BagCubeKZ.nowHaveProp array of
 * bag objects, compares their log and num with the recipe's ingredients, and shows the isHC and
 * isHave child markers. addNum changes a slot's count, and Update caps single-count items at 1
 * every frame.
 */
using UnityEngine;

/// <summary>
/// The component expects direct children named num, Log, Name, isHC and isHave, looked up by those
/// exact names. A bag slot and addNum need num and Log, a recipe slot needs Name, and setDemandProp
/// needs isHC and isHave. If a needed child is absent, FindChild yields null and the chained call
/// throws a NullReferenceException.
/// </summary>
public class BagCubeSX : MonoBehaviour
{
    /// <summary>
    /// log is the item key: both switches in this class compare it against fixed English strings
    /// such as "Wire" or "Bomb", and Awake also uses it as the sprite name, so the sprite and the
    /// key must share one spelling, spaces included. Information, PropClass and ChinaName are
    /// filled from that key. In the shown cases PropClass is one of "Spare parts", "Function" or
    /// "Care".
    /// </summary>
    public string log,PropClass,Information,ChinaName;
    /// <summary>
    /// num is the stack count shown in the num label. Precious is a per-item value from the Awake
    /// table, ranging from 0 for Intercom and Induction up to 10 for Machine package.
    /// </summary>
    public int num,Precious;


    /// <summary>
    /// Cached UI widgets. uisp and uila are the icon and count of a bag slot; Awake sets them only
    /// when isDemand is false, and addNum sets them again. isDemandName is the name label of a
    /// recipe slot. Update reads uila, so on a recipe slot that has never had addNum called, uila
    /// stays null and the per-frame count refresh is skipped.
    /// </summary>
    UISprite uisp;
    UILabel uila,isDemandName;

    /// <summary>
    /// isDemand is read once in Awake and chooses the recipe-slot layout. isCanHC and isNowHave are
    /// outputs of setDemandProp. In the Awake table, isCanTake is true only for Shabby seeker and
    /// Bomb, isEquipment only for Lshoes and Machine package, and isAllOneNum for Player, Space
    /// control, Time control, Survey lies and Induction. The switch only ever sets isEquipment and
    /// isAllOneNum to true, so every other item keeps their serialized value.
    /// </summary>
    public bool isDemand,isCanHC,isNowHave,isCanTake,isEquipment,isAllOneNum;

    /// <summary>
    /// DemandNum is how many ingredient positions the current recipe uses, 2 or 3, as set by
    /// setDemandProp.
    /// </summary>
    public int DemandNum;
    /// <summary>
    /// Parallel arrays of length 3, indexed by ingredient position and rebuilt by setDemandProp.
    /// DemandName holds the keys compared with other items' log, DemandName2 the matching display
    /// names, and DemandClass each ingredient's category. In a two-ingredient recipe, position 2
    /// holds empty strings.
    /// </summary>
    public string[] DemandName,DemandName2, DemandClass;
    /// <summary>
    /// Equipment slot name, set only by the two equipment cases: "shoes" for Lshoes and "body" for
    /// Machine package.
    /// </summary>
    public string EquipmentClass;
    /// <summary>
    /// P1NowHaveNum[i] is how many of ingredient i the bag holds, and ZDHaveNum[i] is how many the
    /// recipe requires. setDemandProp compares the two arrays position by position to decide
    /// isCanHC.
    /// </summary>
    public int[] P1NowHaveNum, ZDHaveNum;


    /// <summary>
    /// Unity runs Awake once when the object is created or loaded, before any caller can set fields
    /// on the new instance. log and isDemand must therefore already hold their serialized values by
    /// then; changing log afterwards does not rerun this lookup. Item text, value and flags are
    /// filled here for both slot kinds; only the widget setup differs.
    /// </summary>
    void Awake()
    {
        // Bag slot: write the stack count into the num label, set the Log sprite to the item key,
        // and enable both widgets.
        if (isDemand == false)
        {
            uila = transform.FindChild("num").GetComponent<UILabel>();
            uila.text = "" + num;
            uila.enabled = true;
            uisp = transform.FindChild("Log").GetComponent<UISprite>();
            // The icon name comes straight from log, e.g. the key "Rare metal" selects a sprite
            // called "Rare metal".
            uisp.spriteName = log;
            uisp.enabled = true;
        }
        else
        {
            // The label is filled after the switch below, with the name looked up from log.
            isDemandName = transform.FindChild("Name").GetComponent<UILabel>();
        }

        // Fixed item table keyed by log. There is no default branch, so a key that matches no case
        // leaves Information, Precious, PropClass, ChinaName and the flags at their earlier or
        // serialized values; a recipe slot would then show whatever ChinaName already held.
        switch (log)
        {
            // 常用物品 
            // 1 电线
            case "Wire":
                // Each spare-parts case has the same shape: description text, Precious between 1
                // and 3, PropClass "Spare parts", the display name and isCanTake false. These keys
                // are the raw ingredients that most recipes in setDemandProp ask for, and
                // DemandClass records them there as "Spare parts".
                Information = "普通的电线。";              
                Precious = 1;
				PropClass = "Spare parts";
                ChinaName = "电线";
                isCanTake = false;
                break;

            // 2 金属片
            case "Metal":            
                Information = "普通的金属片。";
                Precious = 1;
				PropClass = "Spare parts";
				ChinaName = "金属片";
                isCanTake = false;
                break;

            // 3 稀有金属
            case "Rare metal":
                Information = "神秘的金属。";
                Precious = 2;
				PropClass = "Spare parts";
				ChinaName = "稀有金属";
                isCanTake = false;
                break;

            // 4 齿轮
            case "Wheel":
                Information = "普通的齿轮。";
                Precious = 1;
				PropClass = "Spare parts";
				ChinaName = "齿轮";
                isCanTake = false;
                break;

            // 5 布片
            case "Cloth":
                Information = "破碎的布片。";
                Precious = 1;
				PropClass = "Spare parts";
				ChinaName = "布片";
                isCanTake = false;
                break;

            // 6 稀有齿轮
            case "Rare wheel":
                Information = "不明金属制作的齿轮。";
                Precious = 1;
				PropClass = "Spare parts";
				ChinaName = "稀有齿轮";
                isCanTake = false;
                break;

            // 7 螺丝
            case "Screw":
                Information = "普通的螺丝。";
                Precious = 2;
				PropClass = "Spare parts";
				ChinaName = "螺丝";
                isCanTake = false;
                break;

            // 8 芯片
            case "Chip":
                // Chip has the highest Precious among spare parts, at 3. It is requested by the
                // Player, Disturb machine, Survey lies and Heart pacemaker recipes.
                Information = "神秘的芯片。";
                Precious = 3;
				PropClass = "Spare parts";
				ChinaName = "芯片";
                isCanTake = false;
                break;

            // 9 药膏
            case "Salve":
                Information = "未知成分的药膏。";
                Precious = 2;
				PropClass = "Spare parts";
				ChinaName = "药膏";
                isCanTake = false;
                break;
            // 10 药剂
            case "Agentia":
                Information = "未知成分的药剂。";
                Precious = 2;
				PropClass = "Spare parts";
				ChinaName = "药剂";
                isCanTake = false;
                break;
            //11 药片
            case "Tablet":
                Information = "未知成分的药片。";
                Precious = 1;
				PropClass = "Spare parts";
				ChinaName = "药片";
                isCanTake = false;
                break;
            //12 针筒
            case "Needle":
                Information = "注射用的针筒。";
                Precious = 2;
				PropClass = "Spare parts";
				ChinaName = "针筒";
                isCanTake = false;
                break;
            //13绳子
            case "Rope":
                Information = "普通的绳子。";
                Precious = 1;
				PropClass = "Spare parts";
				ChinaName = "绳子";
                isCanTake = false;
                break;
            //14火药
            case "Powder":
                // In the recipe table, Powder is requested only by Bomb.
                Information = "威力强劲的火药。";
                Precious = 2;
				PropClass = "Spare parts";
				ChinaName = "火药";
                isCanTake = false;
                break;
            // ======================================================功能道具==========================================================================
            case "Player":
                // From here on, PropClass is "Function". Player is an isAllOneNum item, so however
                // much addNum adds, Update pulls its count back to 1 on the next frame.
                Information = "看起来随时都可能报废，里面应该有一些音乐，音乐可持续提神，但听到一半断了也没什么可奇怪的吧。（可以用万能修理器增加一次使用次数。）";
                Precious = 5;
				PropClass = "Function";
                ChinaName = "残破的播放器";
                isCanTake = false;
                isAllOneNum = true;
                break;

            // Incrustation, Second hand, Minute hand, Hour hand and Face form a set whose
            // descriptions add 10, 20, 30, 40 and 50 seconds to the choice-room time limit, with
            // Precious rising 5, 5, 6, 7, 7. In setDemandProp the three hands craft Face, and
            // Incrustation plus Face plus Fix craft Time control.
            case "Incrustation":
                Information = "神秘机械的零件之一。增加选择房限制时间10秒。";
                Precious = 5;
				PropClass = "Function";
                ChinaName = "操纵器的外壳";
                isCanTake = false;
                break;

            case "Second hand":
                Information = "神秘机械的零件之一。增加选择房限制时间20秒。";
                Precious = 5;
				PropClass = "Function";
                ChinaName = "操纵器的秒针";
                isCanTake = false;
                break;

            case "Minute hand":
                Information = "神秘机械的零件之一。增加选择房限制时间30秒。";
                Precious = 6;
				PropClass = "Function";
                ChinaName = "操纵器的分针";
                isCanTake = false;
                break;

            case "Hour hand":
                Information = "神秘机械的零件之一。增加选择房限制时间40秒。";
                Precious = 7;
				PropClass = "Function";
                ChinaName = "操纵器的时针";
                isCanTake = false;
                break;

            // Damaged lshoes feeds two recipes: with 1 Rope it makes Shabby seeker, and with 1 Fix
            // and 2 Rope it makes Lshoes.
            case "Damaged lshoes":
                Information = "不知道是谁丢弃的鞋子，破旧不堪，貌似还可以穿穿，勉强使用一次将彻底销毁，不过应该可以修复。10秒内移动速度增加10%，或用于合成探测房间机关的装置。";
                Precious = 4;
				PropClass = "Function";
                ChinaName = "损坏的皮鞋";
                isCanTake = false;
                break;

            // Shabby seeker is one of only two items whose isCanTake is true; the other is Bomb.
            case "Shabby seeker":
                Information = "为了安全，只能用皮鞋探路了。可探测房间是否有机关。如果有，会提前触发机关。";
                Precious = 4;
				PropClass = "Function";
                ChinaName = "简陋的探测器";
                isCanTake = true;
                break;

            case "Disturb machine":
                Information = "能发送干扰电波，令机关出错，不过貌似不是所有机关都吃这套。减少选择房内规定数量1-5个。";
                Precious = 5;
				PropClass = "Function";
                ChinaName = "机关干扰器";
                isCanTake = false;
                break;

            case "Bomb":
                Information = "既然打不开，那便炸开。强制打开一扇封闭的门。";
                Precious = 5;
				PropClass = "Function";
                ChinaName = "爆破装置";
                isCanTake = true;
                break;

            case "Truesure seeker":
                Information = "遵照它的指引或许可以得到一些好东西，但也有可能带入险地，勉强使用一次将彻底销毁。使用后不远的某间房要么是有宝物，要么是高级机关房。";
                Precious = 5;
				PropClass = "Function";
                ChinaName = "不灵敏的寻宝器";
                isCanTake = false;
                break;

            // Machine clay is craftable from spare parts, and 3 of it are in turn required by the
            // Heart pacemaker recipe.
            case "Machine clay":
                Information = "没有固定的形状，内部的构造无法得知。可变化成某些已获得的物品（也可用于道具合成），使用后如果不加以利用，离开当前房间将消失。";
                Precious = 5;
				PropClass = "Function";
                ChinaName = "机械粘土";
                isCanTake = false;
                break;

            // Fix is craftable from spare parts and is requested as an ingredient by Time control
            // and Lshoes.
            case "Fix":
                Information = "无所不能的修理装置。可用于物品的修复与道具合成。";
                Precious = 4;
				PropClass = "Function";
                ChinaName = "万能修复器";
                isCanTake = false;
                break;

            // Another isAllOneNum item, so its visible stack is held at 1 by Update.
            case "Space control":
                Information = "（可以万能修理器增加一次使用次数）。入侵立方内部清除程序，有可能使当前房间内机关 失效 或 消失 （注意：对选择房无效，但使用后道具照样损坏）。";
                Precious = 5;
				PropClass = "Function";
                ChinaName = "损坏的空间操纵器";
                isCanTake = false;
                isAllOneNum = true;
                break;

            case "Face":
                Information = "神秘机械的零件之一，看起来像一个表。增加选择房限制时间50秒。";
                Precious = 7;
				PropClass = "Function";
                ChinaName = "操纵器的表面";
                isCanTake = false;
                break;

            // Time control has the highest Precious of the non-equipment Function items, at 8, and
            // is also capped at a count of 1.
            case "Time control":
                Information = "一股虚无缥缈的感应，捉摸不定，使用后进入选择房时，时间限制增加100秒。（可以用万能修理器增加一次使用次数）。死亡将使效果消失，即使读档也不复存在。";
                Precious = 8;
				PropClass = "Function";
                ChinaName = "残缺的时间操纵器";
                isCanTake = false;
                isAllOneNum = true;
                break;

            case "Survey lies":
                Information = "能让一切谎言无所遁形（可以用万能修理器增加一次使用次数）。辨别LED灯房间需要踩灭的正确的颜色。";
                Precious = 6;
				PropClass = "Function";
                ChinaName = "残破的测谎仪";
                isCanTake = false;
                isAllOneNum = true;
                break;

            // Equipment items also set isEquipment and EquipmentClass; Lshoes targets the shoes
            // slot.
            case "Lshoes":
                Information = "修复道具，可装备。移动速度永久+5%。";
                Precious = 7;
				PropClass = "Function";
				ChinaName = "皮鞋";
                isCanTake = false;
                isEquipment = true;
				EquipmentClass = "shoes";       
                break;



            // Machine package has the highest Precious in the table, at 10, and is equipment for
            // the body slot.
            case "Machine package":
                Information = "增加一个道具快捷使用栏，一个房间使用道具数量+1。";
                Precious = 10;
				PropClass = "Function";
				ChinaName = "机械背包";
                isCanTake = false;
                isEquipment = true;
				EquipmentClass = "body";
                break;

            // Intercom and Induction are the only keys with Precious 0.
            case "Intercom":
                Information = "神秘地出现在身上，不知是什么人留下的，应该可以在关键时候提供有力线索。";
                Precious = 0;
				PropClass = "Function";
                ChinaName = "对讲机";
                isCanTake = false;
                break;

            case "Induction":
                Information = "对某个方位存在一种莫名的感应可以提示出口位置。";
                Precious = 0;
				PropClass = "Function";
				ChinaName = "出口感应器";
                isCanTake = false;
                isAllOneNum = true;
                break;

            //药品
         // 1 恢复5%
            case "Hemostasis":
                // From here on, PropClass is "Care". The percentages of health or spirit restored
                // appear only in Information text; this class stores no numeric effect for them.
                Information = "恢复5%的血量。";
                Precious = 2;
				PropClass = "Care";
                ChinaName = "止血贴";
                isCanTake = false;
                break;

            // 2 增加10%
            case "Antalgesic":
                Information = "增加10%的血量。";
                Precious = 1;
				PropClass = "Care";
                ChinaName = "止痛剂";
                isCanTake = false;
                break;

            // 3 恢复20%
            case "Powerful pill":
                Information = "恢复20%的血量。";
                Precious = 4;
				PropClass = "Care";
                ChinaName = "强力药丸";
                isCanTake = false;
                break;

            // 4 增加1%上限
            case "Powerful agentia":
                Information = "增加1%血量上限。";
                Precious = 5;
				PropClass = "Care";
                ChinaName = "强身药剂";
                isCanTake = false;
                break;

            // 5 恢复40%
            case "Medical package":
                Information = "恢复40%的血量与精神。";
                Precious = 5;
				PropClass = "Care";
                ChinaName = "医疗包";
                isCanTake = false;
                break;

            // 6 复活50%
            case "Heart pacemaker":
                // Heart pacemaker is the only Care item whose recipe asks for a Function item,
                // Machine clay.
                Information = "恢复50%的血量与精神。（有复活的效果）";
                Precious = 6;
				PropClass = "Care";
                ChinaName = "心脏起搏器";
                isCanTake = false;
                break;

            // 7 增加10%,且降低5%精神
            case "Analeptic":
                Information = "当前房间血量增加10%，攻击力提高10%，移动速度提高10%，离开当前房间消失，且精神下降5%。";
                Precious = 3;
				PropClass = "Care";
                ChinaName = "兴奋剂";
                isCanTake = false;
                break;

            // 8  负面状态消失 
            case "Antibody":
                Information = "无视当前房间所有负面状态（包括减速、眩晕等）。";
                Precious = 3;
				PropClass = "Care";
                ChinaName = "抗负剂";
                isCanTake = false;
                break;

            // 9  恢复10% 精神
            case "Dizzy pill":
                Information = "恢复10%的精神。";
                Precious = 2;
				PropClass = "Care";
                ChinaName = "头晕药";
                isCanTake = false;
                break;

            // 10  恢复20% 精神
            case "Sober":
                Information = "恢复20%的精神。";
                Precious = 4;
				PropClass = "Care";
                ChinaName = "清醒药";
                isCanTake = false;
                break;

            // 11  随机恢复效果
            case "Mystical capsule":
                Information = "随机产生一个恢复效果。";
                Precious = 4;
				PropClass = "Care";
                ChinaName = "神秘胶囊";
                isCanTake = false;
                break;


        }
        if (isDemand == true)
        {
            isDemandName.text = ChinaName;
        }


    }



    /// <summary>
    /// Runs every frame. For isAllOneNum items, it clamps num down to 1 and rewrites the label. For
    /// example, num 1 plus addNum(2) gives 3, the label shows 3 until the next frame, and then
    /// Update sets both back to 1. Counts of 1 or below are not changed, and items without the flag
    /// are never touched here.
    /// </summary>
    void Update()
    {

        if(isAllOneNum == true)
        {
            if (num >1) 
            {
                num = 1;
            }
            // uila is null on a recipe slot until addNum has run on it, so the label write is
            // guarded.
            if (uila != null)
            {
                uila.text = "" + num;            
            }
        }
        
    }

    /// <summary>
    /// Adds add to the stack and rewrites the label. The Log and num children are looked up again
    /// on every call instead of relying on Awake's cache, because Awake fetched them only for bag
    /// slots; this lets addNum work on either slot kind. No bound is applied, so a negative add can
    /// take num below zero; only isAllOneNum items are later clamped by Update.
    /// </summary>
    public void addNum(int add)
    {
        uisp = transform.FindChild("Log").GetComponent<UISprite>();
        uila = transform.FindChild("num").GetComponent<UILabel>();
        num += add;
        uila.text = "" + num;
    }


    /// <summary>
    /// Rebuilds the recipe state for this slot's log from scratch, so it can be called repeatedly,
    /// for example after the bag changes. Requires BagCubeKZ.nowHaveProp to be assigned, and each
    /// non-null entry to carry a BagCubeSX component, since the GetComponent result is dereferenced
    /// without a check. The results are left in the Demand arrays, the count arrays, isCanHC and
    /// isNowHave, and in the two child markers.
    /// </summary>
    public void setDemandProp()
    {
        // Fresh arrays on each call, so counts from an earlier call cannot carry over; positions
        // the matched case does not write stay 0 or null.
        DemandName = new string[3];
        DemandName2 = new string[3];
        P1NowHaveNum = new int[3];
        ZDHaveNum = new int[3];
        DemandClass = new string[3];
        // Clear both flags and hide the isHC and isHave markers before any check. Without this, a
        // slot reused for another recipe, or a bag that lost items, would keep showing the
        // previous result.
        isCanHC = false;
        isNowHave = false;
        transform.FindChild("isHC").gameObject.SetActive(false);
        transform.FindChild("isHave").gameObject.SetActive(false);

        // Each case sets the three ingredient keys, their display names, the required counts and
        // the categories, then scans the bag for current counts. A log with no case leaves every
        // count and requirement at 0, so the check after the switch passes and isCanHC becomes
        // true, while DemandNum keeps its earlier value.
        switch(log)
        {
            //==========================1
            case "Player":
                // Recipe: 4 Wire, 3 Metal and 3 Chip, all spare parts. DemandName2 and DemandClass
                // repeat the ChinaName and PropClass that Awake assigns to each ingredient key,
                // which holds for every case below.
                DemandNum = 3;
                DemandName[0] = "Wire";
                DemandName[1] = "Metal";
                DemandName[2] = "Chip";
				DemandName2[0] = "电线";
				DemandName2[1] = "金属片";
				DemandName2[2] = "芯片";
                // Bag scan, repeated unchanged in every case. The loop stops at the first null
                // entry, so it relies on filled slots being packed from index 0; an item stored
                // after a gap is not counted. Each hit assigns rather than adds, so if one key
                // sits in two slots, the num of the later slot is the one kept. An ingredient with
                // no hit stays at 0.
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                           
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;
                          
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // Example: a bag with 5 Wire, 3 Metal and 2 Chip gives P1NowHaveNum {5,3,2}
                // against {4,3,3}. The third test, 2 >= 3, fails, so isCanHC stays false for
                // Player.
                ZDHaveNum[0] = 4;
                ZDHaveNum[1] = 3;
                ZDHaveNum[2] = 3;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "Spare parts";
                
                // PropClass and ChinaName are set to the same values Awake gives this key, so the
                // slot's data agrees with the Awake table after this call. The Name label is not
                // rewritten here.
                PropClass = "Function";
                ChinaName = "残破的播放器";
            break;

            //===========================2
            case "Shabby seeker":
                // Two-ingredient recipe: 1 Damaged lshoes, a Function item, and 1 Rope. With
                // DemandName[2] empty and ZDHaveNum[2] set to 0, position 2 normally compares 0
                // against 0 and does not block the check.
                DemandNum = 2;
                DemandName[0] = "Damaged lshoes";
                DemandName[1] = "Rope";
                DemandName[2] = "";
                DemandName2[0] = "损坏的皮鞋";
                DemandName2[1] = "绳子";
                DemandName2[2] = "";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                           
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 1;
                ZDHaveNum[1] = 1;
                ZDHaveNum[2] = 0;  
                DemandClass[0] = "Function";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "";

                PropClass = "Function";
                ChinaName = "简陋的探测器";
                break;


            //===========================3
            case "Disturb machine":
                // Same ingredients as Player but in amounts 5, 3 and 1. The bag from the Player
                // example, {5,3,2}, passes here, since 5 >= 5, 3 >= 3 and 2 >= 1, even though it
                // fails Player.
                DemandNum = 3;
                DemandName[0] = "Wire";
                DemandName[1] = "Metal";
                DemandName[2] = "Chip";
				DemandName2[0] = "电线";
				DemandName2[1] = "金属片";
				DemandName2[2] = "芯片";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                           
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 5;
                ZDHaveNum[1] = 3;
                ZDHaveNum[2] = 1;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "Spare parts";

                PropClass = "Function";
                ChinaName = "机关干扰器";
                break;


            //===========================4
            case "Bomb":
                // 3 Wire, 2 Metal and 1 Powder.
                DemandNum = 3;
                DemandName[0] = "Wire";
                DemandName[1] = "Metal";
                DemandName[2] = "Powder";
				DemandName2[0] = "电线";
				DemandName2[1] = "金属片";
				DemandName2[2] = "火药";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                           
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                          
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 3;
                ZDHaveNum[1] = 2;
                ZDHaveNum[2] = 1;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "Spare parts";

                PropClass = "Function";
                ChinaName = "爆破装置";
                break;


            //===========================5
            case "Truesure seeker":
                // 3 Metal, 2 Rare wheel and 3 Screw, all spare parts.
                DemandNum = 3;
                DemandName[0] = "Metal";
                DemandName[1] = "Rare wheel";
                DemandName[2] = "Screw";
				DemandName2[0] = "金属片";
				DemandName2[1] = "稀有齿轮";
				DemandName2[2] = "螺丝";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                           
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 3;
                ZDHaveNum[1] = 2;
                ZDHaveNum[2] = 3;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "Spare parts";

                PropClass = "Function";
                ChinaName = "不灵敏的寻宝器";
                break;
                
                
            //===========================6
            case "Machine clay":
                // 2 each of Rare metal, Rare wheel and Wire. The result is itself the first
                // ingredient of Heart pacemaker, which needs 3 of it.
                DemandNum = 3;
                DemandName[0] = "Rare metal";
                DemandName[1] = "Rare wheel";
                DemandName[2] = "Wire";
				DemandName2[0] = "稀有金属";
				DemandName2[1] = "稀有齿轮";
				DemandName2[2] = "电线";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                          
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 2;
                ZDHaveNum[1] = 2;
                ZDHaveNum[2] = 2;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "Spare parts";

                PropClass = "Function";
                ChinaName = "机械粘土";
                break;


            //===========================7
            case "Fix":
                // 2 each of Rare metal, Rare wheel and Metal. Machine clay shares the first two
                // ingredients, so 4 Rare metal and 4 Rare wheel are needed to make one of each.
                DemandNum = 3;
                DemandName[0] = "Rare metal";
                DemandName[1] = "Rare wheel";
                DemandName[2] = "Metal";
				DemandName2[0] = "稀有金属";
				DemandName2[1] = "稀有齿轮";
				DemandName2[2] = "金属片";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                        
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 2;
                ZDHaveNum[1] = 2;
                ZDHaveNum[2] = 2;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "Spare parts";

                PropClass = "Function";
                ChinaName = "万能修复器";
                break;


            //===========================8
            case "Face":
                // All three ingredients are Function items, 1 each of Second hand, Minute hand and
                // Hour hand. Face is then the second ingredient of Time control, so building Time
                // control from scratch goes through this recipe first.
                DemandNum = 3;
                DemandName[0] = "Second hand";
                DemandName[1] = "Minute hand";
                DemandName[2] = "Hour hand";
				DemandName2[0] = "操纵器的秒针";
				DemandName2[1] = "操纵器的分针";
				DemandName2[2] = "操纵器的时针";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                          
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                       
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 1;
                ZDHaveNum[1] = 1;
                ZDHaveNum[2] = 1;
                DemandClass[0] = "Function";
                DemandClass[1] = "Function";
                DemandClass[2] = "Function";

                PropClass = "Function";
                ChinaName = "操纵器的表面";
                break;


            //===========================9
            case "Time control":
                // Needs 1 each of Incrustation, Face and Fix, all Function items. Since Face and
                // Fix are crafted here too, the full chain is three hands to Face, then 2 Rare
                // metal, 2 Rare wheel and 2 Metal to Fix, then this recipe.
                DemandNum = 3;
                DemandName[0] = "Incrustation";
                DemandName[1] = "Face";
                DemandName[2] = "Fix";
				DemandName2[0] = "操纵器的外壳";
				DemandName2[1] = "操纵器的表面";
				DemandName2[2] = "万能修复器";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                           
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                          
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                           
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 1;
                ZDHaveNum[1] = 1;
                ZDHaveNum[2] = 1;
                DemandClass[0] = "Function";
                DemandClass[1] = "Function";
                DemandClass[2] = "Function";

                PropClass = "Function";
                ChinaName = "残缺的时间操纵器";
                break;


            //===========================10
            case "Survey lies":
                // 4 Rare metal, 4 Wire and 2 Chip, the largest total count among the
                // three-ingredient recipes built only from spare parts.
                DemandNum = 3;
                DemandName[0] = "Rare metal";
                DemandName[1] = "Wire";
                DemandName[2] = "Chip";
				DemandName2[0] = "稀有金属";
				DemandName2[1] = "电线";
				DemandName2[2] = "芯片";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                          
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                           
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 4;
                ZDHaveNum[1] = 4;
                ZDHaveNum[2] = 2;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "Spare parts";

                PropClass = "Function";
                ChinaName = "残破的测谎仪";
                break;

            //===========================11
            case "Lshoes":
                // 1 Damaged lshoes, 1 Fix and 2 Rope. The first two are Function items and Rope is
                // a spare part, as DemandClass records. Lshoes is the one craftable result with
                // isEquipment set in Awake.
                DemandNum = 3;
                DemandName[0] = "Damaged lshoes";
                DemandName[1] = "Fix";
                DemandName[2] = "Rope";
				DemandName2[0] = "损坏的皮鞋";
				DemandName2[1] = "万能修复器";
				DemandName2[2] = "绳子";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                          
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                          
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                           
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 1;
                ZDHaveNum[1] = 1;
                ZDHaveNum[2] = 2;
                DemandClass[0] = "Function";
                DemandClass[1] = "Function";
                DemandClass[2] = "Spare parts";

                PropClass = "Function";
                ChinaName = "皮鞋";
                break;


            //12===========================20
            case "Hemostasis":
                // 1 Cloth and 2 Salve. The recipes from here to the end all set PropClass to
                // "Care" on the slot.
                DemandNum = 2;
                DemandName[0] = "Cloth";
                DemandName[1] = "Salve";
                DemandName[2] = "";
				DemandName2[0] = "布片";
				DemandName2[1] = "药膏";
				DemandName2[2] = "";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                          
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                          
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                           
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 1;
                ZDHaveNum[1] = 2;
                ZDHaveNum[2] = 0;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "";

                PropClass = "Care";
                ChinaName = "止血贴";
                break;


            //13===========================20
            case "Antalgesic":
                // 1 Needle and 1 Agentia. Antibody asks for the same two keys but needs 2 Agentia,
                // so a bag with one of each satisfies this recipe but not Antibody.
                DemandNum = 2;
                DemandName[0] = "Needle";
                DemandName[1] = "Agentia";
                DemandName[2] = "";
				DemandName2[0] = "针筒";
				DemandName2[1] = "药剂";
				DemandName2[2] = "";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                          
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                          
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 1;
                ZDHaveNum[1] = 1;
                ZDHaveNum[2] = 0;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "";

                PropClass = "Care";
                ChinaName = "止痛剂";
                break;


            //14===========================20
            case "Powerful pill":
                // 2 Salve, 2 Agentia and 1 Tablet. Powerful pill is also the second ingredient of
                // Medical package.
                DemandNum = 3;
                DemandName[0] = "Salve";
                DemandName[1] = "Agentia";
                DemandName[2] = "Tablet";
				DemandName2[0] = "药膏";
				DemandName2[1] = "药剂";
				DemandName2[2] = "药片";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 2;
                ZDHaveNum[1] = 2;
                ZDHaveNum[2] = 1;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "Spare parts";

                PropClass = "Care";
                ChinaName = "强力药丸";
                break;

            //15===========================20
            case "Powerful agentia":
                // 5 Salve and 5 Agentia, the highest counts any two-ingredient recipe here
                // requires. Example: 5 Salve and 4 Agentia fails on 4 >= 5.
                DemandNum = 2;
                DemandName[0] = "Salve";
                DemandName[1] = "Agentia";
                DemandName[2] = "";
				DemandName2[0] = "药膏";
				DemandName2[1] = "药剂";
				DemandName2[2] = "";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                          
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                           
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 5;
                ZDHaveNum[1] = 5;
                ZDHaveNum[2] = 0;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "";

                PropClass = "Care";
                ChinaName = "强身药剂";
                break;

            //16===========================20
            case "Medical package":
                // Built from three Care items, 1 each of Antalgesic, Powerful pill and Sober, each
                // of which also has its own recipe in this switch. DemandClass is "Care" for all
                // three positions.
                DemandNum = 3;
                DemandName[0] = "Antalgesic";
                DemandName[1] = "Powerful pill";
                DemandName[2] = "Sober";
				DemandName2[0] = "止痛剂";
				DemandName2[1] = "强力药丸";
				DemandName2[2] = "清醒药";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 1;
                ZDHaveNum[1] = 1;
                ZDHaveNum[2] = 1;
                DemandClass[0] = "Care";
                DemandClass[1] = "Care";
                DemandClass[2] = "Care";

                PropClass = "Care";
                ChinaName = "医疗包";
                break;

            //17===========================20
            case "Heart pacemaker":
                // 3 Machine clay, 2 Wire and 2 Chip. Position 0 is a Function item, and the two
                // spare parts overlap with Machine clay's own recipe, which also uses Wire.
                DemandNum = 3;
                DemandName[0] = "Machine clay";
                DemandName[1] = "Wire";
                DemandName[2] = "Chip";
				DemandName2[0] = "机械粘土";
				DemandName2[1] = "电线";
				DemandName2[2] = "芯片";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                           
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 3;
                ZDHaveNum[1] = 2;
                ZDHaveNum[2] = 2;
                DemandClass[0] = "Function";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "Spare parts";

                PropClass = "Care";
                ChinaName = "心脏起搏器";
                break;


            //18===========================20
            case "Analeptic":
                // 1 each of Needle, Salve and Agentia.
                DemandNum = 3;
                DemandName[0] = "Needle";
                DemandName[1] = "Salve";
                DemandName[2] = "Agentia";
				DemandName2[0] = "针筒";
				DemandName2[1] = "药膏";
				DemandName2[2] = "药剂";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                       
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                           
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 1;
                ZDHaveNum[1] = 1;
                ZDHaveNum[2] = 1;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "Spare parts";

                PropClass = "Care";
                ChinaName = "兴奋剂";
                break;


            //19===========================20
            case "Antibody":
                // 1 Needle and 2 Agentia; compare Antalgesic, which needs only 1 Agentia.
                DemandNum = 2;
                DemandName[0] = "Needle";
                DemandName[1] = "Agentia";
                DemandName[2] = "";
				DemandName2[0] = "针筒";
				DemandName2[1] = "药剂";
				DemandName2[2] = "";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 1;
                ZDHaveNum[1] = 2;
                ZDHaveNum[2] = 0;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "";

                PropClass = "Care";
                ChinaName = "抗负剂";
                break;


            //20===========================20
            case "Dizzy pill":
                // 1 Salve and 2 Tablet.
                DemandNum = 2;
                DemandName[0] = "Salve";
                DemandName[1] = "Tablet";
                DemandName[2] = "";
				DemandName2[0] = "药膏";
				DemandName2[1] = "药片";
				DemandName2[2] = "";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                        
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 1;
                ZDHaveNum[1] = 2;
                ZDHaveNum[2] = 0;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "";

                PropClass = "Care";
                ChinaName = "头晕药";
                break;


            //21===========================20
            case "Sober":
                // 2 Agentia and 3 Tablet. Sober is also the third ingredient of Medical package.
                DemandNum = 2;
                DemandName[0] = "Agentia";
                DemandName[1] = "Tablet";
                DemandName[2] = "";
				DemandName2[0] = "药剂";
				DemandName2[1] = "药片";
				DemandName2[2] = "";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                        
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 2;
                ZDHaveNum[1] = 3;
                ZDHaveNum[2] = 0;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "";

                PropClass = "Care";
                ChinaName = "清醒药";
                break;


            //22===========================20
            case "Mystical capsule":
                // 1 each of Rare metal, Salve and Agentia. This is the only Care recipe that asks
                // for Rare metal.
                DemandNum = 3;
                DemandName[0] = "Rare metal";
                DemandName[1] = "Salve";
                DemandName[2] = "Agentia";
				DemandName2[0] = "稀有金属";
				DemandName2[1] = "药膏";
				DemandName2[2] = "药剂";
                for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
                {
                    if (BagCubeKZ.nowHaveProp[i] != null)
                    {
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[0])
                        {
                            P1NowHaveNum[0] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[1])
                        {
                            P1NowHaveNum[1] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                         
                        }
                        if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == DemandName[2])
                        {
                            P1NowHaveNum[2] = BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().num;                        
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                ZDHaveNum[0] = 1;
                ZDHaveNum[1] = 1;
                ZDHaveNum[2] = 1;
                DemandClass[0] = "Spare parts";
                DemandClass[1] = "Spare parts";
                DemandClass[2] = "Spare parts";

                PropClass = "Care";
                ChinaName = "神秘胶囊";
                break;


        }



        // Craftable only when all three positions meet their requirement. Example: Sober with 2
        // Agentia and 4 Tablet gives 2 >= 2, 4 >= 3 and 0 >= 0, so isCanHC becomes true and the
        // isHC marker is shown.
        if (P1NowHaveNum[0] >= ZDHaveNum[0] && P1NowHaveNum[1] >= ZDHaveNum[1] && P1NowHaveNum[2] >= ZDHaveNum[2])
        {
            isCanHC = true;
            transform.FindChild("isHC").gameObject.SetActive(true);
        }        

        // Separate scan for whether the bag already holds this recipe's result. Unlike the
        // ingredient scans, it skips null entries instead of stopping at them, so a gap does not
        // hide a later item. It stops at the first match and records only presence, not a count.
        for (int i = 0; i < BagCubeKZ.nowHaveProp.Length; ++i)
        {
            if (BagCubeKZ.nowHaveProp[i] != null)
            {
                if (BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log == log)
                {
                    isNowHave = true;
                    transform.FindChild("isHave").gameObject.SetActive(true);
                    break;
                }
            }          
            
        }
    }
}
