/*
 * Moves a blind-trial ball with random drift and scores it against the parent BallMoveF when the
 * player's gun hit lands on it. A match lowers nowYes; a miss costs a second while time remains.
 * Unlike ball, a shot leaves the target colour unchanged for the rest of the round.
 */
using UnityEngine;

public class ballF : MonoBehaviour {
	public int speed;
	public int num;
	float js;
	public GameObject dieTX1;
	public GameObject dieTX2;
	public BallMoveF bf;
	public AudioClip[] mc;
	void Start () {
		bf=transform.parent.GetComponent<BallMoveF>();
	}
	
	void Update () {
		js+=Time.deltaTime;
		// Every 0.3 seconds a new integer speed from -5 to 4 is drawn and used for both X and Z
		// drift.
		if(js>=0.3f){
			speed=Random.Range(-5,5);
			js=0;
		}
		transform.Translate(speed*Time.deltaTime,Random.Range(-1,-3)*Time.deltaTime,speed*Time.deltaTime);


		if(p1.hit.collider.gameObject==gameObject&&p1.NowisHittoOther&&p1.isGun){
            PlayAudioClip(mc[1], transform.position, 1f);
			// With BallMoveF's colour list, rightNUM 1 ("red") matches ball number 2, which fly
			// gives a red material.
			if(num==bf.rightNUM+1){
				
				bf.nowYes--;
				bf.mg.setSimpleTips("击中！","OK");
			}
			else{
				// The one-second penalty applies only while GameTime is positive.
				if(bf.GameTime>0){
					bf.GameTime--;
					bf.mg.setSimpleTips("错误！计时减少1秒！","Warm");
				}

			}
			GameObject t=(GameObject)Instantiate(dieTX2,transform.position,dieTX1.transform.rotation);
			Destroy(t,1f);
			Destroy(gameObject);
		}
	}

	void OnCollisionEnter(Collision collision) {
		// Wall hits end with the dieTX1 effect and shot balls with dieTX2; each effect copy is
		// destroyed after one second.
		if(collision.gameObject.tag=="wallpz"){
            PlayAudioClip(mc[0], transform.position, 1f);
			GameObject t=(GameObject)Instantiate(dieTX1,transform.position,dieTX1.transform.rotation);
			Destroy(t,1f);
			Destroy(gameObject);
		}
	}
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
