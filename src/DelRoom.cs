/*
 * Latches ok when the room's P1Trigger2 appears and consumes the flag. After that, every frame
 * without the player or isShoesCF closes the room and marks each door isD and can.
 */
using UnityEngine;

public class DelRoom : MonoBehaviour {
	public bool ok;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// ok is checked before it is set below, so the effect starts one frame after the trigger.
		if (ok && !transform.root.GetComponent<NewRoom>().HaveP1 && !transform.root .GetComponent<NewRoom>().isShoesCF )
		{
			transform.root.GetComponent<NewRoom>().closeALL = true;
			for (int i=0;i<transform.root.GetComponent<NewRoom>().doors .Length ; i++)
			{
				transform.root.GetComponent<NewRoom>().doors [i].GetComponent<RoomAllNot>().isD = true;
				transform.root.GetComponent<NewRoom>().doors [i].GetComponent<RoomAllNot>().can = true;
			}

		}
		if (transform.root.GetComponent<NewRoom>().P1Trigger2)
		{
			ok = true;
			transform.root.GetComponent<NewRoom>().P1Trigger2 = false;
		}
	}
}
