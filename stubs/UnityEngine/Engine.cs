// Stand-in for the Unity engine (UnityEngine): the frame loop, coroutines and cloning.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Coroutine : YieldInstruction
	{
		internal bool done;

		internal Coroutine()
		{
		}
	}

	internal class Routine
	{
		public MonoBehaviour Owner;
		public IEnumerator Body;
		public Coroutine Handle = new Coroutine();
		public object Wait;
		public float Waited;
		public int Frame;

		public bool Ready(float deltaTime)
		{
			if (Wait is WaitForSeconds w)
			{
				Waited += deltaTime;
				// A small tolerance so summed float frame times reach the target.
				return Waited >= w.seconds - 1e-4f;
			}
			if (Wait is WWW www)
			{
				return www.isDone;
			}
			if (Wait is Coroutine c)
			{
				return c.done;
			}
			return true;
		}
	}

	public static class Engine
	{
		internal static readonly List<GameObject> live = new List<GameObject>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly IList<GameObject> liveView = live.AsReadOnly();
		static readonly Dictionary<(Type, string), (MethodInfo, int)> methods = new Dictionary<(Type, string), (MethodInfo, int)>();
		static int frame;

		public static IList<GameObject> Objects => liveView;

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			frame++;
			GameObject[] snapshot = live.ToArray();
			foreach (GameObject go in snapshot)
			{
				foreach (Component c in go.components.ToArray())
				{
					// Only the object's own flag is checked, so a child of an inactive parent
					// still gets Start and Update here, unlike Unity, where an inactive parent
					// silences its whole hierarchy.
					if (c is MonoBehaviour b && !b.started && b.enabled && go.active && !b.destroyed)
					{
						b.started = true;
						if (Call(b, "Start") is IEnumerator e)
						{
							StartCoroutine(b, e);
						}
					}
				}
			}
			foreach (GameObject go in snapshot)
			{
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour b && b.started && b.enabled && go.active && !b.destroyed)
					{
						Call(b, "Update");
					}
				}
			}
			// Routines started or stepped during this frame wait for the next one.
			foreach (Routine r in routines.ToArray())
			{
				if (!r.Handle.done && r.Frame < frame && r.Ready(deltaTime))
				{
					Step(r);
				}
			}
		}

		public static void Reset()
		{
			foreach (GameObject go in live.ToArray())
			{
				Object.Destroy(go);
			}
			foreach (Routine r in routines)
			{
				r.Handle.done = true;
			}
			routines.Clear();
			Application.RequestedLevel = null;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { Owner = owner, Body = body };
			routines.Add(r);
			Step(r);
			return r.Handle;
		}

		static void Step(Routine r)
		{
			r.Frame = frame;
			while (true)
			{
				bool more;
				try
				{
					more = r.Body.MoveNext();
				}
				catch
				{
					// The exception ends the routine and is rethrown to whoever called Frame or
					// StartCoroutine; Unity instead logs a coroutine's exception and carries on.
					End(r);
					throw;
				}
				// Only destruction stops a routine here; in Unity, deactivating the owner's
				// GameObject also stops its coroutines.
				if (!more || r.Owner.destroyed)
				{
					End(r);
					return;
				}
				object y = r.Body.Current;
				if (y is IEnumerator nested)
				{
					y = StartCoroutine(r.Owner, nested);
				}
				r.Wait = y;
				r.Waited = 0;
				// A nested routine that already finished does not cost a frame.
				if (!(y is Coroutine c && c.done))
				{
					return;
				}
			}
		}

		static void End(Routine r)
		{
			r.Handle.done = true;
			routines.Remove(r);
		}

		internal static void DropDestroyedRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				if (r.Owner.destroyed)
				{
					End(r);
				}
			}
		}

		// First instance method of that name taking at most one argument, any visibility, walking base types.
		static (MethodInfo, int) Find(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out (MethodInfo, int) found))
			{
				for (Type t = type; t != null && found.Item1 == null; t = t.BaseType)
				{
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						int count = m.GetParameters().Length;
						if (m.Name == name && count <= 1 && !m.IsGenericMethodDefinition)
						{
							found = (m, count);
							break;
						}
					}
				}
				methods[(type, name)] = found;
			}
			return found;
		}

		internal static object Call(MonoBehaviour b, string name)
		{
			(MethodInfo m, int count) = Find(b.GetType(), name);
			if (m == null || count != 0)
			{
				return null;
			}
			return m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static bool Send(MonoBehaviour b, string name, object value)
		{
			(MethodInfo m, int count) = Find(b.GetType(), name);
			if (m == null)
			{
				return false;
			}
			// A GameObject sent to a method that takes one of its components gets that component.
			if (count == 1 && value is GameObject go && typeof(Component).IsAssignableFrom(m.GetParameters()[0].ParameterType))
			{
				value = go.GetComponent(m.GetParameters()[0].ParameterType);
			}
			m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, count == 0 ? null : new[] { value }, null);
			return true;
		}
	}

	internal static class Cloner
	{
		static readonly Dictionary<Type, List<FieldInfo>> fieldCache = new Dictionary<Type, List<FieldInfo>>();

		internal static GameObject Clone(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<(Component from, Component to)> pairs = new List<(Component, Component)>();
			GameObject root = Build(original, null, map, pairs);
			root.name = original.name + "(Clone)";
			foreach ((Component from, Component to) in pairs)
			{
				if (from is Behaviour b)
				{
					((Behaviour)to).enabled = b.enabled;
				}
				foreach (FieldInfo f in Fields(from.GetType()))
				{
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			foreach ((Component _, Component to) in pairs)
			{
				if (to.gameObject.active)
				{
					to.gameObject.WakeUp();
				}
			}
			return root;
		}

		static GameObject Build(GameObject from, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			GameObject go = new GameObject(from.name);
			go.activeSelf = from.active;
			map[from] = go;
			map[from.transform] = go.transform;
			if (!(parent is null))
			{
				go.transform.parentTransform = parent;
				parent.children.Add(go.transform);
			}
			go.transform.localPosition = from.transform.localPosition;
			go.transform.localScale = from.transform.localScale;
			foreach (Component c in from.components)
			{
				if (!(c is Transform))
				{
					Component copy = (Component)Activator.CreateInstance(c.GetType());
					go.Attach(copy);
					map[c] = copy;
					pairs.Add((c, copy));
				}
			}
			foreach (Transform child in from.transform.children)
			{
				Build(child.gameObject, go.transform, map, pairs);
			}
			return go;
		}

		static List<FieldInfo> Fields(Type type)
		{
			if (!fieldCache.TryGetValue(type, out List<FieldInfo> list))
			{
				list = new List<FieldInfo>();
				for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
						{
							list.Add(f);
						}
					}
				}
				fieldCache[type] = list;
			}
			return list;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o)
			{
				return map.TryGetValue(o, out Object clone) ? clone : o;
			}
			Type type = value?.GetType();
			if (value is Array array && array.Rank == 1 && typeof(Object).IsAssignableFrom(type.GetElementType()))
			{
				Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++)
				{
					copy.SetValue(Remap(array.GetValue(i), map), i);
				}
				return copy;
			}
			if (value is IList list && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) && typeof(Object).IsAssignableFrom(type.GetGenericArguments()[0]))
			{
				IList copy = (IList)Activator.CreateInstance(type);
				foreach (object item in list)
				{
					copy.Add(Remap(item, map));
				}
				return copy;
			}
			// Any other reference, such as a list of strings or numbers or a plain class instance,
			// ends up shared by the original and the clone, whereas Unity's Instantiate gives the
			// clone its own serialized copy.
			return value;
		}
	}
}
