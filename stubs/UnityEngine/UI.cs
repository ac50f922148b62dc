// Stand-in for Unity UI (Image, Text, ScrollRect) and the EventSystem (EventSystem, EventTrigger):
// only the members PastelGirl calls. The Engine delivers the pointer to the topmost EventTrigger.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
		public Type type { get; set; }
	}

	public class Text : Behaviour {
		public string text { get; set; } = string.Empty;
	}

	public class ScrollRect : Behaviour {
		public RectTransform content { get; set; }
	}
}

namespace UnityEngine.EventSystems {
	public enum EventTriggerType { PointerDown = 2, PointerUp = 3, Drag = 5, BeginDrag = 13 }

	public class BaseEventData { }

	public class EventSystem : Behaviour {
		public int pixelDragThreshold { get; set; } = 10;
	}

	public class EventTrigger : Behaviour {
		public class TriggerEvent {
			readonly List<Action<BaseEventData>> L_Listeners = new List<Action<BaseEventData>>();
			public void AddListener(Action<BaseEventData> call) { L_Listeners.Add(call); }
			internal void Invoke(BaseEventData data) { foreach(Action<BaseEventData> a in L_Listeners.ToList()) a(data); }
		}

		public class Entry {
			public EventTriggerType eventID = EventTriggerType.PointerDown;
			public TriggerEvent callback = new TriggerEvent();
		}

		public List<Entry> triggers { get; set; } = new List<Entry>();

		internal void Fire(EventTriggerType type) {
			foreach(Entry e in triggers.Where(e => e.eventID == type).ToList()) {
				try {
					e.callback.Invoke(new BaseEventData());
				} catch(Exception ex) {
					Engine.Log("Exception: " + ex);
				}
			}
		}

		internal override Component Clone() {
			EventTrigger et = (EventTrigger)base.Clone();
			// Entries are shared with the source, so a listener added to one entry reaches both
			// objects; Unity's Instantiate gives the copy its own entries.
			et.triggers = new List<Entry>(triggers);
			return et;
		}
	}
}
