using UnityEngine;

/// <summary>
/// NGUI tweener that jitters localPosition around v3PosOld for the tween's length and restores it
/// when finished.
/// </summary>
public class ShakeAnimation : UITweener {
	public float fPosRadius;
	public Vector3 v3PosOld;
	// Use this for initialization
	void Start () {
	
	}
	protected override void OnUpdate (float factor, bool isFinished)
	{
		if (!isFinished) {
			// Each step moves back across v3PosOld, so the offset stays in [-fPosRadius, fPosRadius]
			// on x and y.
			Vector3 v3Pos = transform.localPosition;
			if (v3Pos.x > v3PosOld.x)
				v3Pos.x += Random.Range(-fPosRadius, 0);
			else
				v3Pos.x += Random.Range(0, fPosRadius);
			
			if (v3Pos.y > v3PosOld.y)
				v3Pos.y += Random.Range(-fPosRadius, 0);
			else
				v3Pos.y += Random.Range(0, fPosRadius);
			transform.localPosition = v3Pos;
		} else {
			// Snaps back so the shake leaves no lasting offset.
			transform.localPosition = v3PosOld;
		}
	}
	
}
