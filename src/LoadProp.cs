/*
 * Switches the player's hands between the gun and the prop held in the static Prop. Tab, or a
 * one-shot ZDgetProp request, toggles Take, but only when the current room allows prop use. Take
 * drives the gun and prop animator bools. When isUse is set while Take is on, the prop is
 * consumed: its bag icon is removed, its name moves to DProp.lastUseProp and the room's use count
 * rises. The gun returns only after both animators idle in "null" and the player owns one.
 */
using UnityEngine;

public class LoadProp : MonoBehaviour {
	public GameObject GunPrefab;//枪父物体
	public static GameObject Prop;//单个道具
	public GameObject TestProp;//测试单个道具
	private Animator gunA;//枪物体的Animator组件
	private Animator propA;//道具物体的Animator组件
	public BagCubeKZ bkz;
	public MainGameTime mg;
	public static bool Take;//用来控制是否是拿起道具还是枪
	public static bool isUse;
	public GameObject[] allCanTakePropWT;//所有道具物体
	SaveAndLoad sl;
	public static bool ZDgetProp;//直接拿起道具
	void Start () {
		sl=GameObject.Find("p1").GetComponent<SaveAndLoad>();
		gunA=GunPrefab.GetComponent<Animator>();//获取枪物体组件
		propA=GetComponent<Animator>();//获取道具物体组件
		Prop=null;
		Take=false;
		isUse=false;
	}
	void Update () {
		AnimatorStateInfo stategun=gunA.GetCurrentAnimatorStateInfo(0);//枪状态
		AnimatorStateInfo stateprop=propA.GetCurrentAnimatorStateInfo(0);//道具状态
		//若现在未处于隐藏\拿取\拿住状态：同时状态是手拿枪
		if(!stategun.IsName("okProp") && !stateprop.IsName("takeProptake")){
			if (Input.GetKeyDown(KeyCode.Tab)  && Prop!=null) {
				if(p1.nowRoomWT.GetComponent<NewRoom>().canUsePropInthisRoom){
					p1.putAim=!p1.putAim;
					mg.setAimIcon("putProp");
					Take=!Take;
					Prop.SetActive(Take);//隐藏或者出现
					// Putting the prop away also hides every object in allCanTakePropWT.
					if(Take==false){
						for(int i=0;i<allCanTakePropWT.Length;i++){
							allCanTakePropWT[i].SetActive(false);
						}
					}
					p1.isProp=Take;
					p1.isGun=false;
					DProp.PropName=Prop.name;//传值物体名字
				}else{
					mg.setSimpleTips("溢出：一个房间只可使用有限次道具","Warm");
				}
			}
			// This is the same toggle as Tab, requested from code. The flag is cleared afterward
			// even when the room refuses.
			if (ZDgetProp && Prop!=null) {
				if(p1.nowRoomWT.GetComponent<NewRoom>().canUsePropInthisRoom){
					p1.putAim=!p1.putAim;
					mg.setAimIcon("putProp");
					Take=!Take;
					Prop.SetActive(Take);//隐藏或者出现
					if(Take==false){
						for(int i=0;i<allCanTakePropWT.Length;i++){
							allCanTakePropWT[i].SetActive(false);
						}
					}
					p1.isProp=Take;
					p1.isGun=false;
					DProp.PropName=Prop.name;//传值物体名字
				}else{
					mg.setSimpleTips("溢出：一个房间只可使用有限次道具","Warm");
				}
				ZDgetProp=false;
			}
		}
		//手部需要根据命令做出反应
		if (Take) {
			gunA.SetBool("istakeprop", true);//切换枪动画状态
			propA.SetBool("takeProp", true);//切换道具动画状态
			// In this file, isUse is cleared only here and in Start. A true value set while Take
			// is false waits until a prop is taken.
			if(isUse==true){
				Prop.SetActive(false);
				Take=false;
				isUse=false;
				Prop=null;
				bkz.DeleteIcon(1,DProp.PropName);
				mg.PropIcon.spriteName="1";
				DProp.lastUseProp=DProp.PropName;//传值名字
				DProp.PropName=null;//清空名字
				p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
				p1.isProp=false;
				p1.putAim=false;
			}
		} else {
			gunA.SetBool("istakeprop", false);//切换枪动画状态
			propA.SetBool("takeProp", false);//切换道具动画状态
			//当隐藏动画完成后
			if(stateprop.IsName("null") && Prop){//修改道具动画与枪动画的卡顿问题及一拿出问题
				Prop.SetActive(false);//初始让道具马上隐藏
				DProp.PropName=null;
			}
		}
		if (Input.GetAxisRaw ("Vertical") != 0 || Input.GetAxisRaw ("Horizontal") != 0) {
			propA.SetBool("Move", true);
		} else {
			propA.SetBool("Move", false);
		}
		if(stateprop.IsName("null") && stategun.IsName("null") && Take==false && GunLoadToP1.p1HaveGun && !KnifeHit.isK){//有枪在任何状态 能拿起枪除了手部物体移动
			p1.isGun=true;
		}
	}
}
