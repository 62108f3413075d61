/*
 * Drives a bag item pickup. Start parents the tx visual to it and forces a trigger BoxCollider.
 * Unless notMove is set, Start adds a ping-pong tween between local heights -3 and -2.5. While the
 * player aims at it within 4.5 units, the crosshair switches. Pressing F adds the object's name to
 * the bag, counts it, plays PropMC and destroys the object. When the bag is full, the item is
 * taken only if a filled slot already holds the same name.
 */
using UnityEngine;

public class P1GetProp : MonoBehaviour {
	private BagCubeKZ bkz;
	private MainGameTime mg;
	private ChangeProp cp;
	GameObject p1wt;//获得P1位置
	public GameObject tx;
	public bool notMove;
	public bool canAim;
	public AudioClip PropMC;
	float dp1;
	// Use this for initialization
	void Start () {
		p1wt=GameObject.Find("p1").gameObject;
		//在物体的位置实例化
		GameObject g=(GameObject)Instantiate(tx,transform.position,tx.transform.localRotation);	
		//将其设置为预制物的子物体
		g.transform.parent=transform;
		//找寻需要的物体
		bkz=GameObject.Find ("UI Root").GetComponent<BagCubeKZ>();
		mg=GameObject.Find ("MainGameTime").GetComponent<MainGameTime>();
		cp=GameObject.Find ("MainGameTime").GetComponent<ChangeProp>();
		if (!gameObject.GetComponent<BoxCollider>()) {
			gameObject.AddComponent(typeof(BoxCollider));
		}
		gameObject.GetComponent<BoxCollider>().isTrigger=true;
		if(!notMove){
			gameObject.AddComponent(typeof(TweenPosition));
			gameObject.GetComponent<TweenPosition>().from=new Vector3(transform.localPosition.x,-3f,transform.localPosition.z);
			gameObject.GetComponent<TweenPosition>().to=new Vector3(transform.localPosition.x,-2.5f,transform.localPosition.z);
			gameObject.GetComponent<TweenPosition>().style=UITweener.Style.PingPong;
		}
	}
	void Update () {
		if(p1.HitWT==gameObject){
			dp1=Vector3.Distance(p1wt.transform.position,transform.position);
			if(dp1<=4.5f){
				p1.getAim=true;//准心设置为使用准星
				canAim=true;
			}else{
				if(!canAim){
					p1.getAim=false;//准心设置为正常状态
				}
			}
			if(Input.GetKeyDown("f") && dp1<=4.5f){
				// Example: with nowi at 5 and ZDNum at 6 this branch is taken. At 6 and 6, the bag
				// is searched for a matching name instead.
				if(BagCubeKZ.nowi<BagCubeKZ.ZDNum){//且没有满位置
					bkz.addIcon(gameObject.name,1);
					mg.setSimpleTips("获得 "+cp.toChinaneseName(gameObject.name),"OK");
					WorkUI.jsNum[3]++;
					AudioSource.PlayClipAtPoint(PropMC, transform.position);
					canAim=false;
					p1.getAim=false;//准心设置为正常状态
					Destroy(gameObject);
				}else{//背包位置没有如果空格了
					bool haveSame=false;//感应属性为假
					for(int i=0;i<BagCubeKZ.nowHaveProp.Length;i++){
						// Empty slots are skipped before GetComponent is called. The first slot
						// whose BagCubeSX.log equals this object's name ends the search.
						if(BagCubeKZ.nowHaveProp[i] && BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log==gameObject.name)//如果找到背包中的第i个不为空且名字和当前物体名字一样
						{
								haveSame=true;//感应属性为真
								break;
						}
					}
					if(haveSame){//如果感应属性为真
						bkz.addIcon(gameObject.name,1);
						mg.setSimpleTips("获得 "+cp.toChinaneseName(gameObject.name),"OK");
						WorkUI.jsNum[3]++;
						AudioSource.PlayClipAtPoint(PropMC, transform.position);
						p1.getAim=false;//准心设置为正常状态
						Destroy(gameObject);
					}else{//感应属性为假
						mg.setSimpleTips("拾取失败：背包已满！","Warm");
					}
				}
			}
		}else if(canAim){
			p1.getAim=false;
			canAim=false;
		}
	}
	/// <summary>
	/// Follows the same bag rules as the F key path, but without the sound or the WorkUI count, and
	/// its success tip uses the Warm style.
	/// </summary>
	void OnTriggerEnterx(Collider other){
		if(other.tag=="Player" && other.name=="p1"){
			if(BagCubeKZ.nowi<BagCubeKZ.ZDNum){//且没有满位置
				bkz.addIcon(gameObject.name,1);
				mg.setSimpleTips("获得 "+cp.toChinaneseName(gameObject.name),"Warm");
				Destroy(gameObject);
			}else{//背包位置没有如果空格了
				bool haveSame=false;//感应属性为假
				for(int i=0;i<BagCubeKZ.nowHaveProp.Length;i++){
					if(BagCubeKZ.nowHaveProp[i] && BagCubeKZ.nowHaveProp[i].GetComponent<BagCubeSX>().log==gameObject.name)//如果找到背包中的第i个不为空且名字和当前物体名字一样
					{
						haveSame=true;//感应属性为真
						break;
					}
				}
				if(haveSame){//如果感应属性为真
					bkz.addIcon(gameObject.name,1);
					mg.setSimpleTips("获得 "+cp.toChinaneseName(gameObject.name),"Warm");
					Destroy(gameObject);
				}else{//感应属性为假
					mg.setSimpleTips("拾取失败：背包已满！","Warm");
				}
			}
		}
	}
}
