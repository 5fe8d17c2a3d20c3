// Stand-in for the standard assets' image effect base and distortion helper: they set the
// material's parameters and blit, with no shader run.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class ImageEffectBase : MonoBehaviour
	{
		public Shader shader;
		Material effectMaterial;

		// Made once from the shader.
		protected Material material
		{
			get
			{
				if (effectMaterial == null)
					effectMaterial = new Material(shader);
				return effectMaterial;
			}
		}
	}

	public static class ImageEffects
	{
		public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
		{
			material.SetFloat("_Angle", angle);
			material.SetVector("_CenterRadius", new Vector4(center.x, center.y, radius.x, radius.y));
			Graphics.Blit(source, destination, material);
		}
	}
}
