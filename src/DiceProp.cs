/*
 * A die that the player knocks to start a roll. When p1 reports a hit on one of its six face
 * children, it pushes itself with a new Rigidbody and checks every two seconds whether it has
 * stopped turning. Once it has stopped, it reads the number from the texture name of whatever is
 * beneath it and hands that number to the parent SpaceRoom. A separate chain starts when setM is
 * raised: setM paints the faces, canMove slides them into place, and canR spins the die, with TXok
 * revealing effects.
 */
using System;

using UnityEngine;

public class DiceProp : MonoBehaviour
{
    public GameObject[] PlaneProp;

    public float y = 5.0f;
    public GameObject[] DTx;

    public GameObject OKTX1;
    public GameObject OKTX2;

    public Material[] M;

    public float speed;
    public float TXys;
    public float SelectJS;

    public bool Dspeed;

    public float canRys;
    public bool canR;
    public bool canMove;
    public bool setM;

    public bool[] Dok;

    public bool TXok;

    private GameObject p1wt;

    private GameObject tx;

    public bool canSelect;

    public bool t1;

    private Vector3 Dr1;
    private Vector3 Dr2;

    public RaycastHit hit;

    public AudioClip[] mc;

    private bool mckz;

    private LayerMask mask;

    private float jsBUG;

    private MainGameTime mg;

    // Use this for initialization
    void Start()
    {
        // The shift turns the layer index into a mask, so the stop-check raycast sees only
        // Default-layer colliders.
        mask = (1 << LayerMask.NameToLayer("Default"));
        p1wt = GameObject.Find("p1");
        // Rotation rate in degrees per second; Dspeed drains it by 100 per second, so from 720 it
        // reaches zero after 7.2 seconds.
        speed = 720f;

        PlaneProp = new GameObject[6];
        Dok = new bool[6];

        // Children named "1" to "6" fill PlaneProp[0] to PlaneProp[5], and the canMove stops below
        // depend on that order.
        for (int i = 0; i < PlaneProp.Length ; i ++)
        {
            PlaneProp[i] = this.transform.FindChild(string.Empty + (i + 1)).gameObject;
        }

        mg = GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
    }
    void Update()
    {
        if(canSelect)
        {
            // Takes the sample that the next two-second check compares against; only the
            // quaternion's x, y and z are kept.
            if(t1 == false)
            {
                Dr1 = new Vector3(this.transform.localRotation.x, this.transform.localRotation.y, this.transform.localRotation.z);
                t1 = true;
            }
            SelectJS += Time.deltaTime;
            jsBUG += Time.deltaTime;
            if (SelectJS >= 2.0f)
            {
                Dr2 = new Vector3(this.transform.localRotation.x, this.transform.localRotation.y, this.transform.localRotation.z);
                SelectJS = 0f;
                // Unity's Vector3 equality is approximate, so nearly equal samples count as at
                // rest; jsBUG is not reset here, so after 15 seconds the roll ends regardless.
                if (Dr1 == Dr2 || jsBUG >= 15f)
                {
                    print("isStop!!!!!!!!!!!");
                    canSelect = false;
                    audio.PlayOneShot(mc[4]);
                    // Starting at height 5 and aiming at the die's centre, the ray points straight
                    // down, and the first Default-layer collider it meets supplies the number.
                    Ray ray = new Ray(new Vector3(this.transform.position.x, 5, this.transform.position.z), this.transform.position - new Vector3(this.transform.position.x, 5, this.transform.position.z));
                    if (Physics.Raycast(ray, out hit, 300, mask))
                    {
                        try
                        {
                            this.transform.parent.GetComponent<SpaceRoom>().LName = hit.collider.gameObject.GetComponent<MeshRenderer>().material.mainTexture.name;
                            print("oo" + this.transform.parent.GetComponent<SpaceRoom>().LName);
                            // The parsed value is unused; parsing only checks that the name is a
                            // whole number, and a bad name or a missing renderer, material or
                            // texture lands in the catch, which overwrites LName.
                            int point = int.Parse(this.transform.parent.GetComponent<SpaceRoom>().LName);
							mg.setSimpleTips("点数已获取，现在可以打开房门", "Warm");
                            
                        }
                        catch (Exception)
                        {
							mg.setSimpleTips("点数受到空间裂缝干扰，请开门！", "Warm");
                            // Integer Random.Range excludes the maximum, so this yields 1 to 6.
                            int point = UnityEngine.Random.Range(1, 7);
                            this.transform.parent.GetComponent<SpaceRoom>().LName = string.Empty + point;
                        }

                        // canL is set only when the ray hit; after a miss canSelect stays false
                        // and no number is assigned.
                        this.transform.parent.GetComponent<SpaceRoom>().canL = true;
                        Debug.DrawRay(ray.origin, this.transform.position - new Vector3(this.transform.position.x, 5, this.transform.position.z), Color.green); 
                    }
                }
                else
                {
                    // Rotation still changing, so the next frame takes a fresh first sample.
                    t1 = false;
                }
            }


        }
        if (TXok == true)
        {
            TXys += Time.deltaTime;
            if(TXys >= 1.2f)
            {
                for (int i = 0; i < DTx.Length; i++)
                {
                    DTx[i].SetActive(true);
                }
                TXys = 0f;
                audio.PlayOneShot(mc[0]);
                TXok = false;
            }
        }

        if(setM == true)
        {
            TXok = true;
            for (int i = 0; i < PlaneProp.Length ; i ++)
            {
                // RWint maps material slot to face: with RWint[0] = 3, M[0] goes on PlaneProp[3];
                // RWint and M need at least six entries.
                PlaneProp[this.transform.parent.GetComponent<SpaceRoom>().RWint[i]].GetComponent<MeshRenderer>().material = M[i];
            }
            setM = false;
            canMove = true;
        }

        if (canR == true)
        {
            canRys += Time.deltaTime;
            // For two seconds the die only spins about Y; after that it removes the first effect,
            // plays mc[3] once (mckz latches), and sinks at 5 units per second to its floor, then
            // spins about Y and Z.
            if (canRys >= 2f)
            {
                Destroy(tx);

                if (mckz == false)
                {
                    PlayAudioClip(mc[3], this.transform.position, 1f);
                    mckz = true;
                }

                if (this.transform.localPosition.y > -0.114848f)
                {
                    this.transform.Rotate(0f, Time.deltaTime * speed, 0f);
                    this.transform.Translate(0, -Time.deltaTime * 5f, 0);
                }
                else
                {
                    this.transform.Rotate(0f, Time.deltaTime * speed, Time.deltaTime * speed);
                }

            }
            else
            {
                this.transform.Rotate(0f, Time.deltaTime * speed, 0f);
            }
      

                // Decay starts only after the hit check below sets Dspeed; at zero canR clears and
                // spinning stops.
                if (Dspeed == true)
                {
                    speed-=Time.deltaTime*100;
                    if(speed <= 0)
                    {
                        speed = 0f;
                        canR = false;
                    }
                }
            }

        if (canMove == true)
        {

            // Each face slides along its local Z at 5 units per second until its watched axis
            // passes its stop value, then snaps there and sets its Dok flag; faces 0 and 5 watch
            // x, 1 and 3 watch z, and 2 and 4 watch y.
            if (PlaneProp[0].transform.localPosition.x > 0.4975212f)
            {
                PlaneProp[0].transform.Translate(0, 0, -Time.deltaTime * 5f);
            }
            else
            {
                PlaneProp[0].transform.localPosition = new Vector3(0.4975212f, PlaneProp[0].transform.localPosition.y, PlaneProp[0].transform.localPosition.z);
                Dok[0] = true;
            }


            if (PlaneProp[5].transform.localPosition.x < -0.4920107f)
            {
                PlaneProp[5].transform.Translate(0, 0, Time.deltaTime * 5f);
            }
            else
            {
                PlaneProp[5].transform.localPosition = new Vector3(-0.4920107f, PlaneProp[5].transform.localPosition.y, PlaneProp[5].transform.localPosition.z);
                Dok[5] = true;
                     
            }



            if (PlaneProp[1].transform.localPosition.z > 0.4965091f)
            {
                PlaneProp[1].transform.Translate(0, 0, -Time.deltaTime * 5f);
            }
            else
            {
                PlaneProp[1].transform.localPosition = new Vector3(PlaneProp[1].transform.localPosition.x, PlaneProp[1].transform.localPosition.y, 0.4965091f);
                Dok[1] = true;
         
            }



           

            if (PlaneProp[3].transform.localPosition.z < -0.4945862f)
            {
                PlaneProp[3].transform.Translate(0, 0, Time.deltaTime * 5f);
            }
            else
            {
                PlaneProp[3].transform.localPosition = new Vector3(PlaneProp[3].transform.localPosition.x, PlaneProp[3].transform.localPosition.y, -0.4945862f);
                Dok[3] = true;
               
            }



            if (PlaneProp[2].transform.localPosition.y < -0.4934582f)
            {
                PlaneProp[2].transform.Translate(0, 0, -Time.deltaTime * 5f);
            }
            else
            {
                PlaneProp[2].transform.localPosition = new Vector3(PlaneProp[2].transform.localPosition.x, -0.4934582f, PlaneProp[2].transform.localPosition.z);
                Dok[2] = true;
            }


            
            if (PlaneProp[4].transform.localPosition.y > 0.4979528f)
            {
                PlaneProp[4].transform.Translate(0, 0, Time.deltaTime * 5f);
            }
            else
            {
                PlaneProp[4].transform.localPosition = new Vector3(PlaneProp[4].transform.localPosition.x, 0.4979528f, PlaneProp[4].transform.localPosition.z);
                Dok[4] = true;
            }


            // This runs once, because canMove is cleared here; tx keeps the first effect so that
            // canR can destroy it later, and the second effect is parented to the die so it
            // follows it.
            if(Dok[0] == true && Dok[1] == true && Dok[2] == true && Dok[3] == true && Dok[4] == true && Dok[5] == true)
            {
                tx = (GameObject)Instantiate(OKTX1, this.transform.position - new Vector3(0, 1, 0), OKTX1.transform.rotation);
                GameObject tx1 = (GameObject)Instantiate(OKTX2, this.transform.position, OKTX1.transform.rotation);
                tx1.transform.parent = this.transform;
                audio.PlayOneShot(mc[1]);
                canMove = false;
                canR = true;
            }
        }

        // p1's hit state is static; Dspeed is set on a face hit, so the push happens only once.
        if(p1.NowisHittoOther == true && Dspeed == false)
        {
            for(int i = 0 ; i < PlaneProp.Length ; i ++)
            {
                if(p1.hit.transform == PlaneProp[i].transform)
                {
                    this.gameObject.AddComponent<Rigidbody>();
                    this.gameObject.GetComponent<Rigidbody>().AddForce(p1wt.transform.forward * 3000f);
                    Dspeed = true;
                    canSelect = true;
                    audio.PlayOneShot(mc[2]);
                }
            }

        }
   
    
    
    
}

    private void OnCollisionEnter(Collision collision)
    {
        // The impact clip plays only against objects tagged wallpz.
        if(collision.gameObject.tag == "wallpz")
        {
            audio.PlayOneShot(mc[2]);
        }
    }


    /// <summary>
    /// Plays the clip from a temporary object with linear rolloff and destroys that object after
    /// the clip's length.
    /// </summary>
    AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
     source.rolloffMode = AudioRolloffMode.Linear;
        source.clip = clip;
        source.volume = volume;
        source.Play();
        Destroy(go, clip.length);
        return source;
    }
}
