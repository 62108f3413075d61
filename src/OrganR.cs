/*
 * Rolls what the next room will contain whenever a room sets the static NewR flag. A tier roll
 * picks which organ slots to fill, and chance values decide flying and static props and enemies.
 * Results go into the static pN/oN pairs (slot name and prefab) and the cansetO and cansetAI
 * flags, which the next NewRoom's Awake and Start read and clear. No organs or props are chosen
 * once ExitOver is set.
 */
using UnityEngine;

public class OrganR : MonoBehaviour
{
    public bool noOP, lowOP, InOP, SelOP, SenOP, UOP;    
    public static int MIN, MAX;
	public static int getRoom = 0,getPS,getPF;
    public static int PropfGL, PropsGL, AddPGL;
    public bool AddP;
    public bool PropFlyR, PropStaticR, LOWandALL;
    public GameObject[] SelectRoom;
    public GameObject[] LowerRoom;
    public GameObject[] IntermediateRoom;
    public GameObject[] SeniorRoom;
    public GameObject[] UltimateRoom;
    public GameObject[] AdditionalRoom;
    public static bool NewR;
	public int isSaveRoom = 0;
	public static bool cansetO = false,cansetAI = false;
	public static string[] pN;
	public static GameObject[] oN;
    public static int cx,cy,cz;
	public static bool ExitOver = false,isLow;
	public int addPropsGL;
	public int yyGL;
	public bool isYY;
	// Use this for initialization
	void Awake ()
	{
        MAX = 100;
        PropsGL = 10;
        PropfGL = 80;
        NewR = true;
        MIN = 0; 
		pN = new string[7];
		oN = new GameObject[7];
        NewR = false;
		getRoom = 0;
		cansetO = false;
		cansetAI = false;
		ExitOver = false;
	}

    // Update is called once per frame
    void Update()
    {
        if(NewR)
        RaR();
    }

    public void RaR()
    {
        // Every eighth roll narrows getRoom to 30–49, always the intermediate tier; the matching
        // pick below takes the last IntermediateRoom entry and resets this counter.
        isSaveRoom = isSaveRoom + 1; if(isSaveRoom>=8){MIN = 30;MAX=50;}
		for(int i = 0;i<pN.Length;i++){
			pN[i] = null; 
			oN[i] = null;
		}
        noOP  = lowOP = InOP = SelOP = SenOP = UOP = AddP = PropFlyR = PropStaticR = LOWandALL = false;
		PropStaticR = true;
		// PropsGL grows by addPropsGL each roll until a static prop roll resets it to 10; at
		// exactly 100 it stops growing.
		if (PropsGL != 100)
		{
			PropsGL = PropsGL + addPropsGL;
		}
        // Integer Random.Range excludes MAX, so the default range is 0–99. Tiers: 70–99 none,
        // 50–69 lower, 30–49 intermediate, 15–29 select, 5–14 senior, 0–4 ultimate. Lower,
        // intermediate, senior and ultimate also raise the flying-prop chance.
        getRoom = Random.Range(MIN,MAX);
		if(isYY){
			// A one in yyGL chance forces the ultimate tier; yyGL 10 gives one in ten.
			int YY = Random.Range(0,yyGL);
			if(YY == 1){
				getRoom = 0;
			}
		}
        if (getRoom >= 70 && getRoom < 100)
        {
            noOP = true;
        }
        if (getRoom >= 50 && getRoom < 70)
        {
            lowOP = true;
            PropfGL = PropfGL + 7;
        }
        if (getRoom >= 30 && getRoom < 50)
        {
            InOP = true;
            PropfGL = PropfGL + 20;
        }
        if (getRoom >= 15 && getRoom < 30)
        {
            SelOP = true;
        }
        if (getRoom >= 5 && getRoom < 15)
        {
            SenOP = true;
            PropfGL = PropfGL + 40;
        }
        if (getRoom >= 0 && getRoom < 5)
        {
            UOP = true;
            PropfGL = PropfGL + 50;
        }
        if (noOP)
        {
			PropFlyR = PropStaticR = true;
            int AP = Random.Range(0, 100);
            if (AP <= AddPGL)
                AddP = true;
			// Integer Random.Range(1, 2) only yields 1, so an empty-tier room always permits
			// enemies.
			int A = Random.Range(1, 2);
			if(A == 1)
			cansetAI = true;
        }
        if (!SelOP)
            PropFlyR = true;
        if (lowOP)
        {
            // A lower room has an 18 in 100 chance of an extra organ: up to 70 adds intermediate
            // and sets isLow, 71–89 senior, above 90 ultimate.
            int greatLowerOR = Random.Range(0, 100);
            if (greatLowerOR <= 17)
                LOWandALL = true;
            if (LOWandALL)
            {
                int LOWORROOM = Random.Range(0, 100);
                if (LOWORROOM <= 70)
                {
                    InOP = true;
					PropfGL = PropfGL + 25;
					print("low!!!!!1");
					OrganR.isLow =true;
                }
                if (LOWORROOM > 70 && LOWORROOM < 90)
                {
                    SenOP = true;
					PropfGL = PropfGL + 45;
					print("low!!!!!2");
                }
                if (LOWORROOM > 90 && LOWORROOM <= 100)
                {
					PropfGL = PropfGL + 55;
				print("low!!!!!3");
                    UOP = true;
                }
                LOWandALL = false;
            }
            else
            {
                PropStaticR = true;
            }


        }
		if (!ExitOver) {
			if (SelOP) {
				pN[0] = "SelectRoom";
				oN[0] = SelectRoom[Random.Range (0, SelectRoom.Length)];
				cansetO = true;
				int AP = Random.Range (0, 100);
				if (AP <= AddPGL)
					AddP = true;
				PropStaticR = false;
				PropFlyR = false;
			}
			// A roll at or below PropfGL asks PropR for a flying prop; PropfGL then drops to 40
			// either way, so tier bonuses last one roll. Static props follow the same pattern with
			// PropsGL and 10.
			if (PropFlyR) {
				getPF = Random.Range (0, 100);
				if (getPF <= PropfGL) {
					PropR.RaP ("f");
				}
				PropFlyR = false;
				PropfGL = 40;
			}
			if (PropStaticR) {
				getPS = Random.Range (0, 100);
				if (getPS <= PropsGL) {
					PropR.RaP ("s");
				}
				PropStaticR = false;
				PropsGL = 10;
			}
			if (lowOP) {
				pN [1] = "LowerRoom";
				oN [1] = LowerRoom [Random.Range (0, LowerRoom.Length)];
				cansetO = true;
			}
			if (isSaveRoom < 8) {
				if (InOP) {
					pN [2] = "IntermediateRoom";
					// The exclusive upper bound leaves out the last IntermediateRoom entry, kept
					// for the eighth-roll pick.
					oN [2] = IntermediateRoom [Random.Range (0, IntermediateRoom.Length - 1)];
					cansetO = true;
				}
			} else {
				if (InOP) {
					pN [2] = "IntermediateRoom";
					oN [2] = IntermediateRoom [Random.Range (IntermediateRoom.Length - 1, IntermediateRoom.Length)];
					cansetO = true;
					isSaveRoom = 0;
				}
			}
			if (SenOP) {
				pN [3] = "SeniorRoom";
				oN [3] = SeniorRoom [Random.Range (0, SeniorRoom.Length)];
				cansetO = true;
			}
			if (UOP) {
				pN [4] = "UltimateRoom";
				oN [4] = UltimateRoom [Random.Range (0, UltimateRoom.Length)];
				cansetO = true;
			}
		}
		
        NewR = false;
    }

}
