/*
 * Sets ok once an object named "p1" enters; nothing here resets it.
 */
using UnityEngine;

public class Tigger : MonoBehaviour {
	
	
	public bool ok;
	
	private void Start()
	{
	}
	
	
	private void Update ()
	{
	
	}
	
	private void OnTriggerEnter(Collider other)
	{
		if(other.name=="p1")
		{
		ok=true;		
		}
	}
	
}
