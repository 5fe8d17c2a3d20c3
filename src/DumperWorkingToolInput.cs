/*
 * UI callbacks for the dumper controls. A press starts the machinery sound and sets a static flag
 * that DumperTruckWorking polls. Release zeroes the slider, clears both flags and stops the sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class DumperWorkingToolInput : MonoBehaviour {
	public static bool DumperBackBarFlag;
	public static bool DumperBackBodyFlag = false;
	public SoundManager sound1;
	public Slider DumperBodySlider;
	void Start () 
	{
		
	}
	void Update () 
	{
	
	}
	public void ReleaseButton()
	{
		print ("released");
		DumperBodySlider.value = 0;
		DumperBackBodyFlag = false;
		DumperBackBarFlag = false;
		sound1.StopCranePartsSound();
	}

	public void DumperBody()
	{
		sound1.PlayCranePartsSound();
		DumperBackBodyFlag = true;
	}

	public void DumperBack()
	{
		sound1.PlayCranePartsSound();
		DumperBackBarFlag = true;
	}
}
