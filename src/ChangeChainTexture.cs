/*
 * Scrolls this renderer's texture according to the first wheel collider's rpm on the parent
 * vehicle, but only while that vehicle is tagged Maincar.
 */
using UnityEngine;

public class ChangeChainTexture : MonoBehaviour {
	CarController carscript;
	// Use this for initialization
	void Start () {
		
		carscript = transform.parent.GetComponent<CarController>();	
	}
	
	// Update is called once per frame
	void Update () {
		if (carscript != null) 
		{
			if(transform.parent.tag == "Maincar")
			{
				// Within ±0.2 rpm the offset is left as it was. Otherwise it is set to Time.time
				// times the current rpm, not accumulated over frames.
				if(carscript.wheels.transform.GetChild(0).GetComponent<WheelCollider>().rpm > 0.2f || carscript.wheels.transform.GetChild(0).GetComponent<WheelCollider>().rpm < -0.2f)
				{
					transform.GetComponent<Renderer>().material.mainTextureOffset = new Vector2(0,Time.time*(carscript.wheels.transform.GetChild(0).GetComponent<WheelCollider>().rpm));
				}
			}
		}
	}
}
