/*
 * Toggles a knife on the LoadKnife button. Equipping records and destroys the held gun through
 * GunLoadToP1, and unequipping re-equips that gun and destroys the knife instance k. While the
 * knife is out, Update drives the Animator's Walk and Hit flags from movement and Fire1. It also
 * sets p1.NowisHittoOther when a swing starts while otherwt matches p1.HitWT.
 */
using UnityEngine;

public class KnifeHit : MonoBehaviour {
		private GunLoadToP1 gjb;
		public  GameObject lastGun;
		public  GameObject k;
		private  Animator nowAnimator;
		private AnimatorStateInfo nowInfo;
		public GameObject knifewt;
		public  bool haveK;
		public  bool canUseK;
		public GameObject otherwt;
		public static  bool isK;
		// Use this for initialization
		void Start () {
		gjb=GetComponent<GunLoadToP1>();
		nowAnimator=knifewt.GetComponent<Animator>();
		haveK=true;
		canUseK=false;
		isK=false;
		}
		
		// Update is called once per frame
		void Update () {
		// nowAnimator starts as the prefab's Animator and loadKnife switches it to the spawned
		// knife's. The check skips the read while neither exists.
		if (nowAnimator) {
						nowInfo = nowAnimator.GetCurrentAnimatorStateInfo (0);
				}
		if(Input.GetButtonDown("LoadKnife")&&haveK)
		{
			if(canUseK==false)
			{
				loadKnife(knifewt);
				canUseK=true;
			}
			else
			{
				// Switching back re-equips the gun the knife replaced, if there was one.
				if(lastGun)
				{
					gjb.loadGun(lastGun);
					p1.isGun=true;
					lastGun=null;
				}
				Destroy(k);
				canUseK=false;
				isK=false;
			}
		}
		if(canUseK)
		{
			// Hit is cleared once the Hit-tagged state is entered, so one press plays one swing.
			if(nowInfo.IsTag("Hit"))
			{
			nowAnimator.SetBool("Hit", false);
			}
			if(Input.GetAxis("Horizontal")!=0 || Input.GetAxis("Vertical")!=0)
			{
				if(!nowInfo.IsTag("Hit"))
				{
					nowAnimator.SetBool("Walk", true);
				}
			}
			else
			{
				nowAnimator.SetBool("Walk", false);
			}
			if(Input.GetButtonDown("Fire1") && !nowInfo.IsTag("Hit"))
			{
				nowAnimator.SetBool("Hit", true);
				if(otherwt==p1.HitWT)
				{
					p1.NowisHittoOther=true;
				}
			}
			else
			{
				p1.NowisHittoOther=false;
			}

		}
		
		}
		public void loadKnife(GameObject kn)
		{
			if(p1.isGun==true)
			{
				for(int i =0;i<gjb.GunAll.Length;i++)
				{
					// The held gun is matched to its GunAll entry by name, so lastGun holds the
					// source object that loadGun can re-equip later.
					if(gjb.GunAll[i].name==gjb.nowP1TakeGun.name)
					{
						lastGun=gjb.GunAll[i];
						break;
					}
				}
				Destroy(gjb.nowP1TakeGun);

			}
			p1.isGun=false;
			k=Instantiate(kn, transform.localPosition+kn.transform.localPosition, kn.transform.localRotation)as GameObject;
			k.name=knifewt.name;
			k.transform.parent=this.transform;
			k.transform.localPosition=kn.transform.localPosition;
			k.transform.localRotation=kn.transform.localRotation;
			nowAnimator=k.GetComponent<Animator>();
			gjb.nowGunNum=9;
			isK=true;
			gjb.GunIcon.spriteName=kn.name;
			for(int i = 0; i < gjb.GunBulletIcon.Length; i++)
			{
				gjb.GunBulletIcon[i].SetActive(false);
			}
			gjb.PlayerUIwt.EquipmentIcon[0].GetComponent<UISprite>().spriteName=kn.name+" 1";
			gjb.SetoneMC=false;
		}

}
