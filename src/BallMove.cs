/*
 * Runs a timed colour-shooting trial inside a room. When the player triggers the room, it shows
 * instructions and closes the doors, and pressing E starts the round. Each frame afterward it
 * spawns coloured balls and counts the clock down, and once time runs out it locks one more door
 * every three seconds. Spawned ball components are parented here and read and write nowYes,
 * GameTime, rightNUM and rightColor directly to score hits. The round ends when nowYes reaches
 * zero or five doors are locked; the component then reopens the doors, clears the shared DProp and
 * tip flags and disables itself.
 */
using UnityEngine;

public class BallMove : MonoBehaviour {
	/// <summary>
	/// Each colour has its own material pool and fly picks one entry at random, so the array for a
	/// colour must be non-empty whenever that colour is rolled.
	/// </summary>
	public Material[] yellowM;
	public Material[] redM;
	public Material[] buleM;
	public Material[] greenM;
	public Material[] blackM;
	public Material[] whiteM;
	
	public GameObject[] BallProp;
	public GameObject ball;
	public bool canFly;
	public float jsfly;
	/// <summary>
	/// Filled in Start with six colour names in the same order as ball numbers 1 to 6 in fly, so
	/// index rightNUM matches ball number rightNUM+1.
	/// </summary>
	public string[] colorBallALL;
	public int rightNUM;
	public string rightColor;

	public GameObject fryP;


	/// <summary>
	/// nowYes counts correct hits still needed, starting at GameNum; notNum counts the doors locked
	/// after the clock has expired.
	/// </summary>
	public int nowYes;
	public int notNum;




	/// <summary>
	/// Door index tried first when locking; on entry it is set to the door that is currently open.
	/// </summary>
	public int notD;

	public int GameNum;
	public float GameTime;

	public float NotTime;

	public bool isD;


	public bool GameOK;
	public bool canLook;

	public bool isAddTime;

	public bool isReduction;

	/// <summary>
	/// While true, Update reports the player as being in this room; only Start sets it, and the end
	/// of the round clears it.
	/// </summary>
	public bool BUGnotOP;

	public GameObject[] KLL;
	public GameObject[] KL;

	public GameObject RLight;
	public MainGameTime tip;
	public GameObject p1wt;
	void Start () {
		p1wt=GameObject.Find("p1").gameObject;
		colorBallALL=new string[]{"黄色","红色","蓝色","绿色","黑色","白色"};
		RLight=transform.root.FindChild("light").gameObject;
		tip=GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
		BUGnotOP=true;
	}
	

	void Update () {

		if(BUGnotOP&&transform.root.GetComponent<NewRoom>().HaveP1){
			p1.p1inSelectRoom=true;
		}
		else{
			p1.p1inSelectRoom=false;
		}
		if(GameOK){
			// This end check runs before the timer block in the same frame, so the frame in which
			// the round ends spawns no further ball.
			if(nowYes<=0||notNum>=5){
				GameOK=false;
				BUGnotOP=false;
				p1.p1inSelectRoom=false;
				if(nowYes<=0){
					tip.setSimpleTips("成功通过考验！","OK");
					PropR.setGL(false,true,false,false);
				}
				if(notNum>=5){
					tip.setSimpleTips("考验失败！5扇门已关闭！","Warm");
				}

				p1.setMoveTX(356);

				transform.root.GetComponent<NewRoom>().ALLdoornowNot=false;
				fryP.GetComponent<Delet>().canD=true;
				DProp.canADDtime=false;
				tip.isChange=false;
				// Disabling the component stops Update altogether, so this trial does not restart
				// in this room.
				this.enabled=false;
			}
		}

		if(GameOK){
				GameTime-=Time.deltaTime;

				// isAddTime latches the DProp time bonus so it is added at most once while this
				// component runs; isReduction does the same for the target reduction below.
				if(DProp.ADDtime&&isAddTime==false){
					GameTime+=DProp.ADDtimeNUM;
					DProp.ADDtime=false;
					isAddTime=true;
				}

				if(DProp.isReduction&&isReduction==false){
					nowYes-=DProp.ReductionNUM;
					DProp.isReduction=false;
					isReduction=true;
				}

				tip.SetDayTimeChange("剩余时间："+GameTime+"还剩余："+nowYes+"/"+GameNum,"目标："+rightColor);

				// KLTX components are flagged on every frame once 13 seconds or less remain.
				if(GameTime<=13){
					for(int i=0;i<KLL.Length;i++){
						KLL[i].GetComponent<KLTX>().ok=true;
					}
				}

				if(GameTime<=0){

					// After time runs out, the room light fades by 0.4 per second until it reaches
					// zero.
					if(RLight.light.intensity>0){
						RLight.light.intensity-=Time.deltaTime*0.4f;
					}

					// Every full 3 seconds past zero locks another door. For example, notNum
					// becomes 1 at 3 s and 5 at 15 s, and the end check then finishes the round on
					// the next frame.
					if(notNum<5){
						NotTime+=Time.deltaTime;
					}
					if(NotTime>=3&&isD==false){
						isD=true;
						NotTime=0;
						notNum++;
					}
					if(isD){	

						// Re-rolls door indices 0 to 5 until it finds a door that is not yet
						// locked, then locks it.
						while(transform.root.GetComponent<NewRoom>().doors[notD].GetComponent<RoomAllNot>().can){
							notD=Random.Range(0,6);
						}
							transform.root.GetComponent<NewRoom>().doors[notD].GetComponent<RoomAllNot>().can=true;

							if(notNum<5){
								tip.setSimpleTips("已锁住了"+notNum+"扇门！","Warm");
							}

						isD=false;
					}
				}

				jsfly+=Time.deltaTime;
				// The spawn threshold is re-rolled each frame between 0.08 and 0.1 seconds, giving
				// about ten to twelve balls per second.
				if(jsfly>=Random.Range(0.08f,0.1f)){
					canFly=true;
					jsfly=0;
				}

				if(canFly){
				fly();
				}
		}

		// Entering the room, unless isShoesCF is set, shows the instructions and closes all doors.
		// P1Trigger is cleared at the end, so this block runs once per trigger.
		if(transform.root.GetComponent<NewRoom>().P1Trigger&&transform.root.GetComponent<NewRoom>().isShoesCF==false){
				for(int i=0;i<KL.Length;i++){
					KL[i].SetActive(true);
				}

				for(int i=0;i<transform.root.GetComponent<NewRoom>().doors.Length;i++){
					if(transform.root.GetComponent<NewRoom>().doors[i].GetComponent<RoomAllNot>().NowIsOp){
						notD=i;
					}
				}

				canLook=true;
				zjr.P1MoveClose=true;
				tip.setSpecificTips("    此房间即将不断出现各种颜色的球体，请在规定时间内根据提示击毁对应颜色和规定数量的球体！（通过考验,下个房间有几率获得珍贵道具）","射击考验");

				transform.root.GetComponent<NewRoom>().ALLdoornowNot=true;
				transform.root.GetComponent<NewRoom>().closeALL=true;
				transform.root.GetComponent<NewRoom>().P1Trigger=false;
				p1wt.GetComponent<p1>().setP1NotGame();
				audio.Play();
				fryP.SetActive(true);

				RLight.light.color=Color.white;
		}

		
		// E starts the round only after the entry block has set canLook, while no round is running
		// and tip.canCloSPTS is false.
		if(UnityEngine.Input.GetKeyDown(KeyCode.E)&&canLook&&GameOK==false&&tip.canCloSPTS==false){
				WorkUI.jsNum[6]+=1;

				p1.nowRoomWT.GetComponent<NewRoom>().setfProp(p1.nowRoomWT.GetComponent<NewRoom>().bulletGet[1]);
				p1.nowRoomWT.GetComponent<NewRoom>().setfProp(p1.nowRoomWT.GetComponent<NewRoom>().bulletGet[1]);
				p1.nowRoomWT.GetComponent<NewRoom>().setfProp(p1.nowRoomWT.GetComponent<NewRoom>().bulletGet[1]);
				tip.setSpecificTipsClose();
				// Integer Random.Range excludes its maximum, so GameNum is 6 or 7. The base time
				// is then 1.5*6+25 = 34 or 1.5*7+25 = 35.5 seconds, plus DProp.allADDtimeNUM when
				// isAllTimeAdd is set.
				GameNum=Random.Range(6,8);
				nowYes=GameNum;

				if(DProp.isAllTimeAdd==false){
					GameTime=1.5f*GameNum+25;
				}
				else{
					GameTime=1.5f*GameNum+25+DProp.allADDtimeNUM;
				}
				
				zjr.P1MoveClose=false;
				GameOK=true;

				p1wt.GetComponent<p1>().setP1OKtGame();

				// The first target colour is drawn here; after that, each ball that is shot draws
				// a new one.
				rightNUM=Random.Range(0,colorBallALL.Length);
				rightColor=colorBallALL[rightNUM];
				canLook=false;
				DProp.canADDtime=true;

				DProp.canReductionNUM=true;
		}

	}


	public void fly(){
		// Spawns one ball at a random spawn point, always using the rotation of the first spawn
		// point.
		GameObject ballO=(GameObject)Instantiate(this.ball,BallProp[Random.Range(0,BallProp.Length)].transform.position,BallProp[0].transform.rotation);
		// ballNum 1 to 6 selects the yellow, red, blue, green, black or white pool. It is stored
		// on the ball so a hit can compare it with rightNUM+1, and the ball is parented here so it
		// can find this component.
		int ballNum=Random.Range(1,7);
		if(ballNum==1){
			ballO.GetComponent<MeshRenderer>().material=yellowM[Random.Range(0,yellowM.Length)];
			ballO.GetComponent<ball>().num=ballNum;
			ballO.transform.parent=transform;
		}
		if(ballNum==2){
			ballO.GetComponent<MeshRenderer>().material=redM[Random.Range(0,redM.Length)];
			ballO.GetComponent<ball>().num=ballNum;
			ballO.transform.parent=transform;
		}
		if(ballNum==3){
			ballO.GetComponent<MeshRenderer>().material=buleM[Random.Range(0,buleM.Length)];
			ballO.GetComponent<ball>().num=ballNum;
			ballO.transform.parent=transform;
		}
		if(ballNum==4){
			ballO.GetComponent<MeshRenderer>().material=greenM[Random.Range(0,greenM.Length)];
			ballO.GetComponent<ball>().num=ballNum;
			ballO.transform.parent=transform;
		}
		if(ballNum==5){
			ballO.GetComponent<MeshRenderer>().material=blackM[Random.Range(0,blackM.Length)];
			ballO.GetComponent<ball>().num=ballNum;
			ballO.transform.parent=transform;
		}
		if(ballNum==6){
			ballO.GetComponent<MeshRenderer>().material=whiteM[Random.Range(0,whiteM.Length)];
			ballO.GetComponent<ball>().num=ballNum;
			ballO.transform.parent=transform;
		}
		// Clearing canFly makes the next spawn wait until the timer in Update sets it again.
		canFly=false;
	}
}
