/*
 * Opens this box after the root room's NewRoom raises P1Trigger3, and then replaces the box with a
 * prop. Each frame while the flag is set, it plays "open" and plays mc2 once. After half a second
 * it spawns PropR.nowStaticSelectProp under the room's TheOrgan/PropFly, clears that shared
 * selection, plays mc, spawns tx and destroys itself.
 */
using UnityEngine;

public class BoxProp : MonoBehaviour {
	
	private float t;
	public GameObject tx;
	public AudioClip mc;
	public AudioClip mc2;
	private bool mckz;
	// Use this for initialization
	private void Start () {
	}
	
	// Update is called once per frame
	private void Update () {
		if(this.transform.root.GetComponent<NewRoom>().P1Trigger3==true)
		{
			animation.Play("open");
			if(!mckz){
				PlayAudioClip(mc2, transform.position, 1.0F);
				mckz=true;
				}
			t+=Time.deltaTime;
			// t grows only on frames where the trigger is set, so the prop appears after 0.5 s of
			// trigger time.
			if(t>=0.5)
			{
				print(PropR.nowStaticSelectProp+"aa");
				if(PropR.nowStaticSelectProp)
				{
					GameObject prop= (GameObject)Instantiate(PropR.nowStaticSelectProp, base.transform.position, PropR.nowStaticSelectProp.transform.localRotation);
					prop.name=PropR.nowStaticSelectProp.name;
			
					prop.transform.parent=this.transform.root.GetComponent<NewRoom>().transform.FindChild("TheOrgan").transform.FindChild("PropFly");
					// Sets y to a fixed -3.44 inside PropFly and copies only x and z from the box.
					prop.transform.localPosition=new Vector3(this.transform.localPosition.x,-3.44f,this.transform.localPosition.z);
									
				}
				// Cleared after use, so a later box that reads it before PropR.RaP sets it again
				// spawns no prop.
				PropR.nowStaticSelectProp=null;
				PlayAudioClip(mc, transform.position, 1.0F);
				Instantiate(tx, base.transform.position, tx.transform.localRotation);
				Destroy(this.gameObject);
			}
		}
	}
	
	AudioSource PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
	     GameObject go = new GameObject ("One shot audio"); //创建游戏物体
	     go.transform.position = position; //游戏物体的位置设为目标位置 
	 
	     AudioSource source = (AudioSource)go.AddComponent ("AudioSource"); //添加声音源组件
	     source.audio.rolloffMode = AudioRolloffMode.Linear;
	 
	     source.clip = clip;
	     source.volume = volume;
	     source.Play (); //只播放一次 
	 
	     // The temporary object lives exactly as long as the clip, and the returned source is
	     // destroyed with it.
	     GameObject.Destroy (go, clip.length); //销毁游戏对象 
	 
	    return source;
	}
	
}
