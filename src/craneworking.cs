using UnityEngine;

/// <summary>
/// Turns the excavator arm with the held control's slider while the machine is the main car; the
/// flags and sliders come from ExcavatorWorkingToolsInput.
/// </summary>
public class craneworking : MonoBehaviour
{
	/// <summary>
	/// Set while the bucket is turned open, which tells ScoopWorking to drop its load; curling it
	/// clears it so it can scoop again.
	/// </summary>
	public static bool ScoopNow;
	public GameObject CraneBase;
	public GameObject Boom;
	public GameObject Dipper;
	public GameObject Bucket;
	public ExcavatorWorkingToolsInput toolsInput;
	void Start ()
	{
		ScoopNow = false;
	}
	void Update ()
	{
		if (tag == "Maincar") 
		{
			if (ExcavatorWorkingToolsInput.rotatecrane)
			{
				CraneBase.transform.Rotate(0, toolsInput.RotateInputSlider.value, 0);
			}
			if (ExcavatorWorkingToolsInput.rotateup)
			{
				Boom.transform.Rotate(toolsInput.BoomInputSlider.value, 0, 0);
			}
			if (ExcavatorWorkingToolsInput.craneextend)
			{
				Dipper.transform.Rotate(toolsInput.DipperInputSlider.value, 0, 0);
			}
			if (ExcavatorWorkingToolsInput.CraneToolflag)
			{
				Bucket.transform.Rotate(toolsInput.ToolInputSlider.value, 0, 0);
				if (toolsInput.ToolInputSlider.value < 0)
				{
					ScoopNow = true;
				}
				else if (toolsInput.ToolInputSlider.value > 0)
				{
					ScoopNow = false;
				}
			}
		}
	}
}
