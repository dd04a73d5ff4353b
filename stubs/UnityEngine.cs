// Stand-in for the Unity engine (UnityEngine), which can't run here: its objects, components and
// coroutines, with only the members that src/ calls. Engine, at the end, is not Unity API: it is
// the engine's own part, the scene and the frame loop, that the example drives.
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

		/// <summary>
		/// A GameObject is copied with its children and components into the running scene, and the
		/// copy's references to its own parts point at the copy. Any other object is copied as it is.
		/// </summary>
		public static Object Instantiate (Object original)
		{
			if (original == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject go = original as GameObject;
			if (go == null)
				return original.Clone ();
			Dictionary<object, object> map = new Dictionary<object, object> ();
			GameObject copy = go.Copy (null, map);
			copy.name = go.name + "(Clone)";
			foreach (object part in map.Values)
				for (Type t = part.GetType (); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields (BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)) {
						object v = f.GetValue (part);
						if (v != null && map.ContainsKey (v))
							f.SetValue (part, map [v]);
					}
			return copy;
		}

		/// <summary>
		/// The scripts destroy only pictures, which hold no pixels here, so there is nothing to release.
		/// </summary>
		public static void Destroy (Object obj) { }

		public static void DontDestroyOnLoad (Object target)
		{
			Engine.kept.Add ((GameObject)target);
		}

		internal Object Clone ()
		{
			return (Object)MemberwiseClone ();
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			active = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T GetComponentInChildren<T> () where T : class
		{
			if (!active)
				return null;
			return GetComponent<T> () ?? transform.children.Select (c => c.gameObject.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
		}

		public T GetComponentInParent<T> () where T : class
		{
			return GetComponent<T> () ?? (transform.parent == null ? null : transform.parent.gameObject.GetComponentInParent<T> ());
		}

		public void SendMessage (string methodName, object value)
		{
			if (!Message (methodName, value))
				Debug.Log ("SendMessage " + methodName + " has no receiver!");
		}

		internal bool Message (string methodName, object value)
		{
			bool found = false;
			foreach (Component c in components.ToArray ())
				found |= Engine.Call (c, methodName, value);
			return found;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		internal GameObject Copy (Transform parent, Dictionary<object, object> map)
		{
			GameObject c = (GameObject)Clone ();
			map [this] = c;
			Engine.objects.Add (c);
			c.components = new List<Component> ();
			foreach (Component k in components) {
				Component n = (Component)k.Clone ();
				n.gameObject = c;
				c.components.Add (n);
				map [k] = n;
			}
			c.transform = (Transform)map [transform];
			c.transform.parent = parent;
			c.transform.children = new List<Transform> ();
			if (parent != null)
				parent.children.Add (c.transform);
			foreach (Transform child in transform.children)
				child.gameObject.Copy (c.transform, map);
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : class
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> () where T : class
		{
			return gameObject.GetComponentInChildren<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.Run (this, routine);
		}
	}

	/// <summary>
	/// Position only: position is the parent's position plus localPosition, with no scale or rotation.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent { get; internal set; }

		public Vector3 position { get { return parent == null ? localPosition : parent.position + localPosition; } }

		public void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 world = position;
			if (parent != null)
				parent.children.Remove (this);
			parent = p;
			if (p != null)
				p.children.Add (this);
			if (worldPositionStays)
				localPosition = p == null ? world : world - p.position;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame
	{
	}

	/// <summary>
	/// The engine's own part, not Unity API: the running scene and its frame loop. A frame is 0.02 s:
	/// Start once for each behaviour before its first frame, FixedUpdate, the physics step, Update,
	/// the coroutines, the end of the frame, then Start for what the frame made or loaded. Only behaviours whose object and parents are active
	/// run, and FixedUpdate and Update only while enabled.
	/// </summary>
	public static class Engine
	{
		public const float deltaTime = 0.02f;
		public static int frame;
		public static List<GameObject> objects = new List<GameObject> ();
		internal static HashSet<GameObject> kept = new HashSet<GameObject> ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static List<Routine> routines = new List<Routine> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public int until;
			public bool endOfFrame;
		}

		public static void Frame ()
		{
			frame++;
			Send ("Start");
			Send ("FixedUpdate");
			foreach (Rigidbody2D body in Running ().SelectMany (o => o.components.OfType<Rigidbody2D> ()).ToList ())
				if (!body.isKinematic)
					body.transform.localPosition += (Vector3)(body.velocity * deltaTime);
			Send ("Update");
			Resume (false);
			Resume (true);
			Send ("Start");
		}

		/// <summary>
		/// A contact between two objects begins or ends: each side gets the message naming the other,
		/// unless all their colliders ignore each other.
		/// </summary>
		public static void Collide (GameObject a, GameObject b, bool enter)
		{
			IEnumerable<Collider2D> ca = a.components.OfType<Collider2D> (), cb = b.components.OfType<Collider2D> ();
			if (ca.All (x => cb.All (y => Physics2D.GetIgnoreCollision (x, y))))
				return;
			string message = enter ? "OnCollisionEnter2D" : "OnCollisionExit2D";
			a.Message (message, new Collision2D (b));
			b.Message (message, new Collision2D (a));
		}

		internal static GameObject Root (GameObject o)
		{
			return o.transform.parent == null ? o : Root (o.transform.parent.gameObject);
		}

		static IEnumerable<GameObject> Running ()
		{
			return objects.Where (o => o.activeInHierarchy);
		}

		/// <summary>
		/// Whether an object is still in the scene and active, checked again before each call.
		/// </summary>
		static bool Runs (GameObject o)
		{
			return objects.Contains (o) && o.activeInHierarchy;
		}

		static void Send (string message)
		{
			foreach (GameObject o in Running ().ToList ())
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour> ().ToList ())
					if (Runs (o) && (message == "Start" ? started.Add (b) : b.enabled && started.Contains (b)))
						Call (b, message, null);
		}

		/// <summary>
		/// The method is looked up by name on the most derived class that declares it, private ones too.
		/// </summary>
		internal static bool Call (object target, string name, object arg)
		{
			MethodInfo m;
			if (!methods.TryGetValue ((target.GetType (), name), out m)) {
				for (Type t = target.GetType (); m == null && t != null; t = t.BaseType)
					m = t.GetMethod (name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods [(target.GetType (), name)] = m;
			}
			if (m == null)
				return false;
			try {
				m.Invoke (target, m.GetParameters ().Length == 0 ? null : new object[] { arg });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException);
			}
			return true;
		}

		internal static void Run (MonoBehaviour owner, IEnumerator steps)
		{
			Step (new Routine { owner = owner, steps = steps });
		}

		static void Step (Routine r)
		{
			try {
				if (!r.steps.MoveNext ())
					return;
			} catch (Exception e) {
				Debug.Log (e);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.endOfFrame = r.steps.Current is WaitForEndOfFrame;
			r.until = frame + (wait == null ? 1 : (int)Math.Round (wait.seconds / deltaTime));
			routines.Add (r);
		}

		static void Resume (bool endOfFrame)
		{
			foreach (Routine r in routines.ToList ()) {
				if (!Runs (r.owner.gameObject))
					routines.Remove (r);
				else if (r.endOfFrame == endOfFrame && (endOfFrame || frame >= r.until)) {
					routines.Remove (r);
					Step (r);
				}
			}
		}
	}
}
