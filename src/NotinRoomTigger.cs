using UnityEngine;

public class NotinRoomTigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Marks p1 as being in the space between rooms, where jumping is allowed.
	/// </summary>
	private void OnTriggerStay (Collider other)
	{
		if(other.name == "p1"){
			p1.p1NotINRoomBut = true;
			zjr.isjump = true;
		}
	}
	private void OnTriggerExit (Collider other)
	{
		if(other.name == "p1"){
			p1.p1NotINRoomBut = false;
			zjr.isjump = false;
			AudioSource.PlayClipAtPoint(zjr.mc,this.transform.position);
		}
	}
}
