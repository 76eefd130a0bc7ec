// Stand-in for the Unity engine's value types, settings store, log, application, physics, audio,
// animation and rendering components, with only the members that the game's scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			float distance = Distance(current, target);
			if (distance <= maxDistanceDelta || distance == 0)
			{
				return target;
			}
			return current + (target - current) * (maxDistanceDelta / distance);
		}

		public override string ToString()
		{
			// The default float format of the current culture is used here, while Unity rounds
			// each part to a fixed number of decimals.
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, object> s_values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return s_values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			s_values[key] = value;
		}

		public static float GetFloat(string key, float defaultValue = 0)
		{
			object value;
			return s_values.TryGetValue(key, out value) && value is float ? (float)value : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			s_values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return s_values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			s_values.Clear();
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static event Action quitting;

		// There is no browser or store here: the address is printed.
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			if (quitting != null)
			{
				quitting();
			}
		}
	}

	public class SpaceAttribute : Attribute
	{
		public SpaceAttribute(float height = 8)
		{
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class Material
	{
		Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 value)
		{
			m_offsets[name] = value;
		}

		public Vector2 GetTextureOffset(string name)
		{
			Vector2 value;
			m_offsets.TryGetValue(name, out value);
			return value;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Collider : Component
	{
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Camera : Behaviour
	{
		// The enabled Camera on the first active object tagged MainCamera.
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.s_objects)
				{
					Camera camera = go.GetComponent<Camera>();
					if (go.activeInHierarchy && go.CompareTag("MainCamera") && camera && camera.enabled)
					{
						return camera;
					}
				}
				return null;
			}
		}
	}

	public class AudioClip : Object
	{
	}

	// There is no sound device here: a source only keeps its settings and whether it plays.
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool mute;
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		/// <summary>
		/// Does nothing here and leaves isPlaying unchanged, while Unity plays the clip once.
		/// </summary>
		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	// Keep the state they last played, for the host to show.
	public class Animator : Behaviour
	{
		public string lastPlayed;

		public void Play(string stateName)
		{
			lastPlayed = stateName;
		}
	}

	public class Animation : Behaviour
	{
		public string lastPlayed;

		/// <summary>
		/// Always returns true here for any name, while Unity returns false when no clip of that
		/// name exists.
		/// </summary>
		public bool Play(string animation)
		{
			lastPlayed = animation;
			return true;
		}
	}
}
