// Stand-in for the Unity engine: events, the UI components and the event system's handlers that the
// scripts use.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> listeners = new List<Action>();

		public void AddListener(Action call) { listeners.Add(call); }
		public void Invoke() { foreach (var call in listeners) call(); }
	}

	public class UnityEvent<T0>
	{
		readonly List<Action<T0>> listeners = new List<Action<T0>>();

		public void AddListener(Action<T0> call) { listeners.Add(call); }
		public void Invoke(T0 arg) { foreach (var call in listeners) call(arg); }
	}
}

namespace UnityEngine.UI
{
	/// <summary>
	/// Unlike Unity's Button, this one does not react to a pointer click; only an explicit Invoke
	/// calls onClick.
	/// </summary>
	public class Button : MonoBehaviour
	{
		public UnityEvent onClick = new UnityEvent();
	}

	public class Image : MonoBehaviour
	{
		public Sprite sprite;
		public Color color;
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Scrollbar : MonoBehaviour
	{
		/// <summary>
		/// Unlike Unity's, setting it neither clamps to [0, 1] nor raises an event.
		/// </summary>
		public float value;
	}

	public class Toggle : MonoBehaviour
	{
		public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
		bool on = true;

		/// <summary>Setting a new value calls the listeners.</summary>
		public bool isOn
		{
			get { return on; }
			set
			{
				if (value == on) return;
				on = value;
				onValueChanged.Invoke(value);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public interface IEventSystemHandler { }

	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }

	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

	public class PointerEventData { }
}
