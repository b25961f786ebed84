// Stand-in for the game engine's sound, animation, sprites and UI. Nothing is drawn or heard:
// a sound or clip that starts writes a line. Written from what the scripts in src/ call.
using System.Collections.Generic;

namespace UnityEngine {

	/// <summary>A named placeholder for a sound of the given length.</summary>
	public class AudioClip : Object {
		public float length;

		public AudioClip (string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		public float volume = 1;
		bool playing;
		float started;

		public void Play () {
			if (clip == null)
				return;
			playing = true;
			started = Time.realtime;
			Engine.Print("sound " + clip.name);
		}

		public void Stop () {
			if (isPlaying)
				Engine.Print("stop " + clip.name);
			playing = false;
		}

		public bool isPlaying {
			get { return playing && (loop || Time.realtime - started < clip.length); }
		}
	}

	public class AnimationState {
		public float length;
		public float speed = 1;
	}

	/// <summary>Named clips; one plays at a time until another is played or it is stopped.</summary>
	public class Animation : Behaviour {
		Dictionary<string, AnimationState> clips = new Dictionary<string, AnimationState>();
		string playing;

		/// <summary>Host side: a clip of the given length.</summary>
		public void AddClip (string name, float length) {
			clips[name] = new AnimationState { length = length };
		}

		public AnimationState this[string name] {
			get { return clips[name]; }
		}

		public void Play (string name) {
			if (playing == name || !clips.ContainsKey(name))
				return;
			playing = name;
			Engine.Print("anim " + gameObject.name + " " + name);
		}

		public void Stop () {
			playing = null;
		}

		public bool IsPlaying (string name) {
			return playing == name;
		}
	}

	public class Sprite : Object {
		public Sprite (string name) {
			this.name = name;
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;

		/// <summary>Inside the rectangle at the object's viewport position times the screen, offset by pixelInset.</summary>
		public bool HitTest (Vector3 point) {
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height).Contains(point);
		}
	}

	public class AndroidJavaObject {
	}

	public class AndroidJavaClass : AndroidJavaObject {
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Button : Behaviour {
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent {
			List<System.Action> listeners = new List<System.Action>();

			public void AddListener (System.Action call) {
				listeners.Add(call);
			}

			public void Invoke () {
				foreach (System.Action call in listeners) {
					try {
						call();
					} catch (System.Exception e) {
						Debug.Log(e);
					}
				}
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms {

	/// <summary>Only the namespace is used.</summary>
	public interface ISocialPlatform {
	}
}
