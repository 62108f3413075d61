using UnityEngine;

public class Delet : MonoBehaviour {
	public bool canD;
	public float time = 20;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (canD)
		{
			// Destroy with a delay schedules removal after the given seconds; calling it again
			// each frame does not reset that delay.
			Destroy(gameObject,time);
		}
	}
}
