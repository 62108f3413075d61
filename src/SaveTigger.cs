/*
 * Offers a save when an object named p1 enters the trigger. It pauses the player with
 * setP1NotGame, fills the labels of mg.HCWindow and routes both buttons to SaveW. SaveW resumes
 * play and acts only for the button named ok, and only while the 存数 count is below SaveZD. In that
 * case it advances p1.p1Day, costs 20 energy and 10 health, and calls SaveGame.
 */
using UnityEngine;

public class SaveTigger : MonoBehaviour {
	MainGameTime mg;
	SaveAndLoad sl;
	p1 p1jb;
	int SaveZD=9;
	public AudioClip p1mc;
	public bool isSave;
	// Use this for initialization
	void Start () {
		p1jb=GameObject.Find("p1").GetComponent<p1>();
		mg=GameObject.Find("MainGameTime").GetComponent<MainGameTime>();
		sl=GameObject.Find("p1").GetComponent<SaveAndLoad>();
		mg.setSimpleTips("附近有可以休息的地点","OK");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.name=="p1" && isSave==false)
		{
		p1jb.setP1NotGame();
		mg.HCWindow.SetActive(true);
		mg.HCWindow.transform.FindChild("title").transform.FindChild("Label").GetComponent<UILabel>().text="是否保存记录？";
		mg.HCWindow.transform.FindChild("ok").transform.FindChild("Label").GetComponent<UILabel>().text="是的";
		mg.HCWindow.transform.FindChild("not").transform.FindChild("Label").GetComponent<UILabel>().text="不是！";
		UIEventListener.Get(mg.HCok).onClick=SaveW;
		UIEventListener.Get(mg.HCnot).onClick=SaveW;
		}
	}
	void SaveW(GameObject button)
	{
		mg.HCWindow.SetActive(false);
		p1jb.setP1OKtGame();
		if(button.name=="ok")
		{
			if(PlayerPrefs.GetInt("存数")<SaveZD)
			{
				// isSave keeps this trigger from offering a save again.
				isSave=true;
				p1.p1Day=p1.p1Day+1;
				AudioSource.PlayClipAtPoint(p1mc , transform.position);
				mg.setQBlackWt(2.0f,"休息了一天");
				p1jb.P1EnergyHit(-20);
				p1jb.P1HealthHit(-10);
				sl.SaveGame();
			}
			else
			{
				mg.setSimpleTips("存档失败！最多"+SaveZD+"个玩家存档！","Warm");
			}

		}
	}
}
