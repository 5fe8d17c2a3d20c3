// Stand-in for the Unity engine's physics, audio, animation, particle and rendering components:
// no solver, no sound and no drawing, only the state that the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 centerOfMass;
		public bool isKinematic;
	}

	public class WheelCollider : Component
	{
		public float steerAngle, motorTorque, brakeTorque, rpm;

		// Each frame rpm grows with motor torque and falls to 0 under brake torque.
		internal void Spin() { rpm = brakeTorque > 0 ? 0f : rpm + motorTorque * Time.deltaTime; }
	}

	// A box of the given size around its transform.
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		internal bool Contains(Vector3 p)
		{
			Vector3 d = p - transform.position;
			return Math.Abs(d.x) <= size.x / 2 && Math.Abs(d.y) <= size.y / 2 && Math.Abs(d.z) <= size.z / 2;
		}

		// The distance along the ray to the box, by the slab test.
		internal bool Hit(Vector3 origin, Vector3 direction, out float distance)
		{
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			Vector3 centre = transform.position;
			float[] c = { centre.x, centre.y, centre.z }, h = { size.x / 2, size.y / 2, size.z / 2 };
			float near = 0f, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0f)
				{
					if (Math.Abs(o[i] - c[i]) > h[i])
						near = float.MaxValue;
					continue;
				}
				float t1 = (c[i] - h[i] - o[i]) / d[i], t2 = (c[i] + h[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}

	public class Collision
	{
		public GameObject gameObject;

		public Collision(GameObject other) { gameObject = other; }
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The nearest collider box of an active object that the ray meets within maxDistance, not
		// counting one that holds the origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance / direction.magnitude;
			foreach (Component c in Host.components)
				if (c is Collider col && col.gameObject.activeInHierarchy && !col.Contains(origin) && col.Hit(origin, direction, out float d) && d < best)
				{
					best = d;
					hitInfo.collider = col;
				}
			return hitInfo.collider != null;
		}
	}

	public class ParticleSystem : Component
	{
		public float startSize;
	}

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public float time;
	}

	public class Animation : Component
	{
		public AnimationClip clip;
		public bool isPlaying;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s))
					states[name] = s = new AnimationState();
				return s;
			}
		}

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public float pitch = 1f;
		public bool isPlaying;
		// The clip that PlayOneShot was last given.
		public AudioClip oneShot;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { oneShot = clip; }
	}

	public class AudioListener : Behaviour
	{
	}

	public class Shader : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class RenderTexture : Texture
	{
		// What Graphics.Blit last drew here, and with which material.
		public Texture blitSource;
		public Material blitMaterial;
	}

	public class Material : Object
	{
		public Shader shader;
		public Vector2 mainTextureOffset;
		readonly Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material(Shader shader) { this.shader = shader; }

		public Vector4 GetVector(string name) { return vectors.TryGetValue(name, out Vector4 v) ? v : new Vector4(); }
		public void SetVector(string name, Vector4 value) { vectors[name] = value; }
		public float GetFloat(string name) { return floats.TryGetValue(name, out float f) ? f : 0f; }
		public void SetFloat(string name, float value) { floats[name] = value; }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial;

		public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
			dest.blitSource = source;
			dest.blitMaterial = mat;
		}
	}
}
