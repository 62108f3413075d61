using UnityEngine;

/// <summary>
/// Shows the wire props the first time the player triggers the room, then clears the trigger.
/// </summary>
public class SteelWireRoom : MonoBehaviour {

	public GameObject[] Prop;
	public bool canMove;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.root.GetComponent<NewRoom>().P1Trigger){
			canMove = true;
			for(int i=0;i<Prop.Length;i++){
				Prop[i].SetActive(true);
			}
			transform.root.GetComponent<NewRoom>().P1Trigger =false;
		}
	}
}
