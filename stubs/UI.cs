// Stand-in for Unity's UI (namespace UnityEngine.UI), not the real package: the components and fields that the scripts use.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text;
		public int fontSize;
		public Color color;
	}

	public class Image : MonoBehaviour {
		public Color color;
	}

	public class Button : MonoBehaviour {
		public ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent {
			List<Action> listeners = new List<Action> ();
			public void AddListener (Action call) { listeners.Add (call); }
			public void RemoveAllListeners () { listeners.Clear (); }
			// A click on the button.
			public void Invoke () { listeners.ForEach (call => call ()); }
		}
	}

	public class LayoutElement : MonoBehaviour {
		public float minWidth, flexibleWidth;
	}

	public class HorizontalLayoutGroup : MonoBehaviour {
		public float spacing;
	}
}
