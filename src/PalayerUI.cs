/*
 * Shows the player's stats from p1's static fields. Update refreshes most labels and both bars
 * every frame. setV also sets the name and is called at Start and when the menu's Player button is
 * clicked.
 */
using UnityEngine;

public class PalayerUI : MonoBehaviour
{public UILabel Work;
public UILabel Day;
public UILabel Time;
public UILabel TalentText;
public UILabel Name;
public UILabel Speed;
public UILabel Hit;
public UILabel State;
public UILabel tname;
public UIProgressBar Health;
public UIProgressBar Energy;
public UISprite[] EquipmentIcon;
void Start () {setV();
		}
	
	void Update () {
		// Each part is floored and not padded: 9.7, 5.2 and 3 show as "9:5:3".
		Time.text=Mathf.FloorToInt(p1.H)+":"+Mathf.FloorToInt(p1.M)+":"+Mathf.FloorToInt(p1.S);
		Health.value=p1.p1Health/p1.ZDp1Health;
		// Energy is divided by a fixed 100, so the bar is full at 100.
		Energy.value=p1.p1Energy/100f;
		State.text=p1.p1HealthState;
		Speed.text=""+p1.p1Speed;
		Hit.text=""+p1.p1Hit;
		Day.text="第（"+p1.p1Day+"）天";
		Work.text=p1.p1Work;
		tname.text=p1.p1Talent;
		TalentText.text=p1.p1TalentText;
	}
	public void setV()
	{Work.text=p1.p1Work;
		tname.text=p1.p1Talent;
		Day.text="第（"+p1.p1Day+"）天";
		TalentText.text=p1.p1TalentText;
		Name.text=p1.p1Name;
		Speed.text=""+p1.p1Speed;
		Hit.text=""+p1.p1Hit;
		}
}
