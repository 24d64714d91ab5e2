// Stand-in for the Unity engine (UnityEngine.dll), written from the game's scripts: only the types and
// members that they call. Physics and rendering are not simulated; what the engine does for scripts is
// done for real: objects in one scene, components, the MonoBehaviour lifecycle, coroutines, scene loads,
// assets and preferences. Host is the engine's side that the example (and the tests) drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool alive(Object o) => (object)o != null && !o.destroyed;
		// The engine's null rule: a destroyed object equals null and is false.
		public static bool operator ==(Object a, Object b) => alive(a) || alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => alive(o);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be copied here; Unity also accepts a component, cloning its
			// object and returning the copied component.
			GameObject copy = ((GameObject)original).copy(null);
			copy.transform.position = position;
			copy.transform.localRotation = rotation;
			Host.activate(copy);
			return copy;
		}

		/// <summary>
		/// Destroy also takes only a GameObject here, while Unity can remove a single component;
		/// the object goes when a frame or Send ends.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) => Host.destroyLater((GameObject)obj, t);
	}

	public class ScriptableObject : Object { }
	public class Sprite : Object { }
	public class Texture : Object { }
	public class Font : Object { }
	public class AudioClip : Object { }
	public class SerializeFieldAttribute : Attribute { }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		public GameObject gameObject => this;
		internal List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			transform = (Transform)add(types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
			foreach (Type type in types.Where(t => t != typeof(RectTransform)))
				add((Component)Activator.CreateInstance(type));
			Host.objects.Add(this);
		}

		Component add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour script && !Host.loading && activeInHierarchy) Host.enable(script);
			return c;
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			// Deactivating calls no OnDisable here, unlike Unity.
			if (!was) Host.activate(this);
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T AddComponent<T>() where T : Component, new() => (T)add(new T());

		static IEnumerable<GameObject> live => Host.objects.Where(o => o.activeInHierarchy);
		/// <summary>
		/// Matches the name exactly; unlike Unity, a path with slashes finds nothing.
		/// </summary>
		public static GameObject Find(string name) => live.FirstOrDefault(o => o.name == name);
		/// <summary>
		/// Any tag works and an unused one gives null here, unlike Unity, which throws for a tag
		/// that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => live.FirstOrDefault(o => o.tag == tag);
		public static GameObject[] FindGameObjectsWithTag(string tag) => live.Where(o => o.tag == tag).ToArray();

		// A copy of this object's whole hierarchy and components, in the scene.
		internal GameObject copy(Transform parent)
		{
			GameObject go = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			go.components = components.Select(c => c.clone(go)).ToList();
			go.transform = (Transform)go.components[0];
			go.transform.parent = parent;
			parent?.children.Add(go.transform);
			foreach (Transform child in transform) child.gameObject.copy(go.transform);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal virtual Component clone(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Transform parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion localRotation;

		public Vector3 position
		{
			// Parents add only their positions; their rotation and scale are ignored here, unlike
			// Unity.
			get => parent == null ? localPosition : parent.position + localPosition;
			set => localPosition = parent == null ? value : value - parent.position;
		}
		public Vector3 localEulerAngles => localRotation.eulerAngles;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		/// <summary>
		/// Only direct children are matched, by exact name; Unity also takes a path.
		/// </summary>
		public Transform FindChild(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

		public void SetParent(Transform p)
		{
			Vector3 world = position;
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			position = world;
		}

		internal override Component clone(GameObject owner)
		{
			Transform t = (Transform)base.clone(owner);
			t.children = new List<Transform>();
			return t;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public void StartCoroutine(IEnumerator routine) => Host.resume(this, routine);

		internal override Component clone(GameObject owner)
		{
			MonoBehaviour m = (MonoBehaviour)base.clone(owner);
			m.awoken = m.started = false;
			return m;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public static class Input
	{
		public static bool GetMouseButtonUp(int button) => button == 0 && Host.pointerUp;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.Error.WriteLine(message);
	}

	public static class Application
	{
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
	}

	public static class PlayerPrefs
	{
		static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> prefs = File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static int GetInt(string key) => prefs.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static void Save() => File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		public static void DeleteAll()
		{
			prefs.Clear();
			Save();
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true, Converters = { new Reference() } };

		public static T Load<T>(string path) where T : Object => (T)Load(path);

		// An asset is a JSON file beside the build: "script" names its class, the rest are its fields.
		public static Object Load(string path)
		{
			if (!loaded.TryGetValue(path, out Object asset))
			{
				// A missing file throws here, while Unity's Resources.Load returns null for an
				// asset that isn't there.
				JsonElement json = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json"))).RootElement;
				Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(json.GetProperty("script").GetString())).First(t => t != null);
				loaded[path] = asset = (Object)json.Deserialize(type, options);
			}
			return asset;
		}

		// A reference to another asset is its name: a prefab the host registered, else a blank placeholder.
		class Reference : JsonConverterFactory
		{
			public override bool CanConvert(Type t) => t.IsSubclassOf(typeof(Object)) && !t.IsSubclassOf(typeof(ScriptableObject));
			public override JsonConverter CreateConverter(Type t, JsonSerializerOptions o) => (JsonConverter)Activator.CreateInstance(typeof(Named<>).MakeGenericType(t));
		}

		class Named<T> : JsonConverter<T> where T : Object
		{
			public override T Read(ref Utf8JsonReader reader, Type t, JsonSerializerOptions o)
			{
				string name = reader.GetString();
				if (t == typeof(GameObject)) return (T)(Object)Host.prefabs[name];
				T placeholder = (T)Activator.CreateInstance(t);
				placeholder.name = name;
				return placeholder;
			}
			public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions o) => throw new NotSupportedException();
		}
	}

	// The engine's side: scenes, prefabs, frames, the pointer, and messages from buttons and physics.
	public static class Host
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<GameObject, float> destroys = new Dictionary<GameObject, float>();
		static List<(MonoBehaviour owner, IEnumerator body, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		internal static bool loading, pointerUp;
		static bool released;
		internal static string nextScene;

		// Every object that build makes becomes a prefab, kept out of the scene and found by its name.
		public static void AddPrefabs(Action build)
		{
			int first = objects.Count;
			loading = true;
			build();
			loading = false;
			foreach (GameObject go in objects.Skip(first).ToArray())
			{
				objects.Remove(go);
				if (go.transform.parent == null) prefabs[go.name] = go;
			}
		}

		public static void AddScene(string name, Action build) => scenes[name] = build;

		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray()) destroy(go);
			routines.Clear();
			destroys.Clear();
			loading = true;
			scenes[name]();
			loading = false;
			foreach (GameObject go in objects.Where(o => o.transform.parent == null).ToArray()) activate(go);
		}

		public static void ReleasePointer() => released = true;

		// One frame: Start where it is due, Update, then the coroutines, then what the frame destroyed or loaded.
		public static void Step(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			pointerUp = released;
			released = false;
			// No FixedUpdate or LateUpdate is ever called, unlike Unity.
			MonoBehaviour[] scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(m => m.enabled).ToArray();
			foreach (MonoBehaviour m in scripts.Where(m => !m.started))
			{
				m.started = true;
				call(m, "Start");
			}
			foreach (MonoBehaviour m in scripts.Where(m => m && m.gameObject.activeInHierarchy)) call(m, "Update");
			foreach (var r in routines.ToArray())
			{
				if (r.owner && r.owner.gameObject.activeInHierarchy && Time.time < r.at) continue;
				routines.Remove(r);
				if (r.owner && r.owner.gameObject.activeInHierarchy) resume(r.owner, r.body);
			}
			pointerUp = false;
			endFrame();
		}

		// Sends a message, with its argument, to the scripts on go, as a button or the physics does.
		public static bool Send(GameObject go, string message, object arg = null)
		{
			bool found = false;
			if (go && go.activeInHierarchy)
				foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>()) found |= call(m, message, arg);
			endFrame();
			return found;
		}

		static bool call(MonoBehaviour m, string message, object arg = null)
		{
			MethodInfo method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return false;
			try
			{
				method.Invoke(m, method.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (Exception e)
			{
				Console.Error.WriteLine((e as TargetInvocationException)?.InnerException ?? e);
			}
			return true;
		}

		internal static void resume(MonoBehaviour owner, IEnumerator body)
		{
			if (body.MoveNext()) routines.Add((owner, body, Time.time + ((body.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void enable(MonoBehaviour m)
		{
			if (!m.awoken)
			{
				m.awoken = true;
				call(m, "Awake");
			}
			// OnEnable runs even when the script's enabled is false, unlike Unity, which calls it
			// only for enabled scripts.
			call(m, "OnEnable");
		}

		internal static void activate(GameObject go)
		{
			if (loading || !go.activeInHierarchy) return;
			foreach (MonoBehaviour m in go.GetComponents<MonoBehaviour>()) enable(m);
			foreach (Transform child in go.transform) activate(child.gameObject);
		}

		internal static void destroyLater(GameObject go, float t)
		{
			if (!destroys.TryGetValue(go, out float at) || Time.time + t < at) destroys[go] = Time.time + t;
		}

		static void destroy(GameObject go)
		{
			foreach (Transform child in go.transform) destroy(child.gameObject);
			go.transform.parent?.children.Remove(go.transform);
			// Destroyed scripts get no OnDestroy here, unlike Unity.
			go.destroyed = true;
			go.components.ForEach(c => c.destroyed = true);
			objects.Remove(go);
		}

		static void endFrame()
		{
			foreach (var d in destroys.Where(d => d.Value <= Time.time).ToArray())
			{
				destroys.Remove(d.Key);
				destroy(d.Key);
			}
			if (nextScene != null)
			{
				string name = nextScene;
				nextScene = null;
				LoadScene(name);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name) => Host.nextScene = name;
	}
}
