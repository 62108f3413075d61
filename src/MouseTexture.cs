/*
 * Hides the system cursor every frame and draws mouseTexture at the mouse position. In GameRoom it
 * is drawn only while isShow is set; in every other scene it is always drawn.
 */
using UnityEngine;

public class MouseTexture : MonoBehaviour{
	 public static bool isShow;
 	public Texture mouseTexture;
 	public float x= 0;
	public float y= 0;
	public float w= 0;
	public float h= 0;
		void Start () {isShow=false;
		
		}
 	void Update(){
  		Screen.showCursor=false; 
     }
 		void OnGUI(){
		 	  	if(Application.loadedLevelName=="GameRoom")
				{ 
				
				if(isShow)
				{Vector3 mousePos=Input.mousePosition;
		 		// GUI space starts at the top-left, so y is flipped. x and y offset the image and
		 		// w and h shrink it.
		 		GUI.DrawTexture(new Rect(mousePos.x+x,Screen.height-mousePos.y+y,mouseTexture.width-w,mouseTexture.height-h),mouseTexture);
		 
					}
				}
				else
				{Vector3 mousePos=Input.mousePosition;
		 		GUI.DrawTexture(new Rect(mousePos.x+x,Screen.height-mousePos.y+y,mouseTexture.width-w,mouseTexture.height-h),mouseTexture);
		 
					}
					
     }
}
