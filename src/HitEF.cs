/*
 * Spawns a copy of rb at rb's pose on a random timer, and gives any amD-tagged object in the
 * trigger to one random Prop entry as its target.
 */
using UnityEngine;

public class HitEF : MonoBehaviour {
	public GameObject[] Prop;
	private int propIndex;
	public GameObject rb;
	float timerb;
	void Start () {
		timerb=12f;
	}
	void Update () {
		timerb+=Time.deltaTime;
		// Integer Range yields 17 to 19, re-rolled each frame.
		if(timerb>=Random.Range(17,20))
		{
			Instantiate(rb,rb.transform.position,rb.transform.localRotation);
			timerb=0;}
	}
	void OnTriggerStay(Collider other) 
	{
		if(other.gameObject!=null && other.tag=="amD")
		{
			Prop[propIndex].GetComponent<PropHit>().setWT(other.gameObject);
			Prop[propIndex].GetComponent<PropHit>().isHit=true;
		}
	}
	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject!=null && other.tag=="amD")
		{
			propIndex=Random.Range(0,Prop.Length);

		
		}
	}
}
