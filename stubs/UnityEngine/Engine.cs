// Stand-in for the Unity engine: the host loop. It steps the scripts frame by frame, runs the box physics,
// loads scenes through Scenes.Build, and gathers what changed for the console start to print.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// This stub uses a fixed step of 1/60 s, unlike Unity, whose default fixed timestep is
		/// 0.02 s.
		/// </summary>
		public const float fixedStep = 1f / 60;
		public static bool quit;
		internal static int sceneIndex;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static HashSet<GameObject> destroyed = new HashSet<GameObject>();
		internal static HashSet<string> held = new HashSet<string>(), previous = new HashSet<string>();
		static double due;
		static string requested;
		static bool building;
		static List<string> events = new List<string>();
		static List<Text> texts = new List<Text>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		// Drops every object and builds scene 0, as a new run does.
		public static void Boot()
		{
			objects.Clear(); destroyed.Clear(); held.Clear(); previous.Clear(); events.Clear(); texts.Clear(); touching.Clear();
			due = 0; requested = null; quit = false; Time.timeScale = 1;
			Load(Scenes.order[0]);
		}

		internal static void Request(string scene) { requested = scene; }

		static void Load(string scene)
		{
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && !go.keep) Drop(go);
			}
			touching.Clear();
			sceneIndex = System.Array.IndexOf(Scenes.order, scene);
			building = true;
			try { Scenes.Build(scene); }
			finally { building = false; }
			Event("scene: " + scene);
			// The new scene's visible texts are reported as changed.
			foreach (GameObject go in objects)
			{
				Text t = go.GetComponent<Text>();
				if (t != null && !Root(go).keep && go.activeInHierarchy && t.text != "" && t.color.a > 0 && Shown(go.transform)) TextChanged(t);
			}
		}

		static bool Shown(Transform t)
		{
			Canvas c = t.gameObject.GetComponent<Canvas>();
			return (c == null || c.enabled) && (t.parent == null || Shown(t.parent));
		}

		// Marks an object built only as an original to copy: not found, stepped or collided.
		public static void Prefab(GameObject go) { Drop(go); }

		internal static GameObject Root(GameObject go)
		{
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			return go;
		}

		// Takes the object and its children out of the live ones.
		static void Drop(GameObject go)
		{
			go.live = false;
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Drop(child.gameObject);
		}

		// One frame with these keys held: the fixed steps due, then Update, then destroys and a scene load.
		public static void Frame(IEnumerable<string> keys)
		{
			previous = held;
			held = new HashSet<string>(keys);
			due += Time.timeScale;
			// At timeScale 1 this runs exactly one fixed step per frame. Unity instead runs as
			// many as the measured real time requires.
			while (due >= 1 - 1e-6)
			{
				due -= 1;
				FixedStep();
			}
			StartAll();
			foreach (MonoBehaviour mb in Running()) Send(mb, "Update");
			foreach (GameObject go in destroyed) Drop(go);
			destroyed.Clear();
			if (requested != null)
			{
				string scene = requested;
				requested = null;
				Load(scene);
			}
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.live || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour mb && mb.enabled) list.Add(mb);
				}
			}
			return list;
		}

		static IEnumerable<MonoBehaviour> Running()
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.gameObject.live && mb.gameObject.activeInHierarchy && mb.enabled && mb.started) yield return mb;
			}
		}

		static void StartAll()
		{
			bool more = true;
			while (more)
			{
				more = false;
				foreach (MonoBehaviour mb in Behaviours())
				{
					if (mb.started) continue;
					mb.started = more = true;
					Send(mb, "Start");
				}
			}
		}

		static void FixedStep()
		{
			StartAll();
			foreach (MonoBehaviour mb in Running()) Send(mb, "FixedUpdate");
			foreach (GameObject go in objects.ToArray())
			{
				Rigidbody rb = go.GetComponent<Rigidbody>();
				if (rb != null && go.activeInHierarchy) go.transform.position = go.transform.position + rb.velocity * fixedStep;
			}
			var colliders = new List<Collider>();
			foreach (GameObject go in objects)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (c is Collider col && col.enabled) colliders.Add(col);
				}
			}
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Rigidbody ra = Body(a), rb = Body(b);
					if ((ra == null && rb == null) || ra == rb || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (touching.Contains((a, b)) || !a.enabled || !b.enabled) continue;
					// Only the Enter messages are sent. Unity also sends the Stay and Exit
					// messages, which never occur here.
					if (a.isTrigger || b.isTrigger)
					{
						SendAll(a.gameObject, "OnTriggerEnter", b);
						SendAll(b.gameObject, "OnTriggerEnter", a);
					}
					else
					{
						SendAll(a.gameObject, "OnCollisionEnter", new Collision { gameObject = b.gameObject });
						SendAll(b.gameObject, "OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			}
			touching = now;
		}

		static Rigidbody Body(Collider c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
			{
				Rigidbody rb = t.gameObject.GetComponent<Rigidbody>();
				if (rb != null) return rb;
			}
			return null;
		}

		static Vector3 Half(Collider c)
		{
			Vector3 size = c is BoxCollider box ? box.size : new Vector3(1, 1, 1);
			Vector3 scale = c.transform.localScale;
			return new Vector3(size.x * scale.x / 2, size.y * scale.y / 2, size.z * scale.z / 2);
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 d = a.transform.position - b.transform.position, ha = Half(a), hb = Half(b);
			// Overlap tests axis-aligned boxes sized by localScale alone, ignoring rotation and
			// parent scale, unlike Unity's world-space colliders.
			return System.Math.Abs(d.x) < ha.x + hb.x && System.Math.Abs(d.y) < ha.y + hb.y && System.Math.Abs(d.z) < ha.z + hb.z;
		}

		static void SendAll(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour mb) Send(mb, message, arg);
			}
		}

		// Calls the script's own method of that name, as Unity's messages do; an exception is reported, not thrown.
		internal static void Send(MonoBehaviour mb, string message, object arg = null)
		{
			System.Type type = mb.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo m))
			{
				m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, message)] = m;
			}
			if (m == null) return;
			try { m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Event("error: " + type.Name + "." + message + ": " + e.InnerException); }
		}

		internal static void Event(string line)
		{
			if (!building) events.Add(line);
		}

		internal static void TextChanged(Text text)
		{
			if (!building && !texts.Contains(text)) texts.Add(text);
		}

		// What changed since the last call: scenes, logs, shown and hidden objects, sounds (repeats counted), then texts.
		public static List<string> TakeOutput()
		{
			var lines = new List<string>();
			var counts = new Dictionary<string, int>();
			foreach (string e in events)
			{
				if (counts.ContainsKey(e)) counts[e]++;
				else { counts[e] = 1; lines.Add(e); }
			}
			for (int i = 0; i < lines.Count; i++)
			{
				if (counts[lines[i]] > 1) lines[i] += " (x" + counts[lines[i]] + ")";
			}
			foreach (Text t in texts) lines.Add("text: " + t.name + " = " + t.text.Replace("\n", " / "));
			events.Clear();
			texts.Clear();
			return lines;
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>
		/// A fixed 1/60 s per frame scaled by timeScale, unlike Unity, which measures the real
		/// frame time.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60; } }
	}

	public enum KeyCode { A, D, S, W, Return, Escape, Backspace }

	public static class Input
	{
		public static bool GetKey(string key) { return Engine.held.Contains(key); }
		public static bool GetKey(KeyCode key) { return GetKey(Name(key)); }
		public static bool GetKeyDown(string key) { return Engine.held.Contains(key) && !Engine.previous.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(Name(key)); }
		public static bool GetKeyUp(string key) { return !Engine.held.Contains(key) && Engine.previous.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return GetKeyUp(Name(key)); }

		public static bool anyKeyDown
		{
			get
			{
				foreach (string key in Engine.held)
				{
					if (!Engine.previous.Contains(key)) return true;
				}
				return false;
			}
		}

		static string Name(KeyCode key) { return key.ToString().ToLowerInvariant(); }
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.sceneIndex; } }
		public static string loadedLevelName { get { return Scenes.order[Engine.sceneIndex]; } }
		public static void LoadLevel(string name) { Engine.Request(name); }
		public static void LoadLevel(int index) { Engine.Request(Scenes.order[index]); }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Event("log: " + message); }
	}

	// Keeps its keys in a text file, one "key<tab>value" a line, written on every change.
	public static class PlayerPrefs
	{
		static string file = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "space-probe-game", "prefs.txt");
		static Dictionary<string, string> values;

		public static string path { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (System.IO.File.Exists(file))
				{
					foreach (string line in System.IO.File.ReadAllLines(file))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
					}
				}
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(file)));
			var lines = new List<string>();
			foreach (var pair in values) lines.Add(pair.Key + "\t" + pair.Value);
			System.IO.File.WriteAllLines(file, lines);
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : 0; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static string GetString(string key) { return Values.TryGetValue(key, out string v) ? v : ""; }
		public static void SetString(string key, string value) { Set(key, value); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static void LoadScene(string name) { Engine.Request(name); }
		public static void LoadScene(int index) { Engine.Request(Scenes.order[index]); }
		public static Scene GetActiveScene() { return new Scene { buildIndex = Engine.sceneIndex }; }
	}
}
