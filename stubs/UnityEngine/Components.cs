// Stand-in for the Unity engine's plain components and assets (not the engine): Camera, Renderer, Material,
// Texture, TextAsset, AudioClip, AudioSource, Animation, Rigidbody, the Collider family, Collision, RaycastHit
// and Physics. No renderer, audio device or physics solver: each keeps the state callers set and read, and
// Physics.CapsuleCastAll is a plain geometric test over the colliders in the scene.
using System.Collections.Generic;

namespace UnityEngine
{
	/// A camera over the whole screen: orthographic (half-height orthographicSize) or perspective (fieldOfView),
	/// looking along its transform's forward axis.
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;

		/// The first enabled camera tagged "MainCamera" in the scene, or null.
		public static Camera main
		{
			get
			{
				Object[] cameras = FindObjectsOfType(typeof(Camera));
				for (int i = 0; i < cameras.Length; i++)
				{
					Camera c = (Camera)cameras[i];
					if (c.enabled && c.tag == "MainCamera") return c;
				}
				return null;
			}
		}

		public float aspect { get { return Screen.width / (float)Screen.height; } }

		// Half the view height at the given distance in front of the camera.
		float HalfHeight(float distance)
		{
			return orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
		}

		/// x, y in 0..1 across the view; z = distance in front of the camera.
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight(local.z);
			return new Vector3(0.5f + local.x / (2f * h * aspect), 0.5f + local.y / (2f * h), local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = HalfHeight(position.z);
			Vector3 local = new Vector3((position.x - 0.5f) * 2f * h * aspect, (position.y - 0.5f) * 2f * h, position.z);
			return transform.position + transform.rotation * local;
		}

		/// x, y in pixels (Screen.width x Screen.height); z = distance in front of the camera.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = WorldToViewportPoint(position);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}

		/// Ray from the near plane through the screen point.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 v = ScreenToViewportPoint(position);
			Vector3 origin = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
			Vector3 direction = orthographic ? transform.rotation * Vector3.forward : origin - transform.position;
			return new Ray(origin, direction);
		}

		// Left, right, bottom, top, near, far; normals point into the view.
		internal Plane[] FrustumPlanes()
		{
			Quaternion q = transform.rotation;
			Vector3 p = transform.position, r = q * Vector3.right, u = q * Vector3.up, f = q * Vector3.forward;
			float slopeY = orthographic ? 0f : HalfHeight(1f), slopeX = slopeY * aspect;
			float offsetY = orthographic ? orthographicSize : 0f, offsetX = offsetY * aspect;
			return new Plane[] {
				new Plane(Vector3.Cross(u, f - r * slopeX), p - r * offsetX),
				new Plane(Vector3.Cross(f + r * slopeX, u), p + r * offsetX),
				new Plane(Vector3.Cross(f - u * slopeY, r), p - u * offsetY),
				new Plane(Vector3.Cross(r, f + u * slopeY), p + u * offsetY),
				new Plane(f, p + f * nearClipPlane),
				new Plane(-f, p + f * farClipPlane)
			};
		}
	}

	/// isVisible is set by a host (nothing is drawn); it starts true.
	public class Renderer : Component
	{
		public bool enabled = true;
		public bool isVisible = true;
		public Material sharedMaterial;
		bool ownsMaterial;	// not copied by Instantiate, so a clone gets its own copy on first use

		/// This renderer's own material: like Unity, the first read copies the shared one.
		public Material material
		{
			get
			{
				if (!ownsMaterial)
				{
					sharedMaterial = sharedMaterial != null ? new Material(sharedMaterial) : new Material();
					ownsMaterial = true;
				}
				return sharedMaterial;
			}
			set
			{
				sharedMaterial = value;
				ownsMaterial = true;
			}
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public int renderQueue = 2000;
		public Texture mainTexture;

		public Material() { }

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			renderQueue = source.renderQueue;
			mainTexture = source.mainTexture;
		}
	}

	public class Texture : Object
	{
	}

	public class TextAsset : Object
	{
		public string text;

		public TextAsset() { }
		public TextAsset(string text) { this.text = text; }
	}

	public class AudioClip : Object
	{
		public float length;
	}

	/// Plays nothing; keeps the last clip started (lastPlayed) and how long the source stays busy.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool loop;
		[System.NonSerialized] public AudioClip lastPlayed;	// for tests: the clip last given to Play/PlayOneShot
		float busyUntil = float.NegativeInfinity;
		bool looping;

		/// True while a clip started by Play or PlayOneShot is still within its length (or loops).
		public bool isPlaying { get { return looping || Time.time < busyUntil; } }

		public void Play()
		{
			lastPlayed = clip;
			if (clip == null) return;
			looping = loop;
			busyUntil = Time.time + clip.length;
		}

		public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			lastPlayed = clip;
			if (clip == null) return;
			busyUntil = Mathf.Max(busyUntil, Time.time + clip.length);
		}

		public void Stop()
		{
			looping = false;
			busyUntil = float.NegativeInfinity;
		}
	}

	/// Legacy animation: plays nothing; remembers the clip last played and keeps one state per clip name.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				if (!states.TryGetValue(name, out s))
				{
					s = new AnimationState();
					states[name] = s;
				}
				return s;
			}
		}

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public void Stop() { playing = null; }

		public bool IsPlaying(string name) { return playing == name; }
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	/// No solver: velocity changes only through callers and the forces below.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public float mass = 1f;
		public bool isKinematic;

		/// A force acts for one physics step (Time.fixedDeltaTime).
		public void AddForce(Vector3 force)
		{
			if (isKinematic) return;
			velocity += force * Time.fixedDeltaTime / mass;
		}

		/// Pushes away from explosionPosition (lowered by upwardsModifier), fading to nothing at explosionRadius.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 body = transform.position;
			float distance = Vector3.Distance(body, explosionPosition);
			if (distance > explosionRadius) return;
			Vector3 direction = (body - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
			AddForce(direction * (explosionForce * (1f - distance / explosionRadius)));
		}
	}

	/// Collider in Unity is a Component with its own enabled flag, not a Behaviour.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		/// World-space box around the collider (the box's own rotation is not applied).
		public Bounds bounds { get { return new Bounds(WorldPoint(LocalCenter()), WorldSize()); } }

		public Vector3 ClosestPointOnBounds(Vector3 position) { return bounds.ClosestPoint(position); }

		internal virtual Vector3 LocalCenter() { return Vector3.zero; }
		internal virtual Vector3 WorldSize() { return Vector3.zero; }

		Vector3 WorldPoint(Vector3 local)
		{
			for (Transform t = transform; t != null; t = t.parent)
				local = t.localPosition + t.localRotation * Vector3.Scale(local, t.localScale);
			return local;
		}

		internal Vector3 Scaled(Vector3 local)
		{
			for (Transform t = transform; t != null; t = t.parent) local = Vector3.Scale(local, t.localScale);
			return new Vector3(Mathf.Abs(local.x), Mathf.Abs(local.y), Mathf.Abs(local.z));
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 LocalCenter() { return center; }
		internal override Vector3 WorldSize() { return Scaled(size); }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		internal override Vector3 LocalCenter() { return center; }
		internal override Vector3 WorldSize()
		{
			// The sphere keeps its shape: it scales with the largest axis.
			Vector3 s = Scaled(Vector3.one);
			return Vector3.one * (2f * radius * Mathf.Max(s.x, Mathf.Max(s.y, s.z)));
		}
	}

	/// Upright (along y) capsule.
	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;

		internal override Vector3 LocalCenter() { return center; }
		internal override Vector3 WorldSize() { return Scaled(new Vector3(2f * radius, Mathf.Max(height, 2f * radius), 2f * radius)); }
	}

	/// What OnCollisionEnter receives: the other collider and the contact points.
	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;

		public Collision(Collider collider, params ContactPoint[] contacts)
		{
			this.collider = collider;
			this.contacts = contacts;
		}

		public GameObject gameObject { get { return collider != null ? collider.gameObject : null; } }
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Collider thisCollider;
		public Collider otherCollider;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;

		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public static class Physics
	{
		static readonly Vector3 defaultGravity = new Vector3(0f, -9.81f, 0f);
		static Vector3 g = defaultGravity;

		static Physics() { Host.Resetting += () => g = defaultGravity; }

		public static Vector3 gravity { get { return g; } set { g = value; } }

		/// Hits every enabled, non-trigger collider in the scene on a layer in layerMask whose transform
		/// position lies within radius of the segment point1-point2 swept along direction for maxDistance.
		public static RaycastHit[] CapsuleCastAll(Vector3 point1, Vector3 point2, float radius, Vector3 direction, float maxDistance, int layerMask)
		{
			Vector3 side = point2 - point1, sweep = direction.normalized * maxDistance;
			List<RaycastHit> hits = new List<RaycastHit>();
			Object[] colliders = Object.FindObjectsOfType(typeof(Collider));
			for (int i = 0; i < colliders.Length; i++)
			{
				Collider c = (Collider)colliders[i];
				if (!c.enabled || c.isTrigger || !c.gameObject.activeInHierarchy) continue;
				if (((1 << c.gameObject.layer) & layerMask) == 0) continue;
				Vector3 target = c.transform.position;
				Vector3 nearest = NearestOnParallelogram(point1, side, sweep, target);
				if (Vector3.Distance(nearest, target) > radius) continue;
				RaycastHit hit = new RaycastHit();
				hit.collider = c;
				hit.point = c.ClosestPointOnBounds(nearest);
				hits.Add(hit);
			}
			return hits.ToArray();
		}

		// Nearest point to x of { o + s*a + t*b : s, t in [0,1] }.
		static Vector3 NearestOnParallelogram(Vector3 o, Vector3 a, Vector3 b, Vector3 x)
		{
			float aa = Vector3.Dot(a, a), bb = Vector3.Dot(b, b), ab = Vector3.Dot(a, b);
			float det = aa * bb - ab * ab;
			if (det > 1e-9f * Mathf.Max(1f, aa * bb))
			{
				Vector3 d = x - o;
				float da = Vector3.Dot(d, a), db = Vector3.Dot(d, b);
				float s = (da * bb - db * ab) / det, t = (db * aa - da * ab) / det;
				if (s >= 0f && s <= 1f && t >= 0f && t <= 1f)
				{
					return o + a * s + b * t;
				}
			}
			// Outside (or flat): the nearest point is on one of the four edges.
			Vector3 best = o;
			float bestDistance = float.PositiveInfinity;
			Vector3[] starts = { o, o + a, o, o + b };
			Vector3[] edges = { b, b, a, a };
			for (int i = 0; i < 4; i++)
			{
				float len = Vector3.Dot(edges[i], edges[i]);
				float k = len > 0f ? Mathf.Clamp01(Vector3.Dot(x - starts[i], edges[i]) / len) : 0f;
				Vector3 p = starts[i] + edges[i] * k;
				float dist = Vector3.Distance(p, x);
				if (dist < bestDistance)
				{
					bestDistance = dist;
					best = p;
				}
			}
			return best;
		}
	}
}
