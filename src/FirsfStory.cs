/*
 * Plays an opening camera sequence and then walks the player through a chain of tutorial tips, all
 * driven by public and private flags read in Update. While isF is set, Update hides the mgwt
 * objects, locks the player, runs the camera animator and fades the blur. When the animator has
 * passed through "FirstStory" and reaches a "null"-tagged state, control returns to the player and
 * fb starts a 6-second timer. That timer reveals the objects and starts ts, whose isbts opens two
 * tip dialogs closed by the E key. After the second tip, istui waits for the Escape, empty-slot
 * and scroll-wheel conditions.
 */
using UnityEngine;
using System.Collections;

public class FirsfStory : MonoBehaviour
{
    public bool isF;
    /// <summary>
    /// Set once the camera animator reports "FirstStory". The end test needs it, so a "null"-tagged
    /// state seen before the sequence starts cannot end it early.
    /// </summary>
    public bool nowisF;
    /// <summary>
    /// Guards the story coroutines so they start only once per intro, although the isF branch runs
    /// every frame.
    /// </summary>
    public bool StoryMCKZ;
    public bool notOP;
    public bool isbts;
    public bool isbts1;
    public bool isbts2;
    public bool isset1;
    public bool no;
    public bool istui;
    public bool kk;
    public Blur blur;
    public GameObject[] mgwt;
    public AudioClip[] mc;
    public AudioClip[] smc;
    public GameObject[] bbProp;
    public UILabel tsul;
    public MenuTX mtx;
    /// <summary>
    /// Seconds counted after the intro ends. The reveal fires on the first frame where the total
    /// exceeds 6.
    /// </summary>
    public float ft;

    /// <summary>
    /// True only between the end of the intro and the reveal.
    /// </summary>
    private bool fb;
    private p1 p1jb;
    private GameObject mainC;
    private Animator mainA;
    private AnimatorStateInfo info;
    private MainGameTime mg;

    public GameObject exitTS;
	// Use this for initialization
	void Start ()
	{
        // The static flag is cleared as it is read, so it suppresses the intro for one Start only.
        if (p1.isf)
        {
            isF = false;
            p1.isf = false;
        }
        mg = GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
		p1jb = GameObject.Find ("p1").GetComponent<p1> ();
		mainC = GameObject.Find ("GunCamera");
		mainA = mainC.GetComponent<Animator> ();
		// Plays on every Start, whether or not the intro runs.
		PlayAudioClip (mc [0], transform.position, 1f);
		if (isF) {
			mainC.GetComponent<MotionBlur> ().enabled = true;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The animator state is sampled every frame, even with isF false, so nowisF can be set as
		// soon as the state is entered.
		info = mainA.GetCurrentAnimatorStateInfo (0);
		if (info.IsName ("FirstStory")) {
			nowisF = true;
			mainA.SetBool ("isF", false);
		}

		if (isF) {
            notOP = true;
            exitTS.SetActive(false);
			if (!StoryMCKZ) {
				StoryMCKZ = true;
                StartCoroutine("storyMC");
                StartCoroutine("storyYY");
			}
            for (int i = 0; i < mgwt.Length; i++)
            {
                mgwt[i].SetActive(false);
            }
			p1jb.setP1NotGame ();
			mainA.enabled = true;
			mainA.SetBool ("isF", true);
			// The blur falls by 0.005 per frame, not per second. A blurSize of 1 reaches 0 after
			// 200 frames, and then the component is disabled.
			if (blur.blurSize > 0) {
				blur.blurSize -= 0.005f;
			} else {
				blur.enabled = false;
			}
			// Ends the intro: the player regains control, motion blur and the animator are
			// switched off, and fb starts the reveal timer.
			if (nowisF && info.IsTag ("null")) {
                fb = true;
                p1jb.setP1OKtGame();
                mainC.GetComponent<MotionBlur>().blurAmount = 0.5f;
                mainC.GetComponent<MotionBlur>().enabled = false;
                mainC.GetComponent<MotionBlur>().blurAmount = 0.5f;
				mainA.enabled = false;
				isF = false;
				nowisF = false;
			}
		}
        if (fb)
        {
            if (ft > 6)
            {
                mg.gameObject.GetComponent<TweenAlpha>().enabled = true;
                for (int i = 0; i < mgwt.Length; i++)
                {
                    mgwt[i].SetActive(true);
                }
                PlayAudioClip(mc[1], transform.position, 1f);
                mg.setSimpleTips("千万别落下房间里的东西", "Warm");
                exitTS.SetActive(true);
                // After 5 seconds, ts sets isbts, which starts the tutorial tips below.
                StartCoroutine("ts");
                fb = false;
            }
            else
            {
                ft += Time.deltaTime;
            }
        }
        // notOP is set on every intro frame. Once all three bbProp entries are destroyed (Unity
        // compares them equal to null), both hints are shown once.
        if (notOP && bbProp[0] == null && bbProp[1] == null && bbProp[2] == null)
        {
            tsul.text = "使用鼠标滚轮可以切换武器";
            mg.setSimpleTips("按下“空格键”可以进行跳跃", "OK");
            notOP = false;
        }
        if (isbts)
        {
            // isbts1 keeps the first tip from reopening. kk is true while a tip dialog is open.
            if (!isbts1)
            {
                mtx.isCloseMenu = true;
                p1jb.setP1NotGame();
                mg.setSpecificTips("    你可以按下ESC找到背包，并且携带你要使用的道具，然后回到游戏界面按下TAB来使用它。", "新手提示");
                kk = true;
                isbts1 = true;
            }
            // The first E press closes tip one and sets no, so later presses are ignored here. ts2
            // raises isbts2 6 seconds later.
            if (Input.GetKeyDown(KeyCode.E) && !isbts2 && !isset1 && !no)
            {
                mg.setSpecificTipsClose();
                p1jb.setP1OKtGame();
                StartCoroutine("ts2");
                no = true;
                kk = false;
            }
            // isbts2 is cleared at once and isset1 is set, so the second tip opens once and the
            // next E press goes to the branch below.
            if (isbts2)
            {
                mtx.isCloseMenu = true;
                p1jb.setP1NotGame();
                mg.setSpecificTips("    每个房间只能使用有限次的道具，所以在一开始，你可以有以下3种选择：\n\n1.使用医疗包恢复状态。\n\n2.使用出口感应器先找到出口位置再前进。\n\n3.使用机关探测器先探测下个房间是否有机关！", "新手提示");
                kk = true;
                isbts2 = false;
                isset1 = true;
            }

            // isset1 excludes the earlier E branch, so one key press cannot close both tips.
            // Clearing isbts ends the tutorial block.
            if (Input.GetKeyDown(KeyCode.E) && isset1)
            {
                kk = false;
                isbts = false;
                mg.setSpecificTipsClose();
                p1jb.setP1OKtGame();
                tsul.text = "按下ESC来找到背包使用道具";
                istui = true;
            }
        }
        // Escape clears the label. Once every bbProp slot is empty, the label shows the
        // scroll-wheel hint, and any wheel movement hides it and ends this step.
        if (istui)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                tsul.text = string.Empty;
            }
            if (bbProp[0] == null && bbProp[1] == null && bbProp[2] == null)
            {
                tsul.text = "使用鼠标滚轮可以切换武器";
                if (Input.GetAxis("Mouse ScrollWheel") != 0)
                {
                    tsul.gameObject.SetActive(false);
                    istui = false;
                }
            }
        }
	}
	

	/// <summary>
	/// Creates a temporary object at the given position with a linear-rolloff source and destroys
	/// it after the clip's length. The returned source is only valid until then.
	/// </summary>
	AudioSource PlayAudioClip (AudioClip clip, Vector3 position, float volume)
	{
		GameObject go = new GameObject ("One shot audio");
		go.transform.position = position;
		AudioSource audioSource = (AudioSource)go.AddComponent (typeof(AudioSource));
		audioSource.audio.rolloffMode = AudioRolloffMode.Linear;
		audioSource.clip = clip;
		audioSource.volume = volume;
		audioSource.Play ();
		Destroy (go, clip.length);
		return audioSource;
	}

    /// <summary>
    /// The two waits add up to 7 seconds before mc[1] and mc[2] play. mc[0] and mc[3] follow at 13
    /// seconds.
    /// </summary>
    IEnumerator storyMC()
    {
        yield return new WaitForSeconds(3f);
        yield return new WaitForSeconds(4f);
        PlayAudioClip(mc[1], transform.position, 1f);
        PlayAudioClip(mc[2], transform.position, 1f);

        yield return new WaitForSeconds(6f);
        PlayAudioClip(mc[0], transform.position, 1f);
        PlayAudioClip(mc[3], transform.position, 1f);
    }

    /// <summary>
    /// Three seconds into the intro, plays smc[0] and shows the story label for 4 seconds.
    /// </summary>
    IEnumerator storyYY()
    {
        yield return new WaitForSeconds(3f);
        PlayAudioClip(smc[0], transform.position, 1f);        
        MainGameTime.setStoryLabel("欢迎来到立方体的世界", 4f);
    }
    IEnumerator ts()
    {
        yield return new WaitForSeconds(5f);
        isbts = true;
    }
    IEnumerator ts2()
    {
        yield return new WaitForSeconds(6f);
        isbts2 = true;
    }
}
