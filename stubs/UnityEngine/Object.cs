// A stand-in for the Unity engine: objects, components and the scene's look-ups, as the game's
// scripts use them. A destroyed object equals null and tests false, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Dead(Object o) => (object)o == null || o.destroyed;
		public static bool operator ==(Object a, Object b) => Dead(a) ? Dead(b) : (object)a == b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Dead(o);

		/// <summary>
		/// Copies only the object's own components, not its children, unlike Unity, which copies
		/// the whole hierarchy. Component fields that point at the source, its transform or its
		/// components are repointed to the copy's.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag, active = source.active };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [source] = copy, [source.transform] = copy.transform };
			foreach (var c in source.components)
			{
				var clone = (Component)c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				map[c] = clone;
			}
			foreach (var c in copy.components)
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is object v && map.TryGetValue(v, out var own))
							f.SetValue(c, own);
			return copy;
		}

		public static void Destroy(Object obj) => Destroy(obj, 0);
		public static void Destroy(Object obj, float t)
		{
			if (obj)
				Player.destroys.Add((Player.time + t, obj));
		}

		public static Object FindObjectOfType(Type type) => Player.Live<Component>().FirstOrDefault(type.IsInstanceOfType);
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Player.scene.Add(this);
		}

		public GameObject gameObject => this;
		public GUITexture guiTexture => GetComponent<GUITexture>();
		public GUIText guiText => GetComponent<GUIText>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public void SetActive(bool value) => active = value;

		public T AddComponent<T>() where T : Component, new()
		{
			// Awake is never called here, unlike Unity, which calls it at once. Start runs on the
			// next Frame.
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public void SendMessage(string method, object value = null)
		{
			foreach (var c in components.OfType<MonoBehaviour>().ToList())
				Player.Call(c, method, value);
		}

		internal bool live => !destroyed && active && (!transform.parent || transform.parent.gameObject.live);

		public static GameObject Find(string name) => Player.scene.FirstOrDefault(o => o.live && o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => Player.scene.FirstOrDefault(o => o.live && o.tag == tag);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public GUITexture guiTexture => gameObject.guiTexture;
		public GUIText guiText => gameObject.guiText;
		public AudioSource audio => gameObject.audio;
		public Rigidbody rigidbody => gameObject.rigidbody;
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public Component GetComponent(string type) => gameObject.GetComponent(type);
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public void Invoke(string method, float time) => Player.invokes.Add((Player.time + time, this, method));
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Transform parent;

		public Vector3 localPosition => parent ? position - parent.position : position;
		public Vector3 eulerAngles => rotation.eulerAngles;
		public Vector3 right => rotation * Vector3.right;

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			rotation = Quaternion.Euler(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg, MathF.Atan2(d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}
}
