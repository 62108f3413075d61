using UnityEngine;

public class SXMove : MonoBehaviour {
	// Use this for initialization
	float js;//定义计时器
    float zjs;//定义计时器
    int move;//方向
    Vector3 cs;
	void Start () {
        cs = transform.localPosition;
       
	}
	
	// Update is called once per frame
	void Update () {
  
        zjs += Time.deltaTime;
        js += Time.deltaTime;
        if (js >= 1.2f)
        {
            // Integer Range excludes 3, so speed is -3 to 2; 0 stands still.
            move = Random.Range(-3, 3);
            js = 0;
        }
        transform.Translate(Time.deltaTime * move, Time.deltaTime * -1 * move, 0);
        if (zjs >= 15)
        {
            // Snapping home every 15 s bounds the drift.
            transform.localPosition = cs;
            zjs = 0;
        }
	}
}
