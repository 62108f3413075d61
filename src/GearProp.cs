/*
 * While MOVE is set, pushes the child Vent1's rigidbody sideways with a force of 300 each frame.
 */
using UnityEngine;

public class GearProp : MonoBehaviour {
	private Rigidbody thisR;
	private GameObject vent;
	public float js;
	public float zdjs;
	public bool isForce;
	
	public bool canF;
	
	public bool MOVE;
	// Use this for initialization
	private void Start () {
		vent=gameObject.transform.FindChild("Vent1").gameObject;
		thisR = vent.gameObject.GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	private void Update () {
		if(MOVE)
		{
			js+=Time.deltaTime;
			// The push flips between +right and -right each time js reaches zdjs. For example,
			// zdjs 2 flips it every 2 s, and js restarts at 0.
			if(js>=zdjs)
			{
				js=0;
				canF=true;
				isForce=!isForce;
			}
			Physics.IgnoreLayerCollision(0,11);
			if(canF)
			{
				if(isForce)
				{
					vent.gameObject.rigidbody.AddForce(transform.right*300);

				}
				else
				{
					vent.gameObject.rigidbody.AddForce(-transform.right*300);
				}
				canF=true;
			}
		}

	}
}
