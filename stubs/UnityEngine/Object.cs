// Stand-in for the Unity engine (UnityEngine), which is not available here: the object model that
// the game's scripts call (objects, components, hierarchy, messages), with Unity's life cycle.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool m_destroyed;

		// As in Unity, a destroyed object tests false and compares equal to null.
		public static implicit operator bool(Object obj)
		{
			return !(obj is null) && !obj.m_destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aLive = a, bLive = b;
			return aLive && bLive ? ReferenceEquals(a, b) : aLive == bLive;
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
			return base.GetHashCode();
		}

		public static void Destroy(Object obj)
		{
			// Destroying a component here destroys its whole GameObject tree, while Unity's
			// Destroy on a component removes only that component.
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			if (go)
			{
				Engine.DestroyTree(go);
			}
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			// Here a child's root object is marked to survive scene loads, while Unity applies
			// DontDestroyOnLoad only to root objects and warns for a child.
			GameObject go = obj is Component ? ((Component)obj).gameObject : (GameObject)obj;
			while (!(go.transform.parent is null))
			{
				go = go.transform.parent.gameObject;
			}
			go.m_keep = true;
		}

		// The first component of that type on an active object (enabled, for a Behaviour).
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.s_objects.ToArray())
			{
				if (!go.activeInHierarchy)
				{
					continue;
				}
				foreach (Component c in go.m_components)
				{
					if (type.IsInstanceOfType(c) && (!(c is Behaviour) || ((Behaviour)c).enabled))
					{
						return c;
					}
				}
			}
			return null;
		}
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string is accepted as a tag here, while Unity throws for a tag not defined in its
		/// tag manager.
		/// </summary>
		public string tag = "Untagged";
		internal bool m_active = true;
		internal bool m_keep;
		internal List<Component> m_components = new List<Component>();

		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.m_gameObject = this;
			m_components.Add(transform);
			Engine.s_objects.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public bool activeSelf
		{
			get { return m_active; }
		}

		public bool activeInHierarchy
		{
			get { return m_active && !m_destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (m_active != value)
			{
				m_active = value;
				Engine.Refresh(this);
			}
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.m_gameObject = this;
			component.name = name;
			m_components.Add(component);
			Engine.Refresh(component);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
			{
				if (c is T)
				{
					return (T)(object)c;
				}
			}
			return default(T);
		}

		// This object first, whatever its state, then its children depth first: only active ones
		// unless includeInactive.
		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			T found = GetComponent<T>();
			for (int i = 0; found == null && i < transform.childCount; i++)
			{
				GameObject child = transform.GetChild(i).gameObject;
				if (includeInactive || child.activeInHierarchy)
				{
					found = child.GetComponentInChildren<T>(includeInactive);
				}
			}
			return found;
		}

		// Reaches non-public methods too, as Unity's does; inactive objects get no message.
		public void SendMessage(string methodName, object value = null)
		{
			if (!activeInHierarchy)
			{
				return;
			}
			foreach (Component c in m_components.ToArray())
			{
				if (c is MonoBehaviour)
				{
					Engine.Send((MonoBehaviour)c, methodName, value);
				}
			}
		}
	}

	public class Component : Object
	{
		internal GameObject m_gameObject;

		public GameObject gameObject
		{
			get { return m_gameObject; }
		}

		public Transform transform
		{
			get { return m_gameObject.transform; }
		}

		public string tag
		{
			get { return m_gameObject.tag; }
			set { m_gameObject.tag = value; }
		}

		public bool CompareTag(string tag)
		{
			return m_gameObject.CompareTag(tag);
		}

		public T GetComponent<T>()
		{
			return m_gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			return m_gameObject.GetComponentInChildren<T>(includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			for (Transform t = transform; !(t is null); t = t.parent)
			{
				T found = t.gameObject.GetComponent<T>();
				if (found != null)
				{
					return found;
				}
			}
			return default(T);
		}
	}

	public class Behaviour : Component
	{
		bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled != value)
				{
					m_enabled = value;
					Engine.Refresh(this);
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken, m_onEnabled, m_started;
		internal List<KeyValuePair<IEnumerator, int>> m_routines = new List<KeyValuePair<IEnumerator, int>>();
		internal List<KeyValuePair<float, string>> m_invokes = new List<KeyValuePair<float, string>>();

		// Runs at once up to its first yield; each `yield return 0` or `null` then waits one frame.
		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				m_routines.Add(new KeyValuePair<IEnumerator, int>(routine, Engine.s_frame));
			}
		}

		// Calls that method after the given seconds of scaled time.
		public void Invoke(string methodName, float time)
		{
			m_invokes.Add(new KeyValuePair<float, string>(Time.time + time, methodName));
		}
	}

	// Position only: there is no rotation or scale here.
	public class Transform : Component
	{
		Transform m_parent;
		List<Transform> m_children = new List<Transform>();
		public Vector3 localPosition;

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value); }
		}

		public int childCount
		{
			get { return m_children.Count; }
		}

		public Transform GetChild(int index)
		{
			return m_children[index];
		}

		public Vector3 position
		{
			get { return m_parent is null ? localPosition : m_parent.position + localPosition; }
			set { localPosition = m_parent is null ? value : value - m_parent.position; }
		}

		public void SetParent(Transform parent)
		{
			Vector3 world = position;
			if (!(m_parent is null))
			{
				m_parent.m_children.Remove(this);
			}
			m_parent = parent;
			if (!(parent is null))
			{
				parent.m_children.Add(this);
			}
			position = world;
			Engine.Refresh(gameObject);
		}
	}
}
