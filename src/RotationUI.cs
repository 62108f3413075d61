/*
 * Unity component that records the real time when it starts.
 */
using UnityEngine;

public class RotationUI : MonoBehaviour {

	private float lastTime;

	void Start () {
		// Unlike Time.time, this ignores Time.timeScale, so pausing or slow motion doesn't change
		// it.
		this.lastTime = Time.realtimeSinceStartup;
	}

	void Update () {
	
	}
}
