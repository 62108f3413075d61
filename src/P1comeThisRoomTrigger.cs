/*
 * Reacts to Player-tagged colliders staying in the room trigger by latching flags on the NewRoom
 * component of the root object. An object named "Shabby seeker2" also deactivates the room's
 * current nowAI objects, spawning AITX at each. Where thisRoomIsR holds, it is replaced by the
 * shoesTX effect and destroyed. Update then waits 1.2 seconds before disabling that NewRoom and
 * clearing HaveP1.
 */
using UnityEngine;

public class P1comeThisRoomTrigger : MonoBehaviour {
	public GameObject shoesTX;

	public bool shoesB;
	public bool shoesBB;
	public float shoesT;

	public AudioClip mc;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	// shoesBB is raised once in OnTriggerStay. After shoesT passes 1.2 seconds of frame time the
	// room is switched off and shoesBB drops, so this runs a single time.
	if(shoesBB){
			if(shoesT < 1.2f){
				shoesT += Time.deltaTime;
			}else{
				p1.p1nowIsinRoom = false;
				transform.root.gameObject.GetComponent<NewRoom>().enabled = false;
				transform.root.gameObject.GetComponent<NewRoom>().HaveP1 = false;
				shoesBB = false;
			}
		}
	}
	void OnTriggerStay(Collider other){

		if(other.tag == "Player" && !transform.root.GetComponent<NewRoom>().firstT && !OrganR.ExitOver){
			if(other.name == "Shabby seeker2"){
				// shoesB is set at the end of this block and this class never clears it, so the
				// seeker's effect happens at most once per trigger object.
				if(!shoesB){
					transform.root.GetComponent<NewRoom>().isShoesCF = true;
					if(transform.root.GetComponent<NewRoom>().nowAINum > 0){
						AudioSource.PlayClipAtPoint(transform.root.GetComponent<NewRoom>().AIINMC,transform.position);
						// Each non-null slot of nowAI gets an AITX copy at its position and is
						// then deactivated; empty slots are skipped.
						for(int a =0; a < transform.root.GetComponent<NewRoom>().nowAI.Length; a++){
							if(transform.root.GetComponent<NewRoom>().nowAI[a]){
								Instantiate(transform.root.GetComponent<NewRoom>().AITX,transform.root.GetComponent<NewRoom>().nowAI[a].transform.position,transform.root.GetComponent<NewRoom>().AITX.transform.localRotation);
								transform.root.GetComponent<NewRoom>().nowAI[a].SetActive(false);
							}

						}
					}
					if(transform.root.GetComponent<NewRoom>().thisRoomIsR){
						Instantiate (shoesTX,other.transform.position,shoesTX.transform.localRotation);
						p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum++;
						p1.getAim = false;
						AudioSource.PlayClipAtPoint(mc,transform.position);
						Destroy(other.gameObject);
						transform.root.GetComponent<NewRoom>().isShoesCF = false;
					}
					
					
					if(!transform.root.GetComponent<NewRoom>().isSelectRoom){
						transform.root.GetComponent<NewRoom>().P1Trigger = true;
						transform.root.GetComponent<NewRoom>().firstT = true;
					}
					shoesB = true;
					shoesBB = true;
				}

			}else{
				transform.root.GetComponent<NewRoom>().P1Trigger = true;
				transform.root.GetComponent<NewRoom>().firstT = true;
			}


		}

		// The second and third flag pairs latch independently of the first. The third also ignores
		// OrganR.ExitOver and the object's name.
		if(other.tag == "Player" && !transform.root.GetComponent<NewRoom>().firstT2 && !OrganR.ExitOver && other.name != "Shabby seeker2"){
			transform.root.GetComponent<NewRoom>().P1Trigger2 = true;
			transform.root.GetComponent<NewRoom>().firstT2 = true;
		}
		if(other.tag == "Player" && !transform.root.GetComponent<NewRoom>().firstT3){
			transform.root.GetComponent<NewRoom>().P1Trigger3 = true;
			transform.root.GetComponent<NewRoom>().firstT3 = true;
		}


	}
}
