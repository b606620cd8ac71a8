// A plain stand-in for the Unity engine (not Unity itself): the built-in components, without a
// physics solver, renderer or audio mixer; physics queries test axis-aligned boxes.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public Vector3 centerOfMass;
	}

	/// <summary>A box centred on transform.position, sized transform.localScale.</summary>
	public class Collider : Component
	{
		internal Vector3 min { get { return transform.position - transform.localScale * 0.5f; } }
		internal Vector3 max { get { return transform.position + transform.localScale * 0.5f; } }

		public Vector3 ClosestPointOnBounds(Vector3 point)
		{
			Vector3 a = min, b = max;
			return new Vector3(System.Math.Clamp(point.x, a.x, b.x), System.Math.Clamp(point.y, a.y, b.y), System.Math.Clamp(point.z, a.z, b.z));
		}
	}

	/// <summary>radius and rpm are set by whoever drives the car, as physics would.</summary>
	public class WheelCollider : Collider
	{
		public float radius;
		public float rpm;
	}

	public struct ContactPoint
	{
		public ContactPoint(Vector3 point) { this.point = point; }
		public Vector3 point { get; }
	}

	public class Collision
	{
		public Collision(GameObject other, params ContactPoint[] contacts) { gameObject = other; this.contacts = contacts; }
		public GameObject gameObject { get; }
		public Transform transform { get { return gameObject.transform; } }
		public ContactPoint[] contacts { get; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Material : Object { }

	public class AudioClip : Object
	{
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
		public float length { get; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Nothing sets isPlaying back to false when the clip would end, unlike Unity, where it
		/// turns false once the clip finishes.
		/// </summary>
		public void Play() { isPlaying = true; Engine.Log("Play " + clip?.name); }
		public void Stop() { isPlaying = false; Engine.Log("Stop " + clip?.name); }
		public void PlayOneShot(AudioClip clip) { Engine.Log("PlayOneShot " + clip?.name); }
		/// <summary>
		/// volumeScale is ignored here, while Unity scales the one-shot's volume by it.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volumeScale) { PlayOneShot(clip); }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	/// <summary>An orthographic camera looking along +z.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get
			{
				// Only the object's active state is checked, not the camera's enabled flag, unlike
				// Unity, whose Camera.main is the first enabled camera tagged MainCamera.
				foreach (GameObject go in Engine.objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			float unit = orthographicSize / (Screen.height / 2f);
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, 0);
			return new Ray(transform.position + offset, new Vector3(0, 0, 1));
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 origin { get; }
		public Vector3 direction { get; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider?.transform; } }
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}

	public static class Physics
	{
		static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject go in new List<GameObject>(Engine.objects))
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider col && !c.destroyed) yield return col;
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Colliders())
			{
				// near starts at 0, so a ray that starts inside a box hits it at the ray's origin,
				// unlike Unity, which does not report colliders a ray starts inside.
				float near = 0, far = maxDistance;
				Vector3 a = c.min, b = c.max;
				bool miss = false;
				for (int axis = 0; axis < 3 && !miss; axis++)
				{
					float o = ray.origin[axis], d = ray.direction[axis];
					if (System.Math.Abs(d) < 1e-9f) { miss = o < a[axis] || o > b[axis]; continue; }
					float t1 = (a[axis] - o) / d, t2 = (b[axis] - o) / d;
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
					miss = near > far;
				}
				if (!miss && near < best)
				{
					best = near;
					hitInfo.collider = c;
					hitInfo.distance = near;
					hitInfo.point = ray.origin + ray.direction * near;
				}
			}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			var found = new List<Collider>();
			foreach (Collider c in Colliders())
				if (Vector3.Distance(c.ClosestPointOnBounds(position), position) <= radius) found.Add(c);
			return found.ToArray();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}
