/*
 * Raises the engine sound's pitch while gas is applied and lowers it otherwise, reading the
 * CarController on the same object. Only an object tagged Maincar gets that controller, so on any
 * other object Update does nothing.
 */
using UnityEngine;

public class CarAudioController : MonoBehaviour
{
	public AudioClip Reversesound;

	public AudioClip breaksound;

	public AudioClip accelerationsound;

	public AudioClip caridle;

	public AudioSource carIdle_audio;

	public AudioSource race_break_audio;

	private CarController carscript;

	private void Start()
	{
		if (base.tag == "Maincar")
		{
			Debug.Log("name : " + base.name);
			this.carscript = base.GetComponent<CarController>();
			this.carIdle_audio.clip = this.caridle;
		}
	}

	private void Update()
	{
		if (this.carscript != null)
		{
			Debug.Log("not nullll");
			if ((this.carscript.isForwardGear && this.carscript.apply_gas && !this.carscript.apply_brakes) || (this.carscript.apply_gas && !this.carscript.isForwardGear))
			{
				Debug.Log("pitch alow");
				// The pitch rises by 0.01 per frame to about 1.41 and falls by 0.02 per frame to
				// about 0.58, so it drops twice as fast as it climbs.
				if (this.carIdle_audio.pitch <= 1.4f)
				{
					this.carIdle_audio.pitch += 0.01f;
				}
			}
			else if (!this.carscript.apply_gas || (!this.carscript.apply_gas && !this.carscript.isForwardGear))
			{
				if (this.carIdle_audio.pitch >= 0.6f)
				{
					this.carIdle_audio.pitch -= 0.02f;
				}
			}
		}
	}
}
