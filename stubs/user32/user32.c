/* Stand-in for Windows' user32.dll, written for this project: the two cursor calls that
   src/MouseNotMoveToWin.cs imports. The OS cursor is a position kept here; nothing moves on screen.
   The engine stand-in's mouse (Input.mousePosition, the host's `mouse`) is this cursor.
   The build compiles it with the machine's cc as libuser32.dll.so, the name .NET probes on Linux
   for DllImport("user32.dll"). */

typedef struct { int x; int y; } POINTAPI;

static POINTAPI cursor;

/* BOOL SetCursorPos(int X, int Y): nonzero on success. */
int SetCursorPos(int x, int y)
{
	cursor.x = x;
	cursor.y = y;
	return 1;
}

/* BOOL GetCursorPos(LPPOINT lpPoint): fills the point, nonzero on success. */
int GetCursorPos(POINTAPI *lp)
{
	if (!lp) return 0;
	*lp = cursor;
	return 1;
}
