// Stand-in for the Unity engine (UnityEngine, 4.x API): its objects, game objects, components and
// transforms, as plain C#. Not the engine: only what the scripts, the own classes, the example and
// the tests call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private static int g_nextId;
		internal readonly int m_id = ++g_nextId;
		internal bool m_destroyed;
		private string m_name;

		public virtual string name { get { return m_name; } set { m_name = value; } }

		internal virtual bool destroyed { get { return m_destroyed; } }

		/// <summary>
		/// A destroyed object counts as null, as in the engine.
		/// </summary>
		public static implicit operator bool(Object a_object) { return !IsNull(a_object); }

		public static bool operator ==(Object a_left, Object a_right)
		{
			if (IsNull(a_left) || IsNull(a_right)) {
				return IsNull(a_left) && IsNull(a_right);
			}
			return ReferenceEquals(a_left, a_right);
		}

		public static bool operator !=(Object a_left, Object a_right) { return !(a_left == a_right); }

		/// <summary>
		/// Reference equality here: a destroyed object's Equals(null) is false, while in Unity it
		/// is true, as with ==.
		/// </summary>
		public override bool Equals(object a_other) { return base.Equals(a_other); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		private static bool IsNull(Object a_object) { return ReferenceEquals(a_object, null) || a_object.destroyed; }

		public static Object Instantiate(Object a_original, Vector3 a_position, Quaternion a_rotation)
		{
			return Engine.Instantiate(a_original, a_position, a_rotation);
		}

		/// <summary>
		/// Destroyed at the end of the frame.
		/// </summary>
		public static void Destroy(Object a_object) { Engine.Destroy(a_object, 0); }

		public static void Destroy(Object a_object, float a_seconds) { Engine.Destroy(a_object, a_seconds); }

		public static void DontDestroyOnLoad(Object a_object) { }

		public static Object FindObjectOfType(Type a_type)
		{
			Object[] l_found = FindObjectsOfType(a_type);
			return l_found.Length > 0 ? l_found[0] : null;
		}

		/// <summary>
		/// Components of that type on active scene objects, as an array of that very type.
		/// </summary>
		public static Object[] FindObjectsOfType(Type a_type)
		{
			// Only components are searched, so asking for typeof(GameObject) gives an empty array
			// here, where Unity returns the active game objects.
			List<Component> l_found = Engine.Live().FindAll(a_type.IsInstanceOfType);
			Object[] l_array = (Object[])Array.CreateInstance(a_type, l_found.Count);
			for (int i = 0; i < l_found.Count; i++) {
				l_array[i] = l_found[i];
			}
			return l_array;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_active = true;
		internal bool m_asset;
		private readonly Transform m_transform;

		/// <summary>
		/// A plain field that keeps any string, where Unity rejects a tag that is not defined.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject(string a_name)
		{
			name = a_name;
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			Engine.g_objects.Add(this);
		}

		public Transform transform { get { return m_transform; } }

		public bool activeSelf { get { return m_active; } }

		public bool activeInHierarchy
		{
			get { return m_active && (null == m_transform.m_parent || m_transform.m_parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// An asset (a prefab) and its children are never updated or found, only instantiated.
		/// </summary>
		internal bool isAsset
		{
			get { return m_asset || (null != m_transform.m_parent && m_transform.m_parent.gameObject.isAsset); }
		}

		public void SetActive(bool a_value)
		{
			if (m_active == a_value) {
				return;
			}
			bool l_was = activeInHierarchy;
			m_active = a_value;
			if (l_was != activeInHierarchy) {
				Engine.ActiveChanged(this, !l_was);
			}
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type a_type)
		{
			foreach (RequireComponent l_require in a_type.GetCustomAttributes(typeof(RequireComponent), true)) {
				if (null == GetComponent(l_require.m_type)) {
					AddComponent(l_require.m_type);
				}
			}
			Component l_component = Engine.Attach(this, a_type);
			Engine.Wake(l_component);
			return l_component;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public Component GetComponent(Type a_type) { return m_components.Find(a_type.IsInstanceOfType); }

		public void SendMessage(string a_name) { Engine.Send(this, a_name, Engine.g_noValue, SendMessageOptions.RequireReceiver, false); }

		public void SendMessage(string a_name, object a_value) { Engine.Send(this, a_name, a_value, SendMessageOptions.RequireReceiver, false); }

		public void SendMessage(string a_name, SendMessageOptions a_options) { Engine.Send(this, a_name, Engine.g_noValue, a_options, false); }

		public void SendMessage(string a_name, object a_value, SendMessageOptions a_options) { Engine.Send(this, a_name, a_value, a_options, false); }

		public void BroadcastMessage(string a_name) { Engine.Send(this, a_name, Engine.g_noValue, SendMessageOptions.RequireReceiver, true); }

		public void BroadcastMessage(string a_name, object a_value) { Engine.Send(this, a_name, a_value, SendMessageOptions.RequireReceiver, true); }

		public void BroadcastMessage(string a_name, SendMessageOptions a_options) { Engine.Send(this, a_name, Engine.g_noValue, a_options, true); }

		public static GameObject Find(string a_name) { return Engine.FindObject(l_object => l_object.name == a_name); }

		public static GameObject FindWithTag(string a_tag) { return FindGameObjectWithTag(a_tag); }

		/// <summary>
		/// Only compares tags, so a tag that is not defined gives null here when no object carries
		/// it, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string a_tag) { return Engine.FindObject(l_object => l_object.tag == a_tag); }
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;
		internal bool m_awoken;

		public GameObject gameObject { get { return m_gameObject; } }

		public Transform transform { get { return m_gameObject.transform; } }

		public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

		public override string name { get { return m_gameObject.name; } set { m_gameObject.name = value; } }

		internal override bool destroyed { get { return m_destroyed || m_gameObject.m_destroyed; } }

		public T GetComponent<T>() where T : Component { return m_gameObject.GetComponent<T>(); }

		public Component GetComponent(Type a_type) { return m_gameObject.GetComponent(a_type); }

		public void SendMessage(string a_name) { m_gameObject.SendMessage(a_name); }

		public void SendMessage(string a_name, object a_value) { m_gameObject.SendMessage(a_name, a_value); }

		public void SendMessage(string a_name, SendMessageOptions a_options) { m_gameObject.SendMessage(a_name, a_options); }

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		public GUIText guiText { get { return GetComponent<GUIText>(); } }

		public Light light { get { return GetComponent<Light>(); } }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public Collider collider { get { return GetComponent<Collider>(); } }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;
		internal bool m_started;

		public bool enabled
		{
			get { return m_enabled; }
			set {
				if (m_enabled != value) {
					m_enabled = value;
					Engine.EnabledChanged(this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator a_routine) { return Engine.StartCoroutine(this, a_routine); }

		/// <summary>
		/// Calls the named method of this component after a_seconds of game time.
		/// </summary>
		public void Invoke(string a_method, float a_seconds) { Engine.Invoke(this, a_method, a_seconds); }
	}

	public class Transform : Component
	{
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		internal Vector3 m_localPosition;
		internal Quaternion m_localRotation = Quaternion.identity;

		/// <summary>
		/// Kept as set; the stand-in does not scale children.
		/// </summary>
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Setting the parent keeps the world position and rotation.
		/// </summary>
		public Transform parent
		{
			get { return m_parent; }
			set {
				Vector3 l_position = position;
				Quaternion l_rotation = rotation;
				if (null != m_parent) {
					m_parent.m_children.Remove(this);
				}
				m_parent = value;
				if (null != value) {
					value.m_children.Add(this);
				}
				position = l_position;
				rotation = l_rotation;
			}
		}

		public Vector3 position
		{
			get { return null == m_parent ? m_localPosition : m_parent.position + m_parent.rotation * m_localPosition; }
			set { m_localPosition = null == m_parent ? value : Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position); }
		}

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }

		public Quaternion rotation
		{
			get { return null == m_parent ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = null == m_parent ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public int childCount { get { return m_children.Count; } }

		/// <summary>
		/// A direct child by its name.
		/// </summary>
		public Transform Find(string a_name) { return m_children.Find(l_child => l_child.name == a_name); }

		public Transform FindChild(string a_name) { return Find(a_name); }

		public void LookAt(Transform a_target) { rotation = Quaternion.LookRotation(a_target.position - position); }
	}

	public sealed class Coroutine { }

	public sealed class WaitForSeconds
	{
		internal readonly float m_seconds;

		public WaitForSeconds(float a_seconds) { m_seconds = a_seconds; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string a_menuName) { }
	}

	public sealed class RequireComponent : Attribute
	{
		internal readonly Type m_type;

		public RequireComponent(Type a_type) { m_type = a_type; }
	}

	public sealed class RPC : Attribute { }
}
