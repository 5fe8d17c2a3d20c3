/*
 * UI callbacks for the excavator controls. Each press starts the machinery sound and sets one
 * static flag for other scripts to read. The single release handler zeroes all four sliders,
 * clears every flag and stops the sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class ExcavatorWorkingToolsInput : MonoBehaviour {
	public static bool rotatecrane = false;
	public static bool rotateup = false;
	public static bool craneextend = false;
	public static bool CraneToolflag = false;
	public static float speed = 0;
	public Slider RotateInputSlider;
	public Slider DipperInputSlider;
	public Slider BoomInputSlider;
	public Slider ToolInputSlider;
	public SoundManager sound1;
	void Start () 
	{
		// Reset on start because static fields keep their values across scene loads.
		rotatecrane = false;
		rotateup = false;
		craneextend = false;
		CraneToolflag = false;
		speed = 0;
	}
	void Update () 
	{
		
	}

	public void RoateCrane()
	{
		rotatecrane = true; 
		sound1.PlayCranePartsSound();
	}
	public void RotateOnPressButton()
	{
		print ("in f-u kndfdksfjk-ds-");
	}
	public void ReleaseRotateButton()
	{
		print ("released");
		RotateInputSlider.value = 0;
		DipperInputSlider.value = 0;
		BoomInputSlider.value = 0;
		ToolInputSlider.value = 0;
		rotatecrane = false;
		rotateup = false;
		craneextend = false;
		CraneToolflag = false;
		sound1.StopCranePartsSound();
	}
	public void RotateUp()
	{
		sound1.PlayCranePartsSound();
		rotateup = true;
	}
	public void CraneExtend()
	{
		sound1.PlayCranePartsSound();
		craneextend = true;
	}
	public void CraneTool()
	{
		sound1.PlayCranePartsSound();
		CraneToolflag = true;
	}
}
