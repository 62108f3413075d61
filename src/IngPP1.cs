using UnityEngine;

public class IngPP1 : MonoBehaviour {
	GameObject p1;
	// Use this for initialization
	void Start () {
		p1=GameObject.Find("p1");
	}
	
	// Update is called once per frame
	void Update () {
		// This runs every frame, so the collision stays ignored even after either collider is
		// re-enabled or replaced.
		Physics.IgnoreCollision(p1.collider, this.gameObject.collider);
	}
}
