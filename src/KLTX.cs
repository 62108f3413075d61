/*
 * While ok is set, the light's intensity ping-pongs by 0.3 per frame between about 1 and 7.9.
 * Otherwise it eases toward 1.2 at a rate scaled by frame time.
 */
using UnityEngine;

public class KLTX : MonoBehaviour {
	
	public bool ok;
	
	public bool okB;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(ok) {
			
			if(!okB) {
				
				gameObject.light.intensity += 0.3f;
				
			} else {
				gameObject.light.intensity -= 0.3f;
			}
	
			
			if(gameObject.light.intensity <= 1) {
				
				okB = false;
			}
			
			if(gameObject.light.intensity >= 7.9) {
				
				okB = true;
			}
			
		} else {
			
					gameObject.light.intensity = Mathf.Lerp(gameObject.light.intensity, 1.2f, Time.deltaTime * 1f);
			
		}
		
	}
	
}
