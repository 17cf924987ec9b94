// Stand-in for the Unity engine, not the real thing: the object model and the frame loop that run
// the game's scripts as Unity does (messages, coroutines, 2D triggers, destroys and scene loads).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var component in source.components) copy.Add(component.Copy());
			return copy;
		}

		// The object goes when the frame ends.
		public static void Destroy(Object obj) => Engine.destroyed.Add((GameObject)obj);
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		// A prefab is kept out of the running scene.
		public GameObject(string name, bool prefab = false) {
			this.name = name;
			transform = new Transform { gameObject = this };
			if (!prefab) Engine.objects.Add(this);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
		public void SetActive(bool value) => activeSelf = value;
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() { var component = new T(); Add(component); return component; }

		internal void Add(Component component) {
			component.gameObject = this;
			components.Add(component);
			if (activeSelf && Engine.objects.Contains(this) && component is MonoBehaviour behaviour) behaviour.Send("OnEnable");
		}

		internal void Send(string message, params object[] args) {
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Send(message, args);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal Component Copy() => (Component)MemberwiseClone();
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public void Translate(Vector3 translation) => position += translation;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Runs the routine to its first yield at once; the frame loop resumes it.
		public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Routine { owner = this, body = routine }); }

		// Unity's messages are found by name, whether public, protected or private.
		internal void Send(string message, params object[] args) {
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class WaitForEndOfFrame { }

	public static class Time {
		public static float deltaTime, time;
	}

	// A collider is a box of the given size around its object's position.
	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(Collider2D other) {
			var d = transform.position - other.transform.position;
			return Mathf.Abs(d.x) * 2 < size.x + other.size.x && Mathf.Abs(d.y) * 2 < size.y + other.size.y;
		}
	}

	/// <summary>Not part of Unity: the host's handle on the stand-in, which runs the scene frame by frame.</summary>
	public static class Engine {
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public float resumeAt; public bool endOfFrame; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> destroyed = new List<GameObject>();
		internal static object sceneAsked;
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>Runs one frame of the given length; returns the scene asked for in it (name or build index), or null.</summary>
		public static object RunFrame(float seconds) {
			Time.deltaTime = seconds;
			Time.time += seconds;
			foreach (var behaviour in Live<MonoBehaviour>().Where(b => b.enabled && !b.started)) { behaviour.started = true; behaviour.Send("Start"); }
			Triggers();
			foreach (var behaviour in Live<MonoBehaviour>().Where(b => b.enabled && b.started)) behaviour.Send("Update");
			foreach (var routine in routines.ToList()) if (!routine.endOfFrame && Time.time >= routine.resumeAt) Resume(routine);
			foreach (var routine in routines.ToList()) if (routine.endOfFrame) Resume(routine);
			foreach (var obj in destroyed) Remove(obj);
			destroyed.Clear();
			Input.touches = new Touch[0];
			Input.mousePressed = false;
			var scene = sceneAsked;
			sceneAsked = null;
			if (scene != null) Unload();
			return scene;
		}

		/// <summary>Unloads the running scene: every object in it goes, with OnDisable.</summary>
		public static void Unload() {
			foreach (var obj in objects.ToList()) Remove(obj);
			touching.Clear();
		}

		internal static void Resume(Routine routine) {
			routines.Remove(routine);
			if (!routine.body.MoveNext()) return;
			routine.endOfFrame = routine.body.Current is WaitForEndOfFrame;
			routine.resumeAt = Time.time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
			routines.Add(routine);
		}

		static List<T> Live<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

		static void Triggers() {
			var colliders = Live<Collider2D>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					var pair = (colliders[i], colliders[j]);
					if (!pair.Item1.Overlaps(pair.Item2)) touching.Remove(pair);
					else if (touching.Add(pair)) {
						pair.Item1.gameObject.Send("OnTriggerEnter2D", pair.Item2);
						pair.Item2.gameObject.Send("OnTriggerEnter2D", pair.Item1);
					}
				}
			}
		}

		static void Remove(GameObject obj) {
			if (!objects.Remove(obj)) return;
			routines.RemoveAll(r => r.owner.gameObject == obj);
			obj.Send("OnDisable");
		}
	}
}

namespace UnityEngine.SceneManagement {
	// As in Unity, the load happens when the frame ends.
	public static class SceneManager {
		public static void LoadScene(string sceneName) => Engine.sceneAsked = sceneName;
		public static void LoadScene(int sceneBuildIndex) => Engine.sceneAsked = sceneBuildIndex;
	}
}
