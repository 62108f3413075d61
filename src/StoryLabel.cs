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
		// The timer runs only while a caption is shown, and clears it after the full time.
		if(t.text != string.Empty && t.text != null){
			if(nowt < time){
				nowt += Time.deltaTime;
			}else{
				t.text = null;
				nowt = 0;
			}
		}
	}
}
