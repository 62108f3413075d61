using UnityEngine;


public class PropHit : MonoBehaviour {
	public bool isHit;
	GameObject hitWT;
	Quaternion rotate;
	public GameObject j;
	float time;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Tracks only while isHit is set and the target still exists; otherwise j hides after 0.5
		// s.
		if(isHit==true&&hitWT)
		{
			time=0;
			transform.LookAt(hitWT.transform.position);
			j.SetActive(true);
		}
		else
		{ isHit=false;
			if(time>0.5f)
			{
				j.SetActive(false);}
			else
			{time+=Time.deltaTime;}
		}
	}
	public void setWT(GameObject hit)
	{
		hitWT=hit;
	}
}
