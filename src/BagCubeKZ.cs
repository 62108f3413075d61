/*
 * Keeps a bag of item icons. addIcon either adds to the count of an icon with the same log or
 * creates a new icon under BagKJ, stores it in the static nowHaveProp array at index nowi, and
 * names it by that index. DeleteIcon lowers the count; at zero it removes the entry, shifts later
 * entries down, renames every icon to its new index and decrements nowi. Both paths set
 * Arrangement, and Update then springs each icon toward its BagUIKZ.BagCube slot for about one
 * second. Start must run first, because it creates the array and the grid reference.
 */
using UnityEngine;
using System.Collections;

public class BagCubeKZ : MonoBehaviour {

	public GameObject PropCubeIcon;//物品图标父物体
	public GameObject BagKJ;//背包内容物
	/// <summary>
	/// Filled from index 0 with no gaps, which lets the loops below stop at the first empty slot.
	/// </summary>
	public static GameObject[] nowHaveProp;//当前已有道具
	/// <summary>
	/// Index of the next free slot, so it also equals the number of distinct items held.
	/// </summary>
	public static int nowi=0;//指针，这样可以查看当前已有物品树，也可以查看容量大小。
	public static int ZDNum=30;//背包物品总容量	
	
	public bool NotAddNew=false;//是否添加新的物品
	/// <summary>
	/// Set in Update to the number of filled slots at the front of the array, and reset to 0 when
	/// arrangement ends.
	/// </summary>
	public int ArrInt;//排序时的从头开始的指针
	public static UIGrid uig;//背包易碎物品放置网格
	public static bool Arrangement=false;
	public string[] testName={"Function","Spare parts","Care"};
	public string test;

	public MainGameTime mg;

	public ChangeProp cp;

	/// <summary>
	/// Seconds spent arranging; arrangement stops once this reaches 1.
	/// </summary>
	float YStime;

	SaveAndLoad sl;

	// Use this for initialization
	void Start () {
		sl=GameObject.Find("p1").GetComponent<SaveAndLoad>();

		cp=GameObject.Find("MainGameTime").GetComponent<ChangeProp>();

		// Has 100 slots, but addIcon only creates new icons while nowi is below ZDNum (30).
		nowHaveProp=new GameObject[100];
		uig=BagKJ.GetComponent<UIGrid>();

		ZDNum=30;

		nowi=0;
		Arrangement=false;
	}
	
	// Update is called once per frame
	void Update () {
		if (Arrangement) {
			ArrInt=0;
			while(ArrInt<nowHaveProp.Length){
				if(!nowHaveProp[ArrInt]){
					break;
				}
				ArrInt++;				
			}

			// Needs BagUIKZ.BagCube to have a slot for every filled index. The loop stops at the
			// first empty slot or at an icon without SpringPosition.
			for(int i=0;i<nowHaveProp.Length;i++){
				
				if(nowHaveProp[i] && nowHaveProp[i].GetComponent<SpringPosition>()){
					
					nowHaveProp[i].GetComponent<SpringPosition>().target=BagUIKZ.BagCube[i].transform.localPosition;
					nowHaveProp[i].GetComponent<SpringPosition>().enabled=true;
				}else{
					break;
				}
			}

			// Retargeting repeats every frame for about one second, for example roughly 60 passes
			// at 60 fps.
			YStime+=Time.deltaTime;

			if(YStime>=1){
				
				Arrangement=false;
				
				ArrInt=0;

				YStime=0;

				
			}

		}
	}

	//接收一个获得的物品名称和数目
	public void addIcon(string log,int num){		

		// A num of 0 or less falls to the else branch, which still adds to an existing stack when
		// the bag is full and otherwise only prints.
		if (nowi < ZDNum && num>0) {
			
			int NotAddNewInt=0;
			NotAddNew=false;
			
			for(int i=0;i<nowHaveProp.Length;i++){//如果物品树里的物品和获得的物品名称一样，就把NotAddNew设为ture，然后看看NotAddNewInt在物品树里是第几个
				
				if(nowHaveProp[i] && nowHaveProp[i].GetComponent<BagCubeSX>().log==log){
					
					NotAddNew=true;
					NotAddNewInt=i;
					break;
				}
			}
			
			//然后如果NotAddNew还是false的话就再次生成图标并且创建gameobject。
			//如果确实有图标的话就给那个图标增加数量
			if(!NotAddNew){

				uig.repositionNow=true;
				
				GameObject ob=(GameObject)Instantiate(PropCubeIcon,PropCubeIcon.transform.position,PropCubeIcon.transform.rotation);
				ob.transform.parent=BagKJ.transform;
				// The index name is what FindChild uses to locate this icon when the same item is
				// added again.
				ob.name=nowi+"";
				ob.transform.localPosition=new Vector3(0,0,0);
				ob.transform.localRotation=PropCubeIcon.transform.rotation;
				ob.transform.localScale=new Vector3(1,1,1);
				
				ob.GetComponent<BagCubeSX>().log=log;
				ob.GetComponent<BagCubeSX>().num=num;
				
				nowHaveProp[nowi]=ob;
				nowi++;
				ob.SetActive(true);
				uig.enabled=true;
				Arrangement=true;
				mg.setclayProp(log,cp.toChinaneseName(log));
				
			}else{
				
				// Finds the icon by its child name, so this depends on names matching array
				// indices.
				BagKJ.transform.FindChild(NotAddNewInt+"").GetComponent<BagCubeSX>().addNum(num);
				
			}
			
		}else{
			// When the bag is full, only items already in it can have their count raised.
			if(nowi>=ZDNum){
				int NotAddNewInt=0;
				bool NotAddN=false;
				
				for(int i=0;i<nowHaveProp.Length;i++){//如果物品树里的物品和获得的物品名称一样，就把NotAddNew设为ture，然后看看NotAddNewInt在物品树里是第几个
					
					if(nowHaveProp[i] && nowHaveProp[i].GetComponent<BagCubeSX>().log==log){
						
						NotAddN=true;
						NotAddNewInt=i;
						break;
					}
				}
				
				if(NotAddN){

					BagKJ.transform.FindChild(NotAddNewInt+"").GetComponent<BagCubeSX>().addNum(num);
					
				}else print("背包已满");

			}
			
			
			if(num<=0){
				print ("加入了0");
			}
		}
		
	}

	/// <summary>
	/// 扔东西，减少背包里相应物品的数量
	/// </summary>
	/// <param name="num">Number.</param>
	/// <param name="PropNumName">Prop number name.</param>
	public void DeleteIcon(int num,string PropNumName){//需要指定减少数量和扔的物品名称

		string PropName = null;
		int NotAddNewInt = 0;
		GameObject nowIcon = null;

		for(int i=0;i<nowHaveProp.Length;i++){//查找是哪个编号的物品

			if(nowHaveProp[i] && nowHaveProp[i].GetComponent<BagCubeSX>().log==PropNumName){

				// Holds the index as a string, because icons are named by their index.
				PropName=""+i;
				nowIcon=nowHaveProp[i];
				break;
			}
		}

		nowIcon.GetComponent<BagCubeSX>().addNum(-num);

		//看看是不是扔没了，如果扔没了就要删除
		if(nowIcon.GetComponent<BagCubeSX>().num<=0){//如果为0，那么就删除

			for(int i=0;i<nowHaveProp.Length;i++){

				if(nowHaveProp[i] && nowHaveProp[i].name==PropName){
					NotAddNewInt=i;
					break;
				}
			}

			// Example: [A,B,C] with B removed. At i=1 B is replaced by C; at i=2 the next slot is
			// empty, so the slot is set to null, giving [A,C,null].
			for(int i=NotAddNewInt;i<nowHaveProp.Length-1;i++){
				
				if(nowHaveProp[i] && nowHaveProp[i+1]){
					nowHaveProp[i]=nowHaveProp[i+1];
				}else{
					nowHaveProp[i]=null;
					break;
				}
			}
			
			Destroy(nowIcon);

			// Renames the icons so names match indices again, which the FindChild lookup needs.
			for(int i=0;i<nowHaveProp.Length;i++){
				if(nowHaveProp[i]){
					nowHaveProp[i].name=""+i;
				}
			}

			uig.repositionNow=true;
			uig.enabled=true;

			Arrangement=true;
			nowi-=1;
		}



		//将道具移走！

		if(mg.PropIcon.spriteName==PropNumName){//移走后再分类看它能不能使手上物品消失

			if(!cp.toCanTake(PropNumName)){
				
				mg.PropIcon.spriteName="1";
				DProp.PropName=null;
				DProp.NoTakeButTake=false;
				
			}else{

				DProp.NoTakeButTake=false;
				mg.PropIcon.spriteName="1";
				p1.putAim=false;
				mg.setAimIcon("putProp");
				
				LoadProp.Take=false;
				if(LoadProp.Prop){
					LoadProp.Prop.SetActive(false);
				}
				LoadProp.Prop=null;
				
				p1.isProp=false;
				
				p1.isGun=false;

				DProp.PropName=null;

			}
			
		}

	}


	//用协程的方法调试排序
	IEnumerator WaitAndPrint(){
		
		yield return new WaitForSeconds(0.01f);
		for(int i=0;i<nowHaveProp.Length;i++){
			
			if(nowHaveProp[i] && nowHaveProp[i].GetComponent<SpringPosition>()){
				
				nowHaveProp[i].GetComponent<SpringPosition>().target=BagUIKZ.BagCube[i].transform.localPosition;
				nowHaveProp[i].GetComponent<SpringPosition>().enabled=true;
			}else{
				break;
			}
		}
	}

}
