// Stand-in for the Unity engine (UnityEngine): time, input, screen, log, resources, physics queries,
// audio and cameras, as the game's scripts call them. Nothing is drawn and no sound is heard:
// sources only keep time, and physics only answers box queries.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	// The game clock, which the host advances one fixed step a frame.
	public static class Time
	{
		public static float time { get; internal set; }

		public static float fixedDeltaTime
		{
			get { return 0.02f; }
		}

		public static float deltaTime
		{
			get { return fixedDeltaTime; }
		}

		public static float realtimeSinceStartup
		{
			get { return time; }
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	// The host sets the screen; a dpi of 0 is a screen that cannot tell.
	public static class Screen
	{
		public static int width = 1366;

		public static int height = 768;

		public static float dpi;
	}

	public static class Application
	{
		public static bool isEditor;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			Host.log.Add(line);
			Console.WriteLine(line);
		}
	}

	public static class Resources
	{
		// A file that the project holds under Resources/ loads as a blank placeholder.
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, Path.GetFileName(path) + ".*").Length == 0)
				return null;
			return Host.Asset(Path.GetFileName(path));
		}
	}

	public static class Gizmos
	{
		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}

		public static void DrawLine(Vector3 from, Vector3 to)
		{
		}
	}

	public struct Ray
	{
		public Vector3 origin;

		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;

		public float distance;
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName)
		{
			return layerName == "Default" ? 0 : -1;
		}
	}

	public static class Physics
	{
		public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			foreach (Collider c in Object.FindObjectsOfType<Collider>())
			{
				float d;
				if ((layerMask & 1 << c.gameObject.layer) != 0 && c.Hit(ray, out d) && d <= distance)
					hits.Add(new RaycastHit { collider = c, distance = d });
			}
			return hits.ToArray();
		}
	}

	// A box of the given size around its object, turned with nothing.
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;

		private Vector3 HalfSize()
		{
			Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2f;
			return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position, b = other.transform.position, ha = HalfSize(), hb = other.HalfSize();
			for (int i = 0; i < 3; i++)
				if (Mathf.Abs(a[i] - b[i]) > ha[i] + hb[i])
					return false;
			return true;
		}

		internal bool Hit(Ray ray, out float distance)
		{
			Vector3 center = transform.position, half = HalfSize();
			float near = 0f, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float o = ray.origin[i], d = ray.direction[i];
				if (Mathf.Abs(d) < 1E-06f)
				{
					if (Mathf.Abs(o - center[i]) > half[i])
						far = -1f;
					continue;
				}
				float t1 = (center[i] - half[i] - o) / d, t2 = (center[i] + half[i] - o) / d;
				near = Mathf.Max(near, Mathf.Min(t1, t2));
				far = Mathf.Min(far, Mathf.Max(t1, t2));
			}
			distance = near;
			return near <= far;
		}
	}

	public class Rigidbody : Component
	{
		private bool sleeping;

		public void WakeUp()
		{
			sleeping = false;
		}

		public void Sleep()
		{
			sleeping = true;
		}

		public bool IsSleeping()
		{
			return sleeping;
		}

		internal override string Describe()
		{
			return sleeping ? "asleep" : null;
		}
	}

	public class AudioClip : Object
	{
		// Host part: a blank clip of that length in seconds.
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}

		public float length { get; private set; }
	}

	// Plays for its clip's length at its pitch, or until stopped when it loops.
	public class AudioSource : Component
	{
		public float volume = 1f;

		public bool loop;

		public AudioClip clip;

		public bool playOnAwake = true;

		private float pitchValue = 1f;

		private bool playing;

		private float played;

		private float since;

		public float pitch
		{
			get { return pitchValue; }
			set
			{
				played = Played();
				since = Time.time;
				pitchValue = value;
			}
		}

		private float Played()
		{
			return playing ? played + (Time.time - since) * pitchValue : 0f;
		}

		public bool isPlaying
		{
			get { return playing && clip != null && (loop || Played() < clip.length); }
		}

		// The position in the clip, in seconds.
		public float time
		{
			get { return isPlaying ? Played() % clip.length : 0f; }
		}

		public void Play()
		{
			playing = true;
			played = 0f;
			since = Time.time;
		}

		public void Stop()
		{
			playing = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.Play();
			Object.Destroy(go, clip.length);
		}

		internal override string Describe()
		{
			return isPlaying ? "plays " + clip.name + (pitchValue != 1f ? " at pitch " + pitchValue.ToString("0.00") : string.Empty) : null;
		}
	}

	// An orthographic camera looking along +z: the screen's height spans twice orthographicSize.
	public class Camera : Component
	{
		public float orthographicSize = 5f;

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = 2f * orthographicSize / Screen.height;
			return transform.position + new Vector3((position.x - Screen.width / 2f) * unit, (position.y - Screen.height / 2f) * unit, position.z);
		}

		internal override string Describe()
		{
			return "size " + orthographicSize.ToString("0.00");
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
