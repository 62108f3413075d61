/*
 * Runs one melee enemy: a spawn delay with a random variant, a per-frame state choice, damage
 * taken from the player's shots, and death with loot and rewards. Each Update first measures the
 * per-axis distance to the current waypoint (MoveT) and to the player. It then picks State from
 * those distances, the HitNotTime cooldown and health, with later checks overriding earlier ones.
 * It applies any player hit aimed at this body or its head, and finally acts on State. Waypoints
 * come from the player's BR array and are claimed through the "Dis" trigger using BR.isHaveAI and
 * nowG.
 */
using UnityEngine;

public class GirlRobotAI : MonoBehaviour
{

    public GameObject p1WT;
    public GameObject BeHitTX;
    public GameObject DieTX;
    public GameObject spine;
    public GameObject InTX;
    public GameObject InTX2;
    public GameObject head;
    public GameObject MoveT;
    public GameObject Skin;
    public GameObject DieTX2;
    public GameObject BOSSTX;
    public string State;
    /// <summary>
    /// Damage dealt to the player by each landed attack through P1HealthHit. Variants 2 and 3 raise
    /// it to 45.
    /// </summary>
    public float hitNum = 15f;
    /// <summary>
    /// Cooldown between attacks. While it is positive and health is above zero, State is forced to
    /// Idle.
    /// </summary>
    public float HitNotTime;
    public float top1Distance;
    public float hitp1dist;
    public float HitTime;
    /// <summary>
    /// Counts to 2 seconds before the skin appears and the variant is rolled.
    /// </summary>
    public float LookTime;
    public float DieDTime;
    public float health;
    public float p1dx;
    public float p1dz;
    public float mdx;
    public float mdz;
    public int runR;
    public AudioClip[] WalkMC;
    public AudioClip[] beHitMC;
    public AudioClip dieMC;
    public AudioClip hitnull;
    public AudioClip hitGood;
    public AudioClip inMC;
    public bool isdie;
    public bool isHit;
    public bool nowisHit;
    /// <summary>
    /// Set while attacking. It keeps GoToP1 from being chosen, so State stays "Hit" until the swing
    /// resolves, even if the waypoint drifts out of range.
    /// </summary>
    public bool hitNullMCKZ;
    public bool canLook;
    public ShakeAnimation mainC;
    private BR nowbr;
    private PropR prjb;
    /// <summary>
    /// Countdown to the next footstep clip.
    /// </summary>
    private float MCFtime;
    private Animator thisAm;
    private AnimatorStateInfo info;
    private AnimatorStateInfo info1;
    private Quaternion rotate;
    private p1 p1jb;
    private MainGameTime mg;
    /// <summary>
    /// Variant label compared on death to pick the reward. It must match the strings assigned in
    /// Update exactly.
    /// </summary>
    private string classR;
	void Start ()
	{
		this.classR = "标准女机械";
		this.p1WT = GameObject.Find ("p1").gameObject;
		this.p1jb = this.p1WT.GetComponent<p1> ();
		this.mainC = GameObject.Find ("GunCamera").gameObject.GetComponent<ShakeAnimation> ();
		// Random.Range with int arguments excludes the upper bound, so the first cooldown is 2, 3
		// or 4 seconds.
		this.HitNotTime = Random.Range (2, 5);
		this.thisAm = base.GetComponent<Animator> ();
		// Update reads MoveT's transform on every frame, so a waypoint must be chosen before the
		// first Update.
		this.setMoveT (base.gameObject);
		UnityEngine.Object.Instantiate (this.InTX, base.transform.position, this.InTX.transform.localRotation);
		this.prjb = this.p1WT.GetComponent<PropR> ();
		this.mg = GameObject.Find ("MainGameTime").GetComponent<MainGameTime> ();
	}

	void Update ()
	{
		if (!this.canLook) {
			if (this.LookTime < 2f) {
				this.LookTime += Time.deltaTime;
			} else {
				this.Skin.SetActive (true);
				// The roll is 0 to 14, so each variant has a 1 in 15 chance. Twelve of fifteen
				// spawns keep their inspector health.
				int variantRoll = Random.Range (0, 15);
				if (variantRoll == 1) {
					this.Skin.GetComponent<SkinnedMeshRenderer> ().material.color = Color.blue;
					this.health = 42000f;
					this.classR = "肉盾女机械";
				}
				if (variantRoll == 2) {
					this.Skin.GetComponent<SkinnedMeshRenderer> ().material.color = Color.black;
					this.hitNum = 45f;
					this.health = 22222f;
					this.classR = "战力女机械";
				}
				if (variantRoll == 3) {
					this.Skin.GetComponent<SkinnedMeshRenderer> ().material.color = Color.red;
					this.hitNum = 45f;
					this.health = 55000f;
					this.BOSSTX.SetActive (true);
					this.classR = "狂暴女机械";
				}
				if (variantRoll == 1 || variantRoll == 2 || variantRoll == 3) {
					this.mg.setSimpleTips ("杀死变异体将会有属性奖励！", "Warm");
				}
				this.PlayAudioClip (this.inMC, base.transform.position, 1f);
				UnityEngine.Object.Instantiate (this.InTX2, base.transform.position, this.InTX.transform.localRotation);
				this.canLook = true;
			}
		}
		if (this.HitNotTime > 0f) {
			this.HitNotTime -= Time.deltaTime;
		}
		// Pins the local height every frame, whatever translation or knockback did.
		base.transform.localPosition = new Vector3 (base.transform.localPosition.x, -1.258958f, base.transform.localPosition.z);
		this.top1Distance = Vector3.Distance (base.transform.position, this.MoveT.transform.position);
		// Per-axis distances: Hit needs both axes within 1.5, which is a square, not a circle. For
		// example, dx 1.4 and dz 1.4 still count, even though the straight-line distance is about
		// 1.98.
		this.mdx = Mathf.Abs (base.transform.position.x - this.MoveT.transform.position.x);
		this.mdz = Mathf.Abs (base.transform.position.z - this.MoveT.transform.position.z);
		this.hitp1dist = Vector3.Distance (base.transform.position, this.p1WT.transform.position);
		this.p1dx = Mathf.Abs (base.transform.position.x - this.p1WT.transform.position.x);
		this.p1dz = Mathf.Abs (base.transform.position.z - this.p1WT.transform.position.z);
		if (this.thisAm) {
			this.info = this.thisAm.GetCurrentAnimatorStateInfo (0);
			this.info1 = this.thisAm.GetCurrentAnimatorStateInfo (1);
		}
		if (this.info.IsTag ("Hit")) {
			this.thisAm.SetBool ("canHit", false);
		}
		if (this.info.IsTag ("Go")) {
			this.thisAm.SetBool ("toP1", false);
		}
		if (this.info.IsTag ("Idle")) {
			this.thisAm.SetBool ("Idle", false);
		}
		if (this.info1.IsTag ("BeHit")) {
			this.thisAm.SetBool ("beHit", false);
		}
		// Later checks overwrite earlier ones: Die beats Idle, which beats Hit and GoToP1. A
		// waypoint in range with 0.5 seconds of cooldown left yields Idle.
		if (this.mdx <= 1.5f && this.mdz <= 1.5f && this.HitNotTime <= 0f && this.health > 0f) {
			this.State = "Hit";
		}
		if (this.mdx > 1.5f || this.mdz > 1.5f) {
			if (this.HitNotTime <= 0f && this.health > 0f && !this.hitNullMCKZ) {
				this.State = "GoToP1";
			}
		}
		if (this.HitNotTime > 0f && this.health > 0f) {
			this.State = "Idle";
		}
		if (this.health <= 0f) {
			this.State = "Die";
		}
		// Leaving Hit mid-swing (nowisHit) still costs the full 2-second cooldown.
		if (this.State != "Hit") {
			this.HitTime = 0f;
			this.isHit = false;
			if (this.nowisHit) {
				this.HitNotTime = 2f;
				this.nowisHit = false;
			}
		}
		// Every hit first subtracts p1.p1Hit, then adds a multiplier by gun power. With p1Hit 1,
		// head hits total 951 at power 1, 451 at power 2 and 3301 at power 3, and power 9 totals
		// 11.
		if (p1.NowisHittoOther) {
			if (p1.HitWT.transform.parent.gameObject == base.gameObject || p1.HitWT.gameObject == this.head) {
				int voiceRoll = Random.Range (0, 2);
				int knockbackRoll = Random.Range (0, 4);
				this.health -= p1.p1Hit;
				if (GunLoadToP1.nowGunPower != 9) {
					// The extra voice uses Random.Range(3, Length), so beHitMC needs at least four
					// clips.
					this.PlayAudioClip (this.beHitMC [Random.Range (0, 3)], p1.HitWT.transform.position, 1f);
					if (voiceRoll == 1 && this.health > 0f && this.State != "Die") {
						this.PlayAudioClip (this.beHitMC [Random.Range (3, this.beHitMC.Length)], p1.HitWT.transform.position, 1f);
					}
					UnityEngine.Object.Instantiate (this.BeHitTX, p1.hit.point, this.BeHitTX.transform.localRotation);
					if (knockbackRoll == 1) {
						base.transform.localPosition -= base.transform.forward * 0.12f;
					}
				}
				// Multipliers only apply if the base damage left the enemy alive.
				if (this.health > 0f) {
					if (GunLoadToP1.nowGunPower == 1) {
						if (p1.HitWT.name == "Head") {
							this.health -= p1.p1Hit * 750f;
							this.thisAm.SetFloat ("HitF", 1f);
							this.PlayAudioClip (this.beHitMC [2], p1.HitWT.transform.position, 1f);
						} else {
							this.thisAm.SetFloat ("HitF", 0f);
						}
						this.health -= p1.p1Hit * 200f;
					}
					if (GunLoadToP1.nowGunPower == 2) {
						this.health -= p1.p1Hit * 300f;
						// Zeroing x and z keeps only the yaw part. Slerp clamps t at 1, so at 60
						// fps a factor of 100 × 0.0167 snaps the enemy to face the player.
						this.rotate = Quaternion.LookRotation (this.p1WT.transform.position - base.transform.position);
						this.rotate.x = 0f;
						this.rotate.z = 0f;
						base.transform.rotation = Quaternion.Slerp (base.transform.rotation, this.rotate, Time.deltaTime * 100f);
						if (p1.HitWT.name == "Head") {
							this.health -= p1.p1Hit * 150f;
							this.thisAm.SetFloat ("HitF", 1f);
							this.PlayAudioClip (this.beHitMC [2], p1.HitWT.transform.position, 1f);
						} else {
							this.thisAm.SetFloat ("HitF", 0.5f);
						}
					}
					if (GunLoadToP1.nowGunPower == 3) {
						UnityEngine.Object.Instantiate (this.DieTX, p1.HitWT.transform.position, this.DieTX.transform.localRotation);
						this.health -= p1.p1Hit * 1200f;
						this.rotate = Quaternion.LookRotation (this.p1WT.transform.position - base.transform.position);
						this.rotate.x = 0f;
						this.rotate.z = 0f;
						base.transform.rotation = Quaternion.Slerp (base.transform.rotation, this.rotate, Time.deltaTime * 100f);
						if (p1.HitWT.name == "Head") {
							this.health -= p1.p1Hit * 2100f;
							this.thisAm.SetFloat ("HitF", 1f);
							this.PlayAudioClip (this.beHitMC [2], p1.HitWT.transform.position, 1f);
						} else {
							this.thisAm.SetFloat ("HitF", 0.5f);
						}
					}
				}
				if (GunLoadToP1.nowGunPower == 9) {
					this.health -= p1.p1Hit * 10f;
					this.PlayAudioClip (this.beHitMC [0], p1.HitWT.transform.position, 1f);
					if (voiceRoll == 1 && this.health > 0f && this.State != "Die") {
						this.PlayAudioClip (this.beHitMC [Random.Range (3, this.beHitMC.Length)], p1.HitWT.transform.position, 1f);
					}
				}
				// Cleared again once layer 1 reaches a BeHit-tagged state.
				this.thisAm.SetBool ("beHit", true);
			}
		}
		// A waypoint flagged not is replaced, retrying while the pick is the same blocked one.
		if (this.MoveT && this.MoveT.GetComponent<BR> ().not) {
			this.setMoveT (this.MoveT);
		}
		switch (this.State) {
		case "Hit":
			{
				this.hitNullMCKZ = true;
				int swingRoll = Random.Range (0, 2);
				// isHit fixes the swing direction (HitNum ±1) once per attack.
				if (!this.isHit) {
					if (swingRoll == 0) {
						this.thisAm.SetFloat ("HitNum", -1f);
					} else {
						this.thisAm.SetFloat ("HitNum", 1f);
					}
					this.isHit = true;
				}
				this.rotate = Quaternion.LookRotation (this.p1WT.transform.position - base.transform.position);
				this.rotate.x = 0f;
				this.rotate.z = 0f;
				base.transform.rotation = Quaternion.Slerp (base.transform.rotation, this.rotate, Time.deltaTime * 10f);
				this.thisAm.SetBool ("canHit", true);
				// HitTime only grows while layer 0 is in a Hit-tagged state. After 0.4 seconds the
				// swing resolves: it lands if the player is within 4 on both axes, then timers
				// reset and a 2-second cooldown begins. hitnull plays on every resolution.
				if (this.HitTime > 0.4) {
					if (this.p1dx <= 4f && this.p1dz <= 4f) {
						this.p1jb.isOneHitMC = true;
						this.p1jb.P1HealthHit (this.hitNum);
						WorkUI.jsNum [7]++;
						this.mainC.fPosRadius = 0.45f;
						this.mainC.ResetToBeginning ();
						this.mainC.enabled = true;
						p1.beHitBTX = true;
						AudioSource.PlayClipAtPoint (this.hitGood, base.transform.position);
					}
					AudioSource.PlayClipAtPoint (this.hitnull, base.transform.position);
					this.HitTime = 0f;
					this.isHit = false;
					this.HitNotTime = 2f;
					this.hitNullMCKZ = false;
				} else if (this.info.IsTag ("Hit")) {
					this.HitTime += Time.deltaTime;
					this.nowisHit = true;
				}
				break;
			}
		case "GoToP1":
			this.thisAm.SetBool ("Idle", false);
			if (!this.info1.IsTag ("BeHit")) {
				// Footsteps every 0.75 seconds, silenced while the hurt layer plays.
				this.LongAudioMCPlay (0.75f, this.WalkMC);
			} else {
				base.audio.Stop ();
			}
			this.thisAm.SetBool ("toP1", true);
			this.rotate = Quaternion.LookRotation (this.MoveT.transform.position - base.transform.position);
			this.rotate.x = 0f;
			this.rotate.z = 0f;
			base.transform.rotation = Quaternion.Slerp (base.transform.rotation, this.rotate, Time.deltaTime * 10f);
			// Moves along its own forward axis at 1 unit per second after turning toward the
			// waypoint.
			base.transform.Translate (Vector3.forward * Time.deltaTime);
			break;
		case "Idle":
			this.thisAm.SetBool ("toP1", false);
			this.thisAm.SetBool ("Idle", true);
			break;
		case "Run":
			break;
		case "Die":
			// isdie makes these steps run once: the room's enemy count drops, the claimed waypoint
			// is freed, the head gets physics and the animator stops. Power 3 also pushes the
			// spine along the player's forward.
			if (!this.isdie) {
				p1.nowRoomWT.GetComponent<NewRoom> ().nowAINum--;
				this.head.GetComponent<Rigidbody> ().isKinematic = false;
				this.head.GetComponent<Rigidbody> ().useGravity = true;
				this.PlayAudioClip (this.dieMC, base.transform.position, 1f);
				if (this.nowbr) {
					this.nowbr.isHaveAI = false;
				}
				this.nowbr = null;
				if (GunLoadToP1.nowGunPower == 3) {
					UnityEngine.Object.Instantiate (this.DieTX, p1.HitWT.transform.position, this.DieTX.transform.localRotation);
					this.thisAm.enabled = false;
					this.spine.rigidbody.AddForce (this.p1WT.transform.forward * 5000f);
				} else {
					UnityEngine.Object.Instantiate (this.DieTX, p1.HitWT.transform.position, this.DieTX.transform.localRotation);
					this.thisAm.enabled = false;
				}
				this.isdie = true;
			}
			// After 2.5 seconds, the roll of 0 to 9 gives three 1-in-10 loot pools (30% in total),
			// variant rewards apply, and the object is destroyed. Negative values passed to
			// P1EnergyHit and P1HealthHit restore 15.
			if (this.DieDTime < 2.5f) {
				this.DieDTime += Time.deltaTime;
			} else {
				UnityEngine.Object.Instantiate (this.DieTX2, this.spine.transform.position, this.DieTX2.transform.localRotation);
				this.PlayAudioClip (this.dieMC, base.transform.position, 1f);
				int lootRoll = Random.Range (0, 10);
				if (lootRoll == 0) {
					p1.nowRoomWT.GetComponent<NewRoom> ().setfProp (this.prjb.FunctionProp [Random.Range (0, this.prjb.FunctionProp.Length)]);
				}
				if (lootRoll == 1) {
					p1.nowRoomWT.GetComponent<NewRoom> ().setfProp (this.prjb.spProp [Random.Range (0, this.prjb.spProp.Length)]);
				}
				if (lootRoll == 2) {
					p1.nowRoomWT.GetComponent<NewRoom> ().setfProp (this.prjb.CareProp [Random.Range (0, this.prjb.CareProp.Length)]);
				}
				if (this.classR == "肉盾女机械") {
					this.mg.setSimpleTips ("击败（肉盾）精神值补充15%", "OK");
					this.p1jb.P1EnergyHit (-15f);
				}
				if (this.classR == "战力女机械") {
					this.mg.setSimpleTips ("击败（战力）攻击力永久提升0.3", "OK");
					p1.p1Hit += 0.3f;
				}
				if (this.classR == "狂暴女机械") {
					this.mg.setSimpleTips ("击败（狂暴）生命值补充15%", "OK");
					this.p1jb.P1HealthHit (-15f);
				}
				UnityEngine.Object.Destroy (base.gameObject);
			}
			break;
		}
	}

	/// <summary>
	/// A free waypoint is claimed by recording this enemy as nowG. An occupied one sends the enemy
	/// to another pick.
	/// </summary>
	private void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Dis" && this.State != "Hit") {
			if (!other.GetComponent<BR> ().isHaveAI) {
				other.GetComponent<BR> ().isHaveAI = true;
				other.GetComponent<BR> ().nowG = base.gameObject;
				this.nowbr = other.GetComponent<BR> ();
			} else {
				this.setMoveT (this.MoveT);
			}
		}
	}

	private void OnTriggerExit (Collider other)
	{
		// Only the recorded owner releases the waypoint.
		if (other.tag == "Dis" && other.GetComponent<BR> ().nowG == base.gameObject) {
			other.GetComponent<BR> ().isHaveAI = false;
			this.nowbr = null;
		}
	}

	/// <summary>
	/// MCFtime starts at 0, so the first call plays immediately and then every IntervalTime
	/// seconds. A null entry is skipped, but the interval still restarts.
	/// </summary>
	public void LongAudioMCPlay (float IntervalTime, AudioClip[] mc)
	{
		if (this.MCFtime > 0f) {
			this.MCFtime -= Time.deltaTime;
		} else {
			this.MCFtime = IntervalTime;
			int clipIndex = Random.Range (0, mc.Length);
			if (mc [clipIndex]) {
				base.audio.PlayOneShot (mc [clipIndex]);
			}
		}
	}

	/// <summary>
	/// Same temporary one-shot source as in the intro: linear rolloff, destroyed after the clip
	/// length.
	/// </summary>
	private AudioSource PlayAudioClip (AudioClip clip, Vector3 position, float volume)
	{
		GameObject go = new GameObject ("One shot audio");
		go.transform.position = position;
		AudioSource audioSource = go.AddComponent<AudioSource> ();
		audioSource.audio.rolloffMode = AudioRolloffMode.Linear;
		audioSource.clip = clip;
		audioSource.volume = volume;
		audioSource.Play ();
		UnityEngine.Object.Destroy (go, clip.length);
		return audioSource;
	}

	/// <summary>
	/// Retries when the pick equals now and is flagged not or held by an enemy; any other pick is
	/// taken, including the same free waypoint.
	/// </summary>
	public void setMoveT (GameObject now)
	{
		// BR must be non-empty. Int Random.Range can pick any index, including the current one.
		do {
			this.MoveT = this.p1WT.GetComponent<p1> ().BR [Random.Range (0, this.p1WT.GetComponent<p1> ().BR.Length)];
		} while (this.MoveT == now && (this.MoveT.GetComponent<BR> ().not || this.MoveT.GetComponent<BR> ().isHaveAI));
	}
}
