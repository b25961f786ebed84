// Stand-in for the game engine's input: the host sets the mouse, keys and touches between frames.
// Written from what the scripts in src/ call.
using System.Collections.Generic;

namespace UnityEngine {

	public enum KeyCode { Space, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input {
		public static Vector3 mousePosition;
		static bool mouse, mouseBefore;
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), keysBefore = new HashSet<KeyCode>();
		static List<Touch> touchList = new List<Touch>();

		internal static void Reset () {
			mousePosition = Vector3.zero;
			mouse = mouseBefore = false;
			keys.Clear();
			keysBefore.Clear();
			touchList.Clear();
		}

		/// <summary>Host side: holds the left mouse button down or lets it go.</summary>
		public static void SetMouseButton (bool down) {
			mouse = down;
		}

		/// <summary>Host side: holds a key down or lets it go.</summary>
		public static void SetKey (KeyCode key, bool down) {
			if (down)
				keys.Add(key);
			else
				keys.Remove(key);
		}

		/// <summary>Host side: a touch of this finger for the next frame.</summary>
		public static void SetTouch (int fingerId, Vector2 position, TouchPhase phase) {
			int i = touchList.FindIndex(t => t.fingerId == fingerId);
			var touch = new Touch { fingerId = fingerId, position = position, phase = phase };
			if (i < 0) {
				touchList.Add(touch);
			} else {
				Vector2 before = touchList[i].position;
				touch.deltaPosition = new Vector2(position.x - before.x, position.y - before.y);
				touchList[i] = touch;
			}
		}

		/// <summary>After a frame: presses are no longer new, ended touches go, the rest stand still.</summary>
		internal static void EndFrame () {
			mouseBefore = mouse;
			keysBefore = new HashSet<KeyCode>(keys);
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touchList.Count; i++)
				touchList[i] = new Touch { fingerId = touchList[i].fingerId, position = touchList[i].position, phase = TouchPhase.Stationary };
		}

		public static bool GetMouseButton (int button) { return button == 0 && mouse; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && mouse && !mouseBefore; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && !mouse && mouseBefore; }

		public static bool GetKey (KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains(key) && !keysBefore.Contains(key); }
		public static bool GetKeyDown (string name) {
			return GetKeyDown((KeyCode)System.Enum.Parse(typeof(KeyCode), name, true));
		}

		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static Touch GetTouch (int index) { return touchList[index]; }
	}
}
