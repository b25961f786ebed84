// Stand-in for the iTween tween plug-in: ScaleTo, MoveTo, LookTo and FadeTo with the hash
// arguments the scripts pass. Written from what the scripts in src/ call; runs on scaled time.
using System.Collections;

namespace UnityEngine {

	public class iTween : MonoBehaviour {
		public enum LoopType { none, loop }
		public enum EaseType { linear, easeOutElastic }

		string kind;
		Hashtable args;
		float duration, elapsed;
		Vector3 fromVector, toVector;
		Quaternion fromRotation, toRotation;
		float fromAlpha, toAlpha;

		/// <summary>Pairs of key and value; keys in any case.</summary>
		public static Hashtable Hash (params object[] pairs) {
			var hash = new Hashtable();
			for (int i = 0; i + 1 < pairs.Length; i += 2)
				hash[pairs[i].ToString().ToLowerInvariant()] = pairs[i + 1];
			return hash;
		}

		public static void ScaleTo (GameObject target, Hashtable args) {
			iTween tween = Begin(target, "scale", args);
			tween.fromVector = target.transform.localScale;
			Vector3 to = args.Contains("scale") ? (Vector3)args["scale"] : tween.fromVector;
			if (args.Contains("x"))
				to.x = Number(args["x"]);
			if (args.Contains("y"))
				to.y = Number(args["y"]);
			tween.toVector = to;
		}

		/// <summary>To a Vector3 or a Transform's position; with a speed the time is distance / speed.</summary>
		public static void MoveTo (GameObject target, Hashtable args) {
			iTween tween = Begin(target, "move", args);
			tween.fromVector = target.transform.position;
			object position = args["position"];
			tween.toVector = position is Transform ? ((Transform)position).position : (Vector3)position;
			if (args.Contains("speed"))
				tween.duration = Vector3.Distance(tween.fromVector, tween.toVector) / Number(args["speed"]);
		}

		public static void LookTo (GameObject target, Vector3 point, float time) {
			iTween tween = Begin(target, "look", Hash("time", time));
			tween.fromRotation = target.transform.rotation;
			tween.toRotation = Quaternion.LookRotation(point - target.transform.position);
		}

		/// <summary>Tweens the alpha of the object's SpriteRenderer to amount.</summary>
		public static void FadeTo (GameObject target, Hashtable args) {
			iTween tween = Begin(target, "fade", args);
			tween.fromAlpha = target.GetComponent<SpriteRenderer>().color.a;
			tween.toAlpha = Number(args["amount"]);
		}

		static float Number (object value) {
			return System.Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
		}

		/// <summary>A new tween of a kind replaces the one of that kind running on the object.</summary>
		static iTween Begin (GameObject target, string kind, Hashtable args) {
			iTween tween = null;
			foreach (Component c in target.components)
				if (c is iTween && ((iTween)c).kind == kind)
					tween = (iTween)c;
			if (tween == null)
				tween = target.AddComponent<iTween>();
			tween.kind = kind;
			tween.args = args;
			tween.elapsed = 0;
			tween.duration = args.Contains("time") ? Number(args["time"]) : 1;
			return tween;
		}

		internal void Step () {
			if (kind == null)
				return;
			elapsed += Time.deltaTime;
			float done = duration <= 0 ? 1 : Mathf.Clamp01(elapsed / duration);
			float eased = done >= 1 ? 1 : Ease(done);
			if (kind == "scale")
				transform.localScale = fromVector + (toVector - fromVector) * eased;
			else if (kind == "move")
				transform.position = fromVector + (toVector - fromVector) * eased;
			else if (kind == "look")
				transform.rotation = Quaternion.Slerp(fromRotation, toRotation, eased);
			else {
				SpriteRenderer sprite = GetComponent<SpriteRenderer>();
				sprite.color = new Color(sprite.color.r, sprite.color.g, sprite.color.b, fromAlpha + (toAlpha - fromAlpha) * eased);
			}
			if (done < 1)
				return;
			if (args.Contains("looptype") && args["looptype"].ToString() == "loop") {
				elapsed = 0;
				return;
			}
			kind = null;
			if (args.Contains("oncomplete")) {
				var target = args["oncompletetarget"] as GameObject;
				(target ?? gameObject).SendMessage(args["oncomplete"].ToString());
			}
		}

		/// <summary>linear, or easeOutElastic: overshoots and settles like a spring.</summary>
		float Ease (float t) {
			if (!args.Contains("easetype") || args["easetype"].ToString() != "easeOutElastic")
				return t;
			return 1 + (float)(System.Math.Pow(2, -10 * t) * System.Math.Sin((t - 0.075) * 2 * System.Math.PI / 0.3));
		}
	}
}
