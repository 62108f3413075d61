/*
 * Runs a blind variant of the colour-shooting trial. Its flow matches BallMove: entering the room
 * shows instructions and closes the doors, E starts the round, and each frame balls are spawned
 * and the clock counts down. Once the clock runs out, a door is locked every three seconds. The
 * status line shows the target as unknown, and the target colour is drawn once per round, because
 * the ballF components that score hits against this object never re-roll it. The round ends when
 * nowYes reaches zero or five doors are locked, after which the doors reopen and the component
 * disables itself.
 */
using UnityEngine;

public class BallMoveF : MonoBehaviour {
	/// <summary>
	/// Material pools per colour; fly indexes the pool for the rolled colour, so it must be
	/// non-empty.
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
	
	public int rightNUM;
	public string rightColor;

	public GameObject fryP;


	/// <summary>
	/// nowYes counts correct hits still needed, starting at GameNum; notNum counts doors locked
	/// after time expired.
	/// </summary>
	public int nowYes;
	public int notNum;




	/// <summary>
	/// Door index tried first when locking; on entry it is set to the currently open door.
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
	/// Only Start sets this to true, and the end of the round clears it, so afterward the player is
	/// no longer reported as being in this room.
	/// </summary>
	public bool BUGnotOP;

	public GameObject[] KLL;
	public GameObject[] KL;

	public GameObject RLight;
	public MainGameTime mg;
	public GameObject p1wt;

	/// <summary>
	/// Ordered to match ball numbers 1 to 6 in fly, so index rightNUM corresponds to ball number
	/// rightNUM+1.
	/// </summary>
	public string[] colorBallALL={"yellow","red","bule","green","black","white"};
	void Start () {
		RLight=transform.root.FindChild("light").gameObject;
		p1wt=GameObject.Find("p1").gameObject;
		mg=GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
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
			// Checked before the timer block, so the frame that ends the round spawns no more
			// balls.
			if(nowYes<=0||notNum>=5){
				GameOK=false;
				BUGnotOP=false;
				p1.p1inSelectRoom=false;
				if(nowYes<=0){
					mg.setSimpleTips("成功通过考验！","OK");
					PropR.setGL(false,true,false,false);
				}
				if(notNum>=5){
					mg.setSimpleTips("考验失败！5扇门已关闭！","Warm");
				}

				p1.setMoveTX(356);
				mg.isChange=false;

				transform.root.GetComponent<NewRoom>().ALLdoornowNot=false;
				fryP.GetComponent<Delet>().canD=true;
				DProp.canADDtime=false;
				// Disabling stops Update entirely, so the trial cannot be started again here.
				this.enabled=false;
			}
		}

		if(GameOK){
			GameTime-=Time.deltaTime;

			// The isAddTime and isReduction latches let each DProp bonus apply at most once while
			// this component runs.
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

			// Unlike BallMove, the target colour is not shown, only the time and the count of hits
			// still needed.
			mg.SetDayTimeChange("剩余时间："+GameTime+"还剩余："+nowYes+"/"+GameNum,"目标：未知");

			// Once 13 seconds or less remain, every KLTX component is flagged on each frame.
			if(GameTime<=13){
				for(int i=0;i<KLL.Length;i++){
					KLL[i].GetComponent<KLTX>().ok=true;
				}
			}

			if(GameTime<=0){

				if(RLight.light.intensity>0){
					RLight.light.intensity-=Time.deltaTime*0.4f;
				}

				// The timer stops once five doors are locked. Every full 3 seconds past zero locks
				// one door, so the fifth lock comes 15 seconds after time runs out.
				if(notNum<5){
					NotTime+=Time.deltaTime;
				}
				if(NotTime>=3&&isD==false){
					isD=true;
					NotTime=0;
					notNum++;
				}
				if(isD){	

					// Re-rolls among door indices 0 to 5 until an unlocked door is found, then
					// locks it.
					while(transform.root.GetComponent<NewRoom>().doors[notD].GetComponent<RoomAllNot>().can){
						notD=Random.Range(0,6);
					}
						transform.root.GetComponent<NewRoom>().doors[notD].GetComponent<RoomAllNot>().can=true;

						if(notNum<5){
							mg.setSimpleTips("已锁住了"+notNum+"扇门！","Warm");
						}

					isD=false;
				}
			}

			jsfly+=Time.deltaTime;
			// The threshold is re-rolled each frame between 0.08 and 0.1 seconds, so about ten to
			// twelve balls spawn per second.
			if(jsfly>=Random.Range(0.08f,0.1f)){
				canFly=true;
				jsfly=0;
			}

			if(canFly){
			fly();
			}
		}

		// Runs once per trigger because P1Trigger is cleared at the end; it is skipped while
		// isShoesCF is set.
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
			mg.setSpecificTips("    此房间即将不断出现各种颜色的球体，请在规定时间内击毁某种颜色和规定数量的球体！（无提示,高级训练,通过考验，下个房间有几率出现道具）","盲射考验");

			p1wt.GetComponent<p1>().setP1NotGame();
			transform.root.GetComponent<NewRoom>().ALLdoornowNot=true;
			transform.root.GetComponent<NewRoom>().closeALL=true;
			transform.root.GetComponent<NewRoom>().P1Trigger=false;

			fryP.SetActive(true);

			RLight.light.color=Color.white;
		}
		
		// E starts the round only after the entry block has set canLook, while no round is running
		// and mg.canCloSPTS is false.
		if(UnityEngine.Input.GetKeyDown(KeyCode.E)&&canLook&&GameOK==false&&mg.canCloSPTS==false){
			WorkUI.jsNum[6]+=1;

			p1.nowRoomWT.GetComponent<NewRoom>().setfProp(p1.nowRoomWT.GetComponent<NewRoom>().bulletGet[1]);
			p1.nowRoomWT.GetComponent<NewRoom>().setfProp(p1.nowRoomWT.GetComponent<NewRoom>().bulletGet[1]);
			p1.nowRoomWT.GetComponent<NewRoom>().setfProp(p1.nowRoomWT.GetComponent<NewRoom>().bulletGet[1]);

			// Integer Random.Range excludes the maximum, so GameNum is 3, 4 or 5, giving 29.5, 31
			// or 32.5 seconds, plus DProp.allADDtimeNUM when isAllTimeAdd is set.
			GameNum=Random.Range(3,6);
			nowYes=GameNum;

			if(DProp.isAllTimeAdd==false){
				GameTime=1.5f*GameNum+25;
			}
			else{
				GameTime=1.5f*GameNum+25+DProp.allADDtimeNUM;
			}
			
			zjr.P1MoveClose=false;

			p1wt.GetComponent<p1>().setP1OKtGame();

			GameOK=true;
			mg.setSpecificTipsClose();
			// The only place the target is drawn, so it stays fixed for the whole round.
			rightNUM=Random.Range(0,colorBallALL.Length);
			rightColor=colorBallALL[rightNUM];

			DProp.canADDtime=true;

			DProp.canReductionNUM=true;
			canLook=false;
		}

	}


	public void fly(){
		// Spawns at a random spawn point but always takes the first spawn point's rotation.
		GameObject ballO=(GameObject)Instantiate(this.ball,BallProp[Random.Range(0,BallProp.Length)].transform.position,BallProp[0].transform.rotation);
		// ballNum 1 to 6 selects the material pool and is stored on the ballF so a hit can compare
		// it with rightNUM+1.
		int ballNum=Random.Range(1,7);
		if(ballNum==1){
			ballO.GetComponent<MeshRenderer>().material=yellowM[Random.Range(0,yellowM.Length)];
			ballO.GetComponent<ballF>().num=ballNum;
			ballO.transform.parent=transform;
		}
		if(ballNum==2){
			ballO.GetComponent<MeshRenderer>().material=redM[Random.Range(0,redM.Length)];
			ballO.GetComponent<ballF>().num=ballNum;
			ballO.transform.parent=transform;
		}
		if(ballNum==3){
			ballO.GetComponent<MeshRenderer>().material=buleM[Random.Range(0,buleM.Length)];
			ballO.GetComponent<ballF>().num=ballNum;
			ballO.transform.parent=transform;
		}
		if(ballNum==4){
			ballO.GetComponent<MeshRenderer>().material=greenM[Random.Range(0,greenM.Length)];
			ballO.GetComponent<ballF>().num=ballNum;
			ballO.transform.parent=transform;
		}
		if(ballNum==5){
			ballO.GetComponent<MeshRenderer>().material=blackM[Random.Range(0,blackM.Length)];
			ballO.GetComponent<ballF>().num=ballNum;
			ballO.transform.parent=transform;
		}
		if(ballNum==6){
			ballO.GetComponent<MeshRenderer>().material=whiteM[Random.Range(0,whiteM.Length)];
			ballO.GetComponent<ballF>().num=ballNum;
			ballO.transform.parent=transform;
		}
		// Cleared so the next ball waits for the spawn timer in Update.
		canFly=false;

	}
}
