/*
 * Drives a turret that cycles through three phases while the player is in the room and
 * setLowerORNot is false. In the wait phase (Move) its light dims; in the charge phase (canHit)
 * the light brightens and the turret turns toward the player. In the firing phase (isHit) the
 * beam, read through the Hit child, slows the player and, after two hits, stuns them for two
 * seconds. Each phase hands over by clearing its own flag and setting the next. When the player
 * leaves, every phase is reset to Move and the beam is switched off.
 */
using UnityEngine;

public class VertigoRoom : MonoBehaviour {
	public float DelayJS;
	public float ZDDelayJS;

	public float canHitJS;
	public float ZDcanHitJS;

	public float HitJS;
	public float ZDHitJS;

	public float isStopP1JS;

	public bool canHit;
	public bool isHit;
	public bool Move;
	public bool isStopP1;

	private Quaternion rotate;

	private GameObject p1wt;

	public GameObject canHitTX;
	public GameObject HitTX;
	public GameObject TXLight;

	public Hit h;

	public NewRoom hp1;

	private MainGameTime mg;

	public AudioClip[] mc;
	bool noth;
	void Start () {
		noth=true;
		mg=GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
		p1wt=GameObject.FindWithTag("Player").gameObject;
		h=transform.FindChild("Fireball").GetComponent<Hit>();
		hp1=transform.root.GetComponent<NewRoom>();
	}

	void Update () {

		// The stun lasts 2 seconds, timed by isStopP1JS, after which p1Halo is cleared.
		if(isStopP1){
			isStopP1JS+=Time.deltaTime;
		}

		if(isStopP1JS>=2&&isStopP1){
			isStopP1JS=0;
			isStopP1=false;
			p1.p1Halo=false;
		}

		if(hp1.HaveP1&&hp1.setLowerORNot==false){
		if(Move){
			if(TXLight.light.intensity>0){
				TXLight.light.intensity-=0.2f;
			}
			// DelayJS grows only while not charging; once it passes ZDDelayJS the charge starts.
			if(DelayJS<=ZDDelayJS&&!canHit){
				DelayJS+=Time.deltaTime;
			}
			if(DelayJS>ZDDelayJS){
				DelayJS=0;
				canHit=true;
				audio.PlayOneShot(mc[0]);
				mg.setSimpleTips("麻痹激光正在蓄力！小心！","Warm");
				Move=false;
			}
		}

		if(canHit){
			HitTX.SetActive(false);
			canHitJS+=Time.deltaTime;
			canHitTX.SetActive(true);
			// Brightness changes are per frame, not per second: +0.08 while charging and -0.2
			// while waiting.
			TXLight.light.intensity+=0.08f;

			// LookRotation of the vector from the player to this object faces away from the
			// player. The two equal quaternions together make a half turn about X, so forward ends
			// up pointing back at the player. Slerp with Time.deltaTime*2 eases toward that
			// rotation rather than snapping to it.
			rotate=Quaternion.LookRotation(transform.position-p1wt.transform.position);
			
			transform.rotation =  Quaternion.Slerp(transform.rotation, rotate*new Quaternion(0.7071f,0,0,-0.7071f)*new Quaternion(0.7071f,0,0,-0.7071f), Time.deltaTime*2);


			if(canHitJS>=ZDcanHitJS){
				canHitTX.SetActive(false);
				isHit=true;
				canHitJS=0;
				canHit=false;
				audio.PlayOneShot(mc[1]);
			}
		}

		if(isHit){
			HitJS+=Time.deltaTime;

			HitTX.GetComponent<ParticleSystem>().loop=true;

			// The beam shows at once, but its collider only turns on 0.3 seconds into the firing
			// phase.
			if(HitJS>=0.3f){
				HitTX.GetComponent<BoxCollider>().enabled=true;
			}

			HitTX.SetActive(true);

			rotate=Quaternion.LookRotation(transform.position-p1wt.transform.position);
			
			// Tracking at half the charge rate makes the beam lag behind a moving player.
			transform.rotation =  Quaternion.Slerp(transform.rotation, rotate*new Quaternion(0.7071f,0,0,-0.7071f)*new Quaternion(0.7071f,0,0,-0.7071f), Time.deltaTime*1);

			if(h.isHitIt){
				// Slowing is skipped while the player is already stunned.
				if(!isStopP1){
					p1.Deceleration(2f,2);
				}

				// Two counted hits cause the stun and reset HitNum, so the next stun needs two
				// more hits.
				if(h.HitNum>=2){
					mg.setSimpleTips("击晕！无法移动","Warm");

					audio.PlayOneShot(mc[2]);

					h.HitNum=0;
					isStopP1=true;

					p1.beginPoor=true;

					p1.p1Halo=true;

				}
			
			}
				 if(HitJS>ZDHitJS){
				HitTX.GetComponent<ParticleSystem>().loop=false;
				HitTX.GetComponent<BoxCollider>().enabled=false;
				    PlayAudioClip(mc[3], transform.position, 1f);
				audio.Stop();
				HitJS=0;
				isHit=false;
				Move=true;
			}
		}

		}
		else{
			if(noth==false){
				PlayAudioClip(mc[3], transform.position, 1f);
				noth=true;
			}
			audio.Stop();
			TXLight.light.intensity-=0.2f;
			// DelayJS is preset to 6, so after re-entry the charge begins on the first Move frame
			// if ZDDelayJS is below 6.
			DelayJS=6;
			canHitTX.SetActive(false);
			canHitJS=0;
			canHit=false;
			HitTX.GetComponent<ParticleSystem>().loop=false;
			HitTX.GetComponent<BoxCollider>().enabled=false;
			HitJS=0;
			isHit=false;
			Move=true;
		}

	}
    /// <summary>
    /// Plays a clip from a temporary object at the given position with linear rolloff, destroying
    /// that object once the clip's length has elapsed.
    /// </summary>
    private AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
    {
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
