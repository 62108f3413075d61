/*
 * Drives one room of a grid maze built in 25-unit steps. When the player stands in a room and
 * presses E toward a direction, it spawns a neighbouring room or swaps an existing one. Room
 * positions go into a shared eight-slot ring (HaveRoom), and once the ring is full each new entry
 * destroys the room it replaces. Each new room's Awake consumes the organ, prop and AI choices
 * that OrganR and PropR left in static fields, and setHR or ReplacementOrNot then raise
 * OrganR.NewR so the next set is rolled. Trigger callbacks track which room holds the player,
 * enable only that room's Update and detect the exit coordinate, after which the maze is torn down
 * and an ending room is built.
 */
using UnityEngine;

public class NewRoom : MonoBehaviour
{
	public string Direction;
	public string LastD;
	public GameObject room;
	/// <summary>
	/// Per-direction flags indexed forward 0, out 1, left 2, right 3, top 4, down 5; true means a
	/// room already exists on that side.
	/// </summary>
	private bool[] first = new bool[6];
	/// <summary>
	/// Next HaveRoom slot to write; canD turns true after the first wrap, and from then on writing
	/// a slot destroys the room it named.
	/// </summary>
	public static int iv;
	public static bool canD = false;
	/// <summary>
	/// Shared ring of recorded room positions; rooms are named by the string form of their
	/// position, so an entry finds its room through GameObject.Find, and a zeroed slot is a wiped
	/// entry.
	/// </summary>
	public static Vector3[] HaveRoom = null;
	public static bool f = false, inlastRoom;
	public static string LaseExitRoom;
	public bool isExitRoom;
	public ExitRoom ejb;
	public AudioClip[] mc;
	public GameObject[] NowAllRoomToSpaceRoom;
	public bool isSpace;
    public bool closeALL;
    public bool HaveP1;
    public bool P1Trigger;
    public bool firstT;
    public bool P1Trigger2;
    public bool firstT2;
    public bool P1Trigger3;
    public bool firstT3;
	public bool isNewRoomFirst;
    public GameObject[] walls;
	public GameObject[] doors;
	public bool ALLdoornowNot;
	public bool noop, noclo;
	public int setORnum;
	public GameObject[] Noworp;
	public int p1NowUsePropNum;
	public int p1CanUsePropMax;
	public bool canUsePropInthisRoom;
	public bool isopOrClo;
	public GameObject[] FourTr;
	public static bool isNewGame;
	public GameObject[] nowAI;
	public GameObject AITX;
	public AudioClip AIINMC;
	public int nowAINum;
	public bool isOR;
	public bool thisRoomIsR;
	public bool isSelectRoom;
	public bool isShoesCF;
	public GameObject[] LowerAI;
	public GameObject[] bulletGet;
	public string logToClay;
	private MainGameTime mg;
	private ChangeProp cp;
	private BagCubeKZ bk;
	private p1 p1jb;
	private GameObject p1wt;
	public bool setLowerORNot;
	public bool cs;
	public GameObject LastNoworp;
	
	// Use this for initialization
	void Awake ()
	{
		// Only the first seven entries are written below, one per OrganR slot.
		Noworp = new GameObject[12];
		mg = GameObject.Find ("MainGameTime").GetComponent<MainGameTime> ();
		cp = GameObject.Find ("MainGameTime").GetComponent<ChangeProp> ();
		bk = GameObject.Find ("UI Root").GetComponent<BagCubeKZ> ();
		p1jb = GameObject.Find ("p1").GetComponent<p1> ();
		logToClay = null;
		nowAI = new GameObject[4];
		NowAllRoomToSpaceRoom = new GameObject[8];
		setORnum = 0;
		p1wt = GameObject.Find ("p1");
		// Awake runs inside Instantiate, before the caller's setHR raises OrganR.NewR, so a fresh
		// room takes the organ roll OrganR made after the previous room appeared.
		if (OrganR.cansetO && !OrganR.ExitOver) {
			this.isOR = true;
			this.thisRoomIsR = true;
			// setOR bumps setORnum on every call, null slots included, so both counters reach
			// seven together and each of OrganR's seven slots is visited once.
			for (int i = 0; (i < 7) || (setORnum < 7); i++) {
				setOR (OrganR.pN [i], OrganR.oN [i]);
				Noworp [i] = OrganR.oN [i];
			}
			OrganR.cansetO = false;
            // Undoes the 30–50 range that RaR sets on its eighth roll, so the forced intermediate
            // pick happens only once.
            OrganR.MAX = 100;
            OrganR.MIN = 0;
		}
		if (PropR.canSetProp && !OrganR.ExitOver) {
			for (int i = 0; i < PropR.setProp3DM.Length; i++) {
				setfProp (PropR.setProp3DM [i]);
			}
			PropR.canSetProp = false;
		}
		// Ending room, built after the exit was reached: it drops its doors, walls and light,
		// locks the room the player came from (noop, noclo) and mounts the exit prefab in the
		// UltimateRoom slot; Start then sets BigWhile on it.
		if (OrganR.ExitOver) {
			for (int i = 0; i < doors.Length; i++) {
				Destroy (doors [i]);
			}
			for (int i = 0; i < walls.Length; i++) {
				Destroy (walls [i]);
			}
			Destroy (this.transform.FindChild ("cw").gameObject);
			Destroy (this.transform.FindChild ("light").gameObject);
			p1.nowRoomWT.GetComponent<NewRoom> ().noop = true;
			p1.nowRoomWT.GetComponent<NewRoom> ().noclo = true;
			GameObject cc = (GameObject)Instantiate (p1jb.ExitRoom, new Vector3 (0, 0, 0), p1jb.ExitRoom.transform.localRotation);
			cc.name = p1jb.ExitRoom.name;
			this.isExitRoom = true;
			this.ejb = cc.GetComponent<ExitRoom> ();
			cc.transform.parent = this.transform.FindChild ("TheOrgan").transform.FindChild ("UltimateRoom");
			cc.transform.localPosition = new Vector3 (0, 0, 0);
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		LaseExitRoom = null;
		// Cleared for a new maze only: the ending room, started after the exit, keeps it set.
		if (!OrganR.ExitOver) inlastRoom = false;
		// Rooms start disabled; OnTriggerStay enables a room while the player is inside and
		// OnTriggerExit disables it, so only the occupied room reads the E key in Update.
		this.enabled = false;
		// f is static, so the ring and its index are created once, by the first room ever to
		// start.
		if (!f) {
			iv = 1;
			HaveRoom = new Vector3[8];
			f = true;
		}
		// After the exit, a starting room that is not the exit room destroys every other recorded
		// room and zeroes its slot; a name that finds nothing throws on .gameObject and lands in
		// the catch.
		if (OrganR.ExitOver && this.gameObject.name != LaseExitRoom && !isExitRoom) {
			for (int i = 0; i < HaveRoom.Length; i++) {
				if ((HaveRoom [i] + "") != this.gameObject.name) {
					try {
						Destroy (GameObject.Find ((HaveRoom [i]) + "").gameObject);
						HaveRoom [i] = new Vector3 (0, 0, 0);
					} catch (System.Exception e) {
						print ("空");
					}
				}
			}
		}

		if (isExitRoom && ejb) {
			ejb.BigWhile = true;
		}

		// An organ room gets no AI and only clears isOR, which leaves OrganR.cansetAI set for a
		// later room.
		if (OrganR.cansetAI && isNewGame && !OrganR.ExitOver) {
			if (!isOR) {
				setAI ();
			} else {
				isOR = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
        // Props may be used while this room's count is below the player's limit; with a limit of 2
        // and one used, canUsePropInthisRoom is true.
        p1CanUsePropMax = p1.p1CanUsePropMax;
		if (p1NowUsePropNum < p1CanUsePropMax) {
			canUsePropInthisRoom = true;
		} else {
			canUsePropInthisRoom = false;
		}
		// E acts once per opening: isopOrClo is cleared here and also on entering a room.
		if (Input.GetKeyDown (KeyCode.E) && isopOrClo) {
			isNewGame = true;
			this.LastD = Direction;
			isopOrClo = false;
			// Each case tests the room 25 units away on one axis against HaveRoom. If it is
			// absent, the case spawns a room, names it by position, records it with setHR, marks
			// the new room's opposite side and flags its door facing back (wp); if present,
			// ReplacementOrNot may swap it. From (0,0,0), left targets (-25,0,0) and the new
			// room's door-right.
			switch (this.Direction) {
			case "forward":
				for (int i = 0; i < HaveRoom.Length; i++) {
					if (this.transform.position + new Vector3 (0, 0, 25) == HaveRoom [i]) {
						first [0] = true;
						break;
					} else {
						first [0] = false;
					}
				}
				if (!first [0]) {
					GameObject cc = (GameObject)Instantiate (room, (this.transform.position + new Vector3 (0, 0, 25)), this.transform.rotation);
					cc.GetComponent<NewRoom> ().first [1] = true;
					cc.name = "" + cc.transform.position;
					setHR (cc.transform.position);
					first [0] = true;
					cc.transform.FindChild ("door-out").GetComponent<opend> ().wp = true;
				} else {
					ReplacementOrNot ("" + (this.transform.position + new Vector3 (0, 0, 25)), "door-out", this.transform.position + new Vector3 (0, 0, 25));
				}
				break;
			case "out":
				for (int i = 0; i < HaveRoom.Length; i++) {
					if (this.transform.position + new Vector3 (0, 0, -25) == HaveRoom [i]) {
						first [1] = true;
						break;
					} else {
						first [1] = false;
					}
				}
				if (!first [1]) {
					GameObject cc = (GameObject)Instantiate (room, (this.transform.position + new Vector3 (0, 0, -25)), this.transform.rotation);
					first [1] = true;
					cc.name = "" + cc.transform.position;
					setHR (cc.transform.position);
					cc.GetComponent<NewRoom> ().first [0] = true;
					cc.transform.FindChild ("door-forward").GetComponent<opend> ().wp = true;
				} else {
					ReplacementOrNot ("" + (this.transform.position + new Vector3 (0, 0, -25)), "door-forward", this.transform.position + new Vector3 (0, 0, -25));
				}
				break;
			case "left":
				for (int i = 0; i < HaveRoom.Length; i++) {
					if (this.transform.position + new Vector3 (-25, 0, 0) == HaveRoom [i]) {
						first [2] = true;
						break;
					} else {
						first [2] = false;
					}
				}
				if (!first [2]) {
					GameObject cc = (GameObject)Instantiate (room, (this.transform.position + new Vector3 (-25, 0, 0)), this.transform.rotation);
					first [2] = true;
					cc.name = "" + cc.transform.position;
					setHR (cc.transform.position);
					cc.GetComponent<NewRoom> ().first [3] = true;
					cc.transform.FindChild ("door-right").GetComponent<opend> ().wp = true;
				} else {
					ReplacementOrNot ("" + (this.transform.position + new Vector3 (-25, 0, 0)), "door-right", this.transform.position + new Vector3 (-25, 0, 0));
				}
				break;
			case "right":
				for (int i = 0; i < HaveRoom.Length; i++) {
					if (this.transform.position + new Vector3 (25, 0, 0) == HaveRoom [i]) {
						first [3] = true;
						break;
					} else {
						first [3] = false;
					}
				}
				if (!first [3]) {
					GameObject cc = (GameObject)Instantiate (room, (this.transform.position + new Vector3 (25, 0, 0)), this.transform.rotation);
					first [3] = true;
					cc.name = "" + cc.transform.position;
					setHR (cc.transform.position);
					cc.GetComponent<NewRoom> ().first [2] = true;
					cc.transform.FindChild ("door-left").GetComponent<opend> ().wp = true;
				} else {
					ReplacementOrNot ("" + (this.transform.position + new Vector3 (25, 0, 0)), "door-left", this.transform.position + new Vector3 (25, 0, 0));
				}
				break;
			case "top":
				for (int i = 0; i < HaveRoom.Length; i++) {
					if (this.transform.position + new Vector3 (0, 25, 0) == HaveRoom [i]) {
						first [4] = true;
						break;
					} else {
						first [4] = false;
					}
				}
				if (!first [4]) {
					GameObject cc = (GameObject)Instantiate (room, (this.transform.position + new Vector3 (0, 25, 0)), this.transform.rotation);
					first [4] = true;
					cc.name = "" + cc.transform.position;
					setHR (cc.transform.position);
					cc.GetComponent<NewRoom> ().first [5] = true;
					cc.transform.FindChild ("door-down").GetComponent<opend> ().wp = true;
				} else {
					ReplacementOrNot ("" + (this.transform.position + new Vector3 (0, 25, 0)), "door-down", this.transform.position + new Vector3 (0, 25, 0));
				}
				break;
			case "down":
				for (int i = 0; i < HaveRoom.Length; i++) {
					if (this.transform.position + new Vector3 (0, -25, 0) == HaveRoom [i]) {
						first [5] = true;
						break;
					} else {
						first [5] = false;
					}
				}
				if (!first [5]) {
					GameObject cc = (GameObject)Instantiate (room, (this.transform.position + new Vector3 (0, -25, 0)), this.transform.rotation);
					first [5] = true;
					cc.name = "" + cc.transform.position;
					setHR (cc.transform.position);
					cc.GetComponent<NewRoom> ().first [4] = true;
					// The hatch of the room below uses the topop component rather than opend.
					cc.transform.FindChild ("door-top").GetComponent<topop> ().wp = true;
				} else {
					ReplacementOrNot ("" + (this.transform.position + new Vector3 (0, -25, 0)), "door-top", this.transform.position + new Vector3 (0, -25, 0));
				}
				break;
			}
		}
	}
	private void OnTriggerStay (Collider other)
	{
		if (other.tag == "Player") {
			// This player object still counts as occupying the room but does not move p1.nowRoomWT
			// or SaveNowRoom.
			if (other.name == "Shabby seeker2") {

			} else {
				p1.nowRoomWT = this.gameObject;
				p1.SaveNowRoom = this.gameObject;
			}
			this.gameObject.GetComponent<NewRoom> ().enabled = true;
			HaveP1 = true;
			p1.nowRoom = this.gameObject.name;
			p1.p1nowIsinRoom = true;
		}
	}

	private void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player") {
			if (other.gameObject.name == "p1") {
				try {
					p1.RoomLight = this.transform.FindChild ("light").gameObject;
				} catch (System.Exception e) {

				}
			}
			if (isopOrClo) {
				isopOrClo = false;
			}
			// Room coordinates are the position truncated to int; a match with OrganR.cx, cy, cz
			// marks the exit, and inlastRoom keeps this branch from running twice.
			p1.CoordinateSet ((int)this.transform.position.x, (int)this.transform.position.y, (int)this.transform.position.z);
			if (OrganR.cx == p1.CoordinateX && OrganR.cy == p1.CoordinateY && OrganR.cz == p1.CoordinateZ && !inlastRoom) {
				OrganR.ExitOver = true;
				mg.setSimpleTips ("注意！你到达出口前“桥”", "Warm");
				p1.setMoveTX (354.5F);
				RenderSettings.skybox = p1jb.ExitBox;
                this.closeALL = true;
				LaseExitRoom = this.gameObject.name;
				// Every door but door-out gets RoomAllNot.can, then every other recorded room,
				// this room's organs (SpaceRoom kept) and its AI are destroyed.
				for (int i = 0; i < doors.Length; i++) {
					if (doors [i].name != "door-out") {
						doors [i].GetComponent<RoomAllNot> ().can = true;
					}
				}
				for (int i = 0; i < HaveRoom.Length; i++) {
					if ((HaveRoom [i] + "") != this.gameObject.name) {
						try {
							Destroy (GameObject.Find ((HaveRoom [i]) + "").gameObject);
							HaveRoom [i] = new Vector3 (0, 0, 0);
						} catch (System.Exception e) {
							print ("空");
						}
					}
				}
				inlastRoom = true;
				p1.p1c.Move (p1wt.transform.forward * 3);
				mg.setQBlackWt (3, "负伤累累的你，付出了那么多的你。。。终于，有回报了吗？");
				AudioSource.PlayClipAtPoint (mc [0], this.transform.position);
				AudioSource.PlayClipAtPoint (mc [1], this.transform.position);
				for (int i = 0; i < Noworp.Length; i++) {
					if (Noworp [i]) {
						try {
							if(Noworp[i].name != "SpaceRoom"){
							Destroy (GameObject.Find (Noworp [i].name).gameObject);
							}
						
							
						} catch (System.Exception e) {
							
						}
					}
				}
				if (nowAINum > 0) {
					for (int i = 0; i < nowAI.Length; i++) {
						if (nowAI [i]) {
							Destroy (nowAI [i]);
						}
					}
					nowAINum = 0;
				}
			}
			// p1.p1NotINRoomBut is set while the player stays in a NotinRoomTigger trigger; only
			// then do this room's AI reappear, each with a spawned effect.
			if (nowAINum > 0 && p1.p1NotINRoomBut) {
				print ("ddd22");
				AudioSource.PlayClipAtPoint (AIINMC, this.transform.position);
				for (int i = 0; i < nowAI.Length; i++) {
					if (nowAI [i]) {
						Instantiate (AITX, nowAI [i].transform.position, AITX.transform.localRotation);
						nowAI [i].SetActive (true);
					}

				}
			}
		}
	}
	private void OnTriggerExit (Collider other)
	{
		if (other.tag == "Player") {
			// A transformation prop tied to this room is dropped on leaving unless it is the prop
			// last used; the icon, tip and DProp state are cleared with it.
			if (logToClay != null && logToClay != DProp.lastUseProp) {
				mg.PropIcon.spriteName = null;
				DProp.PropName = null;
				DProp.NoTakeButTake = false;
				mg.setSimpleTips ("形变： " + cp.toChinaneseName (logToClay) + " 销毁", "Warm");
				bk.DeleteIcon (1, logToClay);
				logToClay = null;
			}
			p1.p1nowIsinRoom = false;
			this.gameObject.GetComponent<NewRoom> ().enabled = false;
			HaveP1 = false;
			// AI are hidden, not destroyed, so re-entry can show them again.
			if (nowAINum > 0 && p1.p1NotINRoomBut) {
				AudioSource.PlayClipAtPoint (AIINMC, this.transform.position);
				for (int i = 0; i < nowAI.Length; i++) {
					if (nowAI [i]) {
						Instantiate (AITX, nowAI [i].transform.position, AITX.transform.localRotation);
						nowAI [i].SetActive (false);
					}
				}
			}
			// Leaving ends the Excitement state: the stored amounts Thit, Th, Tsp and Te are
			// passed back through p1 and zjr and then zeroed.
			if (p1.State == "Excitement") {
				p1.p1Hit -= p1.Thit;
				p1jb.P1HealthHit (p1.Th);
				zjr.ChangeP1Speed (-p1.Tsp);
				p1jb.P1EnergyHit (p1.Te);
				p1.State = string.Empty;
				p1.Thit = 0;
				p1.Th = 0;
				p1.Tsp = 0;
				p1.Te = 0;
				mg.setSimpleTips ("莫名的空虚感袭来，属性骤降！", "Warm");
			}
		}
	}
	/// <summary>
	/// Records v at slot iv. Once the ring has wrapped (canD), a slot whose room holds the player
	/// is skipped by one step, and the room still named in the chosen slot is destroyed before
	/// reuse. With all eight filled and iv 7, slot 7's room is destroyed and iv wraps to 0.
	/// Clearing Direction and raising OrganR.NewR lets OrganR roll the next room's contents.
	/// </summary>
	public void setHR (Vector3 v)
	{
       
		isNewRoomFirst = true;
		try{
		if (canD && GameObject.Find ("" + HaveRoom [iv]).gameObject.GetComponent<NewRoom> ().HaveP1) {
			if (iv + 1 > HaveRoom.Length - 1) {
				iv = 0;
			} else {
				iv++;
			}
		}
		}catch(System.Exception){
		}
		// A slot the exit wipe zeroed names no room any more.
		if (canD && GameObject.Find ("" + HaveRoom [iv])) {
			Destroy (GameObject.Find ("" + HaveRoom [iv]).gameObject);
		}
		HaveRoom [iv] = v;
		iv++;
		if (iv > HaveRoom.Length - 1) {
			iv = 0;
			canD = true;
		}
		this.Direction = null;
		StaticDecorate.newM = true;
		OrganR.NewR = true;

	}
	/// <summary>
	/// Swaps an existing neighbour for a fresh room of the same position and name, only if its door
	/// nameD, the one facing here, has RoomAllNot.can and the player is in this room. A space room
	/// searches NowAllRoomToSpaceRoom instead of the scene. A missing room or door throws and is
	/// ignored. HaveRoom is untouched since the position stays the same.
	/// </summary>
	public void ReplacementOrNot (string nameR, string nameD, Vector3 v)
	{
		GameObject roomATR = null;
		isNewRoomFirst = true;
		if (!isSpace) {
			try {
				roomATR = GameObject.Find(nameR).gameObject;
			} catch (System.Exception e) {
			}
		} else {
			for(int i = 0;i<NowAllRoomToSpaceRoom.Length;i++){
				if(NowAllRoomToSpaceRoom[i]){
					if(NowAllRoomToSpaceRoom[i].name == nameR){
						roomATR = NowAllRoomToSpaceRoom[i];
						break;
					}
				}
			}
		}
		try {
			if (roomATR.transform.FindChild (nameD).GetComponent<RoomAllNot> ().can && HaveP1) {
				print ("更换房间");
				Destroy (roomATR);
				GameObject cc = (GameObject)Instantiate (room, v, this.transform.rotation);
				cc.name = "" + v; 
				StaticDecorate.newM = true;
				OrganR.NewR = true;
			}
		} catch (System.Exception e) {

		}
	}
	/// <summary>
	/// Mounts organ prefab oR under the TheOrgan child named p. A SelectRoom slot or a SpaceRoom
	/// prefab marks a select room and scatters five bulletGet pickups, so bulletGet needs five
	/// entries. A SpaceRoom with OrganR.isLow set is not built and only consumes that flag.
	/// LastNoworp keeps the last organ built that is neither a select slot nor a SpaceRoom.
	/// </summary>
	public void setOR (string p, GameObject oR)
	{
        
		if (p != null && oR != null) {
			if (p == "SelectRoom" || oR.name == "SpaceRoom") {
				isSelectRoom = true;
			}
			if ((p == "SelectRoom" || oR.name == "SpaceRoom") && oR.name != string.Empty) {
				int pickupNum = 5;
				for (int i = 0; i < pickupNum; i++) {
					GameObject ss = (GameObject)Instantiate (bulletGet [i], this.transform.position, bulletGet [i].transform.localRotation);
					ss.transform.parent = this.transform.FindChild ("TheOrgan").transform.FindChild ("PropFly");
					ss.transform.localPosition = new Vector3 (Random.Range (-6.88F, 6.38F), -3.44F, Random.Range (-2.53F, 10.76F));
				}
			}
			if (oR.name != "SpaceRoom" || !OrganR.isLow) {
				GameObject cc = (GameObject)Instantiate (oR, new Vector3 (0, 0, 0), oR.transform.localRotation);
				cc.name = oR.name;
				cc.transform.parent = this.transform.FindChild ("TheOrgan").transform.FindChild (p);
				cc.transform.localPosition = new Vector3 (0, 0, 0);
				TestGame.NowRoom = cc;
				if(p != "SelectRoom" && oR.name != "SpaceRoom"){
				LastNoworp = cc;
				}else{
				LastNoworp = null;
				}
			} else {
				OrganR.isLow = false;
			}
		}
		setORnum++;
	}
	/// <summary>
	/// Drops one prop at a random spot in the PropFly slot, the same area as the select-room
	/// pickups; null entries are skipped.
	/// </summary>
	public void setfProp (GameObject p)
	{
        
		if (p != null) {
			GameObject cc = (GameObject)Instantiate (p, this.transform.position, p.transform.localRotation);
			cc.name = p.name;
			cc.transform.parent = this.transform.FindChild ("TheOrgan").transform.FindChild ("PropFly");
			cc.transform.localPosition = new Vector3 (Random.Range (-6.88F, 6.38F), -3.44F, Random.Range (-2.53F, 10.76F));
		}
	}
	/// <summary>
	/// Integer Random.Range(1, 5) gives 1 to 4 enemies, placed at FourTr spawn points in order,
	/// stored in the four nowAI slots and counted in nowAINum; clearing cansetAI limits this to
	/// once per roll.
	/// </summary>
	public void setAI ()
	{
        
		AudioSource.PlayClipAtPoint (AIINMC, this.transform.position);
		int AINum = Random.Range (1, 5);
		for (int i = 0; i < AINum; i++) {
			GameObject cc = (GameObject)Instantiate (LowerAI [Random.Range (0, LowerAI.Length)], FourTr [i].transform.position, LowerAI [Random.Range (0, LowerAI.Length)].transform.localRotation);
			cc.transform.parent = this.transform;
			nowAI [i] = cc;
			nowAINum++;
		}
		OrganR.cansetAI = false;
	}
}
