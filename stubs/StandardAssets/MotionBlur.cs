// Stand-in for Unity 4 Standard Assets' MotionBlur image effect (Image Effects (Pro Only)).
// A plain stand-in: it holds the settings the game sets and reads, and renders nothing.
using UnityEngine;

public class MotionBlur : MonoBehaviour {
	public float blurAmount = 0.8f;
}
