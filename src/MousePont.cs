using UnityEngine;

public class MousePont : MonoBehaviour {

	public Camera c;

	RaycastHit rh;

	public GameObject wt;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
		Ray r = c.ScreenPointToRay(Input.mousePosition);
	
		// The object moves only on the click frame, and only if the ray hits a collider within
		// 3000 units.
		if(Physics.Raycast(r, out rh, 3000)) {
			if(Input.GetMouseButtonDown(0)) {
				wt.transform.position = rh.point;
            }
		}
	}
}
