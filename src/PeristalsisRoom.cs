/*
 * A wall trap and its moving parts. PeristalsisRoom waits for the root NewRoom's P1Trigger, then
 * shows a warning tip, plays its sound and turns every wall piece listed by each CubeWallNUM into
 * a TheWallPeristalsis with a Rigidbody and BoxCollider, passing on its clip. Each piece then
 * moves back and forth along its local Z and hurts and shoves the player on trigger contact.
 * DelWall fades a group of renderers: isL raises their red, while noL swaps a shader, lowers their
 * alpha and finally destroys its own object.
 */
using System;

using UnityEngine;

public class PeristalsisRoom : MonoBehaviour
{

    public NewRoom n;

    private MainGameTime mg;

    public AudioClip mc;
   
    private void Start()
    {

        n = this.transform.root.GetComponent<NewRoom>();
        mg = GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
    }

    private void Update()
    {
        if (this.transform.root.GetComponent<NewRoom>().P1Trigger == true)
        {
            mg.setSimpleTips("你触发了蠕动墙，赶紧离开！", "Warm");
            audio.Play();
            for (int i = 0; i < n.walls.Length; i++)
            {
                for (int a = 0; a < n.walls[i].GetComponent<CubeWallNUM>().walls.Length; a++)
                {
                    n.walls[i].GetComponent<CubeWallNUM>().walls[a].AddComponent<TheWallPeristalsis>();
                    n.walls[i].GetComponent<CubeWallNUM>().walls[a].AddComponent<Rigidbody>();
                    n.walls[i].GetComponent<CubeWallNUM>().walls[a].AddComponent<BoxCollider>();

                    // Kinematic and gravity-free, so the pieces move only through their own
                    // Translate calls.
                    n.walls[i].GetComponent<CubeWallNUM>().walls[a].GetComponent<Rigidbody>().useGravity = false;
                    n.walls[i].GetComponent<CubeWallNUM>().walls[a].GetComponent<Rigidbody>().isKinematic = true;
                    n.walls[i].GetComponent<CubeWallNUM>().walls[a].GetComponent<TheWallPeristalsis>().mc = this.mc;
                }
            }
            // Clearing the flag keeps the components from being added again on the next frame.
            this.transform.root.GetComponent<NewRoom>().P1Trigger = false;
        }
    }




}

public class TheWallPeristalsis : MonoBehaviour
{
    public bool isTop;
    public bool isGal;
    public AudioClip mc;
    private void Start()
    {
        this.gameObject.AddComponent<AudioSource>();
    }
    private void Update()
    {
        // Pieces whose parent is named cd, cf or cl use the negative bounds, and all other pieces
        // use the positive ones.
        if (this.transform.parent.name == "cd" || this.transform.parent.name == "cf" || this.transform.parent.name == "cl")
        {
            isGal = false;
        }
        else
        {
            isGal = true;
        }

        // Translate works in the piece's own space while the bounds read its position in the
        // parent's space, so the direction isTop gives depends on the piece's rotation; the random
        // bound is redrawn every frame.
        if (isGal)
        {
            if (isTop)
            {
                this.transform.Translate(0f, 0f, Time.deltaTime * 5f);
            }
            else
            {
                this.transform.Translate(0f, 0f, -Time.deltaTime * 5f);
            }

            if (this.transform.localPosition.z <= 0.1649165f)
            {
                isTop = true;
            }

            if (this.transform.localPosition.z >= UnityEngine.Random.Range(0.94f, 0.54f))
            {
                isTop = false;
            }
        }
        else
        {
            if (isTop)
            {
                this.transform.Translate(0f, 0f, Time.deltaTime * 5f);
            }
            else
            {
                this.transform.Translate(0f, 0f, -Time.deltaTime * 5f);
            }

            if (this.transform.localPosition.z >= 0.1649165f)
            {
                isTop = true;
            }

            if (this.transform.localPosition.z <= UnityEngine.Random.Range(-0.59f, -0.29f))
            {
                isTop = false;
            }
        }



    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Deals 5 damage, sets p1's hit flags, then moves the player one unit along the
            // piece's forward axis.
            p1.beHitBTX = true;
            audio.PlayOneShot(mc);
            other.gameObject.GetComponent<p1>().P1HealthHit(5f);
            other.gameObject.GetComponent<p1>().isOneHitMC = true;
            other.gameObject.GetComponent<CharacterController>().Move(this.transform.forward);
        }
    }
}

public class DelWall : MonoBehaviour
{
    public bool isL;
    public bool noL;
    public GameObject[] c;

    public Shader st;
	// Use this for initialization
    void Start()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	    // Only the last element is checked: every element's red rises by 0.03 per frame until that
	    // element reaches 1, so starting from 0.4 this takes 20 frames.
	    if(isL == true)
        {
            if(c[c.Length-1].GetComponent<MeshRenderer>().material.color.r < 1f)
            {
                for(int i = 0 ; i < c.Length ; i  ++)
                {
                    c[i].GetComponent<MeshRenderer>().material.color = new Color(c[i].GetComponent<MeshRenderer>().material.color.r + 0.03f, c[i].GetComponent<MeshRenderer>().material.color.g,c[i].GetComponent<MeshRenderer>().material.color.b, c[i].GetComponent<MeshRenderer>().material.color.a);
                }
            }
        }

        if(noL == true)
        {
            print(c[c.Length - 1].GetComponent<MeshRenderer>().material.color.a);
            c[c.Length-1].GetComponent<MeshRenderer>().material.shader = st;
            // Alpha drops by 0.03 per frame; from 1 it is about 0.01 after 33 frames and below
            // zero after 34, and the object is destroyed on the frame after that.
            if (c[c.Length - 1].GetComponent<MeshRenderer>().material.color.a > 0f)
            {
                for (int i = 0 ; i < c.Length; i++)
                {
                    c[i].GetComponent<MeshRenderer>().material.color = new Color(c[i].GetComponent<MeshRenderer>().material.color.r, c[i].GetComponent<MeshRenderer>().material.color.g, c[i].GetComponent<MeshRenderer>().material.color.b, c[i].GetComponent<MeshRenderer>().material.color.a - 0.03f);
                }
            }
            else
            {
                Destroy(this.gameObject);
            }
        }
    }
}
