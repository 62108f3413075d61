/*
 * Plays short voice clips behind an animated talk panel. PlayR picks a random clip from Rmc, and
 * PlayS picks one by index. Either call plays the begin clip, starts the panel's tweens and marks
 * the component busy. Update then follows a timeline tied to begin.length, plays the chosen clip
 * on this object's AudioSource, and after the clip's length plays end and hides the panel.
 * Requests that arrive while busy go into a ten-slot queue, which Update drains once the component
 * is idle.
 */
using System;
using UnityEngine;

public class Talk : MonoBehaviour
{
    public AudioClip[] Rmc;
    public AudioClip[] Smc;
    public AudioClip Nmc;

    public AudioClip begin;
    public AudioClip end;


    private bool isok;
    private bool isbegin;

    private float zdtime;
    private float nowtime;

    private MainGameTime mg;

    private GameObject ui;

    private bool isdoing;

    private bool haveL;

    private int nowLi;
    /// <summary>
    /// isR, canHave and LplayI are parallel slots. canHave marks a filled slot, isR says it was a
    /// random request, and LplayI holds the index for PlayS requests.
    /// </summary>
    private bool[] isR;
    private bool[] canHave;
    private int[] LplayI;

    void Start()
    {
        mg = GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
        ui = mg.transform.gameObject.transform.FindChild("TALK").gameObject;

        nowLi = 0;
        isR = new bool[10];
        canHave = new bool[10];
        LplayI = new int[10];
        // A clip starts as soon as the component starts.
        PlayR();
    }

    void Update()
    {
        if (isbegin)
        {
            nowtime += Time.deltaTime;
            // With a 3 second begin clip, the panel's scale is fixed at 1.5 s, the indicator turns
            // green at 2.04 s, and the chosen clip plays at 3 s.
            if (nowtime >= begin.length-1.5f)
            {
                ui.GetComponent<TweenScale>().enabled = false;
                ui.transform.FindChild("red").GetComponent<UISprite>().color = Color.black;
                ui.transform.FindChild("red").GetComponent<TweenColor>().enabled = false;
                ui.gameObject.transform.localScale = new Vector3(0.4f, 0.8f, 0.8f);
            }
            if (nowtime >= begin.length-0.96f)
            {
                ui.transform.FindChild("red").GetComponent<UISprite>().color = Color.green;
                ui.GetComponent<TweenPosition>().enabled = false;
                ui.transform.FindChild("xh").gameObject.SetActive(true);
            }
            // nowtime is reset here so that the isok phase measures from zero against the chosen
            // clip's length.
            if (nowtime >= begin.length)
            {
                audio.PlayOneShot(Nmc);
                isbegin = false;
                isok = true;
                nowtime = 0;
            }
        }
        if (isok)
        {
            nowtime += Time.deltaTime;
            if (nowtime >= zdtime)
            {
                audio.PlayOneShot(end);
                ui.SetActive(false);
                isok = false;
                nowtime = 0;
                ui.transform.FindChild("xh").gameObject.SetActive(false);
                isdoing = false;
            }
        }
        // While a clip plays, PlayR and PlayS only record requests. Draining waits until isdoing
        // is false. Each slot is emptied as it is taken; the first call in the loop starts
        // playback, and every later call in the same pass finds isdoing true again and re-records
        // its request from the front of the queue.
        if (haveL&&!isdoing)
        {
            nowLi = 0;
            for (int a = 0; a < canHave.Length;a++ )
            {
                if (canHave[a])
                {
                    canHave[a] = false;
                    if (isR[a])
                    {
                        PlayR();
                    }
                    else
                    {
                        PlayS(LplayI[a]);
                    }
                }
            }
        }
        
    }

    /// <summary>
    /// When idle, it picks a random Rmc clip and starts playback. When busy, it stores a random
    /// request in the next free slot. Once all ten slots are used, further requests are dropped.
    /// </summary>
    public void PlayR()
    {
        if (!isdoing)
        {
            isdoing = true;
            ui.SetActive(true);
            Nmc = Rmc[UnityEngine.Random.Range(0, Rmc.Length)];
            if (Nmc)
            {
                zdtime = Nmc.length;
                isbegin = true;
                AudioSource.PlayClipAtPoint(begin, transform.position);
                ui.GetComponent<TweenScale>().enabled = true;
                ui.GetComponent<TweenPosition>().enabled = true;
                ui.transform.FindChild("red").GetComponent<TweenColor>().enabled = true;
            }
        }
        else
        {
            if (nowLi < canHave.Length)
            {
                canHave[nowLi] = true;
                isR[nowLi] = true;
                nowLi++;
                haveL = true;
            }
        }
    }

    /// <summary>
    /// Works like PlayR, but plays the clip at index i. When busy, it stores i in LplayI.
    /// </summary>
    public void PlayS(int i)
    {
        if (!isdoing)
        {
            isdoing = true;
            ui.SetActive(true);
            Nmc = Rmc[i];
            if (Nmc)
            {
                zdtime = Nmc.length;
                isbegin = true;
                AudioSource.PlayClipAtPoint(begin, transform.position);
                ui.GetComponent<TweenScale>().enabled = true;
                ui.GetComponent<TweenPosition>().enabled = true;
                ui.transform.FindChild("red").GetComponent<TweenColor>().enabled = true;
            }
        }
        else
        {
            if (nowLi < canHave.Length)
            {
                canHave[nowLi] = true;
                isR[nowLi] = false;
                LplayI[nowLi] = i;
                nowLi++;
                haveL = true;
            }
        }
    }
}
