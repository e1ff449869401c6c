// Stands in for Unity: objects, game objects, components and transforms, with Unity's
// null-on-destroy, Instantiate and Destroy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string object_name = "";
		internal bool destroyed;
		internal bool marked;

		public virtual string name { get { return object_name; } set { object_name = value; } }

		static bool is_null(Object o) { return ReferenceEquals(o, null) || o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (is_null(a) || is_null(b)) return is_null(a) && is_null(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return !is_null(o); }

		public override bool Equals(object other) { return other is Object o ? this == o : other == null && destroyed; }

		public override int GetHashCode() { return base.GetHashCode(); }

		// Copies a whole object: children, components, their state and the public fields of its
		// behaviours, with references inside the copied hierarchy pointed at the copies.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			var map = new Dictionary<Object, Object>();
			GameObject copy = clone_tree(source, null, map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map)
				if (pair.Key is MonoBehaviour) copy_fields((MonoBehaviour)pair.Key, (MonoBehaviour)pair.Value, map);
			frame_loop.awake_tree(copy);
			return original is Component ? map[original] : copy;
		}

		// A child keeps its offset from its parent.
		static GameObject clone_tree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active_self = source.active_self;
			copy.transform.attach_to(parent);
			copy.transform.local_position = source.transform.local_position;
			copy.transform.rotation = source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component part in source.components) {
				if (part is Transform || part.marked) continue;
				Component made = copy.add((Component)Activator.CreateInstance(part.GetType()));
				made.copy_state(part);
				map[part] = made;
			}
			foreach (Transform child in source.transform.children.ToArray())
				if (!child.gameObject.marked) clone_tree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void copy_fields(MonoBehaviour from, MonoBehaviour to, Dictionary<Object, Object> map)
		{
			for (Type type = from.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
					if (field.IsDefined(typeof(NonSerializedAttribute))) continue;
					object value = field.GetValue(from);
					if (value is Object o && map.TryGetValue(o, out Object mapped)) value = mapped;
					else if (value is Array array) {
						var fresh = (Array)array.Clone();
						for (int i = 0; i < fresh.Length; i++)
							if (fresh.GetValue(i) is Object item && map.TryGetValue(item, out Object item_copy)) fresh.SetValue(item_copy, i);
						value = fresh;
					}
					field.SetValue(to, value);
				}
		}

		// The components of that type on active objects.
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			var found = new List<T>();
			foreach (GameObject go in GameObject.scene)
				if (!go.destroyed && go.activeInHierarchy)
					foreach (Component part in go.components) if (part is T match && !part.destroyed) found.Add(match);
			return found.ToArray();
		}

		// The object goes at the end of the frame; a game object takes its children with it.
		public static void Destroy(Object obj)
		{
			if (is_null(obj)) return;
			obj.marked = true;
			frame_loop.to_destroy.Add(obj);
		}
	}

	public sealed class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool active_self = true;
		string object_tag = "Untagged";

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public string tag { get { return object_tag; } set { object_tag = value; } }
		public bool activeInHierarchy { get { return active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)add(new Transform());
			scene.Add(this);
		}

		internal Component add(Component part)
		{
			part.gameObject = this;
			components.Add(part);
			return part;
		}

		public T AddComponent<T>() where T : Component
		{
			var part = (T)add((Component)Activator.CreateInstance(typeof(T)));
			if (part is MonoBehaviour behaviour && activeInHierarchy) frame_loop.awake(behaviour);
			return part;
		}

		public void SetActive(bool value)
		{
			active_self = value;
			if (activeInHierarchy) frame_loop.awake_tree(this);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component part in components) if (!part.destroyed && type.IsInstanceOfType(part)) return part;
			return null;
		}

		public Component GetComponent(string type_name)
		{
			foreach (Component part in components) if (!part.destroyed && part.GetType().Name == type_name) return part;
			return null;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		// Calls the method of that name on every behaviour; one that returns IEnumerator runs as a
		// coroutine of its behaviour.
		public void SendMessage(string method_name)
		{
			bool received = false;
			if (activeInHierarchy && !destroyed)
				foreach (Component part in components.ToArray()) {
					if (!(part is MonoBehaviour behaviour) || part.destroyed) continue;
					MethodInfo method = frame_loop.find(part.GetType(), method_name, 0);
					if (method == null) continue;
					received = true;
					object result = frame_loop.call(behaviour, method);
					if (result is IEnumerator routine) behaviour.StartCoroutine(routine);
				}
			if (!received) Debug.LogError("SendMessage " + method_name + " has no receiver! (" + name + ")");
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public static GameObject Find(string name)
		{
			foreach (GameObject go in scene) if (!go.destroyed && go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			var found = new List<GameObject>();
			foreach (GameObject go in scene) if (!go.destroyed && go.tag == tag && go.activeInHierarchy) found.Add(go);
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type_name) { return gameObject.GetComponent(type_name); }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string method_name) { gameObject.SendMessage(method_name); }

		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Camera camera { get { return gameObject.camera; } }

		// What Instantiate carries over from the original besides public fields.
		internal virtual void copy_state(Component original) { }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;

		internal override void copy_state(Component original) { enabled = ((Behaviour)original).enabled; }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return frame_loop.start_coroutine(this, routine); }

		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
	}

	public class Transform : Component
	{
		internal Vector3 local_position;
		internal List<Transform> children = new List<Transform>();
		Transform parent_transform;

		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
		public int childCount { get { return children.Count; } }

		public Vector3 position
		{
			get { return parent_transform == null ? local_position : parent_transform.position + local_position; }
			set { local_position = parent_transform == null ? value : value - parent_transform.position; }
		}

		// Setting the parent keeps the world position, as Unity's parent property does.
		public Transform parent { get { return parent_transform; } set { attach_to(value); } }

		internal void attach_to(Transform value)
		{
			Vector3 world = position;
			if (parent_transform != null) parent_transform.children.Remove(this);
			parent_transform = value;
			if (value != null) value.children.Add(this);
			position = world;
		}

		internal Vector3 lossy_scale()
		{
			Vector3 scale = localScale;
			for (Transform up = parent_transform; up != null; up = up.parent_transform)
				scale = new Vector3(scale.x * up.localScale.x, scale.y * up.localScale.y, scale.z * up.localScale.z);
			return scale;
		}

		public void Rotate(float x, float y, float z) { rotation = new Quaternion(rotation.euler + new Vector3(x, y, z)); }

		public Transform GetChild(int index) { return children[index]; }
	}
}
