/*
 * While the player is inside, pushes them 30 units per second along this object's backward
 * direction.
 */
using UnityEngine;

public class P1co : MonoBehaviour {
	
	private void Start()
	{
	}
	
	
	private void Update ()
	{
	
	}
	
	void OnTriggerStay(Collider other) 
	{
		if(other.tag=="Player")	
		{
			other.gameObject.GetComponent<CharacterController>().Move(-transform.forward*Time.deltaTime*30);
		}
	}
	
}
