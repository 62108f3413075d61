/*
 * On left click, unless p1.notUseProp is set, throws a copy of rx from GunCamera with force 2000
 * along the camera's forward. The throw ignores collisions with the player and sets LoadProp.isUse
 * so the held prop gets consumed.
 */
using UnityEngine;

public class ShabbySeekerFunction : MonoBehaviour {
	public GameObject rx;//投掷物
	GameObject p1wt;
	GameObject P1camera;
	GameObject g;
	MainGameTime mg;
	bool YS;//是否到达了高点
	float yst;//高点值
	CharacterController c;
	public AudioClip mc;
	public AudioClip mc1;
	void Start () {
		mg=GameObject.Find ("UI Root").gameObject.transform.FindChild("MainGameTime").gameObject.GetComponent<MainGameTime>();
		p1wt = GameObject.Find ("p1").gameObject;
		P1camera = p1wt.transform.FindChild ("GunCamera").gameObject;
		mg.setSimpleTips ("按下鼠标左键来往准心方向投掷！","Warm");
		c = p1wt.GetComponent<CharacterController> ();
	}
	
	void Update () {
		if (Input.GetMouseButtonDown (0) && !p1.notUseProp) {
			// Player collision detection is off only while the projectile is spawned and pushed.
			// It is turned back on at the end of this block.
			c.detectCollisions = false;//关闭碰撞
			mg.setSimpleTips ("扔出了皮鞋！","OK");
			AudioSource.PlayClipAtPoint (mc, transform.position);
			AudioSource.PlayClipAtPoint (mc1, transform.position);
			g= (GameObject)Instantiate(rx, P1camera.transform.position-transform.forward*0, transform.localRotation);//实例化物体
			Physics.IgnoreCollision(g.gameObject.collider,p1wt.collider);
			g.name="Shabby seeker2";
			g.gameObject.rigidbody.AddForce(P1camera.transform.forward*2000);
			// LoadProp raises this count again when it handles isUse, so a throw it consumes
			// leaves the count unchanged.
			p1.nowRoomWT.GetComponent<NewRoom>().p1NowUsePropNum--;
			LoadProp.isUse=true;
			c.detectCollisions=true;
		}
	}
}
