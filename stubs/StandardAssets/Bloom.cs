// Stand-in for Unity 4 Standard Assets' Bloom image effect (Image Effects (Pro Only)).
// A plain stand-in: it holds the settings the game sets and reads, and renders nothing.
using UnityEngine;

public class Bloom : MonoBehaviour {
	public float bloomIntensity = 0.5f;
}
