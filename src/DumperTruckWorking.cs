/*
 * Tilts the dumper's back body and bar while the parent vehicle is the main car and the body flag
 * is set, with the slider's sign choosing the direction. Negative values raise the body until a
 * rotation limit is passed, where the dumper's final task is counted once. Positive values lower
 * it toward the other limit.
 */
using UnityEngine;
using UnityEngine.UI;

public class DumperTruckWorking : MonoBehaviour
{
	public GameObject DumperBackBody;
	public GameObject DumperBackBar;
	public GameObject DumperController;
	public Slider DumperBodySlider;
	void Start ()
	{
		
	}
	void Update ()
	{
		
		if (DumperBackBody.transform.parent.tag == "Maincar") 
		{
			DumperController.SetActive(true);
			if(DumperWorkingToolInput.DumperBackBodyFlag == true)
			{
				if(DumperBodySlider.value < 0)
				{
					// The limits compare the quaternion's x component, not an angle in degrees.
					// Rotation speed is 15 degrees per second times the slider value, e.g. -0.5
					// gives 7.5.
					if(DumperBackBody.transform.localRotation.x >= -0.4754253)
					{
						DumperBackBody.transform.Rotate(new Vector3(Time.deltaTime * 15 * DumperBodySlider.value,0,0));
						DumperBackBar.transform.Rotate(new Vector3(Time.deltaTime * 15 * DumperBodySlider.value,0,0));
					}
					else if(LevelManager.DumperTask + 1 == LevelManager.DumperTotalTask)
					{
						// Raising the body against its top limit is the dumper's last task.
						LevelManager.DumperTask++;
					}
				}
				else if(DumperBodySlider.value > 0)
				{
					if(DumperBackBody.transform.localRotation.x <= -0.009537593)
					{
						DumperBackBody.transform.Rotate(new Vector3(Time.deltaTime * 15 * DumperBodySlider.value,0,0));
						DumperBackBar.transform.Rotate(new Vector3(Time.deltaTime * 15 * DumperBodySlider.value,0,0));
					}
				}
		}
		}
	}
}
