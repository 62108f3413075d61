/*
 * When the root NewRoom raises P1Trigger, this shows a tip and starts a per-frame timer. From 2
 * seconds it starts the attached audio once and activates every TX object. From 2.8 seconds, while
 * HaveP1 holds, it calls P1HealthHit each frame. At ZDhitTime it plays mc once, stops the audio
 * and turns off the TX emitters.
 */
using UnityEngine;

public class SulfuricRoom: MonoBehaviour
{
    public float hitTime;
    public float ZDhitTime;
    public GameObject[] TX;
    public bool isHit;
    p1 p1jb;
    NewRoom n;
    bool mckz;
    public AudioClip mc;


    MainGameTime mg;
    void Start()
    {
		p1jb=GameObject.Find("p1").GetComponent<p1>();
		n = transform.root.GetComponent<NewRoom>();
        mg = GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.root.GetComponent<NewRoom>().P1Trigger)
        {
             mg.setSimpleTips("闻到一股酸臭的气息。。", "Warm");
            isHit = true;
            // Clearing the flag makes each raise fire only once. hitTime is never reset, so a
            // later trigger continues from the old value.
            transform.root.GetComponent<NewRoom>().P1Trigger = false;
        }

        if (isHit)
        {
            hitTime += Time.deltaTime;
            // This runs on every frame after 2.8 seconds, not just once.
            if (hitTime >= 2.8f  && n.HaveP1)
            {
                p1.beHitBTX =true;
                p1jb.P1HealthHit(0.5f);

            }
            if (hitTime >= 2)
            {
                if (!mckz)
                {
                    audio.Play();
                    mckz =true;
                    
                }

                for (int i = 0; i < TX.Length; i++)
                {
                    TX[i].SetActive(true);
                }
            }

            if (hitTime >= ZDhitTime)
            {
                isHit = false;
                if (mckz)
                {

                    PlayAudioClip(mc, transform.position, 1);

                    audio.Stop();
                    mckz = false;
                }
                for (int i = 0; i < TX.Length; i++)
                {
                    TX[i].GetComponent<ParticleEmitter>().emit = false;
                }
            }
        }
    }
    AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
        GameObject go = new GameObject("One shot audio");
        go.transform.position = position;
        AudioSource source = go.AddComponent<AudioSource>();
        source.audio.rolloffMode = AudioRolloffMode.Linear;
        source.clip = clip;
        source.volume = volume;
        source.Play();
        // The temporary object is destroyed after the clip's length, so the returned source lasts
        // only that long.
        Destroy(go, clip.length);
        return source;
    }
}
