using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	[AddComponentMenu("Image Effects/Color Adjustments/Sepia Tone")]
	[ExecuteInEditMode]
	public class SepiaTone : ImageEffectBase
	{
		// Called by camera to apply image effect
		void OnRenderImage (RenderTexture source, RenderTexture destination)
		{
			// No parameters are passed, so the result depends only on the material's shader.
			Graphics.Blit (source, destination, material);
		}
	}
}
