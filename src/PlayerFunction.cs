/*
 * Runs the music player prop. While isUse is on and the static canUse is false, it picks a play
 * time of 15 to 59 seconds and plays one random clip. Every 3 seconds it calls P1EnergyHit(-2) and
 * shows a tip. When the time runs out, it plays all StopMC clips, registers the broken player
 * through setFixProp and resets its timers. It then sets canUse, after which any further use only
 * shows the broken tip.
 */
using UnityEngine;

public class PlayerFunction : MonoBehaviour {
	public bool isUse;//道具使用状态
	public bool setTime;
	public static bool canUse;
	public static bool fix;//损坏标记
	public AudioClip[] MCtoPlayer;//播放器播放音乐
	public AudioClip[] StopMC;//坏掉后音乐
	public float playerTime;
	public float nowTime;
	public float AddP1ETime;
	public MainGameTime mg;
	p1 p1jb;
	void Start () {
		p1jb=GameObject.Find("p1").gameObject.GetComponent<p1>();
	}
	
	void Update () {
		if (isUse) {
			if (fix && canUse) {//有着损坏标记和可播放时
				mg.setSimpleTips("播放器已损坏！无法播放","Warm");
				isUse=false;
			}
			if(!canUse){
				fix=true;
				if(!setTime){
					playerTime=Random.Range(15,60);//随机播放时间
					audio.PlayOneShot(MCtoPlayer[Random.Range(0,MCtoPlayer.Length)]);//从音乐组中播放随机音乐
					setTime=true;
				}
				if(nowTime<playerTime){//如果当期没到随机时间　则开始去计算时间
					nowTime+=Time.deltaTime;//开始播放
					AddP1ETime+=Time.deltaTime;//用来计时 来增加P1的能量
					// The timer restarts at 0 instead of subtracting 3, so the extra frame time
					// past 3 seconds is dropped.
					if(AddP1ETime>=3){//当过了3秒
						AddP1ETime=0;//重新计算时间
						p1jb.P1EnergyHit(-2);//增加2点
						mg.setSimpleTips("精神值增加2.0%！","Add");//提示增加精神值
					}
				}else{
					for(int i=0;i<StopMC.Length;i++){
						AudioSource.PlayClipAtPoint(StopMC[i],transform.position);
					}
					mg.setSimpleTips("播放器已损坏！","Warm");
					mg.setFixProp("Player","残破的播放器");
					playerTime=0;//重置随机播放时间
					nowTime=0;
					AddP1ETime=0;
					audio.Stop ();//停止播放音乐
					isUse=false;
					canUse=true;
					setTime=false;
				}
			}
		}
	}
}
