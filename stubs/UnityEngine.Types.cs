// Stand-in for the rest of the Unity engine (UnityEngine) that src/ calls: values, input, saved
// settings, assets, levels, plain 2D physics, sound and pictures. Nothing is rendered or heard:
// the speaker prints what it plays. The members that say "host" are the example's side.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 up { get { return new Vector2 (0, 1); } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator * (float d, Vector2 a) { return a * d; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		public override string ToString () { return ((Vector3)this).ToString (); }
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

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }

		public void Normalize ()
		{
			float m = (float)Math.Sqrt (x * x + y * y + z * z);
			this = m > 1e-5f ? this * (1 / m) : new Vector3 ();
		}

		/// <summary>
		/// Prints up to two decimals and drops trailing zeros, giving (0, 20, -2); Unity prints a
		/// fixed number of decimals.
		/// </summary>
		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public static class Mathf
	{
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Sign (float f) { return f >= 0 ? 1 : -1; }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public enum TextAnchor { UpperCenter }
	public enum TextureFormat { RGB24 }
	public enum KeyCode { A, D, J, K, Escape }

	/// <summary>
	/// An 800 x 480 landscape phone.
	/// </summary>
	public static class Screen
	{
		/// <summary>
		/// These values are fixed and writable here, whereas in Unity Screen.width and height are
		/// read-only and report the real display.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Input
	{
		/// <summary>Host: the keys held down.</summary>
		public static HashSet<KeyCode> held = new HashSet<KeyCode> ();
		static Dictionary<KeyCode, int> downAt = new Dictionary<KeyCode, int> ();

		/// <summary>Host: the key goes down in the next frame.</summary>
		public static void Press (KeyCode key) { downAt [key] = Engine.frame + 1; }

		public static bool GetKey (KeyCode key) { return held.Contains (key) || GetKeyDown (key); }

		public static bool GetKeyDown (KeyCode key)
		{
			int f;
			return downAt.TryGetValue (key, out f) && f == Engine.frame;
		}
	}

	/// <summary>
	/// Kept in a small file beside the program, so that a value lasts to the next run.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null)
					values = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();
				return values;
			}
		}

		public static int GetInt (string key)
		{
			int v;
			Values.TryGetValue (key, out v);
			return v;
		}

		public static void SetInt (string key, int value)
		{
			Values [key] = value;
			// Each SetInt rewrites the whole file at once; Unity keeps values in memory until
			// PlayerPrefs.Save or quit.
			File.WriteAllLines (file, values.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
			File.Delete (file);
		}
	}

	public static class Resources
	{
		static List<KeyValuePair<string, Object>> assets = new List<KeyValuePair<string, Object>> ();

		/// <summary>Host: registers an asset under a path. A GameObject leaves the scene: it is a prefab.</summary>
		public static void Add (string path, Object asset)
		{
			assets.Add (new KeyValuePair<string, Object> (path, asset));
			Engine.objects.RemoveAll (o => Engine.Root (o) == asset);
		}

		public static Object Load (string path) { return Load (path, typeof(Object)); }

		public static Object Load (string path, Type type)
		{
			return assets.FirstOrDefault (a => a.Key == path && type.IsInstanceOfType (a.Value)).Value;
		}
	}

	public static class Application
	{
		/// <summary>Host: the builder of each scene, by name.</summary>
		public static Dictionary<string, Action> levels = new Dictionary<string, Action> ();
		/// <summary>Host: set once the game quits.</summary>
		public static bool quit;

		public static void LoadLevel (string name)
		{
			Action build;
			if (!levels.TryGetValue (name, out build)) {
				Debug.Log ("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Engine.objects.RemoveAll (o => !Engine.kept.Contains (Engine.Root (o)));
			build ();
		}

		public static void Quit ()
		{
			Debug.Log ("The game quits.");
			quit = true;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public bool isKinematic;
		public float mass = 1;

		/// <summary>
		/// Velocity changes at once by force × 0.02 / mass, whereas Unity applies the force during
		/// its next physics step.
		/// </summary>
		public void AddForce (Vector2 force) { velocity = velocity + force * (Engine.deltaTime / mass); }
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
	}

	public class CircleCollider2D : Collider2D
	{
	}

	public class Collision2D
	{
		public readonly GameObject gameObject;

		internal Collision2D (GameObject other) { gameObject = other; }
	}

	public static class Physics2D
	{
		/// <summary>
		/// This is only a value: the frame loop moves bodies by their velocity and never adds
		/// gravity, unlike Unity.
		/// </summary>
		public static Vector2 gravity = new Vector2 (0, -9.81f);
		static HashSet<(Collider2D, Collider2D)> ignored = new HashSet<(Collider2D, Collider2D)> ();

		public static void IgnoreCollision (Collider2D a, Collider2D b)
		{
			ignored.Add ((a, b));
			ignored.Add ((b, a));
		}

		public static bool GetIgnoreCollision (Collider2D a, Collider2D b) { return ignored.Contains ((a, b)); }
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class AudioClip : Object
	{
	}

	/// <summary>
	/// The speaker: each play prints the clip's name, unless muted.
	/// </summary>
	public class AudioSource : Behaviour
	{
		public bool mute;
		public bool loop;
		public AudioClip clip;

		public void Play ()
		{
			if (!mute)
				Debug.Log ("music: " + clip.name + (loop ? " (loops)" : ""));
		}

		/// <summary>
		/// Does nothing here, whereas Unity's Stop halts the clip that is playing.
		/// </summary>
		public void Stop () { }

		public void PlayOneShot (AudioClip sound)
		{
			if (!mute)
				Debug.Log ("sound: " + sound.name);
		}
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D (int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Neither method copies pixels. In Unity, ReadPixels reads the screen into the texture and
		/// Apply uploads it.
		/// </summary>
		public void ReadPixels (Rect source, int destX, int destY) { }
		public void Apply () { }
	}
}
