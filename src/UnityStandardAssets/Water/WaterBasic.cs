/*
 * Scrolls the water's wave offset over time, also in the editor. It writes to the shared material,
 * so every object that uses it moves together.
 */
using UnityEngine;

namespace UnityStandardAssets.Water
{
	[ExecuteInEditMode]
	public class WaterBasic : MonoBehaviour
	{
		private void Update()
		{
			Renderer renderer = GetComponent<Renderer>();
			if (!renderer)
			{
				return;
			}
			Material sharedMaterial = renderer.sharedMaterial;
			if (!sharedMaterial)
			{
				return;
			}
			Vector4 waveSpeed = sharedMaterial.GetVector("WaveSpeed");
			float waveScale = sharedMaterial.GetFloat("_WaveScale");
			float t = Time.time / 20f;
			Vector4 offset = waveSpeed * (t * waveScale);
			// Wrapping into 0 to 1 keeps the offset bounded as time grows: a component of 2.3
			// becomes 0.3.
			Vector4 offsetClamped = new Vector4(Mathf.Repeat(offset.x, 1f), Mathf.Repeat(offset.y, 1f), Mathf.Repeat(offset.z, 1f), Mathf.Repeat(offset.w, 1f));
			sharedMaterial.SetVector("_WaveOffset", offsetClamped);
		}
	}
}
