/*
 * Counts in the shared NUM how many instances have isHaveAI set, with f making each change count
 * once, and keeps not true while a collider tagged wallpz touches this one.
 */
using UnityEngine;

public class BR : MonoBehaviour {
	public bool isHaveAI;
	public bool f;
	public static int NUM;
	public bool not;
	public GameObject nowG;
	// Use this for initialization
	void Start () {
		NUM=0;
	}
	
	// Update is called once per frame
	void Update () {
		if(isHaveAI)
		{
			if(f==false)
			{
			NUM=NUM+1;
			f=true;
			}
		}
		else
		{
			if(f==true)
			{
			NUM=NUM-1;
			f=false;
			}
		}
	}
	void OnTriggerStay(Collider other )
	{
		if(other.tag=="wallpz")
		{
			if(not==false)
			{
				not=true;
			}
		}
	}
	void OnTriggerExit(Collider other )
		{
		if(other.tag=="wallpz")
		{
			not=false;
		}
	}
}
