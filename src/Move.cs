/*
 * Moves one cube at a time in 25-unit steps: the static xu names the active instance by its
 * thisxu, and the static v3 holds the shared target point. The active cube slides toward v3 along
 * a single axis and snaps onto it. It then sets the next target 25 units back along that axis and
 * hands the turn to a random xu. Every other instance rounds its position up to whole numbers each
 * frame.
 */
using UnityEngine;

public class Move : MonoBehaviour {
	
	// Use this for initialization

	public static int xu;
	public int thisxu;
	public int speed=20;
	public static Vector3 v3;
	public bool ok1=false;
	public bool ok2=false;
	public bool ok3=false;
	public bool ok11=false;
	public bool ok22=false;
	public bool ok33=false;
	public bool o=false;

	/// <summary>
	/// Each instance's Start resets the shared statics, and the speed of 5 replaces the field
	/// initializer's 20.
	/// </summary>
	void Start () {
		speed=5;
		xu=1;
		v3=new Vector3(0,50,25);
	}
	
	// Update is called once per frame
	void Update () {

		if(xu==thisxu){

			ok1=false;
			ok2=false;
			ok3=false;
			ok11=false;
			ok22=false;
			ok33=false;

			// ok1, ok2 and ok3 mark which axes differ from v3, and each is set only while v3 lies
			// within 25 on all three axes.
			if (transform.position.x != v3.x) {
			if (Mathf.Abs (transform.position.x - v3.x) <= 25) {
			if (Mathf.Abs (transform.position.y - v3.y) <= 25) {
			if (Mathf.Abs (transform.position.z - v3.z) <= 25) {
			ok1 = true;
			}
			}
			}
			}
			if (transform.position.y != v3.y) {
			if (Mathf.Abs (transform.position.y - v3.y) <= 25) {
			if (Mathf.Abs (transform.position.x - v3.x) <= 25) {
			if (Mathf.Abs (transform.position.z - v3.z) <= 25) {
			ok2 = true;
			}

	}
}
			}
			if (transform.position.z != v3.z) {
			if (Mathf.Abs (transform.position.z - v3.z) <= 25) {
			if (Mathf.Abs (transform.position.y - v3.y) <= 25) {
			if (Mathf.Abs (transform.position.x - v3.x) <= 25) {
			ok3 = true;
			}

	}
}
			}
			
			// Exactly one differing axis means v3 sits straight along x, y or z; diagonal, equal
			// or distant targets set none of the three.
			if (ok1 && !ok2 && !ok3)ok11 = true;
			
			if (!ok1 && ok2 && !ok3)ok22 = true;
			
			if (!ok1 && !ok2 && ok3)ok33 = true;
			
			if (ok11 || ok22 || ok33) {
			
			if(ok11){
			if (transform.position.x < v3.x) {
			transform.Translate(Time.deltaTime * speed,
			0f,
			0f);
			// Within 0.2 of the target the cube snaps onto it. For example, moving +x toward
			// (25,50,25), x of 24.85 passes the check, the cube lands on (25,50,25) and v3 becomes
			// (0,50,25).
			if(transform.position.x+0.2f>v3.x){
			transform.position=v3;
			v3=new Vector3(transform.position.x-25,transform.position.y,
			transform.position.z);
			// Random.Range with ints excludes the upper bound, so the next xu falls in 1 to 63.
			if(transform.position.Equals(v3+new Vector3(25,0,0))){print (xu + "  "+transform.position)
			;xu=Random.Range(1,64);}
			}
			}
			if (transform.position.x > v3.x) {
			transform.Translate(-Time.deltaTime * speed,
			0f,
			0f);
			if(transform.position.x-0.2f<v3.x){
			transform.position=v3;
			v3=new Vector3(transform.position.x+25,transform.position.y,
			transform.position.z);
			if(transform.position.Equals(v3-new Vector3(25,0,0))){print (xu + "  "+transform.position)
			;xu=Random.Range(1,64);}
			}
			}
			}
			if(ok22){
			if (transform.position.y < v3.y) {
			transform.Translate(0f,
			Time.deltaTime * speed,
			0f);
			if(transform.position.y+0.2f>v3.y){
			transform.position=v3;
			v3=new Vector3(transform.position.x,transform.position.y-25,
			transform.position.z);
			if(transform.position.Equals(v3+new Vector3(0,25,0))){print (xu + "  "+transform.position)
			;xu=Random.Range(1,64);}
			}
			}
			if (transform.position.y > v3.y) {
			transform.Translate(0f,
			-Time.deltaTime * speed,
			0f);
			if(transform.position.y-0.2f<v3.y){
			transform.position=v3;
			v3=new Vector3(transform.position.x,transform.position.y+25,
			transform.position.z);
			if(transform.position.Equals(v3-new Vector3(0,25,0))){print (xu + "  "+transform.position)
			;xu=Random.Range(1,64);}
			}
			}
			}
			if(ok33){
			if (transform.position.z < v3.z) {
			transform.Translate(0f,
			0f,
			Time.deltaTime * speed);
			if(transform.position.z+0.2f>v3.z){
			transform.position=v3;
			v3=new Vector3(transform.position.x,transform.position.y,
			transform.position.z-25);
			if(transform.position.Equals(v3+new Vector3(0,0,25))){print (xu + "  "+transform.position)
			;xu=Random.Range(1,64);}
			}
			}
			if (transform.position.z > v3.z) {
			transform.Translate(0f,
			0f,
			-Time.deltaTime * speed);
			if(transform.position.z-0.2f<v3.z){
			transform.position=v3;
			v3=new Vector3(transform.position.x,transform.position.y,
			transform.position.z+25);
			if(transform.position.Equals(v3-new Vector3(0,0,25))){print (xu + "  "+transform.position)
			;xu=Random.Range(1,64);}
			}
			}
			}
			
			
			
			}else{
			// When no single-axis move is available, the turn passes to another random xu without
			// moving.
			xu=Random.Range(1,64);
			}

		}else{

		// Ceiling, not rounding: x of 24.9 becomes 25 and -0.4 becomes 0.
		transform.position=new Vector3(Mathf.CeilToInt(transform.position.x),Mathf.CeilToInt(transform.position.y),
		                               Mathf.CeilToInt(transform.position.z));


		}
}
}
