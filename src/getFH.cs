/*
 * Pickup for "Shabby seeker". Aiming at it within 4.5 units switches the crosshair. Pressing F
 * adds it to the bag when a slot is free or a matching entry exists. It then makes the same-named
 * child of PropPrefab the current LoadProp.Prop and sets the prop icon. The player's collider is
 * told to ignore this object again every frame.
 */
using UnityEngine;

public class getFH : MonoBehaviour {
	private BagCubeKZ bkz;
	private MainGameTime mg;
	private ChangeProp cp;
	GameObject p1wt;//获得P1位置
	float dp1;
	GameObject lp;
	bool canAim;
	// Use this for initialization
	void Start () {
		//找寻需要的物体
		p1wt=GameObject.Find("p1").gameObject;
		lp=GameObject.Find ("PropPrefab").gameObject;
		bkz=GameObject.Find ("UI Root").GetComponent<BagCubeKZ>();
		mg=GameObject.Find ("MainGameTime").GetComponent<MainGameTime>();
		cp=GameObject.Find ("MainGameTime").GetComponent<ChangeProp>();
	}
	void Update () {
		Physics.IgnoreCollision(gameObject.collider,p1wt.collider);
		if(p1.HitWT==gameObject){
			dp1=Vector3.Distance(p1wt.transform.position,transform.position);
			if(dp1<=4.5f){
				p1.getAim=true;//准心设置为使用准星
				canAim=true;
			}else{
				// Unlike the other pickups, moving beyond 4.5 units clears the crosshair even when
				// this object set it.
				p1.getAim=false;//准心设置为正常状态
			}
			if(Input.GetKeyDown("f") && dp1<=4.5f){
				if(BagCubeKZ.nowi<BagCubeKZ.ZDNum){//且没有满位置
					bkz.addIcon("Shabby seeker",1);
					mg.setSimpleTips("获得"+" 简陋探测器","OK");
					// Setting LoadProp.Prop is what lets LoadProp's Tab toggle bring this item
					// into the player's hand.
					LoadProp.Prop=lp.transform.FindChild("Shabby seeker").gameObject;
					mg.PropIcon.spriteName="Shabby seeker";
					p1.getAim=false;//准心设置为正常状态
					Destroy(gameObject);
				}else{//背包位置没有如果空格了
					bool haveSame=false;//感应属性为假
					for(int i=0;i<BagCubeKZ.nowHaveProp.Length;i++){
						if(BagCubeKZ.nowHaveProp[i])//如果背包中的第i个不为空
						{
							if(BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log=="Shabby seeker")
							{
								haveSame=true;//感应属性为真
								break;
							}
						}
					}
					if(haveSame){//如果感应属性为真
						bkz.addIcon("Shabby seeker",1);
						mg.setSimpleTips("获得 "+     " 简陋探测器","Warm");
						LoadProp.Prop=lp.transform.FindChild("Shabby seeker").gameObject;
						mg.PropIcon.spriteName="Shabby seeker";
						p1.getAim=false;//准心设置为正常状态
						Destroy(gameObject);
					}else{//感应属性为假
						mg.setSimpleTips("拾取失败：背包已满！","OK");
					}
				}
			}
		}else if(canAim){
			// Clears the crosshair once the player looks away, only if this pickup set it.
			p1.getAim=false;
			canAim=false;
		}
	}
}
