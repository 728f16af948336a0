// A stand-in for the Unity engine: saved prefs, resources, level loading, and the components the
// game's scripts use. Nothing is rendered or heard: the components hold what the game sets.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	// Kept in PlayerPrefs.txt in the current folder, one "key=value" a line.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;
		static Dictionary<string, int> Prefs => prefs ??= File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

		public static int GetInt(string key) => Prefs.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) { Prefs[key] = value; Save(); }
		public static void DeleteAll() { Prefs.Clear(); Save(); }
		static void Save() => File.WriteAllLines(file, Prefs.Select(p => p.Key + "=" + p.Value));
	}

	public static class Resources
	{
		public static Object Load(string path) => Player.resources.TryGetValue(path, out var o) ? o : null;
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static void LoadLevel(string name) => Player.pending = name;
	}

	public class Texture : Object { }
	public class AudioClip : Object { }

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class Camera : Component
	{
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class GUIText : Component
	{
		public string text = "";
	}

	public class GUITexture : Component
	{
		public Texture texture;
	}

	public class Mesh : Object
	{
		public Vector3[] vertices, normals;
		public Vector4[] tangents;
		public Color[] colors;
		public Vector2[] uv;
		public int[] triangles = new int[0];
		public void Clear() { vertices = normals = null; tangents = null; colors = null; uv = null; triangles = new int[0]; }
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	// A box of the given size around its object's position.
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public struct WheelHit
	{
		public Vector3 point, normal;
		public float sidewaysSlip;
	}

	public class WheelCollider : Collider
	{
		// The ground is the plane y = 0; the slip is the rigidbody's velocity along the wheel's right.
		public bool GetGroundHit(out WheelHit hit)
		{
			Vector3 p = transform.position;
			hit = new WheelHit { point = new Vector3(p.x, 0, p.z), normal = Vector3.up, sidewaysSlip = Vector3.Dot(rigidbody.velocity, transform.right) };
			return true;
		}
	}
}
