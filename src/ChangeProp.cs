/*
 * Looks up item attributes by an exact English item key, such as "Bomb" or "Rare wheel", inside a
 * Unity component. Each of the five public lookups runs its own switch over the same item keys.
 * Every matched case writes the shared private fields (Information, Precious, PropClass,
 * ChinaName, isCanTake), and the method then returns one of them. These fields outlive the call,
 * so a key no case matches returns whatever the previous lookup left there, or the C# default
 * before any match. toPrecious holds its own Precious numbers, and only toAllOne writes
 * isAllOneNum.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A MonoBehaviour, so Unity creates it as a component on a GameObject. Callers reach the lookups
/// through that component instance, and every field below belongs to that single instance, shared
/// by all five lookup methods.
/// </summary>
public class ChangeProp : MonoBehaviour {

	/// <summary>
	/// Description text of the last matched key, written by every case. toAllOne writes different
	/// text than the other four tables for some keys, so its value depends on which method matched
	/// last.
	/// </summary>
	private string Information;
	/// <summary>
	/// Worth of the last matched key. It ranges from 0 ("Intercom", "Induction") to 10 ("Machine
	/// package") in the tables other than toPrecious. Inside toPrecious the highest value written
	/// is 5.
	/// </summary>
	private int Precious;
	/// <summary>
	/// After any match this holds one of three labels: "Spare parts", "Function" or "Care". toClass
	/// returns it unchanged.
	/// </summary>
	private string PropClass;
	/// <summary>
	/// Chinese display name of the last matched key. It has no initializer, so it stays null until
	/// some lookup matches a key.
	/// </summary>
	private string ChinaName;
	/// <summary>
	/// Written only by the "Lshoes" case ("shoes") and the "Machine package" case ("body"). No
	/// other case assigns it.
	/// </summary>
	private string EquipmentClass;
	/// <summary>
	/// In the first four tables this is true for just "Shabby seeker", "Bomb" and "Induction".
	/// toAllOne writes false for "Induction", so after that call the field holds false for that
	/// key.
	/// </summary>
	private bool isCanTake;
	/// <summary>
	/// Assigned only the value true, and only by "Lshoes", "Machine package" and, outside toAllOne,
	/// "Medical package". No case writes false to it.
	/// </summary>
	private bool isEquipment;
	/// <summary>
	/// Set to false in Start and by toAllOne before each lookup; the keys that assign it change it.
	/// </summary>
	private bool isAllOneNum;

	// Use this for initialization
	void Start () {
		// Start runs once before the component's first frame. toAllOne resets isAllOneNum itself
		// before each lookup, so this only sets the field's first value.
		isAllOneNum=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Returns the Chinese name for a key. It gets there by running the whole table, so a single
	/// call also rewrites Precious, PropClass, isCanTake and Information. Example:
	/// toChinaneseName("Wire") leaves Precious at 1 and PropClass at "Spare parts", then returns
	/// ChinaName. String case labels compare exactly, case included, so "wire" or "Wire " matches
	/// nothing.
	/// </summary>
	public string toChinaneseName(string log){
		// There is no default branch. A null key or an unlisted key matches no case and no field
		// is written. The return below then yields the name left by the last successful lookup
		// from any of the five methods, or null if none has matched yet.
		switch (log) {
		case "Wire":
			Information="普通的电线。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="电线";
			isCanTake=false;
			break;
			
		case "Metal":
			Information="普通的金属片。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="金属片";
			isCanTake=false;
			break;
			
		case "Rare metal":
			Information="神秘的金属。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="稀有金属";
			isCanTake=false;
			break;
			
		case "Wheel":
			Information="普通的齿轮。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="齿轮";
			isCanTake=false;
			break;
			
		case "Cloth":
			Information="破碎的布片。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="布片";
			isCanTake=false;
			break;
			
		// Precious is 1 for this key here and in three of the tables, but toPrecious gives "Rare
		// wheel" 5. So the field holds 1 after toChinaneseName("Rare wheel"), while
		// toPrecious("Rare wheel") returns 5.
		case "Rare wheel":
			Information="不明金属制作的齿轮。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="稀有齿轮";
			isCanTake=false;
			break;
			
		case "Screw":
			Information="普通的螺丝。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="螺丝";
			isCanTake=false;
			break;
			
		case "Chip":
			Information="神秘的芯片。";
			Precious=3;
			PropClass="Spare parts";
			ChinaName="芯片";
			isCanTake=false;
			break;
			
		case "Salve":
			Information="未知成分的药膏。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="药膏";
			isCanTake=false;
			break;
			
		case "Agentia":
			Information="未知成分的药剂。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="药剂";
			isCanTake=false;
			break;
			
		case "Tablet":
			Information="未知成分的药片。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="药片";
			isCanTake=false;
			break;		
			
		case "Needle":
			Information="注射用的针筒。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="针筒";
			isCanTake=false;
			break;
			
		case "Rope":
			Information="普通的绳子。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="绳子";
			isCanTake=false;
			break;
            // Indented differently, but still an ordinary case of this switch. It is the last of
            // the "Spare parts" keys. Precious is 2 here, while toPrecious gives 4 for the same
            // key.
            case "Powder":
                Information = "威力强劲的火药。";
                Precious = 2;
                PropClass = "Spare parts";
                ChinaName = "火药";
                isCanTake = false;
                break;
		// The "Function" keys start here and run through "Induction"; the "Care" keys follow. C#
		// rejects duplicate case labels, so each key appears once per switch and the order of the
		// cases has no effect on the result.
		case "Player":
			Information="看起来随时都可能报废，里面应该有一些音乐，听到一半断了也没什么可奇怪的吧。（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数。）";
			Precious=5;
			PropClass="Function";
			ChinaName="残破的播放器";
			isCanTake=false;
			break;
		case "Incrustation":
			Information="神秘机械的零件之一。增加选择房限制时间5秒。";
			Precious=5;
			PropClass="Function";
			ChinaName="操纵器的外壳";
			isCanTake=false;
			break;
		case "Second hand":
			Information="神秘机械的零件之一。增加选择房限制时间6秒。";
			Precious=5;
			PropClass="Function";
			ChinaName="操纵器的秒针";
			isCanTake=false;
			break;
		// The clock-part keys rise in worth: "Incrustation" 5, "Second hand" 5, "Minute hand" 6,
		// "Hour hand" 7 and "Face" 7 here. toPrecious gives them 2, 2, 3, 4 and 4.
		case "Minute hand":
			Information="神秘机械的零件之一。增加选择房限制时间7秒。";
			Precious=6;
			PropClass="Function";
			ChinaName="操纵器的分针";
			isCanTake=false;
			break;
		case "Hour hand":
			Information="神秘机械的零件之一。增加选择房限制时间8秒。";
			Precious=7;
			PropClass="Function";
			ChinaName="操纵器的时针";
			isCanTake=false;
			break;
		case "Damaged lshoes":
			Information="不知道是谁丢弃的鞋子，破旧不堪，貌似还可以穿穿，勉强使用一次将彻底销毁，不过应该可以修复。10秒内移动速度增加10%，或用于合成探测房间机关的装置。";
			Precious=4;
			PropClass="Function";
			ChinaName="损坏的皮鞋";
			isCanTake=false;
			break;
		// One of only three keys that set isCanTake to true in this table; the others are "Bomb"
		// and "Induction".
		case "Shabby seeker":
			Information="为了安全，只能用皮鞋探路了。可探测房间是否有机关，当房间确实有机关，此道具销毁。";
			Precious=4;
			PropClass="Function";
			ChinaName="简陋的探测器";
			isCanTake=true;
			break;
		case "Disturb machine":
			Information="能发送干扰电波，令机关出错，不过貌似不是所有机关都吃这套。减少选择房内规定数量1-5个。";
			Precious=5;
			PropClass="Function";
			ChinaName="机关干扰器";
			isCanTake=false;
			break;			
		case "Bomb":
			Information="既然打不开，那便炸开。强制打开一扇封闭的门。";
			Precious=5;
			PropClass="Function";
			ChinaName="爆破装置";
			isCanTake=true;
			break;
		case "Truesure seeker":
			Information="遵照它的指引或许可以得到一些好东西，但也有可能带入险地，勉强使用一次将彻底销毁。使用后下一间房要么是稀有道具房，要么是高级机关房。";
			Precious=5;
			PropClass="Function";
			ChinaName="不灵敏的寻宝器";
			isCanTake=false;
			break;	
		case "Machine clay":
			Information="没有固定的形状，内部的构造无法得知。可变化成一个已拥有或上一次使用过的一次性道具（也可用于道具合成），使用后如果不加以利用，离开当前房间将消失。";
			Precious=5;
			PropClass="Function";
			ChinaName="机械粘土";
			isCanTake=false;
			break;	
		case "Fix":
			Information="无所不能的修理装置。可用于物品的修复与道具合成。";
			Precious=4;
			PropClass="Function";
			ChinaName="万能修复器";
			isCanTake=false;
			break;
		case "Space control":
			Information="貌似与某些房间的机关存在一定的联系，勉强使用一次将彻底销毁（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数）。消除当前房间负面作用（即低级类机关）。";
			Precious=5;
			PropClass="Function";
			ChinaName="损坏的空间操纵器";
			isCanTake=false;
			break;	
		case "Face":
			Information="神秘机械的零件之一，看起来像一个表。增加选择房限制时间10秒。";
			Precious=7;
			PropClass="Function";
			ChinaName="操纵器的表面";
			isCanTake=false;
			break;
		case "Time control":
			Information="神秘的时间操纵装置，可惜太过复杂无法完全修复，但应该可以派上用场（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数）。增加选择房限制时间20秒。";
			Precious=8;
			PropClass="Function";
			ChinaName="残缺的时间操纵器";
			isCanTake=false;
			break;
		case "Survey lies":
			Information="能让一切谎言无所遁形（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数）。辨别房间内提示的真假。";
			Precious=6;
			PropClass="Function";
			ChinaName="残破的测谎仪";
			isCanTake=false;
			break;
		// Besides the common fields, this case sets isEquipment to true and EquipmentClass to
		// "shoes". "Machine package" does the same with "body".
		case "Lshoes":
			Information="修复道具，可装备。移动速度永久+5%。";
			Precious=7;
			PropClass="Function";
			ChinaName="皮鞋";
			isCanTake=false;
			isEquipment=true;
			EquipmentClass="shoes";
			break;
		case "Machine package":
			Information="增加一个道具快捷使用栏，一个房间使用道具数量+1。";
			Precious=10;
			PropClass="Function";
			ChinaName="机械背包";
			isCanTake=false;
			isEquipment=true;
			EquipmentClass="body";
			break;
		// "Intercom" and "Induction" carry Precious 0 in every one of the five tables, the lowest
		// worth anywhere.
		case "Intercom":
			Information="神秘地出现在身上，不知是什么人留下的，应该可以在关键时候提供有力线索。";
			Precious=0;
			PropClass="Function";
			ChinaName="对讲机";
			isCanTake=false;
			break;		

        case "Induction":
            Information = "对某个方位存在一种莫名的感应可以提示出口位置";
            Precious = 0;
            PropClass = "Function";
            ChinaName = "出口感应器";
            isCanTake = true;
            break;

		case "Hemostasis":
			Information="恢复5%的血量。";
			Precious=2;
			PropClass="Care";
			ChinaName="止血贴";
			isCanTake=false;
			break;
		case "Antalgesic":
			Information="增加10%的血量，离开当前房间即消失。";
			Precious=1;
			PropClass="Care";
			ChinaName="止痛剂";
			isCanTake=false;
			break;
		case "Powerful pill":
			Information="恢复20%的血量。";
			Precious=4;
			PropClass="Care";
			ChinaName="强力药丸";
			isCanTake=false;
			break;
		case "Powerful agentia":
			Information="增加1%血量上限。";
			Precious=5;
			PropClass="Care";
			ChinaName="强身药剂";
			isCanTake=false;
			break;
		// Sets isEquipment to true but leaves EquipmentClass untouched, so the class from an
		// earlier "Lshoes" or "Machine package" lookup stays in that field.
		case "Medical package":
			Information="恢复40%的血量与精神。";
			Precious=5;
			PropClass="Care";
			ChinaName="医疗包";
			isCanTake=false;
			isEquipment=true;
			break;
		case "Heart pacemaker":
			Information="恢复50%的血量与精神。（有复活的效果，复活时回到上一个房间。）";
			Precious=6;
			PropClass="Care";
			ChinaName="心脏起搏器";
			isCanTake=false;
			break;
		case "Analeptic":
			Information="当前房间血量增加10%，攻击力提高10%，移动速度提高10%，离开当前房间消失，且精神下降5%。";
			Precious=3;
			PropClass="Care";
			ChinaName="兴奋剂";
			isCanTake=false;
			break;
		case "Antibody":
			Information="无视当前房间所有负面状态（包括减速、眩晕等）。";
			Precious=3;
			PropClass="Care";
			ChinaName="抗负剂";
			isCanTake=false;
			break;
		case "Dizzy pill":
			Information="恢复10%的精神。";
			Precious=2;
			PropClass="Care";
			ChinaName="头晕药";
			isCanTake=false;
			break;
		case "Sober":
			Information="恢复20%的精神。";
			Precious=4;
			PropClass="Care";
			ChinaName="清醒药";
			isCanTake=false;
			break;
		case "Mystical capsule":
			Information="随机产生一个恢复效果。";
			Precious=4;
			PropClass="Care";
			ChinaName="神秘胶囊";
			isCanTake=false;
			break;
		}
		// Returns the field rather than a local. The value reflects the switch above only when a
		// case matched; otherwise it is left over from earlier calls.
		return ChinaName;
	}

	/// <summary>
	/// Returns Precious using this method's own numbers, which differ from the Precious the other
	/// four methods write for many keys. For example, toPrecious("Player") returns 2 while
	/// toChinaneseName("Player") leaves 5, and "Machine package" gives 5 here instead of 10. The
	/// spare parts and care items agree except "Rare wheel" (5 against 1), "Powder" (4 against 2)
	/// and "Heart pacemaker" (5 against 6).
	/// </summary>
	public int toPrecious(string log){
		// No default branch here either. A null or unlisted key returns the Precious from the
		// previous lookup by any method, or 0 before any match, because int fields start at 0.
		switch (log) {
		case "Wire":
			Information="普通的电线。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="电线";
			isCanTake=false;
			break;
			
		case "Metal":
			Information="普通的金属片。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="金属片";
			isCanTake=false;
			break;
			
		case "Rare metal":
			Information="神秘的金属。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="稀有金属";
			isCanTake=false;
			break;
			
		case "Wheel":
			Information="普通的齿轮。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="齿轮";
			isCanTake=false;
			break;
			
		case "Cloth":
			Information="破碎的布片。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="布片";
			isCanTake=false;
			break;
			
		// At 5 this is the highest spare-part worth in this table. The same key is 1 in the other
		// four tables.
		case "Rare wheel":
			Information="不明金属制作的齿轮。";
			Precious=5;
			PropClass="Spare parts";
			ChinaName="稀有齿轮";
			isCanTake=false;
			break;
			
		case "Screw":
			Information="普通的螺丝。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="螺丝";
			isCanTake=false;
			break;
			
		case "Chip":
			Information="神秘的芯片。";
			Precious=3;
			PropClass="Spare parts";
			ChinaName="芯片";
			isCanTake=false;
			break;
			
		case "Salve":
			Information="未知成分的药膏。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="药膏";
			isCanTake=false;
			break;
			
		case "Agentia":
			Information="未知成分的药剂。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="药剂";
			isCanTake=false;
			break;
			
		case "Tablet":
			Information="未知成分的药片。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="药片";
			isCanTake=false;
			break;
						
		case "Needle":
			Information="注射用的针筒。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="针筒";
			isCanTake=false;
			break;
			
		case "Rope":
			Information="普通的绳子。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="绳子";
			isCanTake=false;
			break;
            // 4 here against 2 in the other tables. This is the second spare part whose worth in
            // this table differs from the rest.
            case "Powder":
                Information = "威力强劲的火药。";
                Precious = 4;
                PropClass = "Spare parts";
                ChinaName = "火药";
                isCanTake = false;
                break;
		// Every "Function" key here is worth 0 to 5, lower than elsewhere. "Time control", for
		// example, returns 5 from this method but sets 8 in the other tables.
		case "Player":
			Information="看起来随时都可能报废，里面应该有一些音乐，听到一半断了也没什么可奇怪的吧。（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数。）";
			Precious=2;
			PropClass="Function";
			ChinaName="残破的播放器";
			isCanTake=false;
			break;
		case "Incrustation":
			Information="神秘机械的零件之一。增加选择房限制时间5秒。";
			Precious=2;
			PropClass="Function";
			ChinaName="操纵器的外壳";
			isCanTake=false;
			break;
		case "Second hand":
			Information="神秘机械的零件之一。增加选择房限制时间6秒。";
			Precious=2;
			PropClass="Function";
			ChinaName="操纵器的秒针";
			isCanTake=false;
			break;
		// The clock parts here step 2, 2, 3, 4, 4 from "Incrustation" to "Face". Each is worth
		// three less than in the other tables, where they step 5, 5, 6, 7, 7.
		case "Minute hand":
			Information="神秘机械的零件之一。增加选择房限制时间7秒。";
			Precious=3;
			PropClass="Function";
			ChinaName="操纵器的分针";
			isCanTake=false;
			break;
		case "Hour hand":
			Information="神秘机械的零件之一。增加选择房限制时间8秒。";
			Precious=4;
			PropClass="Function";
			ChinaName="操纵器的时针";
			isCanTake=false;
			break;
		case "Damaged lshoes":
			Information="不知道是谁丢弃的鞋子，破旧不堪，貌似还可以穿穿，勉强使用一次将彻底销毁，不过应该可以修复。10秒内移动速度增加10%，或用于合成探测房间机关的装置。";
			Precious=1;
			PropClass="Function";
			ChinaName="损坏的皮鞋";
			isCanTake=false;
			break;
		case "Shabby seeker":
			Information="为了安全，只能用皮鞋探路了。可探测房间是否有机关，当房间确实有机关，此道具销毁。";
			Precious=1;
			PropClass="Function";
			ChinaName="简陋的探测器";
			isCanTake=true;
			break;
		case "Disturb machine":
			Information="能发送干扰电波，令机关出错，不过貌似不是所有机关都吃这套。减少选择房内规定数量1-5个。";
			Precious=1;
			PropClass="Function";
			ChinaName="机关干扰器";
			isCanTake=false;
			break;			
		case "Bomb":
			Information="既然打不开，那便炸开。强制打开一扇封闭的门。";
			Precious=2;
			PropClass="Function";
			ChinaName="爆破装置";
			isCanTake=true;
			break;
		case "Truesure seeker":
			Information="遵照它的指引或许可以得到一些好东西，但也有可能带入险地，勉强使用一次将彻底销毁。使用后下一间房要么是稀有道具房，要么是高级机关房。";
			Precious=2;
			PropClass="Function";
			ChinaName="不灵敏的寻宝器";
			isCanTake=false;
			break;	
		case "Machine clay":
			Information="没有固定的形状，内部的构造无法得知。可变化成一个已拥有或上一次使用过的一次性道具（也可用于道具合成），使用后如果不加以利用，离开当前房间将消失。";
			Precious=2;
			PropClass="Function";
			ChinaName="机械粘土";
			isCanTake=false;
			break;	
		case "Fix":
			Information="无所不能的修理装置。可用于物品的修复与道具合成。";
			Precious=1;
			PropClass="Function";
			ChinaName="万能修复器";
			isCanTake=false;
			break;
		case "Space control":
			Information="貌似与某些房间的机关存在一定的联系，勉强使用一次将彻底销毁（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数）。消除当前房间负面作用（即低级类机关）。";
			Precious=2;
			PropClass="Function";
			ChinaName="损坏的空间操纵器";
			isCanTake=false;
			break;	
		case "Face":
			Information="神秘机械的零件之一，看起来像一个表。增加选择房限制时间10秒。";
			Precious=4;
			PropClass="Function";
			ChinaName="操纵器的表面";
			isCanTake=false;
			break;
		case "Time control":
			Information="神秘的时间操纵装置，可惜太过复杂无法完全修复，但应该可以派上用场（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数）。增加选择房限制时间20秒。";
			Precious=5;
			PropClass="Function";
			ChinaName="残缺的时间操纵器";
			isCanTake=false;
			break;
		case "Survey lies":
			Information="能让一切谎言无所遁形（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数）。辨别房间内提示的真假。";
			Precious=3;
			PropClass="Function";
			ChinaName="残破的测谎仪";
			isCanTake=false;
			break;
		case "Lshoes":
			Information="修复道具，可装备。移动速度永久+5%。";
			Precious=4;
			PropClass="Function";
			ChinaName="皮鞋";
			isCanTake=false;
			isEquipment=true;
			EquipmentClass="shoes";
			break;
		// Worth 5 here, so the maximum of this table is 5. The other tables give this key 10.
		case "Machine package":
			Information="增加一个道具快捷使用栏，一个房间使用道具数量+1。";
			Precious=5;
			PropClass="Function";
			ChinaName="机械背包";
			isCanTake=false;
			isEquipment=true;
			EquipmentClass="body";
			break;
		case "Intercom":
			Information="神秘地出现在身上，不知是什么人留下的，应该可以在关键时候提供有力线索。";
			Precious=0;
			PropClass="Function";
			ChinaName="对讲机";
			isCanTake=false;
			break;	
        case "Induction":
            Information = "对某个方位存在一种莫名的感应可以提示出口位置";
            Precious = 0;
            PropClass = "Function";
            ChinaName = "出口感应器";
            isCanTake = true;
            break;
		case "Hemostasis":
			Information="恢复5%的血量。";
			Precious=2;
			PropClass="Care";
			ChinaName="止血贴";
			isCanTake=false;
			break;
		case "Antalgesic":
			Information="增加10%的血量，离开当前房间即消失。";
			Precious=1;
			PropClass="Care";
			ChinaName="止痛剂";
			isCanTake=false;
			break;
		case "Powerful pill":
			Information="恢复20%的血量。";
			Precious=4;
			PropClass="Care";
			ChinaName="强力药丸";
			isCanTake=false;
			break;
		case "Powerful agentia":
			Information="增加1%血量上限。";
			Precious=5;
			PropClass="Care";
			ChinaName="强身药剂";
			isCanTake=false;
			break;
		case "Medical package":
			Information="恢复40%的血量与精神。";
			Precious=5;
			PropClass="Care";
			ChinaName="医疗包";
			isCanTake=false;
			isEquipment=true;
			break;
		// The only care item whose worth differs between tables: 5 here, 6 in the other four.
		case "Heart pacemaker":
			Information="恢复50%的血量与精神。（有复活的效果，复活时回到上一个房间。）";
			Precious=5;
			PropClass="Care";
			ChinaName="心脏起搏器";
			isCanTake=false;
			break;
		case "Analeptic":
			Information="当前房间血量增加10%，攻击力提高10%，移动速度提高10%，离开当前房间消失，且精神下降5%。";
			Precious=3;
			PropClass="Care";
			ChinaName="兴奋剂";
			isCanTake=false;
			break;
		case "Antibody":
			Information="无视当前房间所有负面状态（包括减速、眩晕等）。";
			Precious=3;
			PropClass="Care";
			ChinaName="抗负剂";
			isCanTake=false;
			break;
		case "Dizzy pill":
			Information="恢复10%的精神。";
			Precious=2;
			PropClass="Care";
			ChinaName="头晕药";
			isCanTake=false;
			break;
		case "Sober":
			Information="恢复20%的精神。";
			Precious=4;
			PropClass="Care";
			ChinaName="清醒药";
			isCanTake=false;
			break;
		case "Mystical capsule":
			Information="随机产生一个恢复效果。";
			Precious=4;
			PropClass="Care";
			ChinaName="神秘胶囊";
			isCanTake=false;
			break;
		}
		// Example: toPrecious("Bomb") matches the case above, sets Precious to 2 and returns 2. If
		// toChinaneseName("Bomb") runs afterwards, the field becomes 5.
		return Precious;
	}
	/// <summary>
	/// Returns isCanTake for a key. The result is true for "Shabby seeker", "Bomb" and "Induction"
	/// and false for every other listed key. Its Precious numbers match toChinaneseName, not
	/// toPrecious, so calling it also resets Precious to those values.
	/// </summary>
	public bool toCanTake(string log){
		// A null or unlisted key leaves isCanTake as the last lookup set it, or false before any
		// match. After toAllOne("Induction"), an unlisted key here returns false.
		switch (log) {
		case "Wire":
			Information="普通的电线。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="电线";
			isCanTake=false;
			break;
			
		case "Metal":
			Information="普通的金属片。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="金属片";
			isCanTake=false;
			break;
			
		case "Rare metal":
			Information="神秘的金属。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="稀有金属";
			isCanTake=false;
			break;
			
		case "Wheel":
			Information="普通的齿轮。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="齿轮";
			isCanTake=false;
			break;
			
		case "Cloth":
			Information="破碎的布片。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="布片";
			isCanTake=false;
			break;
			
		case "Rare wheel":
			Information="不明金属制作的齿轮。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="稀有齿轮";
			isCanTake=false;
			break;
			
		case "Screw":
			Information="普通的螺丝。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="螺丝";
			isCanTake=false;
			break;
			
		case "Chip":
			Information="神秘的芯片。";
			Precious=3;
			PropClass="Spare parts";
			ChinaName="芯片";
			isCanTake=false;
			break;
			
		case "Salve":
			Information="未知成分的药膏。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="药膏";
			isCanTake=false;
			break;
			
		case "Agentia":
			Information="未知成分的药剂。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="药剂";
			isCanTake=false;
			break;
			
		case "Tablet":
			Information="未知成分的药片。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="药片";
			isCanTake=false;
			break;				
			
		case "Needle":
			Information="注射用的针筒。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="针筒";
			isCanTake=false;
			break;
			
		case "Rope":
			Information="普通的绳子。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="绳子";
			isCanTake=false;
			break;
            case "Powder":
                Information = "威力强劲的火药。";
                Precious = 2;
                PropClass = "Spare parts";
                ChinaName = "火药";
                isCanTake = false;
                break;
		case "Player":
			Information="看起来随时都可能报废，里面应该有一些音乐，听到一半断了也没什么可奇怪的吧。（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数。）";
			Precious=5;
			PropClass="Function";
			ChinaName="残破的播放器";
			isCanTake=false;
			break;
		case "Incrustation":
			Information="神秘机械的零件之一。增加选择房限制时间5秒。";
			Precious=5;
			PropClass="Function";
			ChinaName="操纵器的外壳";
			isCanTake=false;
			break;
		case "Second hand":
			Information="神秘机械的零件之一。增加选择房限制时间6秒。";
			Precious=5;
			PropClass="Function";
			ChinaName="操纵器的秒针";
			isCanTake=false;
			break;
		case "Minute hand":
			Information="神秘机械的零件之一。增加选择房限制时间7秒。";
			Precious=6;
			PropClass="Function";
			ChinaName="操纵器的分针";
			isCanTake=false;
			break;
		case "Hour hand":
			Information="神秘机械的零件之一。增加选择房限制时间8秒。";
			Precious=7;
			PropClass="Function";
			ChinaName="操纵器的时针";
			isCanTake=false;
			break;
		case "Damaged lshoes":
			Information="不知道是谁丢弃的鞋子，破旧不堪，貌似还可以穿穿，勉强使用一次将彻底销毁，不过应该可以修复。10秒内移动速度增加10%，或用于合成探测房间机关的装置。";
			Precious=4;
			PropClass="Function";
			ChinaName="损坏的皮鞋";
			isCanTake=false;
			break;
		// Sets isCanTake to true, so toCanTake("Shabby seeker") returns true.
		case "Shabby seeker":
			Information="为了安全，只能用皮鞋探路了。可探测房间是否有机关，当房间确实有机关，此道具销毁。";
			Precious=4;
			PropClass="Function";
			ChinaName="简陋的探测器";
			isCanTake=true;
			break;
		case "Disturb machine":
			Information="能发送干扰电波，令机关出错，不过貌似不是所有机关都吃这套。减少选择房内规定数量1-5个。";
			Precious=5;
			PropClass="Function";
			ChinaName="机关干扰器";
			isCanTake=false;
			break;			
		case "Bomb":
			Information="既然打不开，那便炸开。强制打开一扇封闭的门。";
			Precious=5;
			PropClass="Function";
			ChinaName="爆破装置";
			isCanTake=true;
			break;
		case "Truesure seeker":
			Information="遵照它的指引或许可以得到一些好东西，但也有可能带入险地，勉强使用一次将彻底销毁。使用后下一间房要么是稀有道具房，要么是高级机关房。";
			Precious=5;
			PropClass="Function";
			ChinaName="不灵敏的寻宝器";
			isCanTake=false;
			break;	
		case "Machine clay":
			Information="没有固定的形状，内部的构造无法得知。可变化成一个已拥有或上一次使用过的一次性道具（也可用于道具合成），使用后如果不加以利用，离开当前房间将消失。";
			Precious=5;
			PropClass="Function";
			ChinaName="机械粘土";
			isCanTake=false;
			break;	
		case "Fix":
			Information="无所不能的修理装置。可用于物品的修复与道具合成。";
			Precious=4;
			PropClass="Function";
			ChinaName="万能修复器";
			isCanTake=false;
			break;
		case "Space control":
			Information="貌似与某些房间的机关存在一定的联系，勉强使用一次将彻底销毁（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数）。消除当前房间负面作用（即低级类机关）。";
			Precious=5;
			PropClass="Function";
			ChinaName="损坏的空间操纵器";
			isCanTake=false;
			break;	
		case "Face":
			Information="神秘机械的零件之一，看起来像一个表。增加选择房限制时间10秒。";
			Precious=7;
			PropClass="Function";
			ChinaName="操纵器的表面";
			isCanTake=false;
			break;
		case "Time control":
			Information="神秘的时间操纵装置，可惜太过复杂无法完全修复，但应该可以派上用场（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数）。增加选择房限制时间20秒。";
			Precious=8;
			PropClass="Function";
			ChinaName="残缺的时间操纵器";
			isCanTake=false;
			break;
		case "Survey lies":
			Information="能让一切谎言无所遁形（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数）。辨别房间内提示的真假。";
			Precious=6;
			PropClass="Function";
			ChinaName="残破的测谎仪";
			isCanTake=false;
			break;
		case "Lshoes":
			Information="修复道具，可装备。移动速度永久+5%。";
			Precious=7;
			PropClass="Function";
			ChinaName="皮鞋";
			isCanTake=false;
			isEquipment=true;
			EquipmentClass="shoes";
			break;
		case "Machine package":
			Information="增加一个道具快捷使用栏，一个房间使用道具数量+1。";
			Precious=10;
			PropClass="Function";
			ChinaName="机械背包";
			isCanTake=false;
			isEquipment=true;
			EquipmentClass="body";
			break;
		case "Intercom":
			Information="神秘地出现在身上，不知是什么人留下的，应该可以在关键时候提供有力线索。";
			Precious=0;
			PropClass="Function";
			ChinaName="对讲机";
			isCanTake=false;
			break;	
        // true in this table. toAllOne writes false for the same key, but this method re-runs its
        // own switch, so toCanTake("Induction") returns true even right after a toAllOne call.
        case "Induction":
            Information = "对某个方位存在一种莫名的感应可以提示出口位置";
            Precious = 0;
            PropClass = "Function";
            ChinaName = "出口感应器";
            isCanTake = true;
            break;
		case "Hemostasis":
			Information="恢复5%的血量。";
			Precious=2;
			PropClass="Care";
			ChinaName="止血贴";
			isCanTake=false;
			break;
		case "Antalgesic":
			Information="增加10%的血量，离开当前房间即消失。";
			Precious=1;
			PropClass="Care";
			ChinaName="止痛剂";
			isCanTake=false;
			break;
		case "Powerful pill":
			Information="恢复20%的血量。";
			Precious=4;
			PropClass="Care";
			ChinaName="强力药丸";
			isCanTake=false;
			break;
		case "Powerful agentia":
			Information="增加1%血量上限。";
			Precious=5;
			PropClass="Care";
			ChinaName="强身药剂";
			isCanTake=false;
			break;
		case "Medical package":
			Information="恢复40%的血量与精神。";
			Precious=5;
			PropClass="Care";
			ChinaName="医疗包";
			isCanTake=false;
			isEquipment=true;
			break;
		case "Heart pacemaker":
			Information="恢复50%的血量与精神。（有复活的效果，复活时回到上一个房间。）";
			Precious=6;
			PropClass="Care";
			ChinaName="心脏起搏器";
			isCanTake=false;
			break;
		case "Analeptic":
			Information="当前房间血量增加10%，攻击力提高10%，移动速度提高10%，离开当前房间消失，且精神下降5%。";
			Precious=3;
			PropClass="Care";
			ChinaName="兴奋剂";
			isCanTake=false;
			break;
		case "Antibody":
			Information="无视当前房间所有负面状态（包括减速、眩晕等）。";
			Precious=3;
			PropClass="Care";
			ChinaName="抗负剂";
			isCanTake=false;
			break;
		case "Dizzy pill":
			Information="恢复10%的精神。";
			Precious=2;
			PropClass="Care";
			ChinaName="头晕药";
			isCanTake=false;
			break;
		case "Sober":
			Information="恢复20%的精神。";
			Precious=4;
			PropClass="Care";
			ChinaName="清醒药";
			isCanTake=false;
			break;
		case "Mystical capsule":
			Information="随机产生一个恢复效果。";
			Precious=4;
			PropClass="Care";
			ChinaName="神秘胶囊";
			isCanTake=false;
			break;
		}
		// Example: toCanTake("Bomb") returns true and toCanTake("Fix") returns false. Both also
		// overwrite the other shared fields with those keys' entries.
		return isCanTake;
	}
	/// <summary>
	/// Returns PropClass for a key. "Spare parts" covers the keys from "Wire" to "Powder",
	/// "Function" those from "Player" to "Induction", and "Care" those from "Hemostasis" on.
	/// Example: toClass("Salve") returns "Spare parts" and toClass("Sober") returns "Care".
	/// </summary>
	public string toClass(string log){
		// An unmatched or null key returns the label left by the previous lookup, or null if no
		// lookup has matched yet.
		switch (log) {
		case "Wire":
			Information="普通的电线。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="电线";
			isCanTake=false;
			break;
			
		case "Metal":
			Information="普通的金属片。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="金属片";
			isCanTake=false;
			break;
			
		case "Rare metal":
			Information="神秘的金属。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="稀有金属";
			isCanTake=false;
			break;
			
		case "Wheel":
			Information="普通的齿轮。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="齿轮";
			isCanTake=false;
			break;
			
		case "Cloth":
			Information="破碎的布片。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="布片";
			isCanTake=false;
			break;
			
		case "Rare wheel":
			Information="不明金属制作的齿轮。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="稀有齿轮";
			isCanTake=false;
			break;
			
		case "Screw":
			Information="普通的螺丝。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="螺丝";
			isCanTake=false;
			break;
			
		case "Chip":
			Information="神秘的芯片。";
			Precious=3;
			PropClass="Spare parts";
			ChinaName="芯片";
			isCanTake=false;
			break;
			
		case "Salve":
			Information="未知成分的药膏。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="药膏";
			isCanTake=false;
			break;
			
		case "Agentia":
			Information="未知成分的药剂。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="药剂";
			isCanTake=false;
			break;
			
		case "Tablet":
			Information="未知成分的药片。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="药片";
			isCanTake=false;
			break;			
		case "Needle":
			Information="注射用的针筒。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="针筒";
			isCanTake=false;
			break;
			
		case "Rope":
			Information="普通的绳子。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="绳子";
			isCanTake=false;
			break;
            // Last key labelled "Spare parts". Any spare part added below the "Function" cases
            // still gets the label its own case assigns, because case order has no effect.
            case "Powder":
                Information = "威力强劲的火药。";
                Precious = 2;
                PropClass = "Spare parts";
                ChinaName = "火药";
                isCanTake = false;
                break;
		case "Player":
			Information="看起来随时都可能报废，里面应该有一些音乐，听到一半断了也没什么可奇怪的吧。（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数。）";
			Precious=5;
			PropClass="Function";
			ChinaName="残破的播放器";
			isCanTake=false;
			break;
		case "Incrustation":
			Information="神秘机械的零件之一。增加选择房限制时间5秒。";
			Precious=5;
			PropClass="Function";
			ChinaName="操纵器的外壳";
			isCanTake=false;
			break;
		case "Second hand":
			Information="神秘机械的零件之一。增加选择房限制时间6秒。";
			Precious=5;
			PropClass="Function";
			ChinaName="操纵器的秒针";
			isCanTake=false;
			break;
		case "Minute hand":
			Information="神秘机械的零件之一。增加选择房限制时间7秒。";
			Precious=6;
			PropClass="Function";
			ChinaName="操纵器的分针";
			isCanTake=false;
			break;
		case "Hour hand":
			Information="神秘机械的零件之一。增加选择房限制时间8秒。";
			Precious=7;
			PropClass="Function";
			ChinaName="操纵器的时针";
			isCanTake=false;
			break;
		case "Damaged lshoes":
			Information="不知道是谁丢弃的鞋子，破旧不堪，貌似还可以穿穿，勉强使用一次将彻底销毁，不过应该可以修复。10秒内移动速度增加10%，或用于合成探测房间机关的装置。";
			Precious=4;
			PropClass="Function";
			ChinaName="损坏的皮鞋";
			isCanTake=false;
			break;
		case "Shabby seeker":
			Information="为了安全，只能用皮鞋探路了。可探测房间是否有机关，当房间确实有机关，此道具销毁。";
			Precious=4;
			PropClass="Function";
			ChinaName="简陋的探测器";
			isCanTake=true;
			break;
		case "Disturb machine":
			Information="能发送干扰电波，令机关出错，不过貌似不是所有机关都吃这套。减少选择房内规定数量1-5个。";
			Precious=5;
			PropClass="Function";
			ChinaName="机关干扰器";
			isCanTake=false;
			break;			
		case "Bomb":
			Information="既然打不开，那便炸开。强制打开一扇封闭的门。";
			Precious=5;
			PropClass="Function";
			ChinaName="爆破装置";
			isCanTake=true;
			break;
		case "Truesure seeker":
			Information="遵照它的指引或许可以得到一些好东西，但也有可能带入险地，勉强使用一次将彻底销毁。使用后下一间房要么是稀有道具房，要么是高级机关房。";
			Precious=5;
			PropClass="Function";
			ChinaName="不灵敏的寻宝器";
			isCanTake=false;
			break;	
		case "Machine clay":
			Information="没有固定的形状，内部的构造无法得知。可变化成一个已拥有或上一次使用过的一次性道具（也可用于道具合成），使用后如果不加以利用，离开当前房间将消失。";
			Precious=5;
			PropClass="Function";
			ChinaName="机械粘土";
			isCanTake=false;
			break;	
		case "Fix":
			Information="无所不能的修理装置。可用于物品的修复与道具合成。";
			Precious=4;
			PropClass="Function";
			ChinaName="万能修复器";
			isCanTake=false;
			break;
		case "Space control":
			Information="貌似与某些房间的机关存在一定的联系，勉强使用一次将彻底销毁（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数）。消除当前房间负面作用（即低级类机关）。";
			Precious=5;
			PropClass="Function";
			ChinaName="损坏的空间操纵器";
			isCanTake=false;
			break;	
		case "Face":
			Information="神秘机械的零件之一，看起来像一个表。增加选择房限制时间10秒。";
			Precious=7;
			PropClass="Function";
			ChinaName="操纵器的表面";
			isCanTake=false;
			break;
		case "Time control":
			Information="神秘的时间操纵装置，可惜太过复杂无法完全修复，但应该可以派上用场（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数）。增加选择房限制时间20秒。";
			Precious=8;
			PropClass="Function";
			ChinaName="残缺的时间操纵器";
			isCanTake=false;
			break;
		case "Survey lies":
			Information="能让一切谎言无所遁形（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数）。辨别房间内提示的真假。";
			Precious=6;
			PropClass="Function";
			ChinaName="残破的测谎仪";
			isCanTake=false;
			break;
		case "Lshoes":
			Information="修复道具，可装备。移动速度永久+5%。";
			Precious=7;
			PropClass="Function";
			ChinaName="皮鞋";
			isCanTake=false;
			isEquipment=true;
			EquipmentClass="shoes";
			break;
		case "Machine package":
			Information="增加一个道具快捷使用栏，一个房间使用道具数量+1。";
			Precious=10;
			PropClass="Function";
			ChinaName="机械背包";
			isCanTake=false;
			isEquipment=true;
			EquipmentClass="body";
			break;
		case "Intercom":
			Information="神秘地出现在身上，不知是什么人留下的，应该可以在关键时候提供有力线索。";
			Precious=0;
			PropClass="Function";
			ChinaName="对讲机";
			isCanTake=false;
			break;	
        case "Induction":
            Information = "对某个方位存在一种莫名的感应可以提示出口位置";
            Precious = 0;
            PropClass = "Function";
            ChinaName = "出口感应器";
            isCanTake = true;
            break;
		// First key labelled "Care". Every care case here writes isCanTake false, and only
		// "Medical package" among them writes isEquipment.
		case "Hemostasis":
			Information="恢复5%的血量。";
			Precious=2;
			PropClass="Care";
			ChinaName="止血贴";
			isCanTake=false;
			break;
		case "Antalgesic":
			Information="增加10%的血量，离开当前房间即消失。";
			Precious=1;
			PropClass="Care";
			ChinaName="止痛剂";
			isCanTake=false;
			break;
		case "Powerful pill":
			Information="恢复20%的血量。";
			Precious=4;
			PropClass="Care";
			ChinaName="强力药丸";
			isCanTake=false;
			break;
		case "Powerful agentia":
			Information="增加1%血量上限。";
			Precious=5;
			PropClass="Care";
			ChinaName="强身药剂";
			isCanTake=false;
			break;
		case "Medical package":
			Information="恢复40%的血量与精神。";
			Precious=5;
			PropClass="Care";
			ChinaName="医疗包";
			isCanTake=false;
			isEquipment=true;
			break;
		case "Heart pacemaker":
			Information="恢复50%的血量与精神。（有复活的效果，复活时回到上一个房间。）";
			Precious=6;
			PropClass="Care";
			ChinaName="心脏起搏器";
			isCanTake=false;
			break;
		case "Analeptic":
			Information="当前房间血量增加10%，攻击力提高10%，移动速度提高10%，离开当前房间消失，且精神下降5%。";
			Precious=3;
			PropClass="Care";
			ChinaName="兴奋剂";
			isCanTake=false;
			break;
		case "Antibody":
			Information="无视当前房间所有负面状态（包括减速、眩晕等）。";
			Precious=3;
			PropClass="Care";
			ChinaName="抗负剂";
			isCanTake=false;
			break;
		case "Dizzy pill":
			Information="恢复10%的精神。";
			Precious=2;
			PropClass="Care";
			ChinaName="头晕药";
			isCanTake=false;
			break;
		case "Sober":
			Information="恢复20%的精神。";
			Precious=4;
			PropClass="Care";
			ChinaName="清醒药";
			isCanTake=false;
			break;
		case "Mystical capsule":
			Information="随机产生一个恢复效果。";
			Precious=4;
			PropClass="Care";
			ChinaName="神秘胶囊";
			isCanTake=false;
			break;
		}
		// Example: toClass("Bomb") returns "Function". A following toClass("unknown") also returns
		// "Function", because nothing overwrites the field.
		return PropClass;
	}
	
	
	/// <summary>
	/// Returns isAllOneNum for a key. It is true for "Player", "Space control", "Time control",
	/// "Survey lies", "Intercom" and "Induction", and false for every other listed key. This is the
	/// only lookup whose result never depends on an earlier call, so an unlisted or null key gives
	/// false.
	/// </summary>
	public bool toAllOne(string log){
		// The spare-part cases never assign isAllOneNum, so it is reset first: for these keys the
		// result is false, whatever the last toAllOne call left.
		isAllOneNum=false;
		// Several cases below write different values than the other four tables do. Fields read
		// after this call can therefore differ from those left by the other lookups for the same
		// key.
		switch (log) {
		case "Wire":
			Information="普通的电线。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="电线";
			isCanTake=false;
			break;
			
		case "Metal":
			Information="普通的金属片。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="金属片";
			isCanTake=false;
			break;
			
		case "Rare metal":
			Information="神秘的金属。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="稀有金属";
			isCanTake=false;
			break;
			
		case "Wheel":
			Information="普通的齿轮。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="齿轮";
			isCanTake=false;
			break;
			
		case "Cloth":
			Information="破碎的布片。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="布片";
			isCanTake=false;
			break;
			
		case "Rare wheel":
			Information="不明金属制作的齿轮。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="稀有齿轮";
			isCanTake=false;
			break;
			
		case "Screw":
			Information="普通的螺丝。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="螺丝";
			isCanTake=false;
			break;
			
		case "Chip":
			Information="神秘的芯片。";
			Precious=3;
			PropClass="Spare parts";
			ChinaName="芯片";
			isCanTake=false;
			break;
			
		case "Salve":
			Information="未知成分的药膏。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="药膏";
			isCanTake=false;
			break;
			
		case "Agentia":
			Information="未知成分的药剂。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="药剂";
			isCanTake=false;
			break;
			
		case "Tablet":
			Information="未知成分的药片。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="药片";
			isCanTake=false;
			break;				
			
		case "Needle":
			Information="注射用的针筒。";
			Precious=2;
			PropClass="Spare parts";
			ChinaName="针筒";
			isCanTake=false;
			break;
			
		case "Rope":
			Information="普通的绳子。";
			Precious=1;
			PropClass="Spare parts";
			ChinaName="绳子";
			isCanTake=false;
			break;
            case "Powder":
                Information = "威力强劲的火药。";
                Precious = 2;
                PropClass = "Spare parts";
                ChinaName = "火药";
                isCanTake = false;
                break;
		case "Player":
			Information="看起来随时都可能报废，里面应该有一些音乐，听到一半断了也没什么可奇怪的吧。（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数。）";
			Precious=5;
			PropClass="Function";
			ChinaName="残破的播放器";
			isCanTake=false;
			// true here. "Player" is also the first of the six keys that make toAllOne return
			// true.
			isAllOneNum=true;
			break;
		case "Incrustation":
			Information="神秘机械的零件之一。增加选择房限制时间5秒。";
			Precious=5;
			PropClass="Function";
			ChinaName="操纵器的外壳";
			isCanTake=false;
			// Writes false explicitly, the same value the reset before the switch already gave, so
			// the result is false either way. The same holds for each explicit false below.
			isAllOneNum=false;
			break;
		case "Second hand":
			Information="神秘机械的零件之一。增加选择房限制时间6秒。";
			Precious=5;
			PropClass="Function";
			ChinaName="操纵器的秒针";
			isCanTake=false;
			isAllOneNum=false;
			break;
		case "Minute hand":
			Information="神秘机械的零件之一。增加选择房限制时间7秒。";
			Precious=6;
			PropClass="Function";
			ChinaName="操纵器的分针";
			isCanTake=false;
			isAllOneNum=false;
			break;
		case "Hour hand":
			Information="神秘机械的零件之一。增加选择房限制时间8秒。";
			Precious=7;
			PropClass="Function";
			ChinaName="操纵器的时针";
			isCanTake=false;
			isAllOneNum=false;
			break;
		case "Damaged lshoes":
			Information="不知道是谁丢弃的鞋子，破旧不堪，貌似还可以穿穿，勉强使用一次将彻底销毁，不过应该可以修复。10秒内移动速度增加10%，或用于合成探测房间机关的装置。";
			Precious=4;
			PropClass="Function";
			ChinaName="损坏的皮鞋";
			isCanTake=false;
			isAllOneNum=false;
			break;
		// The Information text for "Shabby seeker" differs from the other four tables. So do the
		// texts for "Disturb machine", "Truesure seeker", "Space control", "Induction",
		// "Antalgesic" and "Heart pacemaker"; whichever method runs last decides the text the
		// field holds.
		case "Shabby seeker":
			Information="为了安全，只能用皮鞋探路了。可探测房间是否有机关。如果有，会提前触发机关。";
			Precious=4;
			PropClass="Function";
			ChinaName="简陋的探测器";
			isCanTake=true;
			isAllOneNum=false;
			break;
		case "Disturb machine":
			Information="能发送干扰电波，令机关出错，不过貌似不是所有机关都吃这套。减少强制参与房内规定数量1-5个。";
			Precious=5;
			PropClass="Function";
			ChinaName="机关干扰器";
			isCanTake=false;
			isAllOneNum=false;
			break;			
		case "Bomb":
			Information="既然打不开，那便炸开。强制打开一扇封闭的门。";
			Precious=5;
			PropClass="Function";
			ChinaName="爆破装置";
			isCanTake=true;
			isAllOneNum=false;
			break;
		case "Truesure seeker":
			Information="遵照它的指引或许可以得到一些好东西，但也有可能带入险地，勉强使用一次将彻底销毁。使用后不远的某间房要么是有宝物，要么是高级机关房。";
			Precious=5;
			PropClass="Function";
			ChinaName="不灵敏的寻宝器";
			isCanTake=false;
			isAllOneNum=false;
			break;	
		case "Machine clay":
			Information="没有固定的形状，内部的构造无法得知。可变化成一个已拥有或上一次使用过的一次性道具（也可用于道具合成），使用后如果不加以利用，离开当前房间将消失。";
			Precious=5;
			PropClass="Function";
			ChinaName="机械粘土";
			isCanTake=false;
			isAllOneNum=false;
			break;	
		case "Fix":
			Information="无所不能的修理装置。可用于物品的修复与道具合成。";
			Precious=4;
			PropClass="Function";
			ChinaName="万能修复器";
			isCanTake=false;
			isAllOneNum=false;
			break;
		case "Space control":
			Information="貌似与某些房间的机关存在一定的联系，勉强使用一次将彻底销毁（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数）。消除当前房间负面作用，只用于低级类机关（烟雾，单一麻痹激光，反重力，黑暗空间），其他机关无效。";
			Precious=5;
			PropClass="Function";
			ChinaName="损坏的空间操纵器";
			isCanTake=false;
			// true here. Of the four keys that write the text in parentheses about adding a use,
			// "Player", "Space control", "Time control" and "Survey lies", all four return true.
			isAllOneNum=true;
			break;	
		case "Face":
			Information="神秘机械的零件之一，看起来像一个表。增加选择房限制时间10秒。";
			Precious=7;
			PropClass="Function";
			ChinaName="操纵器的表面";
			isCanTake=false;
			isAllOneNum=false;
			break;
		case "Time control":
			Information="神秘的时间操纵装置，可惜太过复杂无法完全修复，但应该可以派上用场（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数）。增加选择房限制时间20秒。";
			Precious=8;
			PropClass="Function";
			ChinaName="残缺的时间操纵器";
			isCanTake=false;
			isAllOneNum=true;
			break;
		case "Survey lies":
			Information="能让一切谎言无所遁形（无法修复物品，但可以用机械粘土或万能修理器增加一次使用次数）。辨别房间内提示的真假。";
			Precious=6;
			PropClass="Function";
			ChinaName="残破的测谎仪";
			isCanTake=false;
			isAllOneNum=true;
			break;
		// "Lshoes" and "Machine package" do not assign isAllOneNum either, so they return false
		// like the spare parts do.
		case "Lshoes":
			Information="修复道具，可装备。移动速度永久+5%。";
			Precious=7;
			PropClass="Function";
			ChinaName="皮鞋";
			isCanTake=false;
			isEquipment=true;
			EquipmentClass="shoes";
			break;
		case "Machine package":
			Information="增加一个道具快捷使用栏，一个房间使用道具数量+1。";
			Precious=10;
			PropClass="Function";
			ChinaName="机械背包";
			isCanTake=false;
			isEquipment=true;
			EquipmentClass="body";
			break;
		case "Intercom":
			Information="神秘地出现在身上，不知是什么人留下的，应该可以在关键时候提供有力线索。";
			Precious=0;
			PropClass="Function";
			ChinaName="对讲机";
			isCanTake=false;
			isAllOneNum=true;
			break;		
        // isCanTake is false here but true in the other four tables. After toAllOne("Induction")
        // the field holds false until another lookup rewrites it; this key returns true from
        // toAllOne.
        case "Induction":
            Information = "对某个方位存在一种莫名的感应可以提示出口位置。";
            Precious = 0;
            PropClass = "Function";
            ChinaName = "出口感应器";
            isCanTake = false;
            isAllOneNum = true;
            break;
		case "Hemostasis":
			Information="恢复5%的血量。";
			Precious=2;
			PropClass="Care";
			ChinaName="止血贴";
			isCanTake=false;
			isAllOneNum=false;
			break;
		case "Antalgesic":
			Information="增加10%的血量。";
			Precious=1;
			PropClass="Care";
			ChinaName="止痛剂";
			isCanTake=false;
			isAllOneNum=false;
			break;
		case "Powerful pill":
			Information="恢复20%的血量。";
			Precious=4;
			PropClass="Care";
			ChinaName="强力药丸";
			isCanTake=false;
			isAllOneNum=false;
			break;
		case "Powerful agentia":
			Information="增加1%血量上限。";
			Precious=5;
			PropClass="Care";
			ChinaName="强身药剂";
			isCanTake=false;
			isAllOneNum=false;
			break;
		// Unlike the other four tables, this case does not write isEquipment, so the field keeps
		// whatever an earlier lookup set.
		case "Medical package":
			Information="恢复40%的血量与精神。";
			Precious=5;
			PropClass="Care";
			ChinaName="医疗包";
			isCanTake=false;
			isAllOneNum=false;
			break;
		// The description text here is shorter than in the other tables. Precious is 6, the same
		// as in toChinaneseName, and the result is false.
		case "Heart pacemaker":
			Information="恢复50%的血量与精神。（有复活的效果）";
			Precious=6;
			PropClass="Care";
			ChinaName="心脏起搏器";
			isCanTake=false;
			isAllOneNum=false;
			break;
		case "Analeptic":
			Information="当前房间血量增加10%，攻击力提高10%，移动速度提高10%，离开当前房间消失，且精神下降5%。";
			Precious=3;
			PropClass="Care";
			ChinaName="兴奋剂";
			isCanTake=false;
			isAllOneNum=false;
			break;
		case "Antibody":
			Information="无视当前房间所有负面状态（包括减速、眩晕等）。";
			Precious=3;
			PropClass="Care";
			ChinaName="抗负剂";
			isCanTake=false;
			isAllOneNum=false;
			break;
		case "Dizzy pill":
			Information="恢复10%的精神。";
			Precious=2;
			PropClass="Care";
			ChinaName="头晕药";
			isCanTake=false;
			isAllOneNum=false;
			break;
		case "Sober":
			Information="恢复20%的精神。";
			Precious=4;
			PropClass="Care";
			ChinaName="清醒药";
			isCanTake=false;
			isAllOneNum=false;
			break;
		// The last case. Like every "Care" key in this method it writes isAllOneNum false
		// explicitly, so toAllOne("Mystical capsule") returns false.
		case "Mystical capsule":
			Information="随机产生一个恢复效果。";
			Precious=4;
			PropClass="Care";
			ChinaName="神秘胶囊";
			isCanTake=false;
			isAllOneNum=false;
			break;
		}
		// For keys that write isAllOneNum, this is the value just set. For the rest it is the
		// false set before the switch.
		return isAllOneNum;
	}
}
