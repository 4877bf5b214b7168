// Stand-in for the Unity engine (UnityEngine): plain objects, no rendering.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static Object Instantiate(Object original)
		{
			if (original is GameObject go)
			{
				return Cloner.Clone(go);
			}
			// Unity can also clone components and other objects; this stub clones only
			// GameObjects.
			throw new NotSupportedException("Instantiate only clones GameObjects");
		}

		public static void Destroy(Object obj)
		{
			if (obj is null || obj.destroyed)
			{
				return;
			}
			// Destruction takes effect at once here, while Unity destroys objects at the end of
			// the current frame.
			if (obj is GameObject go)
			{
				Transform t = go.transform;
				if (!(t.parentTransform is null))
				{
					t.parentTransform.children.Remove(t);
					t.parentTransform = null;
				}
				MarkDestroyed(go);
				Engine.DropDestroyedRoutines();
			}
			else if (obj is Component c)
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
				Engine.DropDestroyedRoutines();
			}
			else
			{
				obj.destroyed = true;
			}
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			Engine.live.Remove(go);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
			}
			foreach (Transform child in go.transform.children)
			{
				MarkDestroyed(child.gameObject);
			}
		}

		// Like Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed;
			bool bNull = b is null || b.destroyed;
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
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
			return RuntimeHelpers.GetHashCode(this);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; private set; }
		public GameObject gameObject => this;
		internal bool activeSelf = true;

		// Like Unity, a behaviour wakes (Awake) the first time its object is active.
		public bool active
		{
			get => activeSelf;
			set
			{
				activeSelf = value;
				if (value)
				{
					WakeUp();
				}
			}
		}

		internal void WakeUp()
		{
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed)
				{
					mb.awoken = true;
					Engine.Call(mb, "Awake");
				}
			}
		}
		public Animation animation => GetComponent<Animation>();

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.live.Add(this);
		}

		internal void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.live)
			{
				// Inactive objects are matched too, whereas Unity's GameObject.Find returns only
				// active ones.
				if (go.name == name)
				{
					return go;
				}
			}
			return null;
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children)
			{
				child.gameObject.SetActiveRecursively(state);
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (active)
			{
				WakeUp();
			}
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
			{
				if (c is T t)
				{
					return t;
				}
			}
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
			{
				if (type.IsInstanceOfType(c))
				{
					return c;
				}
			}
			return null;
		}

		public T GetComponentInChildren<T>()
		{
			// The object's own flag decides here, not its parents' as well, unlike Unity's check
			// of whether the object is active in its hierarchy.
			if (active)
			{
				foreach (Component c in components)
				{
					if (c is T t)
					{
						return t;
					}
				}
			}
			foreach (Transform child in transform.children)
			{
				T found = child.gameObject.GetComponentInChildren<T>();
				if (found != null)
				{
					return found;
				}
			}
			return default(T);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return GetComponentsInChildren<T>(false);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(list, includeInactive);
			return list.ToArray();
		}

		void Collect<T>(List<T> list, bool includeInactive)
		{
			if (active || includeInactive)
			{
				foreach (Component c in components)
				{
					if (c is T t)
					{
						list.Add(t);
					}
				}
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Collect(list, includeInactive);
			}
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null);
		}

		public void SendMessage(string methodName, object value)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour mb && Engine.Send(mb, methodName, value))
				{
					received = true;
				}
			}
			if (!received)
			{
				// Unity logs this case as an error by default; here it is only a warning.
				Debug.LogWarning("SendMessage " + methodName + " has no receiver on " + name);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Animation animation => gameObject.animation;

		public override string name
		{
			get => gameObject.name;
			set => gameObject.name = value;
		}

		public bool active
		{
			get => gameObject.active;
			set => gameObject.active = value;
		}

		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive) => gameObject.GetComponentsInChildren<T>(includeInactive);
		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.StartCoroutine(this, routine);
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; } = Vector3.one;
		public int childCount => children.Count;

		public Vector3 position
		{
			// Parent rotation and scale play no part here, unlike Unity, so the world position is
			// just the sum of local positions up the chain.
			get => parentTransform is null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform is null ? value : value - parentTransform.position;
		}

		// Reparenting keeps the world position, as in Unity.
		public Transform parent
		{
			get => parentTransform;
			set
			{
				if (ReferenceEquals(value, parentTransform))
				{
					return;
				}
				Vector3 world = position;
				if (!(parentTransform is null))
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (!(value is null))
				{
					value.children.Add(this);
				}
				position = world;
			}
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.Find(c => c.name == part);
				if (t is null)
				{
					return null;
				}
			}
			return t;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}
	}
}
