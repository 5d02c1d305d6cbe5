// Stand-in for the game engine (UnityEngine), plain but working: the members the scripts call, and
// the few that a host (the example, the tests) uses to play the engine's part: scenes registered by
// name (Application.scenes), frames (Application.Frame), the key down (Input.keyDown), the
// microphone's WAV file (Microphone.wavFile) and the loaded scene's objects (GameObject.Find).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
	}

	public struct Vector3
	{
		public float x, y, z;
		public static readonly Vector3 zero = new Vector3 (0f, 0f, 0f);
		public static readonly Vector3 up = new Vector3 (0f, 1f, 0f);

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion ();
	}

	public class GameObject
	{
		// The loaded scene's objects; LoadLevel drops them.
		public static List<GameObject> scene = new List<GameObject> ();
		public string name;
		public Transform transform;
		public bool activeSelf = true;
		List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public static GameObject Find (string name)
		{
			return scene.Find (g => g.name == name);
		}

		internal bool alive { get { return scene.Contains (this); } }

		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour)
				(component as MonoBehaviour).Call ("Awake");
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		internal List<MonoBehaviour> Scripts ()
		{
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (Component c in components)
				if (c is MonoBehaviour)
					scripts.Add ((MonoBehaviour)c);
			return scripts;
		}

		public void SendMessage (string methodName)
		{
			foreach (MonoBehaviour m in Scripts ())
				m.Call (methodName);
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static List<(float due, MonoBehaviour target, string methodName)> invokes = new List<(float, MonoBehaviour, string)> ();
		internal bool started;

		public void Invoke (string methodName, float time)
		{
			invokes.Add ((Time.time + time, this, methodName));
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		// Calls this script's method of that name, private ones too; an exception is printed.
		internal void Call (string methodName)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				Debug.Guard (() => method.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null));
		}

		internal static void RunInvokes ()
		{
			foreach (var i in invokes.ToArray ())
				if (i.due <= Time.time) {
					invokes.Remove (i);
					if (i.target.gameObject.alive)
						i.target.Call (i.methodName);
				}
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion rotation;

		// Turns the position about the axis through point; a positive angle about up turns +z toward +x.
		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			float a = angle * (float)Math.PI / 180f, c = (float)Math.Cos (a), s = (float)Math.Sin (a);
			float x = localPosition.x - point.x, y = localPosition.y - point.y, z = localPosition.z - point.z;
			float d = (axis.x * x + axis.y * y + axis.z * z) * (1f - c);
			localPosition = new Vector3 (point.x + x * c + (axis.y * z - axis.z * y) * s + axis.x * d,
				point.y + y * c + (axis.z * x - axis.x * z) * s + axis.y * d,
				point.z + z * c + (axis.x * y - axis.y * x) * s + axis.z * d);
		}
	}

	public class Camera : Behaviour
	{
		public float aspect;

		// The scene's camera named "Main Camera".
		public static Camera main {
			get {
				GameObject g = GameObject.Find ("Main Camera");
				return g == null ? null : g.GetComponent<Camera> ();
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play ()
		{
			Debug.Log (gameObject.name + " sound plays");
		}

		public void Pause ()
		{
			Debug.Log (gameObject.name + " sound paused");
		}
	}

	public class Sprite
	{
		public string name;
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite;
	}

	public class AudioClip
	{
		internal float[] recorded;
		internal int samples;

		// Copies from offsetSamples on, wrapping at the clip's end; silence after the recorded samples.
		public bool GetData (float[] data, int offsetSamples)
		{
			for (int i = 0; i < data.Length; i++) {
				int at = (offsetSamples + i) % samples;
				data [i] = at < recorded.Length ? recorded [at] : 0f;
			}
			return true;
		}
	}

	// The device: the host names a 16-bit PCM mono WAV file; without one there is no microphone.
	public static class Microphone
	{
		public static string wavFile;
		static AudioClip clip;
		static float startTime;
		static int clipFrequency;

		public static string[] devices {
			get { return wavFile == null ? new string[0] : new string[] { Path.GetFileName (wavFile) }; }
		}

		public static AudioClip Start (string deviceName, bool loop, int lengthSec, int frequency)
		{
			byte[] wav = File.ReadAllBytes (wavFile);
			int at = 12;
			while (Encoding.ASCII.GetString (wav, at, 4) != "data")
				at += 8 + BitConverter.ToInt32 (wav, at + 4);
			clip = new AudioClip ();
			clip.samples = lengthSec * frequency;
			clip.recorded = new float[Math.Min (BitConverter.ToInt32 (wav, at + 4) / 2, clip.samples)];
			for (int i = 0; i < clip.recorded.Length; i++)
				clip.recorded [i] = BitConverter.ToInt16 (wav, at + 8 + 2 * i) / 32768f;
			clipFrequency = frequency;
			startTime = Time.unscaledTime;
			return clip;
		}

		// Samples recorded since Start on unscaled frame time, wrapping at the clip's length.
		public static int GetPosition (string deviceName)
		{
			if (wavFile == null || clip == null)
				return 0;
			return (int)((Time.unscaledTime - startTime) * clipFrequency) % clip.samples;
		}
	}

	public static class Mathf
	{
		public static float Abs (float f)
		{
			return Math.Abs (f);
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		// Runs a script's code; an exception is printed and the frame goes on, as the engine does.
		internal static void Guard (Action action)
		{
			try {
				action ();
			} catch (Exception e) {
				Log (e.GetType ().Name + ": " + e.Message);
			}
		}
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		// The key the host holds down during a frame.
		public static KeyCode? keyDown;

		public static bool GetKeyDown (KeyCode key)
		{
			return keyDown == key;
		}

		public static bool GetKey (KeyCode key)
		{
			return keyDown == key;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		// Game time (frames times timeScale) and frame time without timeScale.
		public static float time, unscaledTime;
	}

	public static class Application
	{
		// The host's scene builders, by the names that LoadLevel takes.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		public static string loadedLevelName;
		public static bool quitting;
		static string levelToLoad;

		public static void Quit ()
		{
			quitting = true;
		}

		// Takes effect at the end of the frame.
		public static void LoadLevel (string name)
		{
			levelToLoad = name;
		}

		// One frame: Start, then Update on each enabled script of an active object, then the Invoke
		// and LeanTween calls that are due, then a level load.
		public static void Frame (float seconds)
		{
			Time.unscaledTime += seconds;
			Time.time += seconds * Time.timeScale;
			List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
			foreach (GameObject g in GameObject.scene.ToArray ())
				if (g.activeSelf)
					scripts.AddRange (g.Scripts ());
			foreach (MonoBehaviour m in scripts)
				if (m.enabled && !m.started) {
					m.started = true;
					m.Call ("Start");
				}
			foreach (MonoBehaviour m in scripts)
				if (m.enabled)
					m.Call ("Update");
			MonoBehaviour.RunInvokes ();
			LeanTween.update (seconds * Time.timeScale);
			if (levelToLoad != null) {
				GameObject.scene.Clear ();
				loadedLevelName = levelToLoad;
				levelToLoad = null;
				scenes [loadedLevelName] ();
			}
		}
	}

	public static class Resources
	{
		// Resources/<path>.png beside the built assembly, else null.
		public static T Load<T> (string path) where T : class
		{
			if (!File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png")))
				return null;
			Sprite sprite = new Sprite ();
			sprite.name = path;
			return sprite as T;
		}

		public static void UnloadUnusedAssets ()
		{
		}
	}

	// Keeps its keys in the file that PLAYERPREFS_FILE names, else PlayerPrefs.txt, one "key=value" a line.
	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, string> keys;

		static Dictionary<string, string> Keys ()
		{
			string name = Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";
			if (name != file) {
				file = name;
				keys = new Dictionary<string, string> ();
				if (File.Exists (file))
					foreach (string line in File.ReadAllLines (file)) {
						string[] pair = line.Split ('=', 2);
						keys [pair [0]] = pair [1];
					}
			}
			return keys;
		}

		public static string GetString (string key, string defaultValue)
		{
			string value;
			return Keys ().TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetString (string key, string value)
		{
			Keys () [key] = value;
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pair in keys)
				lines.Add (pair.Key + "=" + pair.Value);
			File.WriteAllLines (file, lines);
		}

		public static int GetInt (string key, int defaultValue)
		{
			return int.Parse (GetString (key, defaultValue.ToString ()));
		}

		public static void SetInt (string key, int value)
		{
			SetString (key, value.ToString ());
		}
	}
}
