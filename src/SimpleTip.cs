using UnityEngine;

/// <summary>
/// The tip stays until the scale tween ends, shows its text and icon, then destroys itself once the
/// alpha tween ends.
/// </summary>
public class SimpleTip : MonoBehaviour {
public	TweenScale thisTws;
public	TweenAlpha thisALP;
public	GameObject thisText;
public	GameObject thisIog;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if( !thisTws.enabled ){
			thisText.SetActive(true);
			thisIog.SetActive(true);
			if( !thisALP.enabled ){
				Destroy(gameObject);
			}
		}
	}
}
