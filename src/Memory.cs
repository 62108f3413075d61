/*
 * Runs a memory test on the panels of two room walls. When NewRoom.P1Trigger is set, the panels
 * are re-rolled every frame until E is pressed; E freezes the layout, records it in MR1 and MR2,
 * and starts lowering Mwall over it. Once the cover is down, a spinning cube carrying one recorded
 * material rises, and when it reaches its height the timed shooting phase (GameOK) begins. Each
 * click on an unused panel is judged against the cube's material, uses up that panel and respawns
 * the cube, while wrong shots, and time-outs every three seconds, lock doors. The round ends in
 * success when nowYes reaches zero or in failure at five locks, then Mwall drops, holds and is
 * destroyed; all phases are flags checked in one Update, so the order of its blocks matters.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;

public class Memory:MonoBehaviour {

    /// <summary>
    /// While true, Update re-rolls every panel of both walls from CubemR each frame; it is set on
    /// entry and cleared on E.
    /// </summary>
    public bool canSetM;

    /// <summary>
    /// Memorize phase: Mwall is descending or down; it is cleared when the first cube finishes
    /// rising.
    /// </summary>
    public bool isMEMTime;
    /// <summary>
    /// Requests a cube to spawn and rise; it is set when the cover is down and again after every
    /// judged shot.
    /// </summary>
    public bool isC;
    /// <summary>
    /// Guards the spawn so each request makes one cube; it is cleared after each shot so the next
    /// frame spawns a fresh one.
    /// </summary>
    public bool inok;

    public bool iswallD;
    /// <summary>
    /// Set once the round is decided; it drives the final drop, the four-second hold and the
    /// removal of Mwall.
    /// </summary>
    public bool canOK;

    NewRoom n;
    CubeWallNUM w1;
    CubeWallNUM w2;
    StaticDecorate m;
    /// <summary>
    /// Snapshot of each panel's material taken on E, with index i matching panel i of w1 and w2; a
    /// slot becomes Tnull once that panel is shot.
    /// </summary>
    public Material[] MR1;
    public Material[] MR2;
    /// <summary>
    /// True once the matching panel has been shot; used panels keep their y or e material and are
    /// skipped by hover and shooting.
    /// </summary>
    public bool[]b1;
    public bool[]b2;
    public Material csM;
    public Material y;
    public Material e;
    public Material want;
    public Material Tnull;
    public GameObject Mwall;
    public GameObject TX;
    public GameObject cube;
    public GameObject nowC;
    /// <summary>
    /// Tries left before success: it starts at GameNum and drops by one per judged shot and once by
    /// DProp.ReductionNUM.
    /// </summary>
    public int nowYes;
    /// <summary>
    /// Wrong shots plus time-out locks; reaching five ends the round as a failure.
    /// </summary>
    public int notNum;
    public int notD;
    public int GameNum;
    /// <summary>
    /// Door locks still owed by wrong shots.
    /// </summary>
    public int nowDnum;
    public float GameTime;
    public float NotTime;
    public float GameZDtime;
    /// <summary>
    /// Seconds Mwall has held at the bottom during the end sequence; at 4 it starts rising for
    /// removal.
    /// </summary>
    public float endJS;
    public bool isD;
    public bool GameOK;
    public bool canLook;

    /// <summary>
    /// Each DProp bonus is taken at most once, since neither guard is ever cleared.
    /// </summary>
    public bool isAddTime;
    public bool isReduction;

    public GameObject[] KLL;
    public GameObject[] KL;

    public GameObject RLight;

    public MainGameTime mg;
    void Start() {
        mg = GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
        n = transform.root.GetComponent<NewRoom>();
        // w1 and w2 hold the panels of room walls 3 and 4.
        w1 = n.walls[3].GetComponent<CubeWallNUM>();
        w2 = n.walls[4].GetComponent<CubeWallNUM>();
        m = GameObject.Find("p1").gameObject.GetComponent<StaticDecorate>();
        RLight = transform.root.FindChild("light").gameObject;

        p1wt = GameObject.Find("p1");

        // The loops run over w1.walls.Length and index w2.walls with the same i, so w1 may have at
        // most 8 panels and w2 needs at least as many as w1.
        MR1 = new Material[8];
        MR2 = new Material[8];
        b1 = new bool[8];
        b2 = new bool[8];

    }
    GameObject p1wt;

    public AudioClip[] mc;

    /// <summary>
    /// Keeps the cover-down sound mc[0] to one play; it is never reset.
    /// </summary>
    private bool mckz;


    void Update() {
        if (canSetM) {
            for (int i = 0; i < w1.walls.Length; i++) {
                // Int Random.Range excludes the upper bound, so any CubemR entry can be picked and
                // two panels may share a material.
                w1.walls[i].GetComponent<MeshRenderer>().material = m.CubemR[UnityEngine.Random.Range(0, m.CubemR.Length)];
                w2.walls[i].GetComponent<MeshRenderer>().material = m.CubemR[UnityEngine.Random.Range(0, m.CubemR.Length)];
            }
        }
        if (isMEMTime) {
            // The cover lowers at 0.5 units per second until its local y reaches 21.88366;
            // starting from the 40.62359 top stop, that 18.74-unit drop gives about 37.5 seconds
            // to memorize.
            if (Mwall.transform.localPosition.y > 21.88366f) {
                Mwall.transform.Translate(0, -Time.deltaTime * .5f, 0);
            } else {
                // Once down, every panel shows csM and isC asks for the first cube; this repeats
                // each frame while isMEMTime stays set.
                for (int i = 0; i < w1.walls.Length; i++) {
                    w1.walls[i].GetComponent<MeshRenderer>().material = csM;
                    w2.walls[i].GetComponent<MeshRenderer>().material = csM;
                }
                isC = true;

                if (!mckz) {
                    PlayAudioClip(mc[0], transform.position, 1);
                    mckz = true;
                }
            }

        } else {
            if (iswallD) {
                if (Mwall) {
                    // Rising at 10 units per second, the cover clears the top stop about 1.9
                    // seconds after leaving the lower one.
                    Mwall.transform.Translate(0, Time.deltaTime * 10, 0);
                    if (Mwall.transform.localPosition.y > 40.62359f) {
                        if (Mwall) {
                            iswallD = false;
                        }
                    }
                }
            }
            if (canOK) {

                // End sequence: the cover drops at 21 units per second to the lower stop, then
                // holds while endJS counts to 4 with the panels painted like the first panel of
                // room wall 0, then rises at 33 units per second and is destroyed past the top.
                // Once endJS reaches 4 this test stays false, so the rise keeps running through
                // the else branch.
                if (Mwall.transform.localPosition.y > 21.88366f && endJS < 4) {
                    Mwall.transform.Translate(0, -Time.deltaTime * 21, 0);
                } else {
                    endJS += Time.deltaTime;

                    for (int i = 0; i < w1.walls.Length; i++) {
                        w1.walls[i].GetComponent<MeshRenderer>().material = n.walls[0].GetComponent<CubeWallNUM>().walls[0].GetComponent<MeshRenderer>().material;
                        w2.walls[i].GetComponent<MeshRenderer>().material = n.walls[0].GetComponent<CubeWallNUM>().walls[0].GetComponent<MeshRenderer>().material;
                    }
                    if (endJS >= 4) {
                        if (Mwall) {
                            Mwall.transform.Translate(0, Time.deltaTime * 33, 0);
                            if (Mwall.transform.localPosition.y > 40.62359f) {
                                if (Mwall) {
                                    canOK = false;
                                    Destroy(Mwall);
                                }
                            }
                        }
                    }
                }
            }

        }






        if (isC) {
            if (!inok) {
                // The prefab's world position is reused as a local position under this object, so
                // the spawn point follows the room.
                nowC = (GameObject)Instantiate(cube, cube.transform.position, cube.transform.rotation);
                nowC.transform.parent = transform;
                nowC.transform.localPosition = cube.transform.position;
                // A coin flip picks a wall, then a random slot; a slot already shot holds Tnull
                // and is fixed by the re-roll below.
                int d = UnityEngine.Random.Range(0, 2);
                if (d == 1) {
                    nowC.GetComponent<MeshRenderer>().material = MR1[UnityEngine.Random.Range(0, MR1.Length)];
                } else {
                    nowC.GetComponent<MeshRenderer>().material = MR2[UnityEngine.Random.Range(0, MR2.Length)]; ;
                }
                inok = true;
            }
            if (nowC) {
                nowC.transform.Translate(0, Time.deltaTime * 3, 0);
                // The first cube to reach local y 15.37741 starts shooting and sends the cover up;
                // later cubes set the same flags again.
                if (nowC.transform.localPosition.y >= 15.37741f) {
                    GameOK = true;
                    isMEMTime = false;
                    iswallD = true;
                    isC = false;
                }

            }
        }

        if (nowC) {
            nowC.transform.Rotate(transform.up * Time.deltaTime * 270);
            // Renderer.material returns a per-renderer copy whose name gains " (Instance)", so
            // materials are matched by name with that suffix added. This re-rolls every frame
            // until the cube carries an unused slot.
            if (nowC.GetComponent<MeshRenderer>().material.name == Tnull.name + " (Instance)") {
                int d = UnityEngine.Random.Range(0, 2);
                if (d == 1) {
                    nowC.GetComponent<MeshRenderer>().material = MR1[UnityEngine.Random.Range(0, MR1.Length)];
                } else {
                    nowC.GetComponent<MeshRenderer>().material = MR2[UnityEngine.Random.Range(0, MR2.Length)]; ;
                }
            }
        }

        // Handles one pending lock per frame. nowDnum counts the locks still owed, and the check below
        // re-arms isD until it hits zero.
        if (isD) {
            // The loop starts from the current notD and re-rolls among doors 0 to 5 until it finds
            // a door whose can is false, so doors needs at least six entries.
            while (transform.root.GetComponent<NewRoom>().doors[notD].GetComponent<RoomAllNot>().can) {
                notD = UnityEngine.Random.Range(0, 6);
            }
            transform.root.GetComponent<NewRoom>().doors[notD].GetComponent<RoomAllNot>().can = true;
            nowDnum--;

            if (notNum < 5) {
                mg.setSimpleTips("已锁住了" + notNum + "扇门！", "Warm");
            }

            isD = false;
        }
        if (!isD && nowDnum > 0) {
            isD = true;
        }









        if (GameOK) {
            // This check runs before the timer block, so the deciding frame does no timing. If
            // both conditions hold, both tips show and WallTX gets both yes and not.
            if (nowYes <= 0 || notNum >= 5) {
                GameOK = false;
                if (nowYes <= 0) {
                    mg.setSimpleTips("成功通过考验！", "OK");
                    Mwall.GetComponent<WallTX>().yes = true;
                    PropR.setGL(true, true, false, false);
                }

                if (notNum >= 5) {
                    mg.setSimpleTips("考验失败！5扇门已关闭！", "Warm");
                    Mwall.GetComponent<WallTX>().not = true;
                }

                p1.setMoveTX(356);
                transform.root.GetComponent<NewRoom>().ALLdoornowNot = false;
                mg.isChange = false;
                DProp.canADDtime = false;
              
                  if (nowC) Instantiate(TX, nowC.transform.position, TX.transform.localRotation);
                  Destroy(nowC);
                  PlayAudioClip(mc[1], transform.position, 1);
                  // The next frame's movement block picks up canOK and starts the end sequence.
                  canOK = true;
            }
        }




        if (GameOK) {
            GameTime -= Time.deltaTime;

            if (DProp.ADDtime) {
                if (!isAddTime) {
                    // The DProp flag is cleared once used; for example, with ADDtimeNUM 10 and 5
                    // seconds left, the timer jumps to 15.
                    GameTime += DProp.ADDtimeNUM;
                    DProp.ADDtime = false;
                    isAddTime = true;
                }
            }

            if (DProp.isReduction) {
                if (!isReduction) {
                    // For example, a ReductionNUM of 3 turns 16 remaining tries into 13.
                    nowYes -=  DProp.ReductionNUM ;
                    DProp.isReduction = false;
                    isReduction = true;
                }
            }


            mg.SetDayTimeChange("剩余时间：" + GameTime + "还剩余：" + nowYes + "/" + GameNum, "目标：射击相同材质的墙皮");



            // From 13 seconds down, every KLL object's KLTX.ok is set again on each frame.
            if (GameTime <= 13) {
                for (int i = 0; i < KLL.Length; i++) {
                    KLL[i].GetComponent<KLTX>().ok = true;
                }
            }

            if (GameTime <= 0) {





                // After time-out the light fades at 0.4 per second, taking an intensity of 1 to
                // zero in 2.5 seconds.
                if ( RLight.light.intensity >0) {
                    RLight.light.intensity -= Time.deltaTime * .4f;

                }

                if (notNum < 5) {
                    NotTime += Time.deltaTime;
                }

                // A lock is queued every three seconds, but only when none is pending; starting
                // with notNum at 0, the fifth and deciding lock comes after about 15 seconds.
                if (NotTime >= 3) {
                    if (!isD) {
                        isD = true;
                        NotTime = 0;
                        notNum++;
                    }
                }





                // This runs on every frame once the time is at or below zero; the cube's effect
                // only while the cube is still there.
                if (nowC) Instantiate(TX, nowC.transform.position, TX.transform.localRotation);
                PlayAudioClip(mc[1], transform.position, 1);
                Destroy(nowC);
            }


            // This hover pass is skipped on the click frame: the unused panel under p1.hit shows
            // want, and unused panels not hit go back to csM.
            bool isc = !Input.GetMouseButtonDown(0);

            if (isc) {
                for (int i = 0; i < w1.walls.Length; i++) {
                    if (p1.hit.transform == w1.walls[i].transform || p1.hit.transform == w2.walls[i].transform) {
                        if (p1.hit.transform == w1.walls[i].transform) {
                          

                            if (!b1[i]) {
                                w1.walls[i].GetComponent<MeshRenderer>().material = want;
                            }
                        }
                        if (p1.hit.transform == w2.walls[i].transform) {
                            if (!b2[i]) {
                                w2.walls[i].GetComponent<MeshRenderer>().material = want;
                            }
                        }


                    } else {
                        if (!b2[i]) {
                            w2.walls[i].GetComponent<MeshRenderer>().material = csM;

                        }
                        if (!b1[i]) {
                            w1.walls[i].GetComponent<MeshRenderer>().material = csM;
                        }
                    }
                }
            }




            // A shot is judged against the cube, so only while the cube is there (after the
            // time-out it is gone).
            if (Input.GetMouseButtonDown(0) && nowC) {
                for (int i = 0; i < w1.walls.Length; i++) {
                    // Only an unused panel can be judged, and since p1.hit matches one transform,
                    // at most one index passes per click.
                    if ((p1.hit.transform == w1.walls[i].transform && !b1[i]) || (p1.hit.transform == w2.walls[i].transform && !b2[i])) {
                        if (p1.hit.transform == w1.walls[i].transform) {
                            if (MR1[i] != Tnull) {
                                // Any panel whose recorded name matches the cube counts as right,
                                // so panels sharing a material from the shuffle all count.
                                if (MR1[i].name + " (Instance)" == nowC.GetComponent<MeshRenderer>().material.name) {
                                    w1.walls[i].GetComponent<MeshRenderer>().material = y;
                                } else {
                                    // A wrong shot raises notNum toward the five-lock failure and
                                    // nowDnum so the isD block owes one more door.
                                    notNum++;
                                    nowDnum++;

                                    w1.walls[i].GetComponent<MeshRenderer>().material = e;
                                    isD = true;
                                }
                            }
                            // The slot is consumed whether the hit was right or wrong; a shot at a
                            // consumed panel is not judged at all.
                            MR1[i] = Tnull;
                            b1[i] = true;
                        }
                        if (p1.hit.transform == w2.walls[i].transform) {

                            if (MR2[i] != Tnull) {
                                if (MR2[i].name + " (Instance)" == nowC.GetComponent<MeshRenderer>().material.name) {
                                    w2.walls[i].GetComponent<MeshRenderer>().material = y;
                                } else {
                                    notNum++;
                                    nowDnum++;
                                    w2.walls[i].GetComponent<MeshRenderer>().material = e;
                                    isD = true;
                                }
                            }
                            MR2[i] = Tnull;
                            b2[i] = true;
                        }

                        // Every hit on a panel still in play uses up one of the GameNum tries, hit
                        // or miss.
                        // After 16 shots nowYes reaches 0 and the next GameOK pass ends the round
                        // as a success.
                        nowYes--;

                   

                           PlayAudioClip(mc[1], transform.position, 1);
                        // Destroy takes effect at the end of the frame, so the effect can still
                        // use the cube's position; inok cleared with isC set spawns a new cube
                        // next frame.
                        Instantiate(TX, nowC.transform.position, TX.transform.localRotation);
                        Destroy(nowC);
                        inok = false;
                        isC = true;
                    }
                }

            }

        }



        // Runs once per entry, since P1Trigger is cleared only inside; while isShoesCF is set it
        // waits.
        if (transform.root.GetComponent<NewRoom>().P1Trigger) {
            if (!transform.root.GetComponent<NewRoom>().isShoesCF) {
                for (int i = 0; i < KL.Length; i++) {
                    KL[i].SetActive(true);
                }
                for (int i = 0; i < transform.root.GetComponent<NewRoom>().doors.Length; i++) {

                    // If several doors are open, the last one in the array becomes notD, the first
                    // door the lock loop tries.
                    if (transform.root.GetComponent<NewRoom>().doors[i].GetComponent<RoomAllNot>().NowIsOp) {
                        notD = i;
                    }
                }
                canLook = true;
                zjr.P1MoveClose = true;
                p1wt.GetComponent<p1>().setP1NotGame();
                mg.setSpecificTips("   当你按下E后，马上会从上面缓慢盖住某2面墙皮，请在盖下之前迅速记忆墙皮上不同的材质位置，完全盖住后，出现某一个材质的立方体，请射击记忆中材质的位置(通过考验时，提高珍贵道具出现率)", "记忆训练");

                transform.root.GetComponent<NewRoom>().ALLdoornowNot = true;
                transform.root.GetComponent<NewRoom>().closeALL = true;
                transform.root.GetComponent<NewRoom>().P1Trigger = false;
                Mwall.SetActive(true);
                canSetM = true;
            }

        }
        if (canLook) {
     
            if (!GameOK) {
                if ( Input.GetKeyDown(KeyCode.E)) {
                    WorkUI.jsNum[6]++;

                    audio.Play();
                    // Each judged shot also uses up a panel, so with 8 panels per wall nowYes
                    // reaches zero only after every panel is shot, unless a DProp reduction lowers
                    // it.
                    GameNum = 16;
                    nowYes = GameNum;
                    GameTime = GameZDtime;

                    zjr.P1MoveClose = false;
                    mg.setSpecificTipsClose();
                    canLook = false;
                    p1wt.GetComponent<p1>().setP1OKtGame();
                    // This frame's shuffle already ran at the top of Update, so the snapshot below
                    // matches the layout that stays on screen.
                    canSetM = false;
                    isMEMTime = true;
                    mg.setSimpleTips("注意！开始记忆墙皮！", "Warm");
                    for (int i = 0; i < w1.walls.Length; i++) {
                        MR1[i] = w1.walls[i].GetComponent<MeshRenderer>().material;
                        MR2[i] = w2.walls[i].GetComponent<MeshRenderer>().material;
                    }


                    DProp.canADDtime = true;
                    DProp.canReductionNUM = true;
                }


            }
        }

    }

    /// <summary>
    /// Plays clip once from a temporary object at position and destroys that object after
    /// clip.length seconds, so clip must be non-null. The returned source goes away with that
    /// object.
    /// </summary>
    AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume) {
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.audio.rolloffMode = AudioRolloffMode.Linear;
        source.clip = clip;
        source.volume = volume;
        source.Play();
        Destroy(go, clip.length);
        return source;
    }

}
