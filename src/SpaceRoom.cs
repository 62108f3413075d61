/*
 * Runs a teleport room as flags passed between frames. On entry it shows a prompt and locks the
 * doors. Pressing E starts a camera twirl that, at half turn, hides the other rooms and scatters
 * the DWall pieces over random DWallT slots, then shows the Dice. Setting canL marks the walls by
 * LName and runs a second twirl that brings the rooms back. The second twirl also adds the number
 * in LName to p1.addX, addY or addZ. The axis comes from the wall's slot or from the exit
 * direction. RM, then FM, is painted over every wall and door piece.
 */
using UnityEngine;
using System;

public class SpaceRoom : MonoBehaviour {

	private CubeWallNUM w1;//向左
	private CubeWallNUM w2;//向下
	private CubeWallNUM w3;//向右
	private CubeWallNUM w4;//向前
	private CubeWallNUM w5;//向上
	private CubeWallNUM w6;//向后

	private CubeWallNUM wr1;//向左
	private CubeWallNUM wr2;//向下
	private CubeWallNUM wr3;//向右
	private CubeWallNUM wr4;//向前
	private CubeWallNUM wr5;//向上
	private CubeWallNUM wr6;//向后

	/// <summary>
	/// Filled in Start from the names in NewRoom.HaveRoom. GameObject.Find skips inactive objects,
	/// so a room not found stays null and is skipped later.
	/// </summary>
	public GameObject[] rooms = new GameObject[8];
	public Material[] M;
	public Material RM;
	public Material FM;
	/// <summary>
	/// RWint[i] holds the DWallT slot index (0 to 5) given to DWall[i] when the walls are
	/// scattered.
	/// </summary>
	public int[] RWint;
	public GameObject[] TX;
	public GameObject[] DWall;

	public bool isSetM;
	public bool isTwirl;
	public bool isLimit;
	public bool okSet;
	public bool canL;
	public bool over;
	public bool overT;
	public bool canDroom;
	public bool setEM;
	public bool BUGnotOP;
	public string LName;
	public float YSsetM;

	public GameObject Dice;
	public GameObject camera;
	/// <summary>
	/// Slots are nulled as they are taken, so no two DWall pieces share one.
	/// </summary>
	public Transform[] DWallT;

	public int r; 
	public int rl;

	
	MainGameTime mg;
	bool okjs;
	
	public AudioClip[] mc;
	p1 p1jb;

	// Use this for initialization
	void Start () {
		p1jb=GameObject.Find("p1").GetComponent<p1>();
		mg=GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
		camera = GameObject.FindWithTag("MainCamera");
		// Range(0,2) on ints returns 0 or 1, so about half the rooms set isLimit.
		rl=UnityEngine.Random.Range(0,2);
		if(rl == 1){
			isLimit =true;
		}

		RWint = new int[6];
		// An empty M makes this index throw.
		RM =M[UnityEngine.Random.Range(0, M.Length)];
		
		// Update reads wall pieces 0 to 7 from each of these and door pieces 0 to 5, plus piece 6
		// of wr1.
		w1 = transform.root.GetComponent<NewRoom>().walls[0].GetComponent<CubeWallNUM>();
		w2 = transform.root.GetComponent<NewRoom>().walls[1].GetComponent<CubeWallNUM>();
		w3 = transform.root.GetComponent<NewRoom>().walls[2].GetComponent<CubeWallNUM>();
		w4 = transform.root.GetComponent<NewRoom>().walls[3].GetComponent<CubeWallNUM>();
		w5 = transform.root.GetComponent<NewRoom>().walls[4].GetComponent<CubeWallNUM>();
		w6 = transform.root.GetComponent<NewRoom>().walls[5].GetComponent<CubeWallNUM>();

		wr1 = transform.root.GetComponent<NewRoom>().doors[0].GetComponent<CubeWallNUM>();
		wr2 = transform.root.GetComponent<NewRoom>().doors[1].GetComponent<CubeWallNUM>();
		wr3 = transform.root.GetComponent<NewRoom>().doors[2].GetComponent<CubeWallNUM>();
		wr4 = transform.root.GetComponent<NewRoom>().doors[3].GetComponent<CubeWallNUM>();
		wr5 = transform.root.GetComponent<NewRoom>().doors[4].GetComponent<CubeWallNUM>();
		wr6 = transform.root.GetComponent<NewRoom>().doors[5].GetComponent<CubeWallNUM>();
		for(int i =0;i<8;i++){
			if(GameObject.Find(""+string.Empty+NewRoom.HaveRoom[i])!=null){
				rooms[i] = GameObject.Find(""+string.Empty+NewRoom.HaveRoom[i]);
			}
		}

		BUGnotOP=true;
	}
	
	// Update is called once per frame
	void Update () {
		if(over){
			// isNewRoomFirst is cleared below, so the tip, the axis offset and the sound come once
			// per arrival while the twirl goes on from 180.
			if(transform.root.GetComponent<NewRoom>().isNewRoomFirst){
			mg.setSimpleTips("传送成功，请前进","OK");
			overT=true;
			camera.GetComponent<TwirlEffect>().angle= 180;
				if(isLimit){
					try{
						// LName is read as a 1-based DWall index, and its RWint slot picks the
						// axis. For example, LName "4" with RWint[3] = 2 adds 4 to addY. A
						// non-number or an out-of-range LName falls into the catch and adds 3 to
						// addZ.
						if(RWint[int.Parse(LName)-1] == 0 || RWint[int.Parse(LName)-1] == 5 ){
							p1.addX+= int.Parse(LName);
							print("addX"+int.Parse(LName));
						}
						if(RWint[int.Parse(LName)-1] == 1|| RWint[int.Parse(LName)-1] == 3){
							p1.addZ+= int.Parse(LName);
							print("addZ"+int.Parse(LName));
						}
						if(RWint[int.Parse(LName)-1] == 2|| RWint[int.Parse(LName)-1] == 4 ){
							p1.addY+=int.Parse(LName);
							print("addY"+int.Parse(LName));
						}
					}catch(Exception){
						p1.addZ+= 3;
					}
				}
				audio.PlayOneShot(mc[0]);
				transform.root.GetComponent<NewRoom>().isNewRoomFirst =false;
			}
			if(overT){
				camera.GetComponent<TwirlEffect>().enabled = true;
				camera.GetComponent<TwirlEffect>().angle+=2f;
				// From 180 at 2 per frame, the rooms return at 270 (45 frames) and the effect ends
				// at 360 (90 frames).
				if(camera.GetComponent<TwirlEffect>().angle >= 270){
					for(int i =0;i<rooms.Length;i++){
						if(rooms[i]!=null){
						rooms[i].SetActive(true);
						}
					}

					for(int i =0;i<TX.Length;i++){
						Destroy(TX[i]);
					}
				}
				if(camera.GetComponent<TwirlEffect>().angle >= 360){
					camera.GetComponent<TwirlEffect>().angle= 0;
					camera.GetComponent<TwirlEffect>().enabled = false;
					over =false;
					// canDroom is checked just below in this same frame.
					canDroom =true;
				}
			}
		}
		// After the second twirl, this waits for HaveP1 to go false and then seals every door
		// through RoomAllNot. Without isLimit, it takes the axis from the exit direction LastD
		// instead of a wall slot.
		if(canDroom && !transform.root.GetComponent<NewRoom>().HaveP1){
			transform.root.GetComponent<NewRoom>().closeALL =true;
			for(int i =0;i<transform.root.GetComponent<NewRoom>().doors.Length;i++){
				transform.root.GetComponent<NewRoom>().doors[i].GetComponent<RoomAllNot>().isD =true;
				transform.root.GetComponent<NewRoom>().doors[i].GetComponent<RoomAllNot>().can =true;
			}

			if(!isLimit){
				try{
					if(transform.root.GetComponent<NewRoom>().LastD =="forward"|| transform.root.GetComponent<NewRoom>().LastD =="out"){
						p1.addZ+= int.Parse(LName);
					}

					if(transform.root.GetComponent<NewRoom>().LastD =="left"|| transform.root.GetComponent<NewRoom>().LastD =="right"){
						p1.addX+= int.Parse(LName);
					}


					if(transform.root.GetComponent<NewRoom>().LastD =="top"|| transform.root.GetComponent<NewRoom>().LastD =="down"){
						p1.addY+= int.Parse(LName);
					}
				}catch(Exception){
					// An unparsable LName again adds 3 to addZ.
					p1.addZ+= 3;
				}
			}
			canDroom = false;
		}
		// canL is checked after the over block, so the transition it starts begins next frame.
		if(canL){
			if(isLimit){
				for(int i =0;i<DWall.Length;i++){
					// Only the DWall named LName gets noL; with isLimit off, every wall gets noL.
					if(DWall[i].name != LName){
						DWall[i].GetComponent<DelWall>().isL =true;
					}else{
						DWall[i].GetComponent<DelWall>().noL =true;
					}
				}
			}else{
				for(int i =0;i<DWall.Length;i++){
						DWall[i].GetComponent<DelWall>().noL =true;
				}
			}
			canL =false;
			transform.root.GetComponent<NewRoom>().ALLdoornowNot =false;
			over = true;

		}
		// Reapplies RM to every piece each frame until YSsetM reaches one second.
		if(!isSetM){
			YSsetM+=Time.deltaTime;
			for(int i =0 ;i <8;i++ ){
					MeshRenderer w1o =w1.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w6o =w6.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w5o =w5.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w4o =w4.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w3o =w3.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w2o =w2.walls[i].GetComponent<MeshRenderer>();

					Material Mg =RM;
					w6o.GetComponent<MeshRenderer>().material = Mg;
					w5o.GetComponent<MeshRenderer>().material = Mg; 
					w4o.GetComponent<MeshRenderer>().material = Mg;
					w3o.GetComponent<MeshRenderer>().material = Mg;
					w2o.GetComponent<MeshRenderer>().material = Mg;     
					w1o.material = Mg;
			}

			for(int i =0 ;i <6;i++){
					MeshRenderer w1o =wr1.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w6o =wr6.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w5o =wr5.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w4o =wr4.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w3o =wr3.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w2o =wr2.walls[i].GetComponent<MeshRenderer>();
					Material Mg =RM;
					w6o.GetComponent<MeshRenderer>().material = Mg;
					w5o.GetComponent<MeshRenderer>().material = Mg; 
					w4o.GetComponent<MeshRenderer>().material = Mg;
					w3o.GetComponent<MeshRenderer>().material = Mg;
					w2o.GetComponent<MeshRenderer>().material = Mg;     
					w1o.material = Mg;

			}
			wr1.walls[6].GetComponent<MeshRenderer>().material = RM;

			if(YSsetM>=1){
				isSetM =true;
				YSsetM=0;
			}
		

		}
		// Repaints all pieces with FM once and destroys this object. Destroy takes effect after
		// the frame, so the blocks below still run this time.
		if(OrganR.ExitOver && !setEM){
				for(int i =0 ;i <8;i++ ){
					MeshRenderer w1o =w1.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w6o =w6.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w5o =w5.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w4o =w4.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w3o =w3.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w2o =w2.walls[i].GetComponent<MeshRenderer>();
					Material Mg =FM;
					w6o.GetComponent<MeshRenderer>().material = Mg;
					w5o.GetComponent<MeshRenderer>().material = Mg; 
					w4o.GetComponent<MeshRenderer>().material = Mg;
					w3o.GetComponent<MeshRenderer>().material = Mg;
					w2o.GetComponent<MeshRenderer>().material = Mg;     
					w1o.material = Mg;
				}

				for(int i =0 ;i <6;i++){
					MeshRenderer w1o =wr1.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w6o =wr6.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w5o =wr5.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w4o =wr4.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w3o =wr3.walls[i].GetComponent<MeshRenderer>();
					MeshRenderer w2o =wr2.walls[i].GetComponent<MeshRenderer>();
					Material Mg =FM;
					w6o.GetComponent<MeshRenderer>().material = Mg;
					w5o.GetComponent<MeshRenderer>().material = Mg; 
					w4o.GetComponent<MeshRenderer>().material = Mg;
					w3o.GetComponent<MeshRenderer>().material = Mg;
					w2o.GetComponent<MeshRenderer>().material = Mg;     
					w1o.material = Mg;

				}
				wr1.walls[6].GetComponent<MeshRenderer>().material = FM;
				setEM = true;
				Destroy(gameObject);

		}


		if(isTwirl){
				camera.GetComponent<TwirlEffect>().enabled = true;
					// At 3 per frame, the scatter starts at 180 (60 frames) and the Dice appears
					// at 360, 60 frames later.
					camera.GetComponent<TwirlEffect>().angle += 3;
				// This block repeats every frame from 180 to 360; okSet keeps wall placement to
				// the first of those frames.
				if(camera.GetComponent<TwirlEffect>().angle >=180){
					
				for(int i =0;i<rooms.Length;i++){
					if(rooms[i]!=null && rooms[i].name != gameObject.transform.root.name){
					// Each hidden room, except this room's own root, is kept in
					// NowAllRoomToSpaceRoom at the same index.
					transform.root.GetComponent<NewRoom>().NowAllRoomToSpaceRoom[i] = rooms[i];
					rooms[i].SetActive(false);
					}
				}
				transform.root.GetComponent<NewRoom>().isSpace=true;
				for(int i =0;i<DWall.Length;i++){
						DWall[i].SetActive(true);
					}
					if(!okSet){
						for(int i =0;i<DWall.Length;i++){
							// The do-while only ends if a free slot exists, so this guard skips
							// any DWall pieces left once all six slots are used.
							if(DWallT[0]!=null || DWallT[1]!=null || DWallT[2]!=null || DWallT[3]!=null || DWallT[4]!=null || DWallT[5]!=null){
								do{
									r = UnityEngine.Random.Range(0,6);
								}while(DWallT[r] == null);

								DWall[i].transform.localPosition = DWallT[r].transform.localPosition;
								DWall[i].transform.localRotation = DWallT[r].transform.localRotation;

								DWallT[r]=null;
								RWint[i] =r;
								}
							}
							audio.PlayOneShot(mc[1]);
						okSet = true;
					}
				}
				if(camera.GetComponent<TwirlEffect>().angle >=360){
					camera.GetComponent<TwirlEffect>().enabled = false;
					camera.GetComponent<TwirlEffect>().angle =0;
					isTwirl=false;
					Dice.SetActive(true);
					Dice.GetComponent<DiceProp>().setM =true;
				}
			}

		// Entry step. It shows TX and the prompt, calls setP1NotGame, locks the doors and consumes
		// P1Trigger. isSpace stops it from firing again after the scatter.
		if(transform.root.GetComponent<NewRoom>().P1Trigger && !transform.root.GetComponent<NewRoom>().isSpace){
			for(int i =0;i<TX.Length;i++){
				TX[i].SetActive(true);
			}
			okjs=true;
			mg.setSpecificTips("    欢迎来到平行空间驱动器！射击骰子！根据骰子的点数，往前传送相应数量的房间！","时空驱动间");
			p1jb.setP1NotGame();
			transform.root.GetComponent<NewRoom>().ALLdoornowNot =true;
			transform.root.GetComponent<NewRoom>().closeALL =true;
			transform.root.GetComponent<NewRoom>().P1Trigger =false;
		}

		// E closes the prompt and starts the twirl; okjs is cleared so only one press counts.
		if(okjs &&Input.GetKeyDown(KeyCode.E)){
			p1jb.setP1OKtGame();
			mg.setSpecificTipsClose();
			audio.PlayOneShot(mc[0]);
			isTwirl=true;
			okjs=false;
		}

		
	
	}
}
