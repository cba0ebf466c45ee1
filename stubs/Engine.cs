// Stand-in for the Unity engine (namespace UnityEngine), not the engine itself: the types and members that the scripts use,
// and Engine, the player loop that a host drives frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	// The player loop: what Unity runs each frame, for the scripts of the current scene.
	public static class Engine {

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		internal static List<MonoBehaviour> added = new List<MonoBehaviour> ();
		static List<(IEnumerator routine, float due)> coroutines = new List<(IEnumerator, float)> ();

		public static void NewScene () {
			objects.Clear ();
			scripts.Clear ();
			added.Clear ();
			coroutines.Clear ();
		}

		// Awake, then Start, of the scripts added since the last frame; Update of each enabled script; then the coroutines that are due.
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			var fresh = added.ToList ();
			added.Clear ();
			fresh.ForEach (s => Send (s, "Awake"));
			fresh.Where (s => s.enabled).ToList ().ForEach (s => Send (s, "Start"));
			scripts.Where (s => s.enabled && !added.Contains (s)).ToList ().ForEach (s => Send (s, "Update"));
			var due = coroutines.Where (c => c.due <= Time.time).ToList ();
			coroutines.RemoveAll (due.Contains);
			due.ForEach (c => Step (c.routine));
		}

		static void Send (MonoBehaviour script, string message) {
			script.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (script, null);
		}

		// Runs a coroutine to its next yield, and keeps it until its WaitForSeconds has run out.
		internal static void Step (IEnumerator routine) {
			if (routine.MoveNext ())
				coroutines.Add ((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}
	}

	public class Object {
		public string name;

		// A copy of a GameObject, placed under parent.
		public static Object Instantiate (Object original, Transform parent) {
			GameObject from = (GameObject)original;
			// Copies no components, unlike Unity, which clones its components and children.
			GameObject copy = new GameObject (from.name + "(Clone)") { placeholder = from.placeholder };
			copy.transform.SetParent (parent);
			return copy;
		}

		public static T[] FindObjectsOfType<T> () where T : Object {
			return Engine.objects.SelectMany (o => o.components).OfType<T> ().ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (IEnumerator routine) { Engine.Step (routine); }
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		// A prefab that the project doesn't hold: it gets each component asked of it on first ask.
		internal bool placeholder;
		public readonly Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public static GameObject Find (string name) { return Engine.objects.Find (o => o.name == name); }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		// As Unity does: first the components that [RequireComponent] names, and no public string field left null.
		Component AddComponent (Type type) {
			foreach (RequireComponent r in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (Seek (r.m_Type0, false) == null)
					AddComponent (r.m_Type0);
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			foreach (FieldInfo f in type.GetFields (BindingFlags.Public | BindingFlags.Instance))
				if (f.FieldType == typeof (string) && f.GetValue (c) == null)
					f.SetValue (c, "");
			components.Add (c);
			if (c is MonoBehaviour script) {
				Engine.scripts.Add (script);
				Engine.added.Add (script);
			}
			return c;
		}

		public T GetComponent<T> () { return (T)(object)Get (typeof (T), false); }
		public T GetComponentInChildren<T> () { return (T)(object)Get (typeof (T), true); }

		Component Get (Type type, bool children) {
			return Seek (type, children) ?? (placeholder ? AddComponent (type) : null);
		}

		Component Seek (Type type, bool children) {
			Component c = components.Find (type.IsInstanceOfType);
			if (children)
				foreach (Transform child in transform)
					c = c ?? child.gameObject.Seek (type, true);
			return c;
		}
	}

	public class Transform : Component, IEnumerable {
		public Transform parent;
		List<Transform> children = new List<Transform> ();
		public Vector3 eulerAngles;

		public void SetParent (Transform p) {
			parent = p;
			// The old parent keeps this child too, unlike Unity, which moves it.
			p.children.Add (this);
		}

		/// <summary>
		/// Angles add up without wrapping, unlike Unity, whose eulerAngles stay within 0 to 360.
		/// </summary>
		public void Rotate (Vector3 eulers) { eulerAngles = eulerAngles + eulers; }

		public IEnumerator GetEnumerator () { return children.GetEnumerator (); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator * (Vector3 v, float d) { return new Vector3 (v.x * d, v.y * d, v.z * d); }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color black { get { return new Color (0, 0, 0); } }
	}

	public static class Time {
		public static float deltaTime, time;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Resources {
		// The project holds no prefab: a load gives a blank placeholder, an asset that is not in the scene.
		public static Object Load (string path) {
			// Unity gives null for a path it can't find.
			GameObject prefab = new GameObject (path.Substring (path.LastIndexOf ('/') + 1)) { placeholder = true };
			Engine.objects.Remove (prefab);
			return prefab;
		}
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type m_Type0;
		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
