// Stand-in for the Unity engine (UnityEngine), the host that runs the game's scripts; it is not
// rebuilt. A plain object model, the frame as Unity runs it, scaled time, PlayerPrefs in memory,
// scenes built by the host's builders, sphere colliders for raycasts and triggers. It draws nothing,
// has no physics bodies and keeps no parent offsets: an object's position and angles are its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// A component's name stays null in this stub, since AddComponent sets none. In Unity, a
		/// component's name is its GameObject's name.
		/// </summary>
		public string name;

		public static Object FindObjectOfType (Type type)
		{
			return EngineHost.Active ().SelectMany (g => g.components).FirstOrDefault (type.IsInstanceOfType);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			gameObject.SendMessage (methodName, options);
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting enabled only changes the field here: OnEnable follows at the next frame and
		/// OnDisable is never sent. Unity sends both at once.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal bool started, enableSent;

		internal bool running { get { return enabled && gameObject.activeInHierarchy; } }

		public void StartCoroutine (IEnumerator routine)
		{
			EngineHost.Resume (this, routine);
		}

		public void Invoke (string methodName, float time)
		{
			EngineHost.Schedule (this, time, null, methodName);
		}

		// Calls the method of that name, public or not, with the value when it takes one.
		internal void Call (string methodName, object value)
		{
			MethodInfo method;
			if (!methods.TryGetValue ((GetType (), methodName), out method))
				methods[(GetType (), methodName)] = method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, and FindGameObjectWithTag gives null for an
		/// unknown one. Unity throws for a tag not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public Transform transform;
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			EngineHost.Objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			// Only the flag is set: OnEnable comes with the next Frame and OnDisable never. Unity
			// sends them during SetActive.
			active = value;
		}

		/// <summary>
		/// No Awake or OnEnable is sent here. Unity's AddComponent calls both before returning.
		/// </summary>
		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> ()
		{
			return components.OfType<T> ().ToArray ();
		}

		public void SendMessage (string methodName, SendMessageOptions options)
		{
			SendMessage (methodName, null, options);
		}

		// Reaches every script on the object, enabled or not, as in Unity.
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour> ())
				behaviour.Call (methodName, value);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return EngineHost.Active ().FirstOrDefault (g => g.tag == tag);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 eulerAngles;
		public Transform parent;

		public Vector3 localEulerAngles { get { return eulerAngles; } set { eulerAngles = value; } }

		public Vector3 up { get { return TransformDirection (new Vector3 (0, 1, 0)); } }

		// Adds the angles, which is exact for turns about one axis, the only kind the game makes.
		public void Rotate (Vector3 eulers)
		{
			eulerAngles = new Vector3 ((eulerAngles.x + eulers.x) % 360, (eulerAngles.y + eulers.y) % 360, (eulerAngles.z + eulers.z) % 360);
		}

		public void Translate (Vector3 translation)
		{
			Vector3 move = TransformDirection (translation);
			position = new Vector3 (position.x + move.x, position.y + move.y, position.z + move.z);
		}

		// Unity's order: z, then x, then y.
		public Vector3 TransformDirection (Vector3 direction)
		{
			return Quaternion.AngleAxis (eulerAngles.y, new Vector3 (0, 1, 0)) * (Quaternion.AngleAxis (eulerAngles.x, Vector3.right) * (Quaternion.AngleAxis (eulerAngles.z, new Vector3 (0, 0, 1)) * direction));
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 right { get { return new Vector3 (1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion
	{
		float x, y, z, w;

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360, length = Math.Sqrt (axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			float s = (float)(Math.Sin (half) / length);
			return new Quaternion { x = axis.x * s, y = axis.y * s, z = axis.z * s, w = (float)Math.Cos (half) };
		}

		// v + w t + q x t, with t = 2 q x v.
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3 (v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
		}
	}

	public struct RaycastHit
	{
		public float distance;
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int (LayerMask mask)
		{
			return mask.value;
		}

		public static implicit operator LayerMask (int value)
		{
			return new LayerMask { value = value };
		}
	}

	// A sphere round its object's position.
	public class Collider : Component
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public static class Physics
	{
		// The nearest collider on a layer in the mask that the ray enters within maxDistance; one that
		// holds the origin is not hit.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit ();
			bool hit = false;
			float length = (float)Math.Sqrt (direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			foreach (Collider collider in EngineHost.Colliders ()) {
				if ((layerMask & (1 << collider.gameObject.layer)) == 0)
					continue;
				Vector3 p = collider.transform.position;
				float ox = p.x - origin.x, oy = p.y - origin.y, oz = p.z - origin.z;
				float along = (ox * direction.x + oy * direction.y + oz * direction.z) / length;
				float square = ox * ox + oy * oy + oz * oz, r2 = collider.radius * collider.radius, aside = square - along * along;
				if (square <= r2 || along < 0 || aside > r2)
					continue;
				float distance = along - (float)Math.Sqrt (r2 - aside);
				if (distance <= maxDistance && (!hit || distance < hitInfo.distance)) {
					hitInfo.distance = distance;
					hit = true;
				}
			}
			return hit;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		/// <summary>
		/// Draws nothing. Unity draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay (Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public struct Color
	{
		/// <summary>
		/// Both colours are all zero here, unlike Unity's white (1, 1, 1, 1) and red (1, 0, 0, 1).
		/// </summary>
		public static Color white { get { return new Color (); } }
		public static Color red { get { return new Color (); } }
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp (t, 0, 1);
		}

		public static float Floor (float f)
		{
			return (float)Math.Floor (f);
		}

		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random ();

		// The max is excluded.
		public static int Range (int min, int max)
		{
			return generator.Next (min, max);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public class AsyncOperation
	{
		public float progress;
	}

	public static class Application
	{
		public static void LoadLevel (int index)
		{
			EngineHost.Request (index, 1);
		}

		public static AsyncOperation LoadLevelAsync (int index)
		{
			return EngineHost.Request (index, 2);
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("Application.OpenURL " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("Application.Quit: the game ends");
			EngineHost.quitting = true;
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return EngineHost.keysDown.Contains (key);
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop is called. In Unity it turns false when a non-looping
		/// clip ends. No sound is made.
		/// </summary>
		public void Play ()
		{
			isPlaying = true;
		}

		public void Stop ()
		{
			isPlaying = false;
		}

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
			Console.WriteLine (gameObject.name + " plays " + clip.name);
		}
	}

	public enum SendMessageOptions { DontRequireReceiver }

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	/// <summary>
	/// Does nothing here. Unity adds the named component when a script carrying this attribute is
	/// added.
	/// </summary>
	public class RequireComponent : Attribute
	{
		public RequireComponent (Type type)
		{
		}
	}

	/// <summary>
	/// For the host program alone (the example plays the engine's part): the builder of each scene by
	/// build index, the current scene's objects, one frame of a given step, a key held down for the
	/// next frame, and whether the game has quit.
	/// </summary>
	public static class EngineHost
	{
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action> ();
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		public static bool quitting;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode> ();
		static readonly List<Wait> waits = new List<Wait> ();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static int sceneToLoad = -1, frameEndsToLoad;
		static float time;

		class Wait
		{
			public MonoBehaviour owner;
			public float due;
			public IEnumerator routine;
			public string method;
		}

		public static void HoldKey (KeyCode key)
		{
			keysHeld.Add (key);
		}

		public static void Frame (float step)
		{
			keysDown.Clear ();
			keysDown.UnionWith (keysHeld);
			keysHeld.Clear ();
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours ()) {
				if (!b.running)
					b.enableSent = false;
				else if (!b.enableSent) {
					b.enableSent = true;
					b.Call ("OnEnable", null);
				}
			}
			foreach (MonoBehaviour b in Behaviours ())
				if (b.running && !b.started) {
					b.started = true;
					b.Call ("Start", null);
				}
			if (Time.deltaTime > 0) {
				// FixedUpdate runs once per frame here, with the frame's deltaTime. Unity steps it
				// on its own fixed timestep, zero or more times a frame.
				Each ("FixedUpdate");
				Triggers ();
			}
			// LateUpdate is never sent. Unity calls it after every Update.
			Each ("Update");
			foreach (Wait wait in waits.ToArray ())
				if (wait.due <= time && wait.owner.running) {
					waits.Remove (wait);
					if (wait.routine != null)
						Resume (wait.owner, wait.routine);
					else
						wait.owner.Call (wait.method, null);
				}
			if (sceneToLoad >= 0 && --frameEndsToLoad == 0)
				Load ();
		}

		internal static IEnumerable<GameObject> Active ()
		{
			return Objects.Where (g => g.activeInHierarchy);
		}

		internal static IEnumerable<Collider> Colliders ()
		{
			return Active ().SelectMany (g => g.GetComponents<Collider> ());
		}

		static MonoBehaviour[] Behaviours ()
		{
			return Objects.SelectMany (g => g.GetComponents<MonoBehaviour> ()).ToArray ();
		}

		static void Each (string method)
		{
			foreach (MonoBehaviour b in Behaviours ())
				if (b.running)
					b.Call (method, null);
		}

		// Runs the coroutine to its next yield: WaitForSeconds waits in scaled time, anything else a frame.
		internal static void Resume (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ()) {
				WaitForSeconds delay = routine.Current as WaitForSeconds;
				Schedule (owner, delay != null ? delay.seconds : 0, routine, null);
			}
		}

		internal static void Schedule (MonoBehaviour owner, float delay, IEnumerator routine, string method)
		{
			waits.Add (new Wait { owner = owner, due = time + delay, routine = routine, method = method });
		}

		// A trigger and another collider overlap while their spheres do.
		static void Triggers ()
		{
			Collider[] colliders = Colliders ().ToArray ();
			var now = new HashSet<(Collider, Collider)> ();
			foreach (Collider trigger in colliders.Where (c => c.isTrigger))
				foreach (Collider other in colliders.Where (c => !c.isTrigger)) {
					Vector3 a = trigger.transform.position, b = other.transform.position;
					float dx = a.x - b.x, dy = a.y - b.y, dz = a.z - b.z, reach = trigger.radius + other.radius;
					if (dx * dx + dy * dy + dz * dz < reach * reach)
						now.Add ((trigger, other));
				}
			foreach (var pair in now.Where (p => !touching.Contains (p)))
				Touch (pair, "OnTriggerEnter");
			foreach (var pair in touching.Where (p => !now.Contains (p)))
				Touch (pair, "OnTriggerExit");
			touching = now;
		}

		static void Touch ((Collider trigger, Collider other) pair, string message)
		{
			pair.trigger.gameObject.SendMessage (message, pair.other, SendMessageOptions.DontRequireReceiver);
			pair.other.gameObject.SendMessage (message, pair.trigger, SendMessageOptions.DontRequireReceiver);
		}

		// The scene takes the current one's place at the end of the frame (LoadLevel) or of the next
		// one (LoadLevelAsync); it is loaded by the time it is asked for, so until then the operation
		// waits at 0.9, as Unity's does before activation.
		internal static AsyncOperation Request (int index, int frameEnds)
		{
			sceneToLoad = index;
			frameEndsToLoad = frameEnds;
			AsyncOperation load = new AsyncOperation { progress = 0.9f };
			loads.Add (load);
			return load;
		}

		static void Load ()
		{
			int index = sceneToLoad;
			sceneToLoad = -1;
			Objects.Clear ();
			waits.Clear ();
			touching.Clear ();
			Scenes[index] ();
			foreach (AsyncOperation load in loads)
				load.progress = 1;
			loads.Clear ();
			Console.WriteLine ("scene " + index + " loaded");
		}
	}
}
