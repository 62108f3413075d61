using UnityEngine;

public class CubeWallNUM : MonoBehaviour {

	/// <summary>
	/// Filled in the Inspector. This class does not read the array.
	/// </summary>
	public GameObject[] walls;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
