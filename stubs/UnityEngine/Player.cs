// A stand-in for the Unity engine, the Unity player's part: what it does and Unity has no API for.
// It holds the scene's objects, the scenes by level name and the resources, loads levels and
// runs frames at 1/60 s.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<(double due, Object obj)> destroys = new List<(double, Object)>();
		internal static readonly List<(double due, MonoBehaviour target, string method)> invokes = new List<(double, MonoBehaviour, string)>();
		internal static string pending;
		internal static double time;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Takes an object out of the scene, as a prefab or a resource.
		public static T Prefab<T>(T obj) where T : GameObject
		{
			scene.Remove(obj);
			return obj;
		}

		// The live components of a type: their object and every parent active.
		public static IEnumerable<T> Live<T>() where T : Component => scene.Where(o => o.live).SelectMany(o => o.components.OfType<T>()).Where(c => !c.destroyed).ToList();

		public static void Load(string level)
		{
			foreach (var o in scene.ToList())
				Kill(o);
			destroys.Clear();
			invokes.Clear();
			touching.Clear();
			pending = null;
			Application.loadedLevelName = level;
			scenes[level]();
		}

		// Runs one frame; true when it ended in a level load.
		public static bool Frame()
		{
			time += Time.deltaTime;
			foreach (var b in Live<MonoBehaviour>().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			Each("FixedUpdate");
			foreach (var r in Live<Rigidbody>())
				r.transform.position += r.velocity * Time.deltaTime;
			Contacts();
			Each("Update");
			Each("LateUpdate");
			foreach (var i in invokes.Where(i => i.due <= time + 1e-6).ToList())
			{
				invokes.Remove(i);
				if (i.target)
					Call(i.target, i.method);
			}
			foreach (var d in destroys.Where(d => d.due <= time + 1e-6).ToList())
			{
				destroys.Remove(d);
				Kill(d.obj);
			}
			if (pending == null)
				return false;
			Load(pending);
			return true;
		}

		static void Each(string method)
		{
			foreach (var b in Live<MonoBehaviour>().Where(b => b.started))
				Call(b, method);
		}

		internal static void Call(MonoBehaviour target, string name, object value = null)
		{
			if (!methods.TryGetValue((target.GetType(), name), out var m))
				methods[(target.GetType(), name)] = m = target.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
		}

		// A box contact that starts this frame, between a collider on an object with a rigidbody and another.
		static void Contacts()
		{
			var colliders = Live<Collider>().Where(c => !(c is WheelCollider)).ToList();
			var now = new HashSet<(Collider, Collider)>();
			foreach (var a in colliders.Where(c => c.rigidbody))
				foreach (var b in colliders)
					if (a.gameObject != b.gameObject && Overlap(a, b) && now.Add((a, b)) && !touching.Contains((a, b)))
					{
						if (a.isTrigger || b.isTrigger)
						{
							a.gameObject.SendMessage("OnTriggerEnter", b);
							b.gameObject.SendMessage("OnTriggerEnter", a);
						}
						else
						{
							a.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = b.gameObject });
							b.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = a.gameObject });
						}
					}
			touching = now;
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 d = a.transform.position - b.transform.position, s = a.size + b.size;
			return Math.Abs(d.x) * 2 < s.x && Math.Abs(d.y) * 2 < s.y && Math.Abs(d.z) * 2 < s.z;
		}

		// Destroys a component, or an object with its components and children.
		static void Kill(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component c)
				c.gameObject.components.Remove(c);
			if (obj is GameObject g)
			{
				g.transform.destroyed = true;
				g.components.ForEach(x => x.destroyed = true);
				scene.Remove(g);
				foreach (var child in scene.Where(o => (object)o.transform.parent == g.transform).ToList())
					Kill(child);
			}
		}
	}
}
