// Stand-in for Unity's UI package (UnityEngine.UI) and its events: the widget members that the
// game's scripts call. Nothing is drawn here.
using System;

namespace UnityEngine.Events
{
	public class UnityEvent<T0>
	{
		event Action<T0> m_listeners;

		public void AddListener(Action<T0> call)
		{
			m_listeners += call;
		}

		public void Invoke(T0 arg0)
		{
			if (m_listeners != null)
			{
				m_listeners(arg0);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Slider : Behaviour
	{
		float m_value;
		public Events.UnityEvent<float> onValueChanged = new Events.UnityEvent<float>();

		// A change of value fires onValueChanged, as Unity's Slider does.
		public float value
		{
			get { return m_value; }
			set
			{
				if (m_value != value)
				{
					m_value = value;
					onValueChanged.Invoke(value);
				}
			}
		}
	}
}
