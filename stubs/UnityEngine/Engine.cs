// Stand-in for the Unity engine's player loop: not the engine. The host (the example, or a test)
// loads a scene built in code and runs the frames; messages, coroutines, invokes, triggers and
// deferred destroys run here as the engine runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly object g_noValue = new object();
		internal static readonly List<GameObject> g_objects = new List<GameObject>();
		internal static readonly List<Component> g_components = new List<Component>();

		private class Routine { public MonoBehaviour owner; public IEnumerator steps; public float until; public int frame; public bool done; }
		private class Pending { public MonoBehaviour owner; public string method; public Object target; public float at; }

		private static readonly List<Routine> g_routines = new List<Routine>();
		private static readonly List<Pending> g_invokes = new List<Pending>();
		private static readonly List<Pending> g_destroys = new List<Pending>();
		private static HashSet<(Collider, Collider)> g_touching = new HashSet<(Collider, Collider)>();
		private static readonly Dictionary<(Type, string), MethodInfo[]> g_methods = new Dictionary<(Type, string), MethodInfo[]>();
		private static bool g_loading;

		/// <summary>
		/// Stand-in only: runs a_build, then wakes what it made (Awake and OnEnable), as a scene load does.
		/// </summary>
		public static void Load(Action a_build)
		{
			g_loading = true;
			try {
				a_build();
			} finally {
				g_loading = false;
			}
			foreach (Component l_component in g_components.ToArray()) {
				Wake(l_component);
			}
		}

		/// <summary>
		/// Stand-in only: marks an object and its children as an asset (a prefab).
		/// </summary>
		public static GameObject MakeAsset(GameObject a_object)
		{
			a_object.m_asset = true;
			return a_object;
		}

		/// <summary>
		/// Stand-in only: empties the scene (OnDestroy runs) and resets time, input and the network.
		/// </summary>
		public static void Clear()
		{
			foreach (GameObject l_object in g_objects.ToArray()) {
				if (null == l_object.transform.m_parent) {
					DestroyNow(l_object);
				}
			}
			g_objects.Clear();
			g_components.Clear();
			g_routines.Clear();
			g_invokes.Clear();
			g_destroys.Clear();
			g_touching.Clear();
			Time.Reset();
			Input.Reset();
			Random.Reset();
			Screen.width = 1280;
			Screen.height = 720;
			Application.Reset();
			Network.Reset();
		}

		/// <summary>
		/// Stand-in only: one frame of a_seconds real time.
		/// </summary>
		public static void Frame(float a_seconds)
		{
			Time.Advance(a_seconds);
			bool l_more = true;
			while (l_more) {
				l_more = false;
				foreach (Component l_component in Live()) {
					Behaviour l_behaviour = l_component as Behaviour;
					if (null != l_behaviour && !l_behaviour.m_started && l_behaviour.m_enabled && IsLive(l_behaviour)) {
						l_behaviour.m_started = true;
						Call(l_behaviour, "Start", g_noValue);
						l_more = true;
					}
				}
			}
			// FixedUpdate runs exactly once per frame here, however long a_seconds is, whereas
			// Unity runs it zero or more times per frame at its fixed timestep.
			Each("FixedUpdate");
			Each("Update");
			foreach (Routine l_routine in g_routines.ToArray()) {
				if (l_routine.done || l_routine.frame == Time.frameCount || Time.time < l_routine.until) {
					continue;
				}
				if (l_routine.owner.destroyed || !l_routine.owner.gameObject.activeInHierarchy) {
					l_routine.done = true;
					continue;
				}
				Step(l_routine);
			}
			g_routines.RemoveAll(l_routine => l_routine.done);
			foreach (Pending l_invoke in Due(g_invokes)) {
				if (!l_invoke.owner.destroyed) {
					Call(l_invoke.owner, l_invoke.method, g_noValue);
				}
			}
			// OnGUI is never called in this stub, unlike Unity, which calls it during each frame's
			// GUI events.
			Each("LateUpdate");
			foreach (Component l_component in Live()) {
				Camera l_camera = l_component as Camera;
				if (null != l_camera && l_camera.m_enabled) {
					Send(l_camera.gameObject, "OnPreRender", g_noValue, SendMessageOptions.DontRequireReceiver, false);
					Send(l_camera.gameObject, "OnPostRender", g_noValue, SendMessageOptions.DontRequireReceiver, false);
				}
			}
			// Triggers are checked here after LateUpdate and need no Rigidbody, and OnTriggerStay
			// is never sent. Unity checks them in the physics step before Update and sends them
			// only when one of the two objects has a Rigidbody.
			Triggers();
			foreach (Pending l_destroy in Due(g_destroys)) {
				DestroyNow(l_destroy.target);
			}
		}

		internal static List<Component> Live() { return g_components.FindAll(IsLive); }

		internal static bool IsLive(Component a_component)
		{
			GameObject l_object = a_component.m_gameObject;
			return !a_component.destroyed && l_object.activeInHierarchy && !l_object.isAsset;
		}

		internal static GameObject FindObject(Predicate<GameObject> a_match)
		{
			return g_objects.Find(l_object => !l_object.m_destroyed && l_object.activeInHierarchy && !l_object.isAsset && a_match(l_object));
		}

		/// <summary>
		/// Stand-in only: a scene object by its name, else by its tag; active ones first.
		/// </summary>
		public static GameObject Lookup(string a_nameOrTag)
		{
			return FindObject(l_object => l_object.name == a_nameOrTag) ?? FindObject(l_object => l_object.tag == a_nameOrTag)
				?? g_objects.Find(l_object => !l_object.m_destroyed && !l_object.isAsset && (l_object.name == a_nameOrTag || l_object.tag == a_nameOrTag));
		}

		private static void Each(string a_method)
		{
			foreach (Component l_component in Live()) {
				Behaviour l_behaviour = l_component as Behaviour;
				if (null != l_behaviour && l_behaviour.m_started && l_behaviour.m_enabled && IsLive(l_behaviour)) {
					Call(l_behaviour, a_method, g_noValue);
				}
			}
		}

		private static List<Pending> Due(List<Pending> a_list)
		{
			List<Pending> l_due = a_list.FindAll(l_pending => l_pending.at <= Time.time);
			a_list.RemoveAll(l_due.Contains);
			return l_due;
		}

		internal static Component Attach(GameObject a_object, Type a_type)
		{
			Component l_component = (Component)Activator.CreateInstance(a_type, true);
			l_component.m_gameObject = a_object;
			a_object.m_components.Add(l_component);
			g_components.Add(l_component);
			return l_component;
		}

		/// <summary>
		/// Awake once an object is first active, then OnEnable while enabled.
		/// </summary>
		internal static void Wake(Component a_component)
		{
			if (g_loading || !IsLive(a_component)) {
				return;
			}
			if (!a_component.m_awoken) {
				a_component.m_awoken = true;
				Call(a_component, "Awake", g_noValue);
			}
			Behaviour l_behaviour = a_component as Behaviour;
			if (null != l_behaviour && l_behaviour.m_enabled && IsLive(l_behaviour)) {
				Call(l_behaviour, "OnEnable", g_noValue);
			}
		}

		internal static void ActiveChanged(GameObject a_object, bool a_active)
		{
			if (g_loading || a_object.isAsset) {
				return;
			}
			foreach (Component l_component in Subtree(a_object, true)) {
				if (a_active) {
					Wake(l_component);
				} else {
					Behaviour l_behaviour = l_component as Behaviour;
					if (null != l_behaviour && l_behaviour.m_enabled && l_behaviour.m_awoken) {
						Call(l_behaviour, "OnDisable", g_noValue);
					}
					g_routines.ForEach(l_routine => l_routine.done |= l_routine.owner == l_component);
				}
			}
		}

		internal static void EnabledChanged(Behaviour a_behaviour)
		{
			if (a_behaviour.m_awoken && IsLive(a_behaviour)) {
				Call(a_behaviour, a_behaviour.m_enabled ? "OnEnable" : "OnDisable", g_noValue);
			}
		}

		/// <summary>
		/// The components of an object and of its descendants, skipping inactive children when asked.
		/// </summary>
		private static List<Component> Subtree(GameObject a_object, bool a_activeChildrenOnly)
		{
			List<Component> l_components = new List<Component>(a_object.m_components);
			foreach (Transform l_child in a_object.transform.m_children.ToArray()) {
				if (!a_activeChildrenOnly || l_child.gameObject.m_active) {
					l_components.AddRange(Subtree(l_child.gameObject, a_activeChildrenOnly));
				}
			}
			return l_components;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour a_owner, IEnumerator a_steps)
		{
			if (!a_owner.gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because the game object '" + a_owner.name + "' is inactive!");
				return null;
			}
			Routine l_routine = new Routine { owner = a_owner, steps = a_steps };
			g_routines.Add(l_routine);
			Step(l_routine);
			return new Coroutine();
		}

		/// <summary>
		/// Runs to the next yield: null waits a frame, WaitForSeconds waits game time.
		/// </summary>
		private static void Step(Routine a_routine)
		{
			a_routine.frame = Time.frameCount;
			bool l_more = false;
			try {
				l_more = a_routine.steps.MoveNext();
			} catch (Exception l_exception) {
				Debug.LogError(l_exception);
			}
			// Only WaitForSeconds waits here. Any other yielded value, such as a nested coroutine
			// or WaitForEndOfFrame, resumes on the next frame, whereas Unity waits for a yielded
			// coroutine to finish.
			WaitForSeconds l_wait = l_more ? a_routine.steps.Current as WaitForSeconds : null;
			a_routine.until = null == l_wait ? 0 : Time.time + l_wait.m_seconds;
			a_routine.done |= !l_more;
		}

		internal static void Invoke(MonoBehaviour a_owner, string a_method, float a_seconds)
		{
			g_invokes.Add(new Pending { owner = a_owner, method = a_method, at = Time.time + a_seconds });
		}

		internal static void Destroy(Object a_object, float a_seconds)
		{
			g_destroys.Add(new Pending { target = a_object, at = Time.time + a_seconds });
		}

		private static void DestroyNow(Object a_object)
		{
			if (ReferenceEquals(null, a_object) || a_object.destroyed) {
				return;
			}
			GameObject l_object = a_object as GameObject;
			Component l_single = a_object as Component;
			if (null == l_object && null == l_single) {
				a_object.m_destroyed = true;
				return;
			}
			if (l_single is Transform) {
				l_object = l_single.gameObject;
				l_single = null;
			}
			bool l_whole = ReferenceEquals(null, l_single);
			List<Component> l_components = l_whole ? Subtree(l_object, false) : new List<Component> { l_single };
			foreach (Component l_component in l_components) {
				Behaviour l_behaviour = l_component as Behaviour;
				if (null != l_behaviour && l_behaviour.m_enabled && l_behaviour.m_awoken && IsLive(l_behaviour)) {
					Call(l_behaviour, "OnDisable", g_noValue);
				}
				if (l_component.m_awoken) {
					Call(l_component, "OnDestroy", g_noValue);
				}
			}
			foreach (Component l_component in l_components) {
				l_component.m_destroyed = true;
				l_component.m_gameObject.m_components.Remove(l_component);
				l_component.m_gameObject.m_destroyed |= l_whole;
				g_components.Remove(l_component);
			}
			if (l_whole && null != l_object.transform.m_parent) {
				l_object.transform.m_parent.m_children.Remove(l_object.transform);
			}
			g_objects.RemoveAll(l_gameObject => l_gameObject.m_destroyed);
		}

		/// <summary>
		/// Copies the whole hierarchy with its components' fields; references inside it point at the copies.
		/// </summary>
		internal static Object Instantiate(Object a_original, Vector3 a_position, Quaternion a_rotation)
		{
			Component l_original = a_original as Component;
			GameObject l_source = null != l_original ? l_original.gameObject : (GameObject)a_original;
			Dictionary<Object, Object> l_map = new Dictionary<Object, Object>();
			bool l_loading = g_loading;
			g_loading = true;
			GameObject l_copy = Copy(l_source, null, l_map);
			l_copy.name = l_source.name + "(Clone)";
			l_copy.transform.position = a_position;
			l_copy.transform.rotation = a_rotation;
			foreach (KeyValuePair<Object, Object> l_pair in l_map) {
				Component l_from = l_pair.Key as Component;
				if (null != l_from && !(l_from is Transform)) {
					CopyFields(l_from, (Component)l_pair.Value, l_map);
				}
			}
			g_loading = l_loading;
			foreach (Component l_component in Subtree(l_copy, false)) {
				Wake(l_component);
			}
			return l_map[a_original];
		}

		private static GameObject Copy(GameObject a_source, Transform a_parent, Dictionary<Object, Object> a_map)
		{
			GameObject l_copy = new GameObject(a_source.name);
			a_map[a_source] = l_copy;
			a_map[a_source.transform] = l_copy.transform;
			l_copy.tag = a_source.tag;
			l_copy.layer = a_source.layer;
			l_copy.m_active = a_source.m_active;
			l_copy.transform.m_localPosition = a_source.transform.m_localPosition;
			l_copy.transform.m_localRotation = a_source.transform.m_localRotation;
			l_copy.transform.localScale = a_source.transform.localScale;
			if (null != a_parent) {
				l_copy.transform.m_parent = a_parent;
				a_parent.m_children.Add(l_copy.transform);
			}
			foreach (Component l_component in a_source.m_components) {
				if (!(l_component is Transform)) {
					a_map[l_component] = Attach(l_copy, l_component.GetType());
				}
			}
			foreach (Transform l_child in a_source.transform.m_children) {
				Copy(l_child.gameObject, l_copy.transform, a_map);
			}
			return l_copy;
		}

		private static void CopyFields(Component a_from, Component a_to, Dictionary<Object, Object> a_map)
		{
			if (a_from is Behaviour) {
				((Behaviour)a_to).m_enabled = ((Behaviour)a_from).m_enabled;
			}
			// Every field is copied, private non-serialized ones too, whereas Unity's Instantiate
			// copies only serialized fields. Only Object arrays are cloned by Remap, so a list or
			// any other array ends up as the same instance in the original and the copy. Unity
			// instead gives the clone its own serialized list or array.
			for (Type l_type = a_from.GetType(); l_type != typeof(MonoBehaviour) && l_type != typeof(Behaviour) && l_type != typeof(Component); l_type = l_type.BaseType) {
				foreach (FieldInfo l_field in l_type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					l_field.SetValue(a_to, Remap(l_field.GetValue(a_from), a_map));
				}
			}
		}

		private static object Remap(object a_value, Dictionary<Object, Object> a_map)
		{
			Object l_object = a_value as Object;
			Object l_copy;
			if (!ReferenceEquals(null, l_object) && a_map.TryGetValue(l_object, out l_copy)) {
				return l_copy;
			}
			Object[] l_array = a_value as Object[];
			if (null != l_array) {
				l_array = (Object[])l_array.Clone();
				for (int i = 0; i < l_array.Length; i++) {
					l_array[i] = (Object)Remap(l_array[i], a_map);
				}
				return l_array;
			}
			return a_value;
		}

		/// <summary>
		/// SendMessage and BroadcastMessage: inactive objects are skipped.
		/// </summary>
		internal static void Send(GameObject a_object, string a_name, object a_value, SendMessageOptions a_options, bool a_broadcast)
		{
			if (!a_object.activeInHierarchy) {
				return;
			}
			bool l_answered = false;
			foreach (Component l_component in a_broadcast ? Subtree(a_object, true) : new List<Component>(a_object.m_components)) {
				if (l_component is MonoBehaviour && !l_component.m_destroyed) {
					l_answered |= Call(l_component, a_name, a_value);
				}
			}
			if (!l_answered && SendMessageOptions.RequireReceiver == a_options) {
				Debug.LogError("SendMessage " + a_name + " has no receiver!", a_object);
			}
		}

		/// <summary>
		/// Calls a public or private method of that name, inherited ones too, taking no parameter or the one value.
		/// </summary>
		internal static bool Call(Component a_component, string a_name, object a_value)
		{
			foreach (MethodInfo l_method in Methods(a_component.GetType(), a_name)) {
				ParameterInfo[] l_parameters = l_method.GetParameters();
				object[] l_arguments = null;
				if (1 == l_parameters.Length && g_noValue != a_value) {
					Type l_type = l_parameters[0].ParameterType;
					if (null == a_value ? l_type.IsValueType : !l_type.IsInstanceOfType(a_value)) {
						continue;
					}
					l_arguments = new object[] { a_value };
				} else if (0 != l_parameters.Length) {
					continue;
				}
				try {
					l_method.Invoke(a_component, l_arguments);
				} catch (TargetInvocationException l_exception) {
					Debug.LogError(l_exception.InnerException);
				}
				return true;
			}
			return false;
		}

		private static MethodInfo[] Methods(Type a_type, string a_name)
		{
			MethodInfo[] l_methods;
			if (!g_methods.TryGetValue((a_type, a_name), out l_methods)) {
				List<MethodInfo> l_found = new List<MethodInfo>();
				for (Type l_type = a_type; l_type != typeof(Component); l_type = l_type.BaseType) {
					foreach (MethodInfo l_method in l_type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (l_method.Name == a_name) {
							l_found.Add(l_method);
						}
					}
				}
				l_methods = l_found.ToArray();
				g_methods[(a_type, a_name)] = l_methods;
			}
			return l_methods;
		}

		/// <summary>
		/// Both objects get OnTriggerEnter or OnTriggerExit when two colliders, one a trigger, start
		/// or stop overlapping.
		/// </summary>
		private static void Triggers()
		{
			List<Collider> l_colliders = Live().FindAll(l_component => l_component is Collider).ConvertAll(l_component => (Collider)l_component).FindAll(l_collider => l_collider.enabled);
			HashSet<(Collider, Collider)> l_touching = new HashSet<(Collider, Collider)>();
			foreach (Collider l_first in l_colliders) {
				foreach (Collider l_second in l_colliders) {
					if (l_first.m_id < l_second.m_id && (l_first.isTrigger || l_second.isTrigger) && l_first.Overlaps(l_second)) {
						l_touching.Add((l_first, l_second));
						if (!g_touching.Contains((l_first, l_second))) {
							Touch(l_first, l_second, "OnTriggerEnter");
						}
					}
				}
			}
			foreach ((Collider, Collider) l_pair in g_touching) {
				if (!l_touching.Contains(l_pair) && l_colliders.Contains(l_pair.Item1) && l_colliders.Contains(l_pair.Item2)) {
					Touch(l_pair.Item1, l_pair.Item2, "OnTriggerExit");
				}
			}
			g_touching = l_touching;
		}

		private static void Touch(Collider a_first, Collider a_second, string a_message)
		{
			Send(a_first.gameObject, a_message, a_second, SendMessageOptions.DontRequireReceiver, false);
			Send(a_second.gameObject, a_message, a_first, SendMessageOptions.DontRequireReceiver, false);
		}
	}
}
