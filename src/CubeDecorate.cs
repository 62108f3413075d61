using UnityEngine;

public class CubeDecorate : MonoBehaviour {

	bool setM;


	// Use this for initialization
	void Start () {
		setM = true;
	}
	
	// Update is called once per frame
	void Update () {
		// Runs on the first Update, after that frame's Start calls, then never again.
		if(setM){
		this.GetComponent<MeshRenderer> ().material = StaticDecorate.Cubem;
		// The lamp named "light" under the root takes the cube material's specular colour.
		this.transform.root.transform.FindChild ("light").light.color = this.GetComponent<MeshRenderer> ().material.GetColor ("_SpecColor");
		setM = false;
		}
	}
}
