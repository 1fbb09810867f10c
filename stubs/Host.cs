// Stand-in for the Unity player (the host side of the engine stand-in, see ../shared/ENGINE.md): it keeps
// the scene, sends the messages that Unity sends (Awake, OnEnable, Start, Update, coroutines, invokes,
// OnGUI, OnMouseDown, OnCollisionEnter, OnTriggerEnter, OnLevelWasLoaded), runs frames, loads levels and
// keeps PlayerPrefs. The example and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Host
	{
		public const float deltaTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		static readonly List<Routine> routines = new List<Routine>();
		internal static HashSet<string> keysDown = new HashSet<string>();
		static HashSet<string> pendingKeys = new HashSet<string>();
		internal static readonly HashSet<int> mouseHeld = new HashSet<int>();
		internal static string pendingLevel;
		internal static string guiPress;
		internal static List<Drawn> drawn = new List<Drawn>();
		internal static double time;
		static int frame;
		static List<KeyValuePair<FieldInfo, object>> statics;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		/// <summary>What the last OnGUI pass drew.</summary>
		public static List<Drawn> screen = new List<Drawn>();
		/// <summary>Debug.Log lines and the errors that Unity would log.</summary>
		public static readonly List<string> log = new List<string>();
		/// <summary>The file PlayerPrefs are saved to and read from on Reset; null keeps them in memory.</summary>
		public static string prefsFile;
		public static bool quit;

		internal class Invoke
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
			public float rate;
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wakeTime;
			public int wakeFrame;
		}

		/// <summary>A new run: no objects, levels or input, the scripts' statics as at start, PlayerPrefs from the file.</summary>
		public static void Reset()
		{
			foreach (var go in objects.ToList())
				DestroyNow(go);
			routines.Clear();
			invokes.Clear();
			pendingDestroy.Clear();
			levels.Clear();
			pendingKeys.Clear();
			keysDown.Clear();
			mouseHeld.Clear();
			screen = new List<Drawn>();
			log.Clear();
			pendingLevel = guiPress = null;
			quit = false;
			time = frame = 0;
			if (statics == null)
			{
				statics = new List<KeyValuePair<FieldInfo, object>>();
				foreach (var type in typeof(Host).Assembly.GetTypes().Where(t => t != typeof(Host) && !t.ContainsGenericParameters))
				{
					RuntimeHelpers.RunClassConstructor(type.TypeHandle);
					foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
						statics.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
				}
			}
			foreach (var s in statics)
				s.Key.SetValue(null, s.Value);
			Random.InitState(0);
			PlayerPrefs.Load(prefsFile);
		}

		/// <summary>Registers a level in build order; build makes its objects when it loads.</summary>
		public static void Level(string name, Action build)
		{
			levels.Add(new KeyValuePair<string, Action>(name, build));
		}

		/// <summary>An object kept out of the scene: never found or messaged, kept across loads; only its copies live.</summary>
		public static GameObject Prefab(string name)
		{
			var go = new GameObject(name);
			go.prefab = true;
			return go;
		}

		/// <summary>A child object, made under parent before any component is added.</summary>
		public static GameObject Child(GameObject parent, string name)
		{
			var go = new GameObject(name);
			go.transform.parent = parent.transform;
			return go;
		}

		/// <summary>Loads a level now, as at the end of a frame.</summary>
		public static void Load(string name)
		{
			var survivors = Live();
			foreach (var go in objects.Where(o => o.transform.parent == null && !o.prefab && !o.keepOnLoad).ToList())
				DestroyNow(go);
			survivors = survivors.Where(b => !b.destroyed).ToList();
			Application.loadedLevelName = name;
			Application.loadedLevel = levels.FindIndex(l => l.Key == name);
			if (Application.loadedLevel >= 0)
				levels[Application.loadedLevel].Value?.Invoke();
			foreach (var b in survivors)
				Send(b, "OnLevelWasLoaded", Application.loadedLevel);
		}

		/// <summary>Presses a key or a named button for the next frame.</summary>
		public static void Press(string key) { pendingKeys.Add(key); }

		public static void HoldMouse(int button, bool held)
		{
			if (held)
				mouseHeld.Add(button);
			else
				mouseHeld.Remove(button);
		}

		/// <summary>Presses the GUI button with this text in the next OnGUI pass that draws it.</summary>
		public static void PressGui(string text) { guiPress = text; }

		public static void Click(GameObject go) { SendAll(go, "OnMouseDown"); }

		public static void Collide(GameObject target, GameObject other) { SendAll(target, "OnCollisionEnter", new Collision(other)); }

		public static void Trigger(GameObject target, GameObject other)
		{
			SendAll(target, "OnTriggerEnter", other.GetComponent<Collider>() ?? other.AddComponent<Collider>());
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--)
				Frame();
		}

		/// <summary>Starts, Update, coroutines, invokes, OnGUI, then the destroys and level load asked for.</summary>
		public static void Frame()
		{
			frame++;
			time = frame * (double)deltaTime;
			keysDown = pendingKeys;
			pendingKeys = new HashSet<string>();
			foreach (var b in Live().Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (var b in Live().Where(b => b.started))
				Send(b, "Update");
			foreach (var r in routines.ToList())
			{
				if (!Alive(r.owner))
					routines.Remove(r);
				else if (frame >= r.wakeFrame && time >= r.wakeTime - 1e-4 && routines.Contains(r) && !Step(r))
					routines.Remove(r);
			}
			foreach (var i in invokes.ToList())
			{
				if (i.owner.destroyed)
					invokes.Remove(i);
				else if (Alive(i.owner) && time >= i.at - 1e-4)
				{
					i.at += i.rate;
					Send(i.owner, i.method);
				}
			}
			drawn = new List<Drawn>();
			foreach (var b in Live().Where(b => b.started))
			{
				GUI.skin = null;
				GUI.color = Color.white;
				Send(b, "OnGUI");
			}
			screen = drawn;
			foreach (var o in pendingDestroy.ToList())
				DestroyNow(o);
			pendingDestroy.Clear();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static bool Alive(MonoBehaviour b)
		{
			return !b.destroyed && !b.gameObject.destroyed && b.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeInHierarchy && !o.isPrefab)
				.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static void SendAll(GameObject go, string message, params object[] args)
		{
			if (go.activeInHierarchy && !go.isPrefab)
				foreach (var b in go.components.OfType<MonoBehaviour>().Where(b => b.enabled).ToList())
					Send(b, message, args);
		}

		/// <summary>Calls the method by name, public or not, with or without its argument; an IEnumerator runs as a coroutine.</summary>
		internal static bool Send(MonoBehaviour target, string message, params object[] args)
		{
			string key = target.GetType().FullName + "." + message + args.Length;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				var all = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == message).ToList();
				method = methods[key] = all.FirstOrDefault(m => m.GetParameters().Length == args.Length) ?? all.FirstOrDefault(m => m.GetParameters().Length == 0);
			}
			if (method == null)
				return false;
			try
			{
				var result = method.Invoke(target, method.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator)
					StartRoutine(target, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				log.Add("error: " + e.InnerException);
			}
			return true;
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			if (Step(r))
				routines.Add(r);
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				log.Add("error: " + e);
				return false;
			}
			var wait = r.body.Current as WaitForSeconds;
			r.wakeFrame = frame + 1;
			r.wakeTime = wait == null ? 0 : time + wait.seconds;
			return true;
		}

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Send(b, "Awake");
			}
			if (b.enabled && b.gameObject.activeInHierarchy)
				Send(b, "OnEnable");
		}

		/// <summary>Awake (once) and OnEnable for every component of an object that became active.</summary>
		internal static void Activate(GameObject go)
		{
			if (!go.activeInHierarchy || go.isPrefab)
				return;
			foreach (var b in go.components.OfType<MonoBehaviour>().ToList())
				Wake(b);
			foreach (var child in go.transform.children.ToList())
				Activate(child.gameObject);
		}

		/// <summary>An object made inactive loses its coroutines.</summary>
		internal static void Deactivate(GameObject go)
		{
			routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		static void DestroyNow(Object o)
		{
			var go = o as GameObject;
			if (go != null)
			{
				foreach (var child in go.transform.children.ToList())
					DestroyNow(child.gameObject);
				go.transform.parent = null;
				foreach (var c in go.components)
					c.destroyed = true;
				objects.Remove(go);
			}
			else if (o is Component)
				((Component)o).gameObject.components.Remove((Component)o);
			o.destroyed = true;
			routines.RemoveAll(r => r.owner.destroyed);
		}

		internal static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name);
			go.active = source.active;
			go.tag = source.tag;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go;
			map[source.transform] = go.transform;
			foreach (var c in source.components.Skip(1))
			{
				var copy = (Component)Activator.CreateInstance(c.GetType());
				copy.owner = go;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in source.transform.children)
				Copy(child.gameObject, go.transform, map);
			return go;
		}

		/// <summary>Copies a component's own fields; references inside the copied object point at their copies.</summary>
		internal static void CopyFields(Object source, Object copy, Dictionary<Object, Object> map)
		{
			for (var type = source.GetType(); type != typeof(MonoBehaviour) && type != typeof(Component); type = type.BaseType)
				foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					var value = f.GetValue(source);
					Object mapped;
					if (value is Object && map.TryGetValue((Object)value, out mapped))
						value = mapped;
					if (!f.IsInitOnly)
						f.SetValue(copy, value);
				}
		}
	}

	/// <summary>Ints and strings by key; Save (and Application.Quit) writes them to Host.prefsFile.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }

		public static string GetString(string key, string defaultValue = "")
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}

		public static void SetString(string key, string value) { values[key] = value; }

		public static void DeleteKey(string key) { values.Remove(key); }

		public static void DeleteAll() { values.Clear(); }

		public static void Save()
		{
			if (file != null)
				File.WriteAllLines(file, values.Select(p => (p.Value is int ? "i" : "s") + "\t" + Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value.ToString())));
		}

		internal static void Load(string path)
		{
			file = path;
			values.Clear();
			if (path == null || !File.Exists(path))
				return;
			foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t')))
				values[Uri.UnescapeDataString(parts[1])] = parts[0] == "i" ? (object)int.Parse(parts[2]) : Uri.UnescapeDataString(parts[2]);
		}
	}
}
