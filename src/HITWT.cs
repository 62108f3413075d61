using UnityEngine;

public class HITWT : MonoBehaviour {
	
	KnifeHit kn;
	
	// Use this for initialization
	void Start () {
		// Expects KnifeHit two levels up, on the grandparent object.
		kn = transform.parent.transform.parent.GetComponent<KnifeHit>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Passes the latest touched collider to the knife attack each physics step.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		kn.otherwt = other.gameObject;
	}
}
