/*
 * Drives an ammo or gun pickup. Start parents the tx visual to it and forces a trigger
 * BoxCollider. If isMove is set, Start also adds a ping-pong tween between local heights -2 and
 * -1.5. While the player aims at this object within 4.5 units, the crosshair switches mode.
 * Pressing F then grants bullets or the gun for gunnum, counts the pickup in WorkUI.jsNum[3],
 * plays a sound and destroys the object. canAim records that this pickup set the crosshair, so it
 * can clear it after the player looks away.
 */
using UnityEngine;

public class P1GetBullet : MonoBehaviour {
	private BagCubeKZ bkz;
	private MainGameTime mg;
	private ChangeProp cp;
	GameObject p1wt;//获得P1位置
	GunLoadToP1 gp;
	public GameObject tx;//相关贴图
	public int gunnum;//子弹或者是枪
	public bool canAim;//能否随着准心转换
	public bool isGun;
	public bool isMove;//是否移动
	float dp1;
	public AudioClip m1;
	public AudioClip m2;
	void Start () {
		p1wt=GameObject.Find("p1").gameObject;
		//获取枪支相关数值
		gp=GameObject.Find("GunPrefab").GetComponent<GunLoadToP1>();
		//在子弹物体的位置实例化
		GameObject g=(GameObject)Instantiate(tx,transform.position,tx.transform.localRotation);	
		//将子弹设置为子弹预制物的子物体
		g.transform.parent=transform;
		//找寻需要的物体
		bkz=GameObject.Find ("UI Root").GetComponent<BagCubeKZ>();
		mg=GameObject.Find ("MainGameTime").GetComponent<MainGameTime>();
		cp=GameObject.Find ("MainGameTime").GetComponent<ChangeProp>();
		if (!gameObject.GetComponent<BoxCollider>()) {
			gameObject.AddComponent(typeof(BoxCollider));
		}
		gameObject.GetComponent<BoxCollider>().isTrigger=true;
		if(isMove){
			gameObject.AddComponent(typeof(TweenPosition));
			gameObject.GetComponent<TweenPosition>().from=new Vector3(transform.localPosition.x,-2f,transform.localPosition.z);
			gameObject.GetComponent<TweenPosition>().to=new Vector3(transform.localPosition.x,-1.5f,transform.localPosition.z);
			gameObject.GetComponent<TweenPosition>().style=UITweener.Style.PingPong;
		}
	}
	void Update () {
		if(p1.HitWT==gameObject){
			dp1=Vector3.Distance(p1wt.transform.position,transform.position);
			if(dp1<=4.5f){
				canAim=true;
				p1.getAim=true;//准心设置为使用准星
			}else{
				// Beyond 4.5 units the crosshair is cleared only if this pickup never set it. Once
				// canAim is true, it stays true until pickup or looking away.
				if(!canAim){
					p1.getAim=false;//准心设置为正常状态
				}
			}
			if(Input.GetKeyDown("f") && dp1<=4.5f){
				if(!isGun){
					// Integer Random.Range excludes the upper bound, so this adds 1 or 2 bullets.
					gp.addBullet(gunnum, Random.Range(1,3));//增加子弹数量
					WorkUI.jsNum[3]++;
					AudioSource.PlayClipAtPoint(m1, transform.position);
				}else{
					gp.getGun(gunnum);
					WorkUI.jsNum[3]++;
					AudioSource.PlayClipAtPoint(m2, transform.position);
				}
				canAim=false;
				p1.getAim=false;//准心设置为正常状态
				Destroy(gameObject);
			}
		}else if(canAim){
			p1.getAim=false;
			canAim=false;
		}
	}
	/// <summary>
	/// Adds the object's name to the bag when a slot is free. When the bag is full, it still adds
	/// the item if a filled slot's log matches that name. Otherwise it shows the full-bag tip.
	/// </summary>
	void OnTriggerEnterx(Collider other){
		if(other.tag=="Player" && other.name=="p1"){
			if(BagCubeKZ.nowi<BagCubeKZ.ZDNum){//且空格子若>数量
				bkz.addIcon(gameObject.name,1);
				mg.setSimpleTips("获得 "+cp.toChinaneseName(gameObject.name),"OK");
				Destroy(gameObject);
			}else{//背包位置没有如果空格了
				bool haveSame=false;//感应属性为假
				for(int i=0;i<BagCubeKZ.nowHaveProp.Length;i++){
					if(BagCubeKZ.nowHaveProp[i] && BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log==gameObject.name){//如果找到背包中的第i个不为空且名字和当前物体名字一样
						haveSame=true;//感应属性为真
						break;
					}
				}
				if(haveSame){//如果感应属性为真
					bkz.addIcon(gameObject.name,1);
					mg.setSimpleTips("获得 "+cp.toChinaneseName(gameObject.name),"OK");
					Destroy(gameObject);
				}else{//感应属性为假
					mg.setSimpleTips("拾取失败：背包已满！","Warm");
				}
			}
		}
	}
}
