// Stand-in for the standard assets' SmoothFollow camera, without the damping.
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	public class SmoothFollow : MonoBehaviour
	{
		public Transform target;
		public float distance = 10f;
		public float height = 5f;

		// Puts the camera distance behind and height above the target, looking at it.
		void LateUpdate()
		{
			if (!target)
				return;
			transform.position = target.position - target.forward * distance + new Vector3(0, height, 0);
			transform.LookAt(target);
		}
	}
}
