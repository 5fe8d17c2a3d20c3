using UnityEngine;
using Xunit;

// The tests share the game's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads a scene that the example builds, from a clean engine state.
static class TestGame
{
	static TestGame()
	{
		Scenes.Register();
	}

	public static void Load(int scene, params (string key, int value)[] prefs)
	{
		Host.Reset();
		MoPubAds.loaded.Clear();
		MoPubAds.shown.Clear();
		ModeSelection.freeMode = false;
		Constants.rateuscounter = 0;
		foreach (var pref in prefs)
			PlayerPrefs.SetInt(pref.key, pref.value);
		Host.LoadScene(scene);
		Host.Frame();
	}

	public static void Level(int level, params (string key, int value)[] prefs)
	{
		Load(Scenes.Gameplay, [("LevelNo", level), .. prefs]);
	}

	public static GameObject Child(GameObject o, string name)
	{
		return o.transform.FindChild(name).gameObject;
	}

	public static WheelCollider Wheel(GameObject machine, int i)
	{
		return machine.GetComponent<CarController>().wheels.transform.GetChild(i).GetComponent<WheelCollider>();
	}

	public static string ObjectiveText()
	{
		return Scenes.levelManager.objectivedialoge.transform.GetChild(0).GetChild(0).GetComponent<UnityEngine.UI.Text>().text;
	}
}
