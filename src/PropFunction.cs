/*
 * Exposes only the public isCanTake flag. Start and Update are empty.
 */
using UnityEngine;

public class PropFunction : MonoBehaviour {
	public bool isCanTake;//是否能拿起
	void Start () {
	}
	
	void Update () {
	}
}
