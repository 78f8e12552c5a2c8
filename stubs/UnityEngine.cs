// Stand-in for the Unity engine (namespace UnityEngine), which cannot run here. It holds only the
// members that the scripts in src/ and the example host call, each doing its work for real in
// plain C#: objects found by name, active flags, PlayerPrefs kept in a file. Nothing is drawn;
// scene loads and URLs are recorded for the host to carry out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>Takes a GameObject out of the loaded scene.</summary>
		public static void Destroy (Object obj)
		{
			GameObject.loaded.Remove (obj as GameObject);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class GameObject : Object
	{
		/// <summary>Every GameObject of the loaded scene, active or not, in the order made.</summary>
		internal static readonly List<GameObject> loaded = new List<GameObject> ();

		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			loaded.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		/// <summary>Only objects active in the hierarchy are found.</summary>
		public static GameObject Find (string name)
		{
			return loaded.FirstOrDefault (go => go.name == name && go.activeInHierarchy);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		/// <summary>
		/// Calls the method of that name, public or not, on every script of this object. As in the
		/// engine, an exception in a script is logged and play goes on.
		/// </summary>
		public void SendMessage (string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ()) {
				MethodInfo method = script.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null)
					continue;
				try {
					method.Invoke (script, method.GetParameters ().Length == 0 ? null : new[] { value });
				} catch (TargetInvocationException e) {
					Console.Error.WriteLine (e.InnerException);
				}
			}
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Vector3 forward = new Vector3 (0, 0, 1);

		public void LookAt (Transform target)
		{
			forward = (target.position - position).normalized;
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

		public Vector3 normalized {
			get {
				float length = (float)Math.Sqrt (x * x + y * y + z * z);
				return length == 0 ? this : new Vector3 (x / length, y / length, z / length);
			}
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color yellow { get { return new Color (1, 0.92f, 0.016f); } }
		public static Color blue { get { return new Color (0, 0, 1); } }
		public static Color black { get { return new Color (0, 0, 0); } }
		public static Color gray { get { return new Color (0.5f, 0.5f, 0.5f); } }
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;

		/// <summary>The host runs frames of 1/60 s; scaled by timeScale, as in the engine.</summary>
		public static float deltaTime { get { return timeScale / 60; } }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public static class Application
	{
		/// <summary>Build index of the loaded scene, set by the host.</summary>
		public static int loadedLevel;
		/// <summary>The scene name or build index last asked for, for the host to load.</summary>
		public static object levelToLoad;
		/// <summary>The URL last opened, for the host to hand to the device.</summary>
		public static string openedURL;

		public static void LoadLevel (string name)
		{
			levelToLoad = name;
		}

		public static void LoadLevel (int index)
		{
			levelToLoad = index;
		}

		public static void OpenURL (string url)
		{
			openedURL = url;
		}
	}

	public static class Resources
	{
		/// <summary>The loaded GameObjects and components of that type, inactive ones too.</summary>
		public static Object[] FindObjectsOfTypeAll (Type type)
		{
			return GameObject.loaded.SelectMany (go => go.components.Prepend<Object> (go)).Where (type.IsInstanceOfType).ToArray ();
		}
	}

	/// <summary>
	/// Saved values, kept as key=value lines in the file named by the environment variable
	/// PLAYERPREFS, else playerprefs.txt in the current folder, so that they last between runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static string path { get { return Environment.GetEnvironmentVariable ("PLAYERPREFS") ?? "playerprefs.txt"; } }

		static Dictionary<string, int> Read ()
		{
			if (!File.Exists (path))
				return new Dictionary<string, int> ();
			return File.ReadAllLines (path).Select (line => line.Split ('=')).ToDictionary (pair => pair[0], pair => int.Parse (pair[1]));
		}

		/// <summary>0 when the key was never set.</summary>
		public static int GetInt (string key)
		{
			int value;
			Read ().TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Dictionary<string, int> values = Read ();
			values[key] = value;
			File.WriteAllLines (path, values.Select (pair => pair.Key + "=" + pair.Value));
		}
	}
}
