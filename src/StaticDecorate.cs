using UnityEngine;

/// <summary>
/// Holds one shared cube material picked at random; setting newM re-picks it on the next frame.
/// </summary>
public class StaticDecorate : MonoBehaviour {
	public static Material Cubem;
	public Material[] CubemR = new Material[10];
	public Material[] DoormR = new Material[10];
	public static bool newM;
	// Use this for initialization
	void Start () {
		// Only the first four array entries are ever used; the integer Range upper bound is
		// exclusive, so 0..3.
		Cubem = CubemR[Random.Range(0,4)];
		newM = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(newM){
			Cubem = CubemR[Random.Range(0,4)];
			newM = false;
		}
	}
}
