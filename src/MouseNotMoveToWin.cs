/*
 * Stops the cursor from leaving the window on Windows through user32 calls, unless ck is set. When
 * the cursor is within 5 pixels of the left, bottom or right edge, it moves the system cursor 80
 * pixels inward. The top edge is not checked.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class MouseNotMoveToWin : MonoBehaviour{
	public bool ck;
	[DllImport("user32.dll")]
    public static extern int SetCursorPos(int x, int y);

    [DllImport("user32.dll")]
    public static extern bool GetCursorPos(ref POINTAPI lp);

    public struct POINTAPI
    {
        public int x;
        public int y;
    }

	void Start () {
	
	}
	
	void Update () {if(ck==false)
	{
	if(Input.mousePosition.x<5)
	{
	POINTAPI lp = new POINTAPI();
        if (GetCursorPos(ref lp))
        {
            SetCursorPos(lp.x + 80, lp.y);
        }
	}
		// Unity measures y from the bottom and the system measures it from the top. Subtracting 80
		// therefore moves the cursor up, away from the bottom edge.
		if(Input.mousePosition.y<5)
	{
	POINTAPI lp = new POINTAPI();
        if (GetCursorPos(ref lp))
        {
            SetCursorPos(lp.x , lp.y-80 );
        }
	}
			if(Input.mousePosition.x>Screen.width-5)
	{POINTAPI lp = new POINTAPI();
        if (GetCursorPos(ref lp))
        {
            SetCursorPos(lp.x - 80, lp.y );
        }
	}}}
}
