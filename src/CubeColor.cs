/*
 * Runs one colored cube of a color-picking challenge whose shared state lives on the parent's
 * ColorToFortune component. Until GameOK is set, each frame gives the cube a random material; once
 * iscanTrigger sets GameOK, cubes tally their colors into the parent's y/r/g/b counters, and the
 * static num ends that phase at 25 and opens play through gameGO. OnTriggerEnter handles a step on
 * a cube: it updates the counts, checks the color against RightColor, closes a door on a miss and
 * picks the next prompt. Update ends the challenge on 25 steps (GOOD) or 5 misses (errTo5).
 */
using UnityEngine;

public class CubeColor : MonoBehaviour {
	
	/// <summary>
	/// Set once the player has stepped on this cube or the challenge has ended; OnTriggerEnter
	/// ignores cubes with it set, so each cube takes one step only.
	/// </summary>
	public bool isp1;
	/// <summary>
	/// Re-armed every frame while the parent's iscanTrigger is true and cleared right after a
	/// tally, so tallying repeats each frame until num reaches 25.
	/// </summary>
	public  bool canJS;

	/// <summary>
	/// Static, so every CubeColor adds to the same count and the tally phase ends on the 25th tally
	/// across all cubes.
	/// </summary>
	public static int num;
	
	
	public bool ok; 


	/// <summary>
	/// While true, and while the root NewRoom reports HaveP1, this cube keeps p1.p1inSelectRoom on;
	/// both ending branches clear it.
	/// </summary>
	public bool BUGnotOP;
	
	/// <summary>
	/// Index 0 is played on each step, index 1 when the challenge ends.
	/// </summary>
	public AudioClip[] mc;
	
	
	/// <summary>
	/// Static so the ending sound plays once for all cubes, though every cube runs its own ending
	/// branch.
	/// </summary>
	private static bool ismc;
	
	// Use this for initialization
	void Start () {
	
		num = 0;

		ismc = false;
		
		BUGnotOP = true;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Every cube writes this flag every frame, so any cube that has cleared BUGnotOP turns it
		// off for the frame.
		if(BUGnotOP && transform.root.GetComponent<NewRoom>().HaveP1) {
			
			p1.p1inSelectRoom = true;
		} else {
			
			p1.p1inSelectRoom = false;
		}
		
		// canLook shows or hides the cube and switches the parent's collider with it.
		if(transform.parent.GetComponent<ColorToFortune>().canLook){
			
			gameObject.GetComponent<MeshRenderer>().enabled = true;
			gameObject.transform.parent.GetComponent<BoxCollider>().enabled = true;
			
		} else {
			
			gameObject.GetComponent<MeshRenderer>().enabled = false;
			gameObject.transform.parent.GetComponent<BoxCollider>().enabled = false;
		}
		
		//设置颜色
		if(!transform.parent.GetComponent<ColorToFortune>().GameOK) {
			// Random.Range with ints excludes the upper bound, so only CubeM[0] to CubeM[3] are
			// drawn; CubeM[4] and CubeM[5] are kept for miss and correct cubes.
			gameObject.GetComponent<MeshRenderer>().material = transform.parent.GetComponent<ColorToFortune>().CubeM[Random.Range(0,4)];
		}
		
		//进入选门的行动 
		if(transform.parent.GetComponent<ColorToFortune>().iscanTrigger) {
			
			// Setting GameOK stops the random recoloring above, so the cube keeps the material it
			// had in this frame.
			transform.parent.GetComponent<ColorToFortune>().GameOK = true;
			canJS = true;
		}
		
		//读取颜色
		if(canJS&&transform.parent.GetComponent<ColorToFortune>().GameOK){
			
			transform.parent.GetComponent<ColorToFortune>().Prompt = "颜色:" + transform.parent.GetComponent<ColorToFortune>().ChinaNeseRightColor;
			num++;
			
			// Unity adds " (Instance)" to the name of a renderer's own material copy, so these
			// checks only match when the CubeM assets are named yellow, red, green and bule.
			if(gameObject.GetComponent<MeshRenderer>().material.name.Equals("yellow (Instance)")) {
				
				transform.parent.GetComponent<ColorToFortune>().y++;
			} 
			 
			if(gameObject.GetComponent<MeshRenderer>().material.name.Equals("red (Instance)")) {
				
				transform.parent.GetComponent<ColorToFortune>().r++;
			} 
			
			if(gameObject.GetComponent<MeshRenderer>().material.name.Equals("green (Instance)")) {
				
				transform.parent.GetComponent<ColorToFortune>().g++;
			} 
			
			if(gameObject.GetComponent<MeshRenderer>().material.name.Equals("bule (Instance)")) {
				
				transform.parent.GetComponent<ColorToFortune>().b++;
			} 
			
			canJS = false;
		}
		
		
		// Only the cube whose increment reaches 25 sees this, which stops the tally phase, starts
		// play with gameGO and resets the shared count.
		if(num == 25) {
			
			transform.parent.GetComponent<ColorToFortune>().iscanTrigger = false;	
		
			transform.parent.GetComponent<ColorToFortune>().gameGO = true;	
			
			zjr.P1MoveClose = false;
			
			num = 0;
			
		}
		
		// Failure ending; errTo5 stays set, so every cube runs this once and then disables itself.
		// Fields of the disabled ColorToFortune can still be read by the remaining cubes.
		if(transform.parent.GetComponent<ColorToFortune>().errTo5 ) {
			
			BUGnotOP = false;
			
			p1.p1inSelectRoom = false;	
		
			isp1 = true;
			
			if(!ismc) {
				
				PlayAudioClip(mc[1],transform.position,1);
				
				ismc = true;
			}
			
			
			// Gives the cube the miss material and starts CubeTX, which fades the cube and moves
			// it away.
			gameObject.GetComponent<MeshRenderer>().material = transform.parent.GetComponent<ColorToFortune>().CubeM[4];
			
			transform.GetComponent<CubeTX>().enabled = true;
			
			gameObject.transform.parent.GetComponent<BoxCollider>().enabled = false;
			
			// Clears all four color counters so a later round starts from zero.
			transform.parent.GetComponent<ColorToFortune>().y =	transform.parent.GetComponent<ColorToFortune>().r =	transform.parent.GetComponent<ColorToFortune>().g = transform.parent.GetComponent<ColorToFortune>().b = 0;
			
			
			transform.parent.GetComponent<ColorToFortune>().mg.PTime.color = Color.white;
	
			transform.parent.GetComponent<ColorToFortune>().mg.setSimpleTips("考验失败！5扇门已关闭","OK");
			
			p1.setMoveTX(356);
			
			transform.parent.GetComponent<ColorToFortune>().mg.isChange = false;
						
			transform.parent.GetComponent<ColorToFortune>().gameGO = false;
			
			transform.root.GetComponent<NewRoom>().ALLdoornowNot = false;
			
			transform.parent.GetComponent<ColorToFortune>().P1ERRnow = false;
			
			transform.parent.GetComponent<Delet>().canD = true;
			
			enabled = false;
			
			transform.parent.GetComponent<ColorToFortune>().enabled = false;
			
			
		}
		
		// Success ending; same teardown as the failure branch, but with the correct material
		// CubeM[5] and a call to PropR.setGL.
		if(transform.parent.GetComponent<ColorToFortune>().GOOD) {
			
			if(!ismc) {
				
				PlayAudioClip(mc[1],transform.position,1);
				
				ismc = true;
			}
			
			BUGnotOP = false;
			
			p1.p1inSelectRoom = false;	
			
			isp1 = true;
			
			gameObject.GetComponent<MeshRenderer>().material = transform.parent.GetComponent<ColorToFortune>().CubeM[5];
			
			transform.GetComponent<CubeTX>().enabled = true;
			
			gameObject.transform.parent.GetComponent<BoxCollider>().enabled = false;
			
			transform.parent.GetComponent<ColorToFortune>().y =	transform.parent.GetComponent<ColorToFortune>().r =	transform.parent.GetComponent<ColorToFortune>().g = transform.parent.GetComponent<ColorToFortune>().b = 0;
			
			transform.parent.GetComponent<ColorToFortune>().mg.PTime.color = Color.white;
			
			transform.parent.GetComponent<ColorToFortune>().mg.setSimpleTips("成功通过考验！","OK");
			
			p1.setMoveTX(356);

			PropR.setGL(true,false,false,false);
						
			transform.parent.GetComponent<ColorToFortune>().mg.isChange = false;
						
			transform.parent.GetComponent<ColorToFortune>().gameGO = false;
			
			transform.root.GetComponent<NewRoom>().ALLdoornowNot = false;
			
			transform.parent.GetComponent<ColorToFortune>().P1ERRnow = false;

			transform.parent.GetComponent<Delet>().canD = true;

			enabled = false;
			
			transform.parent.GetComponent<ColorToFortune>().enabled = false;
			
			
		}
		
		// GOOD is set here after the branch above has already run, so the success ending takes
		// effect on the next frame; the same holds for errTo5 below.
		if(transform.parent.GetComponent<ColorToFortune>().p1go >= 25) {
			transform.parent.GetComponent<ColorToFortune>().p1go = 0;
				
			transform.parent.GetComponent<ColorToFortune>().GOOD = true;
		}
		
		// The fifth miss ends the challenge here instead of in OnTriggerEnter, which shows a tip
		// only for misses 1 to 4.
		if(transform.parent.GetComponent<ColorToFortune>().p1Err >= 5) {
			
			transform.parent.GetComponent<ColorToFortune>().p1Err = 0;
			transform.parent.GetComponent<ColorToFortune>().errTo5 = true;
		}
	}
	
	void OnTriggerEnter(Collider other) {
		
		// Counts only while play is open and only for a cube not yet stepped on.
		if (other.tag == "Player" && !isp1 && transform.parent.GetComponent<ColorToFortune>().gameGO) {
				
				audio.PlayOneShot(mc[0]);
				
				transform.parent.GetComponent<ColorToFortune>().p1go++;
				
				// Takes this cube's color out of the remaining count, so each counter tracks
				// unvisited cubes of that color.
				if(gameObject.GetComponent<MeshRenderer>().material.name.Equals("yellow (Instance)")) {
				
					transform.parent.GetComponent<ColorToFortune>().y--;
				} 
				 
				if(gameObject.GetComponent<MeshRenderer>().material.name.Equals("red (Instance)")) {
					
					transform.parent.GetComponent<ColorToFortune>().r--;
				} 
				
				if(gameObject.GetComponent<MeshRenderer>().material.name.Equals("green (Instance)")) {
					
					transform.parent.GetComponent<ColorToFortune>().g--;
				} 
				
				if(gameObject.GetComponent<MeshRenderer>().material.name.Equals("bule (Instance)")) {
					
					transform.parent.GetComponent<ColorToFortune>().b--;
				} 
				
				// Once a color's count reaches zero, its ALLColor slot is nulled and HaveColorNum
				// drops by one, so the color can no longer be prompted. The null check makes this
				// happen once per color. Slots are yellow 0, red 1, blue 2, green 3.
				if(transform.parent.GetComponent<ColorToFortune>().y <= 0 && transform.parent.GetComponent<ColorToFortune>().ALLColor[0] != null) {
					
					transform.parent.GetComponent<ColorToFortune>().y = 0;
					transform.parent.GetComponent<ColorToFortune>().ALLColor[0] =null;
					
					transform.parent.GetComponent<ColorToFortune>().HaveColorNum -= 1;
					
				}
			
				if(transform.parent.GetComponent<ColorToFortune>().r <= 0 && transform.parent.GetComponent<ColorToFortune>().ALLColor[1] != null) { 
					
					transform.parent.GetComponent<ColorToFortune>().r = 0;
					transform.parent.GetComponent<ColorToFortune>().ALLColor[1] =null;
					
					transform.parent.GetComponent<ColorToFortune>().HaveColorNum -= 1;
				}	
				
				if(transform.parent.GetComponent<ColorToFortune>().b <= 0 && transform.parent.GetComponent<ColorToFortune>().ALLColor[2] != null) {
					
					transform.parent.GetComponent<ColorToFortune>().b = 0;
					transform.parent.GetComponent<ColorToFortune>().ALLColor[2] =null;
					
					transform.parent.GetComponent<ColorToFortune>().HaveColorNum -= 1;
				}
				
				if(transform.parent.GetComponent<ColorToFortune>().g <= 0 && transform.parent.GetComponent<ColorToFortune>().ALLColor[3] != null) {
					
					transform.parent.GetComponent<ColorToFortune>().g = 0;
					transform.parent.GetComponent<ColorToFortune>().ALLColor[3] =null;
					
					transform.parent.GetComponent<ColorToFortune>().HaveColorNum -= 1;
				}
				
				transform.parent.GetComponent<ColorToFortune>().P1color = gameObject.GetComponent<MeshRenderer>().material.name;
				
				
				// RightColor holds a bare name, so it is suffixed to match the instance name; for
				// example, "red" matches "red (Instance)".
				if(transform.parent.GetComponent<ColorToFortune>().P1color.Equals(transform.parent.GetComponent<ColorToFortune>().RightColor + " (Instance)")) {
					
					transform.parent.GetComponent<ColorToFortune>().mg.setSimpleTips("颜色正确！","OK");
					
					gameObject.GetComponent<MeshRenderer>().material = transform.parent.GetComponent<ColorToFortune>().CubeM[5];
					
					transform.parent.GetComponent<ColorToFortune>().P1ERRnow = false;
					
				} else {
					
					transform.parent.GetComponent<ColorToFortune>().P1ERRnow = true;
					
					transform.parent.GetComponent<ColorToFortune>().p1Err++;
					
					// Shows the running count of closed doors for misses 1 to 4.
					if(transform.parent.GetComponent<ColorToFortune>().p1Err < 5) {
					
						transform.parent.GetComponent<ColorToFortune>().mg.setSimpleTips("颜色有误！关闭了 " + transform.parent.GetComponent<ColorToFortune>().p1Err + " 扇门","OK");
					}
					
					// Keeps the current notD if that door is still open, otherwise rerolls 0 to 5
					// until it finds a door whose can is false. The loop needs doors to hold at
					// least six entries and at least one door with can still false.
					while(transform.root.GetComponent<NewRoom>().doors[transform.parent.GetComponent<ColorToFortune>().notD].GetComponent<RoomAllNot>().can){
						
						transform.parent.GetComponent<ColorToFortune>().notD = Random.Range(0,6);
					}

				 	transform.root.GetComponent<NewRoom>().doors[transform.parent.GetComponent<ColorToFortune>().notD].GetComponent<RoomAllNot>().can = true;
					
					gameObject.GetComponent<MeshRenderer>().material = transform.parent.GetComponent<ColorToFortune>().CubeM[4];
					
					
					
				}
				
				
				
				//颜色库检测
				
				if(transform.parent.GetComponent<ColorToFortune>().ALLColor[0] != null || transform.parent.GetComponent<ColorToFortune>().ALLColor[1] != null || transform.parent.GetComponent<ColorToFortune>().ALLColor[2] != null || transform.parent.GetComponent<ColorToFortune>().ALLColor[3] != null){
					
					
					// Runs only while some color is left. right is rerolled until it hits a
					// non-null slot, so it is always a color that remains.
					do {
						
						transform.parent.GetComponent<ColorToFortune>().right = transform.parent.GetComponent<ColorToFortune>().ALLColor[Random.Range(0,4)];
					
					} while(transform.parent.GetComponent<ColorToFortune>().right == null);
						
						
					// With two or more colors left the decoy must differ from right; with one
					// left, any non-null pick, which is right itself, is accepted.
					if(transform.parent.GetComponent<ColorToFortune>().HaveColorNum > 1) {
						
						do {
							transform.parent.GetComponent<ColorToFortune>().not = transform.parent.GetComponent<ColorToFortune>().ALLColor[Random.Range(0,4)];
						
						} while(transform.parent.GetComponent<ColorToFortune>().not == transform.parent.GetComponent<ColorToFortune>().right || transform.parent.GetComponent<ColorToFortune>().not == null );			
					
					} else {
						
						do {
							transform.parent.GetComponent<ColorToFortune>().not = transform.parent.GetComponent<ColorToFortune>().ALLColor[Random.Range(0,4)];
						}while(transform.parent.GetComponent<ColorToFortune>().not == null);			
					}			
					
					
					// TrueOrFale flips after each step, so prompts alternate: the true color in
					// white, then a decoy in red. DProp.TrueOrFalse records which kind was just
					// shown.
					if(transform.parent.GetComponent<ColorToFortune>().TrueOrFale)
					{
						transform.parent.GetComponent<ColorToFortune>().Prompt = "颜色：" + transform.parent.GetComponent<ColorToFortune>().right;
						
						transform.parent.GetComponent<ColorToFortune>().mg.PTime.color = Color.white;
						
					} else {
						
						transform.parent.GetComponent<ColorToFortune>().Prompt = "颜色: " + transform.parent.GetComponent<ColorToFortune>().not;
						
						transform.parent.GetComponent<ColorToFortune>().mg.PTime.color = Color.red;
						
					}
					
					DProp.TrueOrFalse = transform.parent.GetComponent<ColorToFortune>().TrueOrFale;
					
					transform.parent.GetComponent<ColorToFortune>().TrueOrFale = !transform.parent.GetComponent<ColorToFortune>().TrueOrFale;
				}
				
				transform.parent.GetComponent<ColorToFortune>().RightColor = transform.parent.GetComponent<ColorToFortune>().right;
			
				print(transform.parent.GetComponent<ColorToFortune>().RightColor + "  " + transform.parent.GetComponent<ColorToFortune>().p1Err); 
			
				// Marks this cube as used so later trigger entries are ignored.
				isp1 = true;
		}
	}
	
	
	
	
	
	void OnTriggerExit(Collider other) {
		if (other.tag == "Player") {
		}
	}
	
	
	// 生成声音
	AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume) 
	{
	// The sound plays from a separate object at the given position, so it outlasts this cube, and
	// that object is destroyed after the clip's length.
	GameObject go = new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = go.AddComponent<AudioSource>();
		source.audio.rolloffMode = AudioRolloffMode.Linear;
		source.clip = clip;
		source.volume = volume;
		source.Play();
		Destroy(go, clip.length);
		return source;
	}
}
