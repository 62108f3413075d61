/*
 * Moves a spawned ball with random drift and scores it against the parent BallMove when the
 * player's gun hit lands on it. A matching colour lowers nowYes; a wrong one takes a second off
 * the clock while time remains. In both cases a new target colour is drawn and the ball is
 * destroyed with an effect. Hitting a wall tagged wallpz also destroys it.
 */
using UnityEngine;

public class ball : MonoBehaviour {
	public int speed;
	public int num;
	float js;
	public GameObject dieTX1;
	public GameObject dieTX2;
	public BallMove b;
	public AudioClip[] mc;
	void Start () {
		b=transform.parent.GetComponent<BallMove>();
	}
	
	void Update () {
		js+=Time.deltaTime;
		// Every 0.3 seconds the drift speed is re-rolled as an integer from -5 to 4 and applied to
		// both X and Z.
		if(js>=0.3f){
			speed=Random.Range(-5,5);
			js=0;
		}
		transform.Translate(speed*Time.deltaTime,Random.Range(-1,-3)*Time.deltaTime,speed*Time.deltaTime);
		if(p1.hit.collider.gameObject==gameObject&&p1.isGun&&p1.NowisHittoOther){
            PlayAudioClip(mc[1], transform.position, 1f);
			// Ball numbers run 1 to 6 while rightNUM indexes colours 0 to 5, so rightNUM 2 (blue)
			// matches ball number 3, which fly gives a blue material.
			if(num==b.rightNUM+1){
				
				b.nowYes--;
				b.tip.setSimpleTips("击中！","OK");
			}
			else{
				if(b.GameTime>0){
					b.GameTime--;
					b.tip.setSimpleTips("错误！计时减少1秒！","Warm");
				}

			}

			// Re-rolling after every shot means the target colour changes with each ball hit.
			b.rightNUM=Random.Range(0,b.colorBallALL.Length);
			b.rightColor=b.colorBallALL[b.rightNUM];

			GameObject t=(GameObject)Instantiate(dieTX2,transform.position,dieTX1.transform.rotation);
			Destroy(t,1f);
			Destroy(gameObject);
		}
	}

	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.tag=="wallpz"){
			GameObject t=(GameObject)Instantiate(dieTX1,transform.position,dieTX1.transform.rotation);
            
            PlayAudioClip(mc[0], transform.position, 1f);
			Destroy(t,1f);
			Destroy(gameObject);
		}
	}
    /// <summary>
    /// Plays a clip from a temporary object, destroyed after the clip's length, so the sound
    /// outlives the destroyed ball.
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
