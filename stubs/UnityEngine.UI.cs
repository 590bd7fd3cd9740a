// Stand-in for Unity's event and UI classes that the game's scripts call: events, the pointer event trigger and
// the Text label. The host calls OnPointerEnter and OnPointerExit where the engine's event system would.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0>(T0 arg0);

	public class UnityEvent<T0>
	{
		private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

		public void AddListener(UnityAction<T0> call)
		{
			listeners.Add(call);
		}

		public void Invoke(T0 arg0)
		{
			foreach (UnityAction<T0> listener in listeners.ToArray())
			{
				listener(arg0);
			}
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
	}

	public enum EventTriggerType
	{
		PointerEnter,
		PointerExit
	}

	public class EventTrigger : MonoBehaviour
	{
		public List<Entry> triggers = new List<Entry>();

		public class TriggerEvent : Events.UnityEvent<BaseEventData>
		{
		}

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public void OnPointerEnter(BaseEventData eventData)
		{
			Execute(EventTriggerType.PointerEnter, eventData);
		}

		public void OnPointerExit(BaseEventData eventData)
		{
			Execute(EventTriggerType.PointerExit, eventData);
		}

		private void Execute(EventTriggerType id, BaseEventData eventData)
		{
			foreach (Entry entry in triggers.ToArray())
			{
				if (entry.eventID == id)
				{
					entry.callback.Invoke(eventData);
				}
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
