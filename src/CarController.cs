/*
 * Drives a wheeled vehicle through WheelColliders each frame. Update reads steering, turns the
 * gas, brake and gear flags into motor and brake torque, and switches the brake and reverse light
 * objects. The children of wheels are used by index: the first two steer and, with four-wheel
 * drive, also get motor torque, while the rest always drive. Holding the brakes starts a
 * one-second coroutine that makes the main car's rigidbody kinematic, and releasing them cancels
 * it. Pause clears the flags and holds every wheel with brake torque.
 */
using UnityEngine;
using System.Collections;

public class CarController : MonoBehaviour 
{
	public SteeringWheel steerwheel;
	public bool isDumper;
	/// <summary>
	/// Parent of the WheelCollider children, in index order; MoveTheTyres expects tyre's children
	/// in the same order.
	/// </summary>
	public GameObject wheels;
	public GameObject tyre;
	public Vector3 Center_of_Mass;
	public Vector3 Center_of_Mass_Break;
	public float maxSteer = 30;
	/// <summary>
	/// Start overwrites this with 270 divided by the stored steer setting, e.g. 270/20 = 13.5 with
	/// the default.
	/// </summary>
	public float divider=30.0f;
	public float enginePower;
	public float power;
	public float brake;
	public float steer;
	public bool isForwardGear;
	public bool apply_gas;
	public bool apply_brakes;	
	public bool isPaused;
	CarController carscript;
	public bool isFourWheelDrive;
	public GameObject BackLights;
	public GameObject ReverseLights;
	public GameObject tyreParticles;
	public Texture TruckContorls;
	public Texture ExcuvatorControls;
	public SetCarStyle SetStyleofvehicle;
	public enum SetCarStyle
	{
		Simple,Chain
	}
	public ControlsTexture CT;
	public enum ControlsTexture
	{
		Truck,Excuvator
	}
	string previousCollider = string.Empty;
	bool touchDown;
	/// <summary>
	/// Set while a Break coroutine is waiting, so Update does not start a second one every frame.
	/// </summary>
	bool breakPending;
	void Start ()
	{
		GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
		isForwardGear = true;
		apply_gas = false;
		apply_brakes = true;
		carscript = (CarController) transform.GetComponent("CarController");
		divider = 270f/PlayerPrefs.GetInt("steer",20);
		if (PlayerPrefs.GetInt("fourwheeldrive") == 1) 
		{
			isFourWheelDrive = true;
		} 
		else 
		{
			isFourWheelDrive = false;
		}
	}
	/// <summary>
	/// Waits one second of scaled time, then clears the pending flag and, for the main car only,
	/// makes the rigidbody kinematic so physics stops moving it.
	/// </summary>
	IEnumerator Break()
	{
			yield return new WaitForSeconds(1.0f);
			breakPending = false;
			if (tag == "Maincar")
			{
				GetComponent<Rigidbody>().isKinematic = true;
			}
	}
	void Update ()
	{
        if(PlayerPrefs.GetInt("steering") == 1)
        {
            steer = steerwheel.GetClampedValue();
        }
		if (apply_brakes == true) 
		{
			// One freeze is pending at a time.
			if (breakPending == false)
			{
				breakPending = true;
				StartCoroutine(Break());
			}
		} 
		else
		{
			// Releasing the brakes drops the pending freeze.
			breakPending = false;
			StopAllCoroutines();
			// Undoes a freeze that Break may already have applied.
			if(tag == "Maincar")
			GetComponent<Rigidbody>().isKinematic = false;
		}
		if (tag != "Maincar") 
		{
			// Any vehicle not tagged Maincar has its brakes forced on every frame, so it stays
			// braked unless apply_gas is also set.
			apply_brakes = true;
		}
		if (apply_brakes == true && apply_gas == false) 
		{
			EnableBackLights();
		}
		else
		{
			DisableBackLights();
		}
		if (apply_gas == true && isForwardGear == false) 
		{
			EnableReverseLights();
		}
		else
		{
			DisableReverseLights();
		}
		GetComponent<Rigidbody>().centerOfMass = Center_of_Mass;
		// Both are reset each frame, so a flag cleared elsewhere stops its torque on the next
		// Update.
		power = 0;
		brake = 0;
		if (apply_gas == true) 
		{
			if(isForwardGear == true)
			{
				// The sign picks the direction and enginePower scales it below, e.g. enginePower
				// 500 gives 300 motor torque forward or -300 in reverse.
				power = 0.6f;
			}
			else
			{
				power = -0.6f;
			}
		} 
		else if (apply_brakes == true) 
		{
			// A separate centre of mass is used while braking; the centerOfMass line above
			// restores the normal one every frame before this.
			GetComponent<Rigidbody>().centerOfMass = Center_of_Mass_Break;
			// Gas takes priority: with both flags set, brake stays 0. Brake torque scales with
			// mass, e.g. mass 2000 gives 3000.
			brake = GetComponent<Rigidbody>().mass*1.5f;
		}
        
		power = power* enginePower*1f;
		// On mobile the steer value, set from the on-screen wheel when that setting is on, is
		// scaled by maxSteer; elsewhere a fixed 30 times the Horizontal axis is used.
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
		{
            for (int i = 0; i < 2; i++)
            {
                wheels.transform.GetChild(i).GetComponent<WheelCollider>().steerAngle = maxSteer * steer;
            }
		} 
		else 
		{
			for (int i = 0; i < 2; i++)
			{
				wheels.transform.GetChild(i).GetComponent<WheelCollider>().steerAngle = 30 * Input.GetAxis("Horizontal");
			}
		}
        
		if(brake > 0)
		{
			for (int i = 0; i < wheels.transform.childCount; i++) 
			{
				wheels.transform.GetChild(i).GetComponent<WheelCollider>().brakeTorque = brake;
			}
			// Only wheels from index 2 have their motor torque cleared here.
			for (int i = 2; i < wheels.transform.childCount; i++) 
			{
				wheels.transform.GetChild(i).GetComponent<WheelCollider>().motorTorque = 0;
			}
		}
		else
		{
			for (int i = 0; i < wheels.transform.childCount; i++) 
			{
				wheels.transform.GetChild(i).GetComponent<WheelCollider>().brakeTorque = 0;
			}
			// The wheels from index 2 drive; the four-wheel-drive loop below adds the front pair.
			for (int i = 2; i < wheels.transform.childCount; i++) 
			{
				wheels.transform.GetChild(i).GetComponent<WheelCollider>().motorTorque = power;
			}	
			if(isFourWheelDrive == true)
			{
				for (int i = 0; i < 2; i++) 
				{
					wheels.transform.GetChild(i).GetComponent<WheelCollider>().motorTorque = power;
				}
			}
		}
		// Only the main car's visible tyres are animated.
		if (tag == "Maincar") 
		{
			MoveTheTyres();
		}	
	}
	void EnableTyrePaticles()
	{
		if (tyreParticles != null)
		{
			tyreParticles.SetActive(true);
		}
	}
	void DisableTyreParticles()
	{
		if (tyreParticles != null)
		{
			tyreParticles.SetActive(false);
		}
	}
	void EnableBackLights()
	{
		if (BackLights != null) 
		{
			BackLights.SetActive(true);
		}
	}
	void DisableBackLights()
	{
		if (BackLights != null) 
		{
			BackLights.SetActive(false);
		}
	}
	void EnableReverseLights()
	{
		if (ReverseLights != null) 
		{
			ReverseLights.SetActive(true);
		}
	}
	void DisableReverseLights()
	{
		if (ReverseLights != null) 
		{
			ReverseLights.SetActive(false);
		}
	}
	/// <summary>
	/// Spins every tyre child by rpm × 6 degrees per second, i.e. rpm × 360/60, so 60 rpm gives 360
	/// degrees per second. For the first two, the local rotation is then replaced with a yaw equal
	/// to the steer angle, so the roll goes onto their first child instead. That lets a front tyre
	/// pivot on its parent and roll on its child.
	/// </summary>
	public void MoveTheTyres()
	{
		if (tyre != null) 
		{
			for (int j = 0; j < tyre.transform.childCount; j++) 
			{
				tyre.transform.GetChild(j).Rotate(wheels.transform.GetChild(j).GetComponent<WheelCollider>().rpm * 6 * Time.deltaTime, 0, 0);
			}
			for (int i = 0; i < 2; i++) 
			{
				tyre.transform.GetChild(i).localRotation = Quaternion.Euler(0, wheels.transform.GetChild(i).GetComponent<WheelCollider>().steerAngle, 0);
				tyre.transform.GetChild(i).transform.GetChild(0).Rotate(wheels.transform.GetChild(i).GetComponent<WheelCollider>().rpm * 6 * Time.deltaTime, 0, 0);
			}
		}
	}
	/// <summary>
	/// Clears both flags and the torque values. Every wheel gets brake torque of mass × 0.9, e.g.
	/// 900 for mass 1000, and the driven wheels lose motor torque.
	/// </summary>
	public void Pause(bool paused)
	{
		isPaused = paused;
		power = 0;
		brake = 0;
		apply_brakes = false;
		apply_gas = false;
		for (int i = 0; i < wheels.transform.childCount; i++) 
		{
			wheels.transform.GetChild(i).GetComponent<WheelCollider>().brakeTorque = GetComponent<Rigidbody>().mass*0.9f;
		}
		for (int i = 2; i < wheels.transform.childCount; i++) 
		{
			wheels.transform.GetChild(i).GetComponent<WheelCollider>().motorTorque = 0;
		}
	}
}
