using UnityEngine;

public class LightDecorate : MonoBehaviour {

	bool setLC;

	// Use this for initialization
	void Start () {
		setLC = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(setLC){
		// Needs at least two materials. The second one takes the cube scheme's specular colour.
		this.GetComponent<MeshRenderer> ().materials [1].color = StaticDecorate.Cubem.GetColor("_SpecColor");
		setLC = false;
		}
	}
}
