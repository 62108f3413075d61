/*
 * Gives p1 a talent based on its profession. setP1Talent switches on p1.p1Work, changes static p1
 * stats and other components, and sets flags that Update then handles. Update runs every timed
 * effect from the single js timer: items granted every 480 seconds, and a one-time speed change or
 * item after about one second. When more than one flag is set, each one adds deltaTime to js in
 * the same frame.
 */
using UnityEngine;

public class p1TalentFunction : MonoBehaviour {

	public bool isgetProp=false;//是否开始获得物品
	public bool isPolice=false;

	public bool isSpeed=false;//提升速度

	public bool isoneGet;

	public bool isgetProp2=false;//是否开始获得物品2

	public string propname;
	public string propname2;

	/// <summary>
	/// Shared timer in seconds, reset to 0 whenever any timed effect fires.
	/// </summary>
	public float js;

	public float speednum;//改变速度的值

	public BagCubeKZ bkz;
	public GunLoadToP1 gjb;
	public MainGameTime mg;
	public OrganR or;
	public DProp dp;
	public p1 p1jb;


	void Start () {

	}
	


	void Update () {

		if (isgetProp) {
			// 480 seconds is 8 minutes; once reached, one item is added and the timer restarts.
			if(js<480/*8分钟	*/){
				js+=Time.deltaTime;
			}else{
				bkz.addIcon(propname,1);
				
				mg.setSimpleTips("职业：获得 1 块止血贴","OK");
				
				js=0;
			}
		}

		if (isgetProp2) {
			if(js<480/*8分钟	*/){
				js+=Time.deltaTime;
			}else{
				bkz.addIcon(propname2,1);
				
				mg.setSimpleTips("职业：获得 神秘胶南","OK");
				
				js=0;
			}
		}

		if (isSpeed) {
			// Runs once: after at least one second the speed change is applied and the flag is
			// cleared.
			js+=Time.deltaTime;
			if(js>=1){
				zjr.ChangeP1Speed(speednum);
				isSpeed=false;
				js=0;
			}
		}

		// Uses a strict comparison, so it fires on the first frame after js passes 1 second.
		if (isoneGet) {
			js+=Time.deltaTime;
			if(js>1){
				bkz.addIcon(propname,1);
				isoneGet=false;
				js=0;
			}
		}

	}

	/// <summary>
	/// Stats are changed with += and -=, so each further call adds the bonuses again.
	/// </summary>
	public void setP1Talent(){
		switch (p1.p1Work) {
		case "医生":
			isgetProp=true;
			propname="Hemostasis";
			p1.p1Talent="妙手开药";
			p1.p1TalentText="    每隔8分钟，你会自己制作出一个止血贴。";
			break;
		case "学生":
			isSpeed=true;
			speednum=2;
			p1.p1EhitTime-=0.5f;
			p1.p1Talent="天真之灵";
			p1.p1TalentText="    你很年轻，速度得到了加成，并且由于天真乐观，你的精神值损耗程度降低。";
			break;
		case "警察":
			p1.p1Hit+=0.8f;
			p1.ZDp1Health+=30;
			p1.p1Talent="健壮之手";
			p1.p1TalentText="    你肌肉结实，生命值上限得到了提升，并且你精通枪械改造，所有枪支的弹夹容量增加5颗,初始攻击力提高。";
			// Raises the magazine size of every entry in BulletMax by 5.
			for(int i=0;i<gjb.BulletMax.Length;i++){
				gjb.BulletMax[i]+=5;
			}
			break;
		case "算命先生":
			or.addPropsGL+=30;
			p1.p1EhitTime-=0.5f;
			p1.p1Talent="风水轮流转";
			p1.p1TalentText="    你擅长掌握周围的风水，可以提高道具的出现率，你在心理学方面也略有所成，通过忽悠自己，精神值消耗减少。";
			break;
		case "校长":
			or.addPropsGL+=5;
			p1.p1EhitTime-=0.5f;
			p1.ZDp1Health+=10;
			p1.p1Talent="富得流油";
			p1.p1TalentText="    你对利益的获取有着滴水不漏，不择手段的天赋，所以你的一切看起来总是非常齐全，道具出现概率稍微提升，生命值上限提升。并且精神损耗减少。";
			break;
		case "恐怖分子":
			p1.ZDp1Health-=10;
			isSpeed=true;
			speednum=1;
			p1.p1ADDE+=1.3f;
			p1.p1Hit+=1;
			p1.p1Talent="破釜沉舟";
			p1.p1TalentText="    你本来就一无所有，来到这里反而给你的生活带来乐趣，你的心理承受力等等各方面都得到了加强。生命值上限减少，速度提升,攻击力上升，被攻击时，反而有几率提升精神值。";
			break;
		case "越狱专家":
			isSpeed=true;
			speednum=1;
			or.yyGL+=5;
			or.isYY=true;
			p1.p1Talent="机关克星";
			p1.p1TalentText="    你对机关有着敏锐的察觉力，并且能更快的找到出口，减少机关出现概率，移动速度加快。";
			break;
		case "和尚":
			p1.p1ADDH+=2;
			p1.p1EhitTime-=0.5f;
			p1.p1Talent="机关克星";
			p1.p1TalentText="    你的功夫使你能大大减少受到的伤害，你的静心修养使你精神值损耗降低。";
			break;
		case "运动员":
			p1.ZDp1Health+=50;
			p1.p1EhitTime-=0.95f;
			p1.p1Talent="持久";
			p1.p1TalentText="    你非常持久。。。生命值上限大量上升，行为过程中，精神损耗几乎没有。";
			break;
		case "心理学家":
			// Gives a one-time Survey lies item after about one second and a Mystical capsule
			// every 480 seconds.
			isoneGet=true;
			dp.isXLZJ=true;
			propname2="Mystical capsule";
			isgetProp2=true;
			propname="Survey lies";
			p1.p1ADDE+=0.01f;
			p1.p1Talent="心灵奇才";
			p1.p1TalentText="    你从一开始就会拥有看破机关谎言的测谎仪，并且永远不会损坏，通过心里暗示，你在受到精神损失时，有几率反而增加少量精神值,每隔8分钟，你会获得一个神秘胶南。";
			break;
		}
		// Runs for every profession, including values that match no case.
		p1jb.head.spriteName=p1.p1Work;
	}
}
