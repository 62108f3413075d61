/*
 * When the root room's P1Trigger flag is raised, it shows a warning tip and activates the four pr
 * objects. It also turns off collisions for all six pairs among the four v colliders, then clears
 * the flag.
 */
using UnityEngine;

public class DieGearRoom1 : MonoBehaviour {
	
	public GameObject pr1;
	public GameObject pr2;
	public GameObject pr3;
	public GameObject pr4;
	
	public GameObject v1;
	public GameObject v2;
	public GameObject v3;
	public GameObject v4;
	
	
	private MainGameTime mg;
	private void Start()
	{
		mg=GameObject.Find("MainGameTime").gameObject.GetComponent<MainGameTime>();
	}
	
	
	private void Update ()
	{
	
		if(this.transform.root.GetComponent<NewRoom>().P1Trigger==true)
		{
			mg.setSimpleTips("让人绝望的齿轮装置被触发！","Warm");
			pr1.SetActive(true);
			pr2.SetActive(true);
			pr3.SetActive(true);
			pr4.SetActive(true);
			
			// The four v objects must each carry a collider, since each pair is passed directly.
			Physics.IgnoreCollision(v1.collider,v2.collider);
			Physics.IgnoreCollision(v2.collider,v3.collider);
			Physics.IgnoreCollision(v1.collider,v3.collider);
			
			Physics.IgnoreCollision(v1.collider,v4.collider);
			Physics.IgnoreCollision(v2.collider,v4.collider);
			Physics.IgnoreCollision(v3.collider,v4.collider);
			
			// Clearing the flag stops the activation and the tip from repeating every frame.
			this.transform.root.GetComponent<NewRoom>().P1Trigger=false;
			
		}
	}
	
	
}
