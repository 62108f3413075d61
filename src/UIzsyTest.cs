/*
 * Each frame sets the UIRoot's manualHeight so a 1366x768 layout fits by width on screens
 * proportionally taller than the design.
 */
using UnityEngine;
using System;

public class UIzsyTest : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		AdaptiveUI();
	}

	static void AdaptiveUI()
	{
		int designWidth=1366;
		int designHeight=768;
		UIRoot root = GameObject.FindObjectOfType<UIRoot>();

		if (root != null)
		{
			// For 1024x768, 0.75 exceeds 0.5622, so manualHeight is 1366/1024*768 = 1024.5,
			// rounded to 1024.
			if (Convert.ToSingle(Screen.height) / Screen.width > Convert.ToSingle(designHeight) / designWidth)
			{
				root.manualHeight = Mathf.RoundToInt(Convert.ToSingle(designWidth) / Screen.width * Screen.height);
			}
			else
			{
				root.manualHeight = designHeight;
			}
		}
	}

}
