/*
 * Twirls the camera image around center within radius by angle. These settings and the effect
 * material go to the shared RenderDistortion helper each time the camera renders.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	[AddComponentMenu("Image Effects/Displacement/Twirl")]
	[ExecuteInEditMode]
	public class Twirl : ImageEffectBase
	{
		public Vector2 radius = new Vector2 (0.3f, 0.3f);
		public float angle = 50;
		public Vector2 center = new Vector2 (0.5f,0.5f);
		
		// Called by camera to apply image effect
		void OnRenderImage (RenderTexture source, RenderTexture destination)
		{
			ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
		}
	}
}
