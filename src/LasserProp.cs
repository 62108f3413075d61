/*
 * Moves LaserProp around a rectangle in its parent's space while MoveProp copies its local x and y
 * each frame. MoveTo slides one leg until a limit, then hands over to Rotat through canMove and
 * canRoat. Rotat turns MoveProp for one second and hands back with MoveS flipped.
 */
using UnityEngine;

public class LasserProp : MonoBehaviour {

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
			// t = deltaTime*9 closes a fixed share of the gap each frame (0.15 at 60 fps), so the
			// quarter turn about x from nowRoat is nearly done within the second.
			MoveProp.transform.rotation = Quaternion.Slerp(MoveProp.transform.rotation,nowRoat*new Quaternion(0.7071f,0,0,-0.7071f),Time.deltaTime* 9);
			
			// XZJS counts real seconds, so the pause lasts one second at any frame rate.
			if(XZJS >=1){
				XZJS=0;
				canRoat =false;
				MoveS = !MoveS;
				canMove =true;
			}
		}
		
		
		/// <summary>
		/// MoveS false moves on x and true moves on y, and isTure picks the direction. Only the y
		/// legs flip isTure, so starting from false and true the legs run +x to -3.2, +y to 22.5,
		/// -x to -13 and -y to 12.5.
		/// </summary>
		void MoveTo(bool xORy,bool ForZ){
			if(!xORy){
			if(ForZ){
					if (LaserProp.transform.localPosition.x < -3.2f){
						LaserProp.transform.Translate(Time.deltaTime*speed, 0, 0);
					}else{	
						canMove =false;
						nowRoat = MoveProp.transform.rotation;
						canRoat =true;

					}
				}else {
					if (LaserProp.transform.localPosition.x > -13){
						LaserProp.transform.Translate(-Time.deltaTime*speed, 0, 0);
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
