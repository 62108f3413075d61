/*
 * Traces a rectangle with LaserProp and lets MoveProp follow its local x and y. Starting from
 * MoveS false and isTure true, the legs run -x to -3.2, +y to 22.5, +x to 6.5 and -y to 12.5. At
 * each leg end, nowRoat is saved and Rotat eases MoveProp for one second toward a quarter turn
 * about x, then restarts MoveTo on the other axis.
 */
using UnityEngine;

public class LasserProp1 : MonoBehaviour {
	
	public bool canMove;
	public bool canRoat;
	public GameObject MoveProp;
	public GameObject LaserProp;
	public float speed;
	public float XZJS;
	public Quaternion nowRoat;
	public bool MoveS;
	public bool isTure;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		MoveProp.transform.localPosition = new Vector3(LaserProp.transform.localPosition.x,LaserProp.transform.localPosition.y,MoveProp.transform.localPosition.z);
		if(canMove){
			MoveTo(MoveS,isTure);
		}
		if(canRoat){
			Rotat();
		}
	}

		void Rotat (){
			XZJS += Time.deltaTime;
			// The target is fixed in nowRoat, so repeated frames approach the same orientation and
			// the turns do not stack.
			MoveProp.transform.rotation = Quaternion.Slerp(MoveProp.transform.rotation,nowRoat*new Quaternion(0.7071f,0,0,0.7071f),Time.deltaTime* 9);
			if(XZJS >=1){
				XZJS=0;
				canRoat =false;
				MoveS = !MoveS;
				canMove =true;
			}
		}
		
		
		void MoveTo(bool xORy,bool ForZ){
			if(!xORy){
			if(ForZ){
					// The x legs leave isTure alone, so the next x leg runs the opposite way only
					// because the y leg in between flipped it.
					if (LaserProp.transform.localPosition.x > -3.2f){
						LaserProp.transform.Translate(-Time.deltaTime*speed, 0, 0);
					}else{	
						canMove =false;
						nowRoat = MoveProp.transform.rotation;
						canRoat =true;

					}
				}else {
					if (LaserProp.transform.localPosition.x < 6.5f){
						LaserProp.transform.Translate(Time.deltaTime*speed, 0, 0);
					}else{
						canMove =false;
						nowRoat = MoveProp.transform.rotation;
						canRoat =true;
					}
				}
			}
			
			if(xORy){
			if(ForZ){
					if (LaserProp.transform.localPosition.y < 22.5f){
						LaserProp.transform.Translate(0, Time.deltaTime*speed, 0);
					}else{	
						canMove =false;
						nowRoat = MoveProp.transform.rotation;
						canRoat =true;
						isTure = !isTure;
					}
				}else {
					if (LaserProp.transform.localPosition.y > 12.5f){
						LaserProp.transform.Translate(0, -Time.deltaTime*speed, 0);
					}else{
						canMove =false;
						nowRoat = MoveProp.transform.rotation;
						canRoat =true;
						isTure = !isTure;
					}
				}
			}
	
		}
}
