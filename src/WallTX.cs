/*
 * Shows the round's result on two walls once Memory sets yes or not. On the first frame both walls
 * swap to material y or e; after that, the red channel of their materials pulses forever, falling
 * until it drops under 0.1 and rising until it reaches 0.79.
 */
using UnityEngine;


public class WallTX:MonoBehaviour {
    public Material y;
    public Material e;

    public bool yes;
    public bool not;
    /// <summary>
    /// Direction of the red step; it starts false, so the pulse first darkens.
    /// </summary>
    public bool RisAdd;

    /// <summary>
    /// Keeps the material swap to one frame and is shared by both branches, so whichever result
    /// sets it first wins and the other branch only pulses.
    /// </summary>
    public bool first;

    public GameObject wall1;
    public GameObject wall2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
 
        if (yes) {
            if (!first) {
                MeshRenderer w1 = wall1.GetComponent<MeshRenderer>();
                MeshRenderer w2 = wall2.GetComponent<MeshRenderer>();

                // Reading .material after this gives each renderer its own copy, so the colour
                // changes below touch only these two walls.
                w2.material = y;
                w1.material = y;


                first = true;
            }
            if (RisAdd) {
                // The step is per frame, not per second: from 0.79 it takes 35 frames to fall
                // below 0.1, since 0.79 - 35 x 0.02 = 0.09.
                wall1.GetComponent<MeshRenderer>().material.color = new Color(wall1.GetComponent<MeshRenderer>().material.color.r + .02f, wall1.GetComponent<MeshRenderer>().material.color.g, wall1.GetComponent<MeshRenderer>().material.color.b, wall1.GetComponent<MeshRenderer>().material.color.a);
                wall2.GetComponent<MeshRenderer>().material.color = new Color(wall2.GetComponent<MeshRenderer>().material.color.r + .02f, wall2.GetComponent<MeshRenderer>().material.color.g, wall2.GetComponent<MeshRenderer>().material.color.b, wall2.GetComponent<MeshRenderer>().material.color.a);


            } else {
                wall1.GetComponent<MeshRenderer>().material.color = new Color(wall1.GetComponent<MeshRenderer>().material.color.r - .02f, wall1.GetComponent<MeshRenderer>().material.color.g, wall1.GetComponent<MeshRenderer>().material.color.b, wall1.GetComponent<MeshRenderer>().material.color.a);
                wall2.GetComponent<MeshRenderer>().material.color = new Color(wall2.GetComponent<MeshRenderer>().material.color.r - .02f, wall2.GetComponent<MeshRenderer>().material.color.g, wall2.GetComponent<MeshRenderer>().material.color.b, wall2.GetComponent<MeshRenderer>().material.color.a);


            }
            // Either wall crossing a limit flips the direction for both, so the walls stay in step
            // when they start with the same red.
            if (wall1.GetComponent<MeshRenderer>().material.color.r < 0.1f || wall2.GetComponent<MeshRenderer>().material.color.r < 0.1f) {
                RisAdd = true;
            }
            if (wall1.GetComponent<MeshRenderer>().material.color.r >= 0.790f || wall2.GetComponent<MeshRenderer>().material.color.r >= 0.790f) {
                RisAdd = false;
            }
        }

        // If yes and not are both set, both blocks run each frame, so the walls keep y and their
        // red moves about 0.04 per frame.
        if (not) {
            if (!first) {
                MeshRenderer w1 = wall1.GetComponent<MeshRenderer>();
                MeshRenderer w2 = wall2.GetComponent<MeshRenderer>();

                w2.material = e;
                w1.material = e;


                first = true;
            }
            
            if (RisAdd) {
                wall1.GetComponent<MeshRenderer>().material.color = new Color(wall1.GetComponent<MeshRenderer>().material.color.r + .02f, wall1.GetComponent<MeshRenderer>().material.color.g, wall1.GetComponent<MeshRenderer>().material.color.b, wall1.GetComponent<MeshRenderer>().material.color.a);
                wall2.GetComponent<MeshRenderer>().material.color = new Color(wall2.GetComponent<MeshRenderer>().material.color.r + .02f, wall2.GetComponent<MeshRenderer>().material.color.g, wall2.GetComponent<MeshRenderer>().material.color.b, wall2.GetComponent<MeshRenderer>().material.color.a);


            } else {
                print("-");
                wall1.GetComponent<MeshRenderer>().material.color = new Color(wall1.GetComponent<MeshRenderer>().material.color.r - .02f, wall1.GetComponent<MeshRenderer>().material.color.g, wall1.GetComponent<MeshRenderer>().material.color.b, wall1.GetComponent<MeshRenderer>().material.color.a);
                wall2.GetComponent<MeshRenderer>().material.color = new Color(wall2.GetComponent<MeshRenderer>().material.color.r - .02f, wall2.GetComponent<MeshRenderer>().material.color.g, wall2.GetComponent<MeshRenderer>().material.color.b, wall2.GetComponent<MeshRenderer>().material.color.a);


            }
            if (wall1.GetComponent<MeshRenderer>().material.color.r < 0.1f || wall2.GetComponent<MeshRenderer>().material.color.r < 0.1f) {
                RisAdd = true;
            }
            if (wall1.GetComponent<MeshRenderer>().material.color.r >= 0.790f || wall2.GetComponent<MeshRenderer>().material.color.r >= 0.790f) {
                RisAdd = false;
            }
        }

	}
}
