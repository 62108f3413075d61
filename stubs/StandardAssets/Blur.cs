// Stand-in for Unity 4 Standard Assets' Blur image effect (Image Effects (Pro Only)).
// A plain stand-in: it holds the settings the game sets and reads, and renders nothing.
using UnityEngine;

public class Blur : MonoBehaviour {
	public int iterations = 3;
	public float blurSize = 0.6f;
}
