// Stand-in for the Unity engine (namespaces UnityEngine and UnityEngine.UI): the members that the
// scripts in src/ call, and Engine, the engine's own part that runs the frames for the start
// program. There is no renderer, audio device or physics engine: positions, colours and texts are
// kept for the start program's text picture, and sounds and animators print what they would do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object reads as false, as a null one does.
		public static implicit operator bool(Object obj) { return obj != null && !obj.destroyed; }

		/// <summary>
		/// Only a GameObject can be passed here; a component throws an invalid cast, unlike Unity,
		/// which clones the component's object and returns the copy's component.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original); }

		/// <summary>
		/// A component passed here throws an invalid cast, unlike Unity, which destroys just that
		/// component.
		/// </summary>
		public static void Destroy(Object obj, float t = 0f) { Engine.destroys.Add(new KeyValuePair<float, GameObject>(Time.time + t, (GameObject)obj)); }

		/// <summary>
		/// Marks the root of the object's hierarchy, and throws for a component, unlike Unity,
		/// which takes components too.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) { ((GameObject)target).transform.root.gameObject.keepOnLoad = true; }

		public static T[] FindObjectsOfType<T>() where T : Component { return Engine.Objects().SelectMany(g => g.components.OfType<T>()).ToArray(); }

		public static T FindObjectOfType<T>() where T : Component { return FindObjectsOfType<T>().FirstOrDefault(); }

		internal Object ShallowCopy() { return (Object)MemberwiseClone(); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.roots.Add(transform);
		}

		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only the flag changes: no OnEnable or OnDisable runs, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		// Calls the method on every script of the object, private ones too.
		public void SendMessage(string methodName, object value = null)
		{
			// A name that no script has is ignored silently, while Unity by default logs an error
			// for a message with no receiver.
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(script, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		public void SendMessage(string methodName, object value = null) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs to the first yield now, then one step a frame.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this, routine = routine, frame = Engine.frameCount };
			if (routine.MoveNext())
				Engine.coroutines.Add(coroutine);
			return coroutine;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal int frame;
	}

	public enum Space { World, Self }

	// Turns are about Z only: the game is flat.
	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		internal float localAngle;
		public Vector3 localScale = Vector3.one;
		public Transform parent { get; private set; }

		public Transform root { get { return parent == null ? this : parent.root; } }

		public float angle { get { return (parent == null ? 0 : parent.angle) + localAngle; } }

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + Turn(localPosition, parent.angle); }
			set { localPosition = parent == null ? value : Turn(value - parent.position, -parent.angle); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			var worldPosition = position;
			var worldAngle = angle;
			(parent == null ? Engine.roots : parent.children).Remove(this);
			parent = newParent;
			(parent == null ? Engine.roots : parent.children).Add(this);
			if (worldPositionStays)
			{
				position = worldPosition;
				localAngle = worldAngle - (parent == null ? 0 : parent.angle);
			}
		}

		/// <summary>
		/// Only zAngle is used; the X and Y angles and relativeTo are ignored, unlike Unity.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo) { localAngle += zAngle; }

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			// Only the axis's z part counts, so any other axis gives no turn.
			position = point + Turn(position - point, angle * axis.z);
			localAngle += angle * axis.z;
		}

		// Counter-clockwise for positive degrees, as seen by the camera.
		static Vector3 Turn(Vector3 v, float degrees)
		{
			double r = degrees * Math.PI / 180;
			return new Vector3((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)), v.z);
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y) { this.x = x; this.y = y; }

		public static float Distance(Vector2 a, Vector2 b) { return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y)); }

		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) : this(x, y, 0) { }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float magnitude { get { return (float)Math.Sqrt(Dot(this, this)); } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }

		public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		// Equal within a hair, as the engine's vectors are.
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 && this == (Vector3)other; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }

		public static Color Lerp(Color x, Color y, float t)
		{
			t = Mathf.Clamp(t, 0, 1);
			return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		}
	}

	public static class Mathf
	{
		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
		public static float InverseLerp(float a, float b, float value) { return a == b ? 0 : Clamp((value - a) / (b - a), 0, 1); }
		public static float PingPong(float t, float length) { return length - Math.Abs(Repeat(t, length * 2) - length); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	// Seeded, so that runs repeat.
	public static class Random
	{
		internal static System.Random generator = new System.Random(1);

		public static float value { get { return (float)generator.NextDouble(); } }

		public static float Range(float min, float max) { return min + value * (max - min); }

		public static int Range(int min, int max) { return generator.Next(min, max); }

		public static Vector3 onUnitSphere
		{
			get
			{
				float z = Range(-1f, 1f), turn = Range(0f, 2 * (float)Math.PI), r = (float)Math.Sqrt(1 - z * z);
				return new Vector3(r * (float)Math.Cos(turn), r * (float)Math.Sin(turn), z);
			}
		}
	}

	public enum KeyCode { M }

	public static class Input
	{
		internal static bool mouseDown;
		internal static KeyCode? keyDown;

		/// <summary>
		/// Only button 0 can read as pressed.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }
	}

	// Kept in memory for one run of the program.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) { int value; return values.TryGetValue(key, out value) ? value : defaultValue; }

		public static void SetInt(string key, int value) { values[key] = value; }

		public static void DeleteAll() { values.Clear(); }
	}

	public enum RuntimePlatform { LinuxPlayer, WebGLPlayer }

	// The start program sets the platform, the page and whether it runs as a mobile one.
	public static class Application
	{
		/// <summary>
		/// Always false, whatever platform the start program sets.
		/// </summary>
		public static bool isWebPlayer { get { return false; } }
		public static RuntimePlatform platform;
		public static string absoluteURL = "";
		public static bool isMobilePlatform;
		public static string loadedLevelName { get; internal set; }

		public static void OpenURL(string url) { Console.WriteLine("[browser] opens " + url); }

		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class AudioSource : Behaviour
	{
		public float pitch = 1;
		public float volume = 1;
		public bool isPlaying;

		/// <summary>
		/// There is no clip to end, so isPlaying stays true until Stop, unlike Unity, where it
		/// turns false when the clip finishes.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("[sound] " + gameObject.name + " plays at pitch " + pitch.ToString("0.00"));
		}

		public void Stop()
		{
			isPlaying = false;
			Console.WriteLine("[sound] " + gameObject.name + " stops");
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Animator : Behaviour
	{
		// The last trigger set: the state that the animation would show.
		public string trigger;

		/// <summary>
		/// Only records and prints the trigger: no state machine moves, unlike Unity's animator.
		/// </summary>
		public void SetTrigger(string name)
		{
			trigger = name;
			Console.WriteLine("[animator] " + gameObject.name + ": " + name);
		}
	}

	public struct GradientColorKey
	{
		public Color color;
		public float time;

		public GradientColorKey(Color color, float time) { this.color = color; this.time = time; }
	}

	public class Gradient
	{
		public GradientColorKey[] colorKeys = new GradientColorKey[0];

		// Blends between the keys around time, holding the first and last beyond them.
		public Color Evaluate(float time)
		{
			for (int i = 0; i < colorKeys.Length; i++)
			{
				if (time <= colorKeys[i].time)
					return i == 0 ? colorKeys[0].color : Color.Lerp(colorKeys[i - 1].color, colorKeys[i].color, Mathf.InverseLerp(colorKeys[i - 1].time, colorKeys[i].time, time));
			}
			return colorKeys[colorKeys.Length - 1].color;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public void SetColor(string name, Color value) { colors[name] = value; }

		public Color GetColor(string name) { Color value; colors.TryGetValue(name, out value); return value; }
	}

	/// <summary>
	/// Can be made with new here, while Unity's Sprite has no public constructor and comes from
	/// Sprite.Create.
	/// </summary>
	public class Sprite : Object { }

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1, 1);
		public Sprite sprite;
	}

	public class Collider2D : Behaviour { }

	public struct LayerMask
	{
		public int value { get; set; }
	}

	public static class Physics2D
	{
		// A collider stands at its object's position.
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			return Engine.Objects().Where(g => (layerMask & 1 << g.layer) != 0).Select(g => g.GetComponent<Collider2D>())
				.FirstOrDefault(c => c != null && c.enabled && Vector2.Distance(c.transform.position, point) <= radius);
		}
	}

	public static class Screen
	{
		public static int width = 960;
		public static int height = 600;
	}

	// Orthographic: it sees orthographicSize above and below its position, and as far to the sides
	// as the screen's shape gives.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>
		/// Returns the first live camera found, unlike Unity, which looks for the camera tagged
		/// MainCamera.
		/// </summary>
		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }

		public float halfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			var at = transform.position;
			return new Vector3(at.x + (point.x / Screen.width * 2 - 1) * halfWidth, at.y + (point.y / Screen.height * 2 - 1) * orthographicSize, at.z + point.z);
		}
	}

	// The engine's own part: the scene, its frames and its levels.
	public static class Engine
	{
		internal static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<float, GameObject>> destroys = new List<KeyValuePair<float, GameObject>>();
		internal static int frameCount;
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly HashSet<SpriteRenderer> seen = new HashSet<SpriteRenderer>();

		// A fresh run: an empty scene at time zero, nothing saved, the generator seeded again.
		public static void Reset()
		{
			foreach (var root in roots.ToList())
				DestroyNow(root.gameObject);
			coroutines.Clear();
			destroys.Clear();
			seen.Clear();
			levels.Clear();
			PlayerPrefs.DeleteAll();
			AudioListener.volume = 1;
			Time.time = 0;
			frameCount = 0;
			Random.generator = new System.Random(1);
		}

		public static void RegisterLevel(string name, Action build) { levels[name] = build; }

		// Live, active objects, parents before their children.
		public static IEnumerable<GameObject> Objects() { return Below(roots.ToList()); }

		static IEnumerable<GameObject> Below(List<Transform> transforms)
		{
			foreach (var t in transforms.Where(t => t.gameObject.activeSelf && !t.destroyed))
			{
				yield return t.gameObject;
				foreach (var g in Below(t.children.ToList()))
					yield return g;
			}
		}

		public static void Frame(float deltaTime, bool mouseDown = false, KeyCode? keyDown = null)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Input.mouseDown = mouseDown;
			Input.keyDown = keyDown;

			var scripts = Objects().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var script in scripts.Where(s => !s.started))
			{
				if (Runs(script))
				{
					script.started = true;
					Call(script, "Start", null);
				}
			}
			foreach (var script in scripts.Where(s => s.started && Runs(s)))
				Call(script, "Update", null);

			// Each routine moves one step a frame, whatever it yielded, so a WaitForSeconds waits
			// no longer than null does, unlike Unity.
			foreach (var coroutine in coroutines.Where(c => c.frame < frameCount).ToList())
			{
				if (coroutine.owner.destroyed || !coroutine.routine.MoveNext())
					coroutines.Remove(coroutine);
			}

			var camera = Camera.main;
			foreach (var renderer in Objects().Select(g => g.GetComponent<SpriteRenderer>()).Where(r => r != null && r.sprite != null && camera != null).ToList())
			{
				if (Sees(camera, renderer))
					seen.Add(renderer);
				else if (seen.Remove(renderer))
					renderer.SendMessage("OnBecameInvisible");
			}

			foreach (var due in destroys.Where(d => d.Key <= Time.time).ToList())
			{
				destroys.Remove(due);
				DestroyNow(due.Value);
			}
			Input.mouseDown = false;
			Input.keyDown = null;
		}

		static bool Runs(MonoBehaviour script) { return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy; }

		// A sprite covers its scale around its position.
		static bool Sees(Camera camera, SpriteRenderer renderer)
		{
			Vector3 at = camera.transform.position, p = renderer.transform.position, size = renderer.transform.localScale / 2;
			return Math.Abs(p.x - at.x) < camera.halfWidth + size.x && Math.Abs(p.y - at.y) < camera.orthographicSize + size.y;
		}

		// An exception from a script is printed, and the frame goes on.
		internal static void Call(MonoBehaviour script, string methodName, object value)
		{
			var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try
			{
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
			}
		}

		internal static void DestroyNow(GameObject gameObject)
		{
			if (gameObject.destroyed)
				return;
			var transform = gameObject.transform;
			(transform.parent == null ? roots : transform.parent.children).Remove(transform);
			MarkDestroyed(gameObject);
		}

		static void MarkDestroyed(GameObject gameObject)
		{
			gameObject.destroyed = true;
			foreach (var component in gameObject.components)
				component.destroyed = true;
			foreach (var child in gameObject.transform.children)
				MarkDestroyed(child.gameObject);
		}

		internal static void LoadLevel(string name)
		{
			foreach (var root in roots.Where(r => !r.gameObject.keepOnLoad).ToList())
				DestroyNow(root.gameObject);
			Application.loadedLevelName = name;
			levels[name]();
		}

		// A copy at the root of the scene, where the original stands, whose references to the
		// original's own parts point at the copy's.
		internal static GameObject Clone(GameObject original)
		{
			var copies = new Dictionary<Object, Object>();
			var clone = Copy(original, null, copies);
			foreach (var component in copies.Values.OfType<MonoBehaviour>())
			{
				for (var type = component.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
				{
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						var value = field.GetValue(component) as Object;
						if (value != null && copies.ContainsKey(value))
							field.SetValue(component, copies[value]);
					}
				}
			}
			clone.name = original.name + "(Clone)";
			clone.transform.localPosition = original.transform.position;
			clone.transform.localAngle = original.transform.angle;
			return clone;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(original.name) { layer = original.layer };
			copy.SetActive(original.activeSelf);
			if (parent != null)
				copy.transform.SetParent(parent, false);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localAngle = original.transform.localAngle;
			copy.transform.localScale = original.transform.localScale;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (var component in original.components.Where(c => !(c is Transform)))
			{
				// Every field is copied, private and unserialised ones too, unlike Unity, which
				// copies only serialised state.
				var part = (Component)component.ShallowCopy();
				part.gameObject = copy;
				var script = part as MonoBehaviour;
				if (script != null)
					script.started = false;
				copy.components.Add(part);
				copies[component] = part;
			}
			foreach (var child in original.transform.children)
				Copy(child.gameObject, copy.transform, copies);
			return copy;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	/// <summary>
	/// Has no onClick event, unlike Unity's Button, so MainLevel keeps each button's action beside
	/// it.
	/// </summary>
	public class Button : Behaviour { }
}
