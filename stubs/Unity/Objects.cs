// Stand-in for the Unity engine (UnityEngine): objects, components and the transform hierarchy,
// written from what the game's scripts call. There is no renderer; Host.cs plays the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's object model: each GameObject registers in Host.objects when made and keeps
	/// its components in a list headed by its Transform, while destruction, messages, scheduling,
	/// coroutines and enabling go through Host.
	/// </summary>
	public class Object
	{
		private static int lastId;

		private int id = ++lastId;

		internal bool destroyed;

		public virtual string name { get; set; }

		public int GetInstanceID()
		{
			return id;
		}

		/// <summary>
		/// Only a GameObject is accepted, since the argument is cast to one, unlike Unity, which
		/// also clones from a component and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = source.CloneTree(null);
			copy.name = source.name + "(Clone)";
			copy.SetActive(source.activeSelf);
			return copy;
		}

		public static void Destroy(Object obj)
		{
			Host.Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			Host.Destroy(obj, t);
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return (T[])FindObjectsOfType(typeof(T));
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = Host.Live(type);
			Array array = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				array.SetValue(found[i], i);
			return (Object[])array;
		}

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return id;
		}

		public override string ToString()
		{
			return name;
		}

		internal Object CopyWithNewId()
		{
			Object copy = (Object)MemberwiseClone();
			copy.id = ++lastId;
			return copy;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";

		public int layer;

		internal readonly List<Component> components = new List<Component>();

		internal bool active = true;

		// An asset (a prefab, or what Resources.Load gives) is not in the scene.
		internal bool asset;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Host.Activated(this);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.FindAll(c => c is T).ConvertAll(c => (T)c).ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy)
				Host.Enable(c);
			return c;
		}

		/// <summary>
		/// A name is matched whole here, with no path lookup, unlike Unity, where a name containing
		/// a slash is followed down the hierarchy as a path.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		// Calls the method of that name, private ones too, on each component of the object.
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				Host.Call(c, methodName, value);
		}

		internal GameObject CloneTree(Transform parent)
		{
			GameObject copy = new GameObject(name) { tag = tag, layer = layer, active = parent != null && active };
			copy.transform.SetParentKeepingLocal(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			copy.transform.localScale = transform.localScale;
			foreach (Component c in components)
			{
				if (c is Transform)
					continue;
				Component clone = (Component)c.CopyWithNewId();
				clone.gameObject = copy;
				clone.awoken = clone.started = false;
				copy.components.Add(clone);
			}
			foreach (Transform child in transform)
				child.gameObject.CloneTree(copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		internal bool awoken;

		internal bool started;

		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		// Host part: what `show` prints of this component, or null.
		internal virtual string Describe()
		{
			return null;
		}
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time)
		{
			Host.Schedule(this, time, methodName, null);
		}

		/// <summary>
		/// Returns nothing here, unlike Unity, which gives back a Coroutine that StopCoroutine can
		/// take.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			Host.Resume(this, routine);
		}
	}

	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component, IEnumerable
	{
		private Transform parentTransform;

		private readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		public Vector3 localScale = Vector3.one;

		// Setting the parent keeps the world position and rotation, as in Unity.
		public Transform parent
		{
			get { return parentTransform; }
			// Only world position and rotation are restored here; the local scale stays as it was,
			// unlike Unity, which also adjusts it to keep the world scale.
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				SetParentKeepingLocal(value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParentKeepingLocal(Transform value)
		{
			if ((object)parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = value;
			if ((object)value != null)
				value.children.Add(this);
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 lossyScale
		{
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			return position + rotation * Vector3.Scale(lossyScale, point);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 s = lossyScale;
			Vector3 p = Quaternion.Inverse(rotation) * (point - position);
			return new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Rotate(xAngle, yAngle, zAngle, Space.Self);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}

		public void Translate(float x, float y, float z)
		{
			position += rotation * new Vector3(x, y, z);
		}
	}
}
