// Stand-in for the Unity engine's built-in components and assets: plain models that keep their
// state (no rendering, sound, animation or navigation mesh). Not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// A plain orthographic camera looking along its forward.
	/// </summary>
	public sealed class Camera : Behaviour
	{
		public float farClipPlane = 1000;
		public float orthographicSize = 5;

		/// <summary>
		/// The first enabled camera tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get {
				foreach (Component l_component in Engine.Live()) {
					Camera l_camera = l_component as Camera;
					if (null != l_camera && l_camera.m_enabled && "MainCamera" == l_camera.tag) {
						return l_camera;
					}
				}
				return null;
			}
		}

		private float pixelsPerUnit { get { return Screen.height / (2 * orthographicSize); } }

		public Vector3 WorldToScreenPoint(Vector3 a_position)
		{
			Vector3 l_local = Quaternion.Inverse(transform.rotation) * (a_position - transform.position);
			return new Vector3(Screen.width / 2f + l_local.x * pixelsPerUnit, Screen.height / 2f + l_local.y * pixelsPerUnit, l_local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 a_position)
		{
			Vector3 l_local = new Vector3((a_position.x - Screen.width / 2f) / pixelsPerUnit, (a_position.y - Screen.height / 2f) / pixelsPerUnit, a_position.z);
			return transform.position + transform.rotation * l_local;
		}

		public Ray ScreenPointToRay(Vector3 a_position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(a_position.x, a_position.y, 0)), transform.forward);
		}
	}

	/// <summary>
	/// A box of size around its object's position.
	/// </summary>
	public sealed class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		internal bool Overlaps(Collider a_other)
		{
			Vector3 l_gap = transform.position - a_other.transform.position;
			Vector3 l_reach = (size + a_other.size) / 2;
			return Math.Abs(l_gap.x) < l_reach.x && Math.Abs(l_gap.y) < l_reach.y && Math.Abs(l_gap.z) < l_reach.z;
		}

		/// <summary>
		/// The distance along the ray to the box, or -1 when it misses.
		/// </summary>
		internal float Hit(Ray a_ray)
		{
			float l_near = 0;
			float l_far = float.MaxValue;
			for (int i = 0; i < 3; i++) {
				float l_origin = a_ray.origin[i] - transform.position[i];
				float l_direction = a_ray.direction[i];
				if (Math.Abs(l_direction) < 1e-8f) {
					if (Math.Abs(l_origin) > size[i] / 2) {
						return -1;
					}
					continue;
				}
				float l_first = (-size[i] / 2 - l_origin) / l_direction;
				float l_second = (size[i] / 2 - l_origin) / l_direction;
				l_near = Math.Max(l_near, Math.Min(l_first, l_second));
				l_far = Math.Min(l_far, Math.Max(l_first, l_second));
			}
			return l_near <= l_far ? l_near : -1;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		/// <summary>
		/// The nearest enabled box on a layer of the mask.
		/// </summary>
		public static bool Raycast(Ray a_ray, out RaycastHit a_hit, float a_distance, int a_layerMask)
		{
			a_hit = new RaycastHit { distance = float.MaxValue };
			foreach (Component l_component in Engine.Live()) {
				Collider l_collider = l_component as Collider;
				if (null == l_collider || !l_collider.enabled || 0 == (a_layerMask & (1 << l_collider.gameObject.layer))) {
					continue;
				}
				float l_distance = l_collider.Hit(a_ray);
				if (l_distance >= 0 && l_distance <= a_distance && l_distance < a_hit.distance) {
					a_hit = new RaycastHit { transform = l_collider.transform, collider = l_collider, distance = l_distance };
				}
			}
			return null != a_hit.collider;
		}
	}

	public struct LayerMask
	{
		private static readonly List<string> g_layers = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

		public int value;

		public static implicit operator int(LayerMask a_mask) { return a_mask.value; }

		public static implicit operator LayerMask(int a_value) { return new LayerMask { value = a_value }; }

		/// <summary>
		/// A name not seen before gets the next free layer.
		/// </summary>
		public static int NameToLayer(string a_name)
		{
			if (!g_layers.Contains(a_name)) {
				g_layers.Add(a_name);
			}
			return g_layers.IndexOf(a_name);
		}
	}

	/// <summary>
	/// Walks its object straight toward the destination until within stoppingDistance; no navigation mesh.
	/// </summary>
	public sealed class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		public Vector3 destination;
		private bool m_hasDestination;

		public bool SetDestination(Vector3 a_destination)
		{
			destination = a_destination;
			m_hasDestination = true;
			return true;
		}

		private void Update()
		{
			Vector3 l_way = destination - transform.position;
			float l_left = l_way.magnitude - stoppingDistance;
			if (m_hasDestination && l_left > 0) {
				transform.position += l_way.normalized * Math.Min(l_left, speed * Time.deltaTime);
			}
		}
	}

	public sealed class Animator : Behaviour
	{
		private readonly Dictionary<string, float> m_floats = new Dictionary<string, float>();

		public float GetFloat(string a_name)
		{
			float l_value;
			return m_floats.TryGetValue(a_name, out l_value) ? l_value : 0;
		}

		public void SetFloat(string a_name, float a_value) { m_floats[a_name] = a_value; }

		/// <summary>
		/// Moves toward the value by the share of a_dampTime that a_deltaTime covers.
		/// </summary>
		public void SetFloat(string a_name, float a_value, float a_dampTime, float a_deltaTime)
		{
			float l_current = GetFloat(a_name);
			float l_share = a_dampTime > 0 ? Math.Min(1, a_deltaTime / a_dampTime) : 1;
			m_floats[a_name] = l_current + (a_value - l_current) * l_share;
		}
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool mute;
		public bool playOnAwake = true;
		private bool m_playing;

		public bool isPlaying { get { return m_playing; } }

		public void Play() { m_playing = true; }

		public void Stop() { m_playing = false; }

		private void OnEnable()
		{
			if (playOnAwake && clip) {
				Play();
			}
		}
	}

	public sealed class AudioClip : Object
	{
		public float length;

		/// <summary>
		/// Stand-in only: a blank placeholder clip of that length.
		/// </summary>
		public AudioClip(string a_name, float a_length)
		{
			name = a_name;
			length = a_length;
		}
	}

	public sealed class AudioListener : Behaviour { }

	public sealed class Light : Behaviour
	{
		public float range = 10;
	}

	public sealed class Renderer : Component
	{
		public bool enabled = true;
	}

	public sealed class Mesh : Object
	{
		private Vector3[] m_normals = new Vector3[0];

		/// <summary>
		/// The getter returns a copy; only setting the array changes the mesh.
		/// </summary>
		public Vector3[] normals { get { return (Vector3[])m_normals.Clone(); } set { m_normals = (Vector3[])value.Clone(); } }
	}

	public sealed class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class Texture : Object { }

	public sealed class Texture2D : Texture
	{
		/// <summary>
		/// Stand-in only: a blank placeholder texture with a name.
		/// </summary>
		public Texture2D(string a_name) { name = a_name; }
	}

	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);

		public bool HitTest(Vector3 a_screenPosition) { return pixelInset.Contains(a_screenPosition); }
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public sealed class NetworkView : Behaviour
	{
		public bool isMine;
	}
}
