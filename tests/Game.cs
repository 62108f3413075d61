// Test helper: starts a scene stand-in through the host from a clean state.
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
	static bool registered;

	public static void Start(string scene)
	{
		if (!registered) { Scenes.RegisterAll(); registered = true; }
		PlayerPrefs.DeleteAll();
		Host.Errors.Clear();
		Host.Log.Clear();
		Host.QuitRequested = false;
		Time.timeScale = 1;
		Screen.SetResolution(1024, 768, false);
		Host.Load(scene);
	}

	public static GameObject Find(string path) { return Host.Find(path); }

	public static void NoErrors() { Assert.Empty(Host.Errors); }
}
