using UnityEngine;

public class StoryLabel : MonoBehaviour {
	private UILabel t;
	public float time;
	public float nowt;
	// Use this for initialization
	void Start () {
		t=GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// This test is true for every string, so the timer runs even with no caption and clears
		// the text after each interval.
		if(t.text != string.Empty || t.text != null){
			if(nowt < time){
				nowt += Time.deltaTime;
			}else{
				t.text = null;
				nowt = 0;
			}
		}
	}
}
