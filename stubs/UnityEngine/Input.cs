// Stand-in for the Unity engine: the mouse, the touches and the keys, as the host sets them. A
// touch that began or moved is stationary from the next frame on.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary }

	public struct Touch {
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input {
		static bool[] pulsanti = new bool[3];
		static HashSet<KeyCode> tasti = new HashSet<KeyCode>();

		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches { get; set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		public static bool GetMouseButton (int button) {
			return pulsanti[button];
		}

		public static bool GetKey (KeyCode key) {
			return tasti.Contains(key);
		}

		// stand-in only: the host presses and releases
		public static void SetMouseButton (int button, bool down) {
			pulsanti[button] = down;
		}

		public static void SetKey (KeyCode key, bool down) {
			if (down)
				tasti.Add(key);
			else
				tasti.Remove(key);
		}

		internal static void EndFrame () {
			Touch[] fermi = touches;
			for (int i = 0; i < fermi.Length; i++) {
				fermi[i].phase = TouchPhase.Stationary;
				fermi[i].deltaPosition = new Vector2(0, 0);
			}
		}
	}
}
