// Stand-in for Unity's value types and plain components: each holds the members the game's
// scripts use. Sounds, scene loads, pages and logs are written to standard output, the one
// place a user sees them here.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => default;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static float Distance(Vector3 a, Vector3 b) {
			var d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
		public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
	}

	/// <summary>Kept as its Euler angles, which is all the scripts read or write.</summary>
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity => default;
		public static Quaternion Euler(Vector3 angles) => new Quaternion { eulerAngles = angles };
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color {
		public float r, g, b, a;
		public static Color black => new Color { a = 1 };
	}

	public static class Mathf {
		public static float Max(float a, float b) => Math.Max(a, b);
	}

	public static class Debug {
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("warning: " + message);
		public static void LogError(object message) => Console.WriteLine("error: " + message);
	}

	public static class Application {
		public static void LoadLevel(string name) => Console.WriteLine("load scene: " + name);
		public static void OpenURL(string url) => Console.WriteLine("open page: " + url);
	}

	public static class PlayerPrefs {
		public static Dictionary<string, int> Stored = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => Stored.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => Stored[key] = value;
	}

	public static class Resources {
		/// <summary>A prefab ships as Resources/&lt;path&gt;.prefab beside the program; it loads as an inactive-held object, as an asset outside the scene.</summary>
		public static Object Load(string path, Type type) {
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab"))) return null;
			var assets = new GameObject("Resources");
			assets.SetActive(false);
			return new GameObject(Path.GetFileName(path)) { transform = { parent = assets.transform } };
		}

		public static T[] FindObjectsOfTypeAll<T>() where T : Object => System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OfType<T>(Engine.objects));
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public float volume = 1;
		public void Play() => Console.WriteLine("sound: " + gameObject.name);
		public void PlayOneShot(AudioClip clip) => Console.WriteLine("sound: " + gameObject.name + " " + clip.name);
	}

	public class TextMesh : Component {
		public string text = "";
	}

	public enum RigidbodyConstraints { None = 0, FreezeAll = 126 }

	public class Rigidbody : Component {
		public RigidbodyConstraints constraints;
		public bool isKinematic;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }
	public class CharacterController : Collider { }
	public class HingeJoint : Component { }

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Animator : Behaviour {
		/// <summary>
		/// Parameters are only recorded here and nothing reads them, so no animation state changes,
		/// unlike Unity's Animator.
		/// </summary>
		Dictionary<string, object> values = new Dictionary<string, object>();
		public void SetFloat(string name, float value) => values[name] = value;
		public void SetInteger(string name, int value) => values[name] = value;
		public void SetTrigger(string name) => values[name] = true;
	}

	/// <summary>Keeps the destination it is given; there is no path finding.</summary>
	public class NavMeshAgent : Behaviour {
		public Vector3 destination;
	}

	public struct ContactPoint {
		public Vector3 point;
	}

	/// <summary>A contact with the given collider, touching at that collider's position.</summary>
	public class Collision {
		public Collider collider;
		public ContactPoint[] contacts;
		public Collision(Collider with) {
			collider = with;
			contacts = new[] { new ContactPoint { point = with.transform.position } };
		}
		public GameObject gameObject => collider.gameObject;
	}
}
