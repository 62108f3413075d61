/*
 * Plays a cube's exit effect once CubeColor enables it. The cube's red channel pulses, the nearby
 * point light takes the cube's color and the root light goes off. After about four seconds the
 * cube drifts diagonally and fades until it is destroyed. The js timer starts at 1 and counts up;
 * at 5 it is set to 0 and okD is latched, and the js != 0 guard then stops the timer.
 */
using UnityEngine;

public class CubeTX : MonoBehaviour {
	
	public bool ok1;
	
	public bool isT;
	
	public bool okD;
	
	/// <summary>
	/// Starting at 1 means the delay before moving lasts about four seconds, not five.
	/// </summary>
	private float js = 1;
	
	private GameObject lightp ;
	
	private GameObject lightr;
	
	private int direction ;
	
	// Use this for initialization
	void Start () {
		
		lightp = transform.parent.transform.parent.FindChild("Point light").gameObject;
		
		lightr = transform.root.FindChild("light").gameObject;
		
		// The int range excludes 5, so direction is 1 to 4, picking one of the four diagonals in
		// DE.
		direction = Random.Range(1,5);
	}	
	
	// Update is called once per frame
	void Update () {
		
		
		if(!okD && js != 0) {
			
			js += Time.deltaTime;
		}
		
		if(js>= 5){
			
			js = 0;
			
			okD = true;
		}
		
		if(okD) {
			DE();
			
		}
		
		// ok1 ping-pongs red by 0.02 per frame between about 0.1 and 0.79, so the pulse speed
		// follows the frame rate.
		if(!ok1) {
			
			gameObject.GetComponent<MeshRenderer>().material.color = new Color(gameObject.GetComponent<MeshRenderer>().material.color.r + 0.02f,gameObject.GetComponent<MeshRenderer>().material.color.g,gameObject.GetComponent<MeshRenderer>().material.color.b,gameObject.GetComponent<MeshRenderer>().material.color.a);
		}
		
		
		if(ok1) {
			gameObject.GetComponent<MeshRenderer>().material.color = new Color(gameObject.GetComponent<MeshRenderer>().material.color.r - 0.02f,gameObject.GetComponent<MeshRenderer>().material.color.g,gameObject.GetComponent<MeshRenderer>().material.color.b,gameObject.GetComponent<MeshRenderer>().material.color.a);
		
		}
		
		
		
		if(gameObject.GetComponent<MeshRenderer>().material.color.r <= 0.1f) {
			
			ok1 = false;
			
		}
			
		
		if(gameObject.GetComponent<MeshRenderer>().material.color.r >= 0.79f) {
			
			
			ok1 = true;
		}
		
		lightr.light.enabled = false;
		
		lightp.SetActive(true);
		
		lightp.light.color = gameObject.GetComponent<MeshRenderer>().material.color;
		
	}
	
	public void  DE() {
		
		if(direction == 1) {
			
				// The signs of the x and z speeds choose the diagonal, and each speed is drawn
				// again every frame.
				transform.Translate(Time.deltaTime * Random.Range(-20,-30),0,Time.deltaTime * Random.Range(20,30));	
		}
		if(direction == 2) {
			
				transform.Translate(Time.deltaTime * Random.Range(20,30),0,Time.deltaTime * Random.Range(-20,-30));	
		}
		if(direction == 3) {
			
				transform.Translate(Time.deltaTime * Random.Range(-20,-30),0,Time.deltaTime * Random.Range(-20,-30));	
		}
		if(direction == 4) {
			
				transform.Translate(Time.deltaTime * Random.Range(20,30),0,Time.deltaTime * Random.Range(20,30));	
		}
		
			
		
		gameObject.GetComponent<MeshRenderer>().material.color = new Color(gameObject.GetComponent<MeshRenderer>().material.color.r,gameObject.GetComponent<MeshRenderer>().material.color.g,gameObject.GetComponent<MeshRenderer>().material.color.b,gameObject.GetComponent<MeshRenderer>().material.color.a - 0.01f);
			
	
		// Alpha drops 0.01 per frame, so from 1 the cube lasts about 100 frames. enabled is
		// cleared because Destroy only takes effect at the end of the frame.
		if(gameObject.GetComponent<MeshRenderer>().material.color.a <= 0) {
			
		
			Destroy(gameObject);
			
			enabled = false;
		}
		
	}
	
}
