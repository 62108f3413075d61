/*
 * Runs a placed bomb. Once isset is on, it blinks a light between two materials. Unless it is the
 * hand-held copy, it also runs a three-second fuse. At the end of the fuse it plays the blast
 * sound and effect, gives both pylon models rigidbodies, stops the door animator, flags the parent
 * room's RoomAllNot and destroys itself. LoadProp.isUse stays true while the fuse runs and is
 * cleared at detonation.
 */
using UnityEngine;

public class BombFunction : MonoBehaviour {
	public float speed;//闪烁速度
	public float Btime;//爆破的时间
	float nowTime;
	float nowBtime;
	public Material[] r_w;
	public bool isset;
	public bool RandW;//当前状态
	public bool MCB;
	public GameObject thelight;
	public GameObject B1;//爆破的第一个模型
	public GameObject B2;//爆破的第二个模型
	public GameObject TX;
	public bool isHand;//是否为手部触发
	MainGameTime mg;
	public AudioClip[] mc;
	void Start () {
		MCB = false;
		// The lookup follows a fixed path under UI Root, so that hierarchy must exist when Start
		// runs.
		mg=GameObject.Find ("UI Root").gameObject.transform.FindChild("MainGameTime").gameObject.GetComponent<MainGameTime>();
		speed = 0.2f;
		if (!isHand) {
			B1=transform.parent.FindChild("NOT").transform.FindChild("SF_pylonc1").gameObject;
			B2=transform.parent.FindChild("NOT").transform.FindChild("SF_pylon2").gameObject;
		}
		// This overrides any Inspector value, as speed does above, so detonation comes three
		// seconds after isset first turns true.
		Btime=3;//爆破时间
		if (isHand) {
			mg.setSimpleTips("请对准被锁死的门使用","Warm");
		}
	}
	void Update () {
		if (isset) {
			if(!isHand){
				LoadProp.isUse=true;
				if (!MCB) {
					mg.setSimpleTips ("爆破装置启动了！","OK");
					MCB=true;
					PlayAudioClip (mc [0], transform.position, 1f);
				}
				nowBtime += Time.deltaTime;
				if (nowBtime >= Btime) {
					mg.setSimpleTips ("炸开了锁住的门！","OK");
					PlayAudioClip (mc [1], transform.position, 1f);
					Instantiate (TX, transform.position, TX.transform.rotation);
					B1.AddComponent<Rigidbody> ();
					B2.AddComponent<Rigidbody> ();
					transform.parent.FindChild ("NOT").gameObject.GetComponent<Animator> ().enabled = false;
					nowBtime = 0;
					transform.parent.GetComponent<RoomAllNot>().canIsAllNotCan=true;
					LoadProp.isUse=false;
					Destroy (gameObject);
				}
			}
			nowTime += Time.deltaTime;
			// With speed at 0.2, RandW flips every 0.2 s, so the light alternates between on and
			// off in 0.2 s spans.
			if (nowTime >= speed) {
				RandW=!RandW;
				nowTime=0;
			}
			if(!RandW){
				thelight.GetComponent<MeshRenderer>().material = r_w[0];
				thelight.GetComponent<Light>().enabled=false;
			}else{
				thelight.GetComponent<MeshRenderer>().material = r_w[1];
				thelight.GetComponent<Light>().enabled=true;
			}
		}
	}
	/// <summary>
	/// Creates a temporary object with its own AudioSource at the given position and plays the clip
	/// with linear rolloff. The object is destroyed after the clip's length.
	/// </summary>
	AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume){
		GameObject go= new GameObject("One shot audio");
		go.transform.position = position;
		AudioSource source = go.AddComponent<AudioSource>();
		source.audio.rolloffMode = AudioRolloffMode.Linear;
		source.clip = clip;
		source.volume = volume;
		source.Play();
		Destroy (go, clip.length);
		return source;
	}
}
