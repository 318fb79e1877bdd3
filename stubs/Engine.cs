// Stand-in for the Unity engine's core: a plain scene of GameObjects and components, the
// MonoBehaviour lifecycle, coroutines, Invoke and the frame loop, so the game's scripts run
// outside Unity. Engine.Run is the host's entry: frames for a number of real seconds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>Exact in binary, so clocks that add it up land on whole seconds.</summary>
		public const float Step = 1f / 64;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static int frame;

		/// <summary>
		/// Clears the scene, PlayerPrefs, clocks and tweens, and the statics of the given assemblies, as a
		/// new start does, by running every static initializer's code again (reflection's Invoke no longer does).
		/// </summary>
		public static unsafe void Reset(params Assembly[] game) {
			foreach (var type in game.Append(typeof(Engine).Assembly).SelectMany(a => a.GetTypes()))
				if (!type.IsGenericTypeDefinition && type.TypeInitializer != null)
					((delegate*<void>)type.TypeInitializer.MethodHandle.GetFunctionPointer())();
		}

		public static void Run(float seconds) {
			for (int i = 0; i < Math.Round(seconds / Step); i++) Frame(Step);
		}

		public static void Frame(float seconds) {
			frame++;
			Time.unscaledDeltaTime = seconds;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in live.Where(b => !b.started && b.isActiveAndEnabled)) { b.started = true; Send(b, "Start"); }
			foreach (var b in live.Where(b => b.started && b.isActiveAndEnabled)) Send(b, "Update");
			foreach (var i in invokes.Where(i => i.at <= Time.time).ToList()) { invokes.Remove(i); Send(i.owner, i.method); }
			Resume(c => c.until >= 0 ? c.until <= Time.time : c.until == -1 && c.frame < frame);
			LeanTween.Update();
			Resume(c => c.until == -2);
		}

		internal static object Call(MonoBehaviour target, string method) =>
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(target, null);

		internal static void Send(MonoBehaviour target, string method) {
			if (Call(target, method) is IEnumerator routine) target.StartCoroutine(routine);
		}

		internal static void Advance(Coroutine c) {
			if (c.done || !c.routine.MoveNext()) { c.done = true; routines.Remove(c); return; }
			c.frame = frame;
			c.until = c.routine.Current is WaitForSeconds w ? Time.time + w.seconds : c.routine.Current is WaitForEndOfFrame ? -2 : -1;
		}

		static void Resume(Func<Coroutine, bool> due) {
			foreach (var c in routines.ToList()) if (!c.done && due(c)) Advance(c);
		}
	}

	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o) => o is not null && !o.destroyed;

		/// <summary>
		/// Only a GameObject can be copied in this stub, and passing a component throws
		/// InvalidCastException. Unity copies the component's whole object and returns the copied
		/// component.
		/// </summary>
		public static Object Instantiate(Object original) => ((GameObject)original).Clone(null);

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var copy = ((GameObject)original).Clone(null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// In this stub, destroying a GameObject only flags it: it stays in the scene, active, its
		/// scripts still run and tag lookups still find it. Unity removes the object at the end of
		/// the frame.
		/// </summary>
		public static void Destroy(Object o) {
			o.destroyed = true;
			if (o is Component c) c.gameObject.components.Remove(c);
		}

		public static T FindObjectOfType<T>() where T : Object =>
			Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

		public void SetActive(bool value) {
			var tree = Tree().Select(g => (g, was: g.activeInHierarchy)).ToList();
			activeSelf = value;
			foreach (var (g, was) in tree.Where(t => t.was != t.g.activeInHierarchy))
				foreach (var b in g.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList()) {
					if (!value) foreach (var c in Engine.routines.Where(c => c.owner == b).ToList()) b.StopCoroutine(c);
					Engine.Send(b, value ? "OnEnable" : "OnDisable");
				}
		}

		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			components.Add(c);
			// This stub never sends Awake, unlike Unity, which calls it before OnEnable.
			if (c is MonoBehaviour b && activeInHierarchy) Engine.Send(b, "OnEnable");
			return c;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();
		public T GetComponentInChildren<T>() where T : Component => GetComponentsInChildren<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() where T : Component => Tree().SelectMany(g => g.components).OfType<T>().ToArray();

		/// <summary>
		/// This stub accepts any tag string, and an unknown one finds nothing; Unity throws for a
		/// tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

		internal GameObject Clone(Transform parent) {
			var copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, activeSelf = false };
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			copy.transform.localScale = transform.localScale;
			foreach (var c in components) copy.components.Add(c.CopyTo(copy));
			foreach (var child in transform.children.ToList()) child.gameObject.Clone(copy.transform);
			copy.SetActive(activeSelf);
			return copy;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		internal Component CopyTo(GameObject owner) {
			// This is a shallow copy, so fields that point into the original's hierarchy still
			// point there. Unity's Instantiate remaps such references to the clone.
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			if (copy is MonoBehaviour b) b.started = false;
			return copy;
		}
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled {
			get => on;
			set {
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour b && gameObject.activeInHierarchy) Engine.Send(b, value ? "OnEnable" : "OnDisable");
			}
		}
		public bool isActiveAndEnabled => on && gameObject.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) {
			var c = new Coroutine { owner = this, routine = routine };
			Engine.routines.Add(c);
			Engine.Advance(c);
			return c;
		}

		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));

		public void StopCoroutine(Coroutine routine) {
			routine.done = true;
			Engine.routines.Remove(routine);
		}

		public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));

		public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal List<Transform> children = new List<Transform>();
		Transform up;

		/// <summary>Setting the parent keeps the world position, as in Unity.</summary>
		public Transform parent {
			get => up;
			set {
				var world = position;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position {
			// In this stub, world position is the parent's position plus the local one, ignoring
			// the parent's rotation and scale, which Unity applies.
			get => up == null ? localPosition : up.position + localPosition;
			set => localPosition = up == null ? value : value - up.position;
		}

		public void LookAt(Transform target) {
			var d = target.position - position;
			rotation = Quaternion.Euler(new Vector3(0, (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0));
		}
	}

	public static class Time {
		public static float timeScale = 1, deltaTime, time, unscaledDeltaTime;
	}
}
