// Stand-in for the Unity engine's player loop (not Unity API): what the example and the tests call to
// load a scene, advance frames, press a key and print the scene as a player would see it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;

namespace UnityEngine
{
	public static class Host
	{
		private class Scheduled
		{
			public float due;

			public MonoBehaviour owner;

			public string method;

			public IEnumerator routine;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();

		public static readonly List<string> log = new List<string>();

		private static readonly List<Scheduled> scheduled = new List<Scheduled>();

		private static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();

		private static readonly HashSet<long> touching = new HashSet<long>();

		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		private static bool loading;

		// Builds a scene as its file would, then wakes it as a scene load does and plays its first frame.
		public static void Load(Action build)
		{
			loading = true;
			build();
			loading = false;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && go.activeInHierarchy)
					Activated(go);
			Frame();
		}

		// Ends the scene, for a new one; the clock goes on.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				DestroyNow(go);
			scheduled.Clear();
			doomed.Clear();
			touching.Clear();
			log.Clear();
			Input.down.Clear();
			Random.generator = new System.Random(0);
		}

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start", null);
				}
			Send("FixedUpdate");
			Triggers();
			Send("Update");
			foreach (Scheduled s in scheduled.ToArray())
			{
				if (s.due > Time.time || !scheduled.Remove(s) || s.owner == null)
					continue;
				if (s.routine != null)
					Resume(s.owner, s.routine);
				else
					Call(s.owner, s.method, null);
			}
			Send("LateUpdate");
			Input.down.Clear();
			foreach (KeyValuePair<Object, float> d in doomed.ToArray())
				if (d.Value <= Time.time)
				{
					doomed.Remove(d);
					DestroyNow(d.Key);
				}
		}

		public static void Wait(float seconds)
		{
			for (int i = Mathf.RoundToInt(seconds / Time.deltaTime); i > 0; i--)
				Frame();
		}

		// The key is down for one frame.
		public static void Press(KeyCode key)
		{
			Input.down.Add(key);
			Frame();
		}

		// The active objects, each with its position and what a player sees of it.
		public static string Show()
		{
			StringBuilder text = new StringBuilder();
			foreach (GameObject go in objects)
				if (go.transform.parent == null)
					Show(go, string.Empty, text);
			return text.ToString();
		}

		private static void Show(GameObject go, string indent, StringBuilder text)
		{
			if (!go.activeInHierarchy)
				return;
			Vector3 p = go.transform.position;
			text.AppendFormat("{0}{1} ({2:0.00}, {3:0.00}, {4:0.00})", indent, go.name, p.x, p.y, p.z);
			// the game turns things around z only
			Quaternion r = go.transform.rotation;
			float angle = 2f * Mathf.Atan2(r.z, r.w) * Mathf.Rad2Deg;
			angle = angle > 180f ? angle - 360f : angle <= -180f ? angle + 360f : angle;
			if (Mathf.Abs(angle) > 0.5f)
				text.AppendFormat(" turned {0:0}", angle);
			foreach (Component c in go.components)
			{
				string seen = c.Describe();
				if (seen != null)
					text.Append(" " + seen);
			}
			text.AppendLine();
			foreach (Transform child in go.transform)
				Show(child.gameObject, indent + "  ", text);
		}

		public static GameObject Asset(string name)
		{
			GameObject go = new GameObject(name);
			go.asset = true;
			return go;
		}

		internal static void Activated(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (go.activeInHierarchy)
					Enable(c);
			foreach (Transform child in go.transform)
				if (child.gameObject.activeInHierarchy)
					Activated(child.gameObject);
		}

		internal static void Enable(Component c)
		{
			if (loading || !(c is MonoBehaviour))
				return;
			if (!c.awoken)
			{
				c.awoken = true;
				Call(c, "Awake", null);
			}
			if (c.gameObject.activeInHierarchy)
				Call(c, "OnEnable", null);
		}

		internal static List<Component> Live(Type type)
		{
			List<Component> found = new List<Component>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c))
							found.Add(c);
			return found;
		}

		private static List<Component> Behaviours()
		{
			return Live(typeof(MonoBehaviour));
		}

		private static void Send(string message)
		{
			foreach (Component c in Behaviours())
				if (!c.destroyed && c.gameObject.activeInHierarchy)
					Call(c, message, null);
		}

		// Calls the method of that name, private ones and those of base classes too, as the engine does.
		internal static void Call(Component c, string name, object arg)
		{
			string key = c.GetType().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = c.GetType(); m == null && t != typeof(Component); t = t.BaseType)
					foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (candidate.Name == name && candidate.GetParameters().Length <= 1 && m == null)
							m = candidate;
				methods[key] = m;
			}
			if (m == null)
				return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		// Colliders that begin to overlap get OnTriggerEnter, each with the other's collider.
		private static void Triggers()
		{
			List<Component> colliders = Live(typeof(Collider));
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = (Collider)colliders[i], b = (Collider)colliders[j];
					long pair = (long)a.GetInstanceID() << 32 | (uint)b.GetInstanceID();
					if (!a.Overlaps(b))
						touching.Remove(pair);
					else if (touching.Add(pair) && a.gameObject != b.gameObject)
					{
						a.gameObject.SendMessage("OnTriggerEnter", b);
						b.gameObject.SendMessage("OnTriggerEnter", a);
					}
				}
		}

		internal static void Schedule(MonoBehaviour owner, float delay, string method, IEnumerator routine)
		{
			scheduled.Add(new Scheduled { due = Time.time + delay, owner = owner, method = method, routine = routine });
		}

		// Runs a coroutine to its next yield, then waits for what it yielded.
		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (!routine.MoveNext())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Schedule(owner, wait != null ? wait.seconds : 0f, null, routine);
		}

		// Destroy takes effect at the end of the frame, or after the delay.
		internal static void Destroy(Object obj, float delay)
		{
			doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		private static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			Component c = obj as Component;
			if ((object)c != null)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				return;
			}
			GameObject go = (GameObject)obj;
			foreach (Transform child in go.transform)
				DestroyNow(child.gameObject);
			go.transform.SetParentKeepingLocal(null);
			objects.Remove(go);
			go.destroyed = true;
			foreach (Component part in go.components)
				part.destroyed = true;
		}
	}
}
