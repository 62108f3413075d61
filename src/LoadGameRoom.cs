/*
 * Waits two seconds, then asynchronously loads the scene named in MainUI.LoadRoomName, while
 * Update copies the load progress into the bar's fill each frame.
 */
using UnityEngine;
using System.Collections;

public class LoadGameRoom: MonoBehaviour {
	AsyncOperation async;
	public UISprite bar;
	void Start () {
		StartCoroutine(loadScene());
	}
	
	void Update () {
		if(async!=null)
		{
			bar.fillAmount=async.progress;
		}
	}
	
	IEnumerator loadScene()
	{
		yield return new WaitForSeconds(2.0f);
	
		async=Application.LoadLevelAsync(MainUI.LoadRoomName);

		yield return async;

	}
}
