/*
 * Points a SmoothFollow camera at one of five anchor transforms under a vehicle's CamerasPos
 * object, each with its own distance and height. SetDefaultCamPos must run first to find the
 * anchors. ChangeCameaNow jumps to an index, and ChangeCam cycles through views. They keep
 * separate state, so ChangeCam ignores jumps made by ChangeCameaNow.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public class CameraController : MonoBehaviour
{
	public GameObject MainCam;

	/// <summary>
	/// Null until SetDefaultCamPos runs; ChangeCameaNow skips the camera change while it is null.
	/// </summary>
	private GameObject Cameras;

	/// <summary>
	/// View for ChangeCam, 1 to 5; view n follows anchor n-1, except view 5, which reuses anchor 0
	/// turned around.
	/// </summary>
	private int cam = 1;

	public GameObject[] BlinkCamBtns;

	private void Start()
	{
	}

	public void SetDefaultCamPos(GameObject obj)
	{
		// The anchors sit under obj's first child, so obj needs a child that holds a CamerasPos
		// object.
		this.Cameras = obj.transform.GetChild(0).transform.FindChild("CamerasPos").gameObject;
		this.ChangeCameaNow(0);
	}

	private void Update()
	{
	}

	/// <summary>
	/// Index 0 to 4 picks anchor 0 to 4. Any other index leaves the camera as it is but still runs
	/// the button loop, which then switches every button off.
	/// </summary>
	public void ChangeCameaNow(int index)
	{
		if (this.Cameras != null)
		{
			if (index == 0)
			{
				// Clears any 180 degree turn that view 5 of ChangeCam left on anchor 0.
				this.Cameras.transform.GetChild(0).transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
				this.MainCam.transform.GetComponent<SmoothFollow>().target = this.Cameras.transform.GetChild(0).transform;
				this.MainCam.transform.GetComponent<SmoothFollow>().distance = 10f;
				this.MainCam.transform.GetComponent<SmoothFollow>().height = 3f;
			}
			else if (index == 1)
			{
				this.MainCam.transform.GetComponent<SmoothFollow>().target = this.Cameras.transform.GetChild(1).transform;
				this.MainCam.transform.GetComponent<SmoothFollow>().distance = 1f;
				this.MainCam.transform.GetComponent<SmoothFollow>().height = 0.2f;
			}
			else if (index == 2)
			{
				this.MainCam.transform.GetComponent<SmoothFollow>().target = this.Cameras.transform.GetChild(2).transform;
				this.MainCam.transform.GetComponent<SmoothFollow>().distance = 5f;
				this.MainCam.transform.GetComponent<SmoothFollow>().height = 1f;
			}
			else if (index == 3)
			{
				this.MainCam.transform.GetComponent<SmoothFollow>().target = this.Cameras.transform.GetChild(3).transform;
				this.MainCam.transform.GetComponent<SmoothFollow>().distance = 5f;
				this.MainCam.transform.GetComponent<SmoothFollow>().height = 1f;
			}
			else if (index == 4)
			{
				this.MainCam.transform.GetComponent<SmoothFollow>().target = this.Cameras.transform.GetChild(4).transform;
				this.MainCam.transform.GetComponent<SmoothFollow>().distance = 10f;
				this.MainCam.transform.GetComponent<SmoothFollow>().height = 4f;
			}
		}
		// Only the button at position index stays active, so the BlinkCamBtns order must match the
		// anchor order.
		for (int i = 0; i < this.BlinkCamBtns.Length; i++)
		{
			if (i == index)
			{
				this.BlinkCamBtns[i].SetActive(true);
			}
			else
			{
				this.BlinkCamBtns[i].SetActive(false);
			}
		}
	}

	public void ChangeCam()
	{
		// cam starts at 1, so the first call shows view 2; after view 5 it wraps to view 1.
		this.cam++;
		if (this.cam > 5)
		{
			this.cam = 1;
		}
		if (this.cam == 1)
		{
			this.Cameras.transform.GetChild(0).transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
			this.MainCam.transform.GetComponent<SmoothFollow>().target = this.Cameras.transform.GetChild(0).transform;
			this.MainCam.transform.GetComponent<SmoothFollow>().distance = 10f;
			this.MainCam.transform.GetComponent<SmoothFollow>().height = 3f;
		}
		else if (this.cam == 2)
		{
			this.MainCam.transform.GetComponent<SmoothFollow>().target = this.Cameras.transform.GetChild(1).transform;
			this.MainCam.transform.GetComponent<SmoothFollow>().distance = 1f;
			this.MainCam.transform.GetComponent<SmoothFollow>().height = 0.2f;
		}
		else if (this.cam == 3)
		{
			this.MainCam.transform.GetComponent<SmoothFollow>().target = this.Cameras.transform.GetChild(2).transform;
			this.MainCam.transform.GetComponent<SmoothFollow>().distance = 5f;
			this.MainCam.transform.GetComponent<SmoothFollow>().height = 1f;
		}
		else if (this.cam == 4)
		{
			this.MainCam.transform.GetComponent<SmoothFollow>().target = this.Cameras.transform.GetChild(3).transform;
			this.MainCam.transform.GetComponent<SmoothFollow>().distance = 5f;
			this.MainCam.transform.GetComponent<SmoothFollow>().height = 1f;
		}
		else if (this.cam == 5)
		{
			// Same anchor as view 1, but turned 180 degrees about Y, so the follow camera swings
			// to the opposite side.
			this.Cameras.transform.GetChild(0).transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
			this.MainCam.transform.GetComponent<SmoothFollow>().target = this.Cameras.transform.GetChild(0).transform;
			this.MainCam.transform.GetComponent<SmoothFollow>().distance = 10f;
			this.MainCam.transform.GetComponent<SmoothFollow>().height = 4f;
		}
	}
}
