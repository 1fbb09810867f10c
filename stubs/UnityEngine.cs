// Stand-in for Unity's engine (UnityEngine): objects, components and the static services that the
// scripts call, with no window, physics or sound. Not Unity: only the members the scripts use, made to
// behave as ../shared/ENGINE.md describes. The host side that plays the Unity player is in Host.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Objects, components and the static engine services the scripts call, kept in Host's lists
	/// with no window, physics or sound. Object's == treats a destroyed object as null, as Unity's
	/// does. A GameObject registers itself with Host when it is made. Instantiate copies an object
	/// through Host.Copy and CopyFields and then activates the clone.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object o) { return o is Object && this == (Object)o; }

		public override int GetHashCode() { return base.GetHashCode(); }

		/// <summary>Takes effect at the end of the frame; until then the object still answers.</summary>
		public static void Destroy(Object obj)
		{
			if ((object)obj != null)
				Host.pendingDestroy.Add(obj);
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			go.transform.root.gameObject.keepOnLoad = true;
		}

		/// <summary>Copies the object, its components' fields and its children as "NAME(Clone)".</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var map = new Dictionary<Object, Object>();
			GameObject copy = Host.Copy(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (var pair in map.Where(p => p.Value is Component && !(p.Value is Transform)))
				Host.CopyFields(pair.Key, pair.Value, map);
			Host.Activate(copy);
			return (T)map[original];
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		internal bool prefab;
		internal bool keepOnLoad;

		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Host.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return (Transform)components[0]; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		internal bool isPrefab { get { return transform.root.gameObject.prefab; } }

		public void SetActive(bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Host.Activate(this);
			else if (was && !activeInHierarchy)
				Host.Deactivate(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T();
			c.owner = this;
			components.Add(c);
			if (activeInHierarchy && !isPrefab && c is MonoBehaviour)
				Host.Wake(c as MonoBehaviour);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>Active objects only, never a prefab.</summary>
		public static GameObject Find(string name)
		{
			return Host.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy && !o.isPrefab);
		}

		public void SendMessage(string methodName)
		{
			bool received = false;
			foreach (var c in components.OfType<MonoBehaviour>().ToList())
				received |= Host.Send(c, methodName);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver on " + name);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() where T : Component { return owner.GetComponent<T>(); }

		public void SendMessage(string methodName) { owner.SendMessage(methodName); }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Host.StartRoutine(this, routine);
			return new Coroutine();
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.invokes.Add(new Host.Invoke { owner = this, method = methodName, at = Host.time + time, rate = repeatRate });
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>A direct child by name, active or not.</summary>
		public Transform Find(string name)
		{
			return children.FirstOrDefault(c => c.name == name && !c.destroyed);
		}

		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
	}

	public class Camera : Behaviour
	{
		/// <summary>The enabled Camera on an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				return Host.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy && !o.isPrefab)
					.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}
	}

	public class Collider : Component { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;

		/// <summary>No physics runs; the force only adds to the velocity that is kept.</summary>
		public void AddForce(Vector3 force) { velocity = velocity + force; }
	}

	public class Collision
	{
		public Collision(GameObject gameObject) { this.gameObject = gameObject; }

		public GameObject gameObject { get; }
	}

	public static class Physics
	{
		/// <summary>
		/// Does nothing here, whereas Unity stops physics collisions between the two colliders.
		/// </summary>
		public static void IgnoreCollision(Collider a, Collider b) { }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// The width and height are ignored, whereas Unity creates a texture of that size.
		/// </summary>
		public Texture2D(int width, int height) { }
	}

	public class Material : Object
	{
		public Color color;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		internal Renderer owner;

		internal Material CopyFor(Renderer renderer)
		{
			var copy = (Material)MemberwiseClone();
			copy.owner = renderer;
			return copy;
		}

		public void SetTextureOffset(string property, Vector2 offset)
		{
			if (property == "_MainTex")
				mainTextureOffset = offset;
		}
	}

	/// <summary>Each renderer's material is its own: one it shares, as a clone does its prefab's, is copied when first read.</summary>
	public class Renderer : Component
	{
		Material own = new Material();

		public Material material
		{
			get
			{
				if (own.owner != this)
					own = own.CopyFor(this);
				return own;
			}
			set { own = value; value.owner = this; }
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying;
		/// <summary>How many clips PlayOneShot has played.</summary>
		public int oneShots;

		/// <summary>
		/// This only sets the flag and no sound plays; in Unity isPlaying is read-only and follows
		/// the actual audio.
		/// </summary>
		public void Play() { isPlaying = true; }

		public void Stop() { isPlaying = false; }

		/// <summary>A null clip plays nothing.</summary>
		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null)
				oneShots++;
		}
	}

	public enum WrapMode { Default, Once, Loop }

	public class AnimationState
	{
		public WrapMode wrapMode;
		/// <summary>Seconds the clip plays; 0 unless the host sets it.</summary>
		public float length;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>Every clip started, in order, for the host to read.</summary>
		public readonly List<string> played = new List<string>();
		double endsAt;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.ContainsKey(name))
					states[name] = new AnimationState();
				return states[name];
			}
		}

		public bool isPlaying { get { return Host.time < endsAt; } }

		public bool Play() { return Play("default"); }

		public bool Play(string name)
		{
			played.Add(name);
			endsAt = Host.time + this[name].length;
			return true;
		}

		/// <summary>
		/// This only records the name, whereas Unity plays the clip after the ones already playing
		/// finish.
		/// </summary>
		public void PlayQueued(string name) { played.Add(name); }

		/// <summary>
		/// The fade length is ignored and the clip starts at once, whereas Unity blends into it
		/// over that many seconds.
		/// </summary>
		public void CrossFade(string name, float fadeLength) { Play(name); }

		public void CrossFadeQueued(string name, float fadeLength) { PlayQueued(name); }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	public static class Resources
	{
		/// <summary>The host gives no resources: every name loads as null.</summary>
		public static Object Load(string path) { return null; }
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
		public static Material skybox;
		public static float fogDensity;
	}

	public static class Debug
	{
		public static void Log(object message) { Host.log.Add(message?.ToString()); }

		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Time
	{
		/// <summary>
		/// Always 0.02 seconds here, whereas Unity gives the time the last frame actually took.
		/// </summary>
		public static float deltaTime { get { return Host.deltaTime; } }

		public static float time { get { return (float)Host.time; } }
	}

	public static class Input
	{
		public static bool GetKeyDown(string name) { return Host.keysDown.Contains(name); }

		public static bool GetButtonDown(string buttonName) { return Host.keysDown.Contains(buttonName); }

		public static bool GetMouseButton(int button) { return Host.mouseHeld.Contains(button); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";

		public static int loadedLevel { get; internal set; } = -1;

		public static bool isWebPlayer { get { return false; } }

		/// <summary>Loads at the end of the frame; the last request in a frame wins.</summary>
		public static void LoadLevel(string name) { Host.pendingLevel = name; }

		public static void LoadLevel(int index) { Host.pendingLevel = Host.levels[index].Key; }

		public static void Quit()
		{
			PlayerPrefs.Save();
			Host.quit = true;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768 here, whereas Unity reports the pixel size of the actual game
		/// window.
		/// </summary>
		public static int width { get { return 1024; } }

		public static int height { get { return 768; } }

		public static bool lockCursor;
	}

	public enum CursorMode { Auto, ForceSoftware }

	public static class Cursor
	{
		public static bool visible = true;

		/// <summary>
		/// Does nothing here, whereas Unity replaces the mouse cursor with the given texture.
		/// </summary>
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
	}

	public static class Random
	{
		static System.Random generator = new System.Random(0);

		public static void InitState(int seed) { generator = new System.Random(seed); }

		/// <summary>The max is left out.</summary>
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

		/// <summary>The max is kept.</summary>
		public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
	}
}
