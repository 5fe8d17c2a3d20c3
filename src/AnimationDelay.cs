/*
 * Starts the attached Animation's default clip delay seconds in, rather than at zero.
 */
using UnityEngine;

public class AnimationDelay : MonoBehaviour
{
	public float delay = 30f;

	private void Start()
	{
		GetComponent<Animation>() [GetComponent<Animation>().clip.name].time = this.delay;
	}

	private void Update()
	{
	}
}
