using UnityEngine;

/// <summary>
/// Handlers of the drill and cutter buttons; the static flags are read by DrillerWorking and
/// CutterWorking.
/// </summary>
public class ToolInput : MonoBehaviour {
	public static bool drillbtnPress;
	public static bool cutterbtnPress;
	public SoundManager sound1;
	void Start () 
	{
		// Statics outlive the scene, so they are reset when it loads.
		drillbtnPress = false;
		cutterbtnPress = false;
	}

	public void DrillPress()
	{
		drillbtnPress = true;
		sound1.drillSoundPlay();
	}
	public void DrillRelease()
	{
		drillbtnPress = false;
		sound1.drillSoundStop();
	}
	public void CutterPress()
	{
		cutterbtnPress = true;
		sound1.cutterSoundPlay();
	}
	public void CutterRelease()
	{
		cutterbtnPress = false;
		sound1.cutterSoundStop();
	}
}
