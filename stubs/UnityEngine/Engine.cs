// Stand-in for the Unity engine's player loop and scene loading, which Unity keeps inside itself:
// the host registers a builder per build index and steps frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> s_objects = new List<GameObject>();
		internal static int s_frame;
		internal static int s_activeScene;
		internal static int s_pendingScene = -1;
		static bool s_loading;
		static Dictionary<int, Action> s_builders = new Dictionary<int, Action>();

		public static void RegisterScene(int buildIndex, Action builder)
		{
			s_builders[buildIndex] = builder;
		}

		// The objects that have no parent, in the order they were made.
		public static List<GameObject> roots
		{
			get { return s_objects.FindAll(go => go.transform.parent is null); }
		}

		public static IDictionary<string, object> prefs
		{
			get { return PlayerPrefs.s_values; }
		}

		// Destroys every object, kept ones too, and sets time back, as a new start of the player.
		public static void Reset()
		{
			foreach (GameObject go in roots)
			{
				DestroyTree(go);
			}
			s_pendingScene = -1;
			Time.timeScale = 1;
			Time.time = Time.timeSinceLevelLoad = Time.deltaTime = 0;
		}

		// One frame: Start, Update, coroutines, due Invokes and OnGUI, then a scene load asked for.
		public static void Step(float seconds)
		{
			s_frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (MonoBehaviour mb in Running())
			{
				if (mb.m_onEnabled && !mb.m_started)
				{
					mb.m_started = true;
					Send(mb, "Start", null);
				}
			}
			foreach (MonoBehaviour mb in Running())
			{
				if (mb.m_onEnabled && mb.m_started)
				{
					Send(mb, "Update", null);
				}
			}
			foreach (MonoBehaviour mb in Running())
			{
				foreach (KeyValuePair<IEnumerator, int> routine in mb.m_routines.ToArray())
				{
					if (mb.m_onEnabled && routine.Value < s_frame && mb.m_routines.Remove(routine) && routine.Key.MoveNext())
					{
						mb.m_routines.Add(new KeyValuePair<IEnumerator, int>(routine.Key, s_frame));
					}
				}
			}
			foreach (MonoBehaviour mb in Running())
			{
				foreach (KeyValuePair<float, string> due in mb.m_invokes.ToArray())
				{
					if (mb.m_onEnabled && due.Key <= Time.time && mb.m_invokes.Remove(due))
					{
						Send(mb, due.Value, null);
					}
				}
			}
			foreach (MonoBehaviour mb in Running())
			{
				if (mb.m_onEnabled && mb.m_started)
				{
					Send(mb, "OnGUI", null);
				}
			}
			LoadPendingScene();
		}

		// A load asked for during a frame or a host command happens when it ends: every object not
		// kept is destroyed, then the builder runs, and only then do its components wake.
		public static bool LoadPendingScene()
		{
			if (s_pendingScene < 0)
			{
				return false;
			}
			int buildIndex = s_pendingScene;
			s_pendingScene = -1;
			foreach (GameObject go in roots)
			{
				if (!go.m_keep)
				{
					DestroyTree(go);
				}
			}
			Time.timeSinceLevelLoad = 0;
			s_activeScene = buildIndex;
			s_loading = true;
			try
			{
				s_builders[buildIndex]();
			}
			finally
			{
				s_loading = false;
			}
			foreach (GameObject go in s_objects.ToArray())
			{
				foreach (Component c in go.m_components.ToArray())
				{
					Refresh(c);
				}
			}
			return true;
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject go in s_objects)
			{
				foreach (Component c in go.m_components)
				{
					if (c is MonoBehaviour && ((MonoBehaviour)c).m_onEnabled)
					{
						running.Add((MonoBehaviour)c);
					}
				}
			}
			return running;
		}

		internal static void Refresh(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray())
			{
				Refresh(c);
			}
			for (int i = 0; i < go.transform.childCount; i++)
			{
				Refresh(go.transform.GetChild(i).gameObject);
			}
		}

		// Awake once the object is first active in the hierarchy, then OnEnable / OnDisable on each
		// change of its active state or of enabled; coroutines end when the object goes inactive.
		internal static void Refresh(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (s_loading || mb is null)
			{
				return;
			}
			if (!mb.m_awoken && mb.gameObject.activeInHierarchy && !mb.m_destroyed)
			{
				mb.m_awoken = true;
				Send(mb, "Awake", null);
			}
			bool shouldRun = mb.m_awoken && mb.enabled && mb.gameObject.activeInHierarchy && !mb.m_destroyed;
			if (shouldRun != mb.m_onEnabled)
			{
				mb.m_onEnabled = shouldRun;
				Send(mb, shouldRun ? "OnEnable" : "OnDisable", null);
			}
			if (!mb.gameObject.activeInHierarchy)
			{
				mb.m_routines.Clear();
			}
		}

		internal static void DestroyTree(GameObject go)
		{
			while (go.transform.childCount > 0)
			{
				DestroyTree(go.transform.GetChild(0).gameObject);
			}
			go.m_destroyed = true;
			foreach (Component c in go.m_components)
			{
				c.m_destroyed = true;
				Refresh(c);
			}
			go.transform.SetParent(null);
			s_objects.Remove(go);
		}

		// Calls the method of that name, public or not, with the argument when it takes one. As in
		// Unity, an exception in a script is logged and the frame goes on.
		internal static void Send(MonoBehaviour mb, string methodName, object value)
		{
			MethodInfo method = mb.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
			{
				return;
			}
			try
			{
				method.Invoke(mb, method.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine("Exception in " + mb.GetType().Name + "." + methodName + ": " + e.InnerException);
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex)
		{
			Engine.s_pendingScene = sceneBuildIndex;
		}

		public static Scene GetActiveScene()
		{
			return new Scene { buildIndex = Engine.s_activeScene };
		}
	}
}
