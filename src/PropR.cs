/*
 * Copies the Inspector's prop pools and chance values into statics for its static methods. RaP
 * decides which categories to pick from, either by rolling each chance or by using flags forced
 * through setGL. For each chosen category it draws a tier and picks a prop of that tier via
 * ChangeProp.toPrecious. Mode "f" fills setProp3DM slots, while "s" sets nowStaticSelectProp,
 * which BoxProp spawns, and assigns OrganR a static room.
 */
using UnityEngine;
using System.Collections;

public class PropR : MonoBehaviour {
	
	public static ChangeProp cp;
	
	public GameObject[] FunctionProp;
	
	public GameObject[] CareProp;
	
	public GameObject[] spProp;
	
	public GameObject[] EProp;
	
	public GameObject[] StaticRoom;
	
	public int SeteGL;
	
	public int SetfGL;
	
	public int SetcGL;
	
	public int SetsGL;
	
	public static ArrayList nowPSlectProp;
	
	public static GameObject[] sFunctionProp;
	
	public static GameObject[] sCareProp;
	
	public static GameObject[] sspProp;
	
	public static GameObject[] sEProp;
	
	public static GameObject[] sStaticRoom;
	
	public static int eGL;
	
	public static int fGL;
	
	public static int cGL;
	
	public static int sGL;
	
	public static bool isE;
	
	public static bool isF;
	
	public static bool isC;
	
	public static bool isS;
	
	public static bool canSetProp;
	
	public static bool canSetGL;
	
	public static GameObject[] setProp3DM;
	
	public static GameObject nowStaticSelectProp;
	
	// Use this for initialization
	private void Start () {
		
		// RaP depends on this Start: cp and setProp3DM are created here.
		cp = GameObject.Find("MainGameTime").GetComponent<ChangeProp>();
		
		sFunctionProp=FunctionProp;
		
		sCareProp=CareProp;
		
		sStaticRoom=StaticRoom;
		
		sspProp=spProp;
		
		sEProp=EProp;
		
		eGL=SeteGL;
		
		fGL=SetfGL;
		
		cGL=SetcGL;
		
	 	sGL=SetsGL;
		
		setProp3DM=new GameObject[10];
		
		canSetProp=false;
		
		canSetGL=false;
	}
	
	// Update is called once per frame
	private void Update () {
	}
	
	public static void RaP(string ForS)
	{
		// All ten slots are nulled on each call, so a slot that gets no pick stays null.
		for(int x=0;x<setProp3DM.Length;x++)
		{
			setProp3DM[x]=null;
		}
		nowPSlectProp=new ArrayList(0);
		// Each roll is 0 to 99 and passes when it is at most the chance, so a value N gives
		// (N+1)%. For example, eGL 30 gives 31%, 0 still gives 1%, and a negative value never
		// passes.
		int ez = Random.Range(0,100);
		int fz = Random.Range(0,100);
		int cz = Random.Range(0,100);
		int sz = Random.Range(0,100);
		
		// After setGL, canSetGL is true, so the forced flags replace rolling.
		if(!canSetGL)
		{	
		
			if(ez<=eGL)
			{
				isE=true;
			}
			if(fz<=fGL)
			{
				isF=true;
			}
			if(cz<=cGL)
			{
				isC=true;
			}
			if(sz<=sGL)
			{
				isS=true;
			}
		}
		


		if(ForS=="f")
		{
			// Slot 0 gets a care prop only when no sp prop is picked in the same call.
			if(isC==true && isS==false)
			{
				int category=0;
				int pz = 0;
				nowPSlectProp=new ArrayList(0);
				// Each i stops the loop with chance 1/2, so tier 1 has 1/2, tier 2 1/4, down to
				// tier 5 at 1/32. pz stays 0 with the remaining 1/32.
				for (int i = 1; i <= 5; i++)    
				{    
					int s = Random.Range(0,2);    
					if(s == 1)   
					{   
						pz = i;   
						break;    
				    }
				}
				for (int x = 0; x < sCareProp.Length; x++)    
				{    
					if(cp.toPrecious(sCareProp[x].name) == pz)   
					{   
						nowPSlectProp.Add(sCareProp[x]);    
				    }
				}
				// With no prop of the drawn tier, Count is 0 and Random.Range(0,0) returns 0.
				// Indexing the empty list then throws, so the slot stays null.
				int selectNum=Random.Range(0,nowPSlectProp.Count);
				try{
					setProp3DM[0]=(GameObject)nowPSlectProp[selectNum];
				}catch(System.Exception e){
					print("空道具");
				}
			}

			if(isS==true)
			{
				int category=0;
				int pz = 0;
				nowPSlectProp=new ArrayList(0);
				for (int i = 1; i <= 5; i++)    
				{    
					int s = Random.Range(0,2);    
					if(s == 1)   
					{   
						pz = i;   
						break;    
				    }
				}
				for (int x = 0; x < sspProp.Length; x++)    
				{    
					if(cp.toPrecious(sspProp[x].name) == pz)   
					{   
						nowPSlectProp.Add(sspProp[x]);    
				    }
				}
				int selectNum=Random.Range(0,nowPSlectProp.Count);
				try{
					setProp3DM[1]=(GameObject)nowPSlectProp[selectNum];
				}catch(System.Exception e){
					print("空道具");
				}
			}			
		}





		
		if(ForS=="s")
		{
			// If no flag is set, nowStaticSelectProp keeps its previous value, which BoxProp sets
			// to null after spawning.
			if(isS==true)
			{
				int category=0;
				int pz = 0;
				nowPSlectProp=new ArrayList(0);
				for (int i = 1; i <= 5; i++)    
				{    
					int s = Random.Range(0,2);    
					if(s == 1)   
					{   
						pz = i;   
						break;    
				    }
				}
				for (int x = 0; x < sspProp.Length; x++)    
				{    
					if(cp.toPrecious(sspProp[x].name) == pz)   
					{   
						nowPSlectProp.Add(sspProp[x]);    
				    }
				}
				int selectNum=Random.Range(0,nowPSlectProp.Count);
				try{
					nowStaticSelectProp=(GameObject)nowPSlectProp[selectNum];
				}catch(System.Exception e){
					// When no prop matches the drawn tier, the catch picks any prop from the whole
					// pool.
					nowStaticSelectProp=sspProp[Random.Range(0,sspProp.Length)];
				}
		
			}
			
			
			
			
			// Each later category overwrites the pick, so an enabled function prop beats E, E
			// beats care, and care beats sp.
			if(isC==true)
			{
				int category=0;
				int pz = 0;
				nowPSlectProp=new ArrayList(0);
				for (int i = 1; i <= 5; i++)    
				{    
					int s = Random.Range(0,2);    
					if(s == 1)   
					{   
						pz = i;   
						break;    
				    }
				}
				for (int x = 0; x < sCareProp.Length; x++)    
				{    
					if(cp.toPrecious(sCareProp[x].name) == pz)   
					{   
						nowPSlectProp.Add(sCareProp[x]);    
				    }
				}
				int selectNum=Random.Range(0,nowPSlectProp.Count);
				try{
					nowStaticSelectProp=(GameObject)nowPSlectProp[selectNum];
				}catch(System.Exception e){
					nowStaticSelectProp=sCareProp[Random.Range(0,sCareProp.Length)];
				}
			}
			
			
			
			
			if(isE==true)
			{
				
				int category=0;
				int pz = 0;
				nowPSlectProp=new ArrayList(0);
				// E props draw only tiers 4 and 5: tier 4 has 1/2, tier 5 1/4, and pz stays 0 with
				// 1/4.
				for (int i = 4; i <= 5; i++)    
				{    
					int s = Random.Range(0,2);    
					if(s == 1)   
					{   
						pz = i;   
						break;    
				    }
				}
				for (int x = 0; x < sEProp.Length; x++)    
				{    
					if(cp.toPrecious(sEProp[x].name) == pz)   
					{   
						nowPSlectProp.Add(sEProp[x]);    
				    }
				}
				int selectNum=Random.Range(0,nowPSlectProp.Count);
				try{
					nowStaticSelectProp=(GameObject)nowPSlectProp[selectNum];	
				}catch(System.Exception e){
					nowStaticSelectProp=sEProp[Random.Range(0,sEProp.Length)];
				}
			}
			
			
			
			
			
			if(isF==true)
			{
				int category=0;
				int pz = 0;
				nowPSlectProp=new ArrayList(0);
				for (int i = 1; i <= 5; i++)    
				{    
					int s = Random.Range(0,2);    
					if(s == 1)   
					{   
						pz = i;   
						break;    
				    }
				}
				for (int x = 0; x < sFunctionProp.Length; x++)    
				{    
					if(cp.toPrecious(sFunctionProp[x].name) == pz)   
					{   
						nowPSlectProp.Add(sFunctionProp[x]);    
				    }
				}
				int selectNum=Random.Range(0,nowPSlectProp.Count);
				try{
					nowStaticSelectProp=(GameObject)nowPSlectProp[selectNum];
				}catch(System.Exception e){
					nowStaticSelectProp=sFunctionProp[Random.Range(0,sFunctionProp.Length)];
				}
			}
			
			print(nowStaticSelectProp+"gg");
			
			// Fills slot 6 of OrganR's arrays with a random static room and raises OrganR.cansetO.
			OrganR.pN[6]="PropRoomStatic";
			OrganR.oN[6]=sStaticRoom[Random.Range(0,sStaticRoom.Length)];
			OrganR.cansetO=true;
						
		}
		// Clearing the flags and canSetGL makes a setGL override last for one RaP call.
		canSetProp=true;
		isS=false;
		isC=false;
		isF=false;
		isE=false;
		canSetGL=false;
		
	}
	
	/// <summary>
	/// Forces the category flags for the next RaP call and sets OrganR.PropsGL to 100.
	/// </summary>
	public static void setGL(bool e, bool f, bool c, bool s)
	{
		OrganR.PropsGL=100;

		isE=e;
		isF=f;
		isC=c;
		isS=s;
		
		canSetGL=true;
	}
	
	
}
