using UnityEngine;

public class battTX : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // At 97 units/s forward it covers about 194 units in its 2 s life.
        transform.Translate(0, 0, Time.deltaTime * 97);
        Destroy(gameObject,2f);
	}
}
