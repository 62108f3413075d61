using UnityEngine;

public class StoryLabel : MonoBehaviour {
	private UILabel label;
	public float time;
	public float nowt;
	// Use this for initialization
	void Start () {
		label=GetComponent<UILabel>();
	}
	
	// Update is called once per frame
	void Update () {
		// The timer runs only while a caption is shown, and clears it after the full time.
		if(label.text != string.Empty && label.text != null){
			if(nowt < time){
				nowt += Time.deltaTime;
			}else{
				label.text = null;
				nowt = 0;
			}
		}
	}
}
