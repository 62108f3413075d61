/*
 * On start, wipes all saved preferences if the stored version key differs from VGame. After 13
 * seconds it either loads the "load" scene or shows winNum with a random number whose derived code
 * the user must enter. Both buttons route to okok.
 */
using UnityEngine;

public class F : MonoBehaviour
{
    float time;
    string VGame = "1.3";
    public AudioClip mc;

    bool  issetr;
    public static  bool  isJH;
    public  GameObject  winNum;
    public  GameObject  ok;
    public  GameObject  outto;
    public  GameObject  fl;
    public  GameObject  nowfl;
    public  UIInput   inp;
    public UILabel now;
    int r;//生成的随机数 

    public  string yes;


    void Start()
    {
        // A missing key is treated the same as a mismatch.
        if (!PlayerPrefs.HasKey("版本号"))
        {

            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetString("版本号", VGame);
            print("版本号不符");

        }
        else
        {
            if (PlayerPrefs.GetString("版本号") != VGame)
            {
                PlayerPrefs.DeleteAll();
                PlayerPrefs.SetString("版本号", VGame);
                print("版本号不符");

            }
            else
            {
                print("版本号正确");
            }
        }
        AudioSource.PlayClipAtPoint(mc, transform.position);
        UIEventListener.Get(ok).onClick = okok;
        UIEventListener.Get(outto).onClick = okok;

        if (PlayerPrefs.HasKey ("激活") && PlayerPrefs.GetInt ("激活") == 1) {
		
			isJH= true;
		}
		isJH = true;
    }


    void Update()
    {
        time += Time.deltaTime;
        // time keeps growing, so this branch runs on every frame after 13 seconds.
        if (time >= 13)
        {
            if (isJH)
            {
                MainUI.LoadRoomName = "main";
                Application.LoadLevel("load");
            }
            else
            {
                winNum.SetActive(true);
                // issetr keeps r and its code fixed after the first pass.
                if (issetr == false)
                {
                    r = UnityEngine.Random.Range(2000, 100000);//生成2000到100000之间的随机数 
                    now.text = r + "";
                    // Addition runs before concatenation, so r = 5000 gives 6993 and then
                    // "699388".
                    yes = r + 1993 + "88";
                    issetr = true;
                }

            }

        }
    }
    public void okok(GameObject button)
    {
        if (button.name == "ok")
        {
            // The expected code is recomputed from r with the same formula as yes.
            if (inp.value == r + 1993 + "88")
            {
                MainUI.LoadRoomName = "main";
                Application.LoadLevel("load");
                PlayerPrefs.SetInt("激活",1);
            }
            else
            {

                // Removes the previous failure message so that only one stays under winNum.
                if (nowfl)
                {
                    Destroy(nowfl);
                }

                nowfl = Instantiate(fl, transform.position, fl.transform.localRotation) as GameObject;
                nowfl.transform.parent = winNum.transform;
                nowfl.transform.localPosition = fl.transform.localPosition;
                nowfl.transform.localScale = fl.transform.localScale;
            }
        }
        else
        {
            // Any button not named "ok", such as outto, quits.
            Application.Quit();
        }
    }

  

}
