// Stand-in for the game engine's transforms, colliders, raycasts, cameras and screen.
// Written from what the scripts in src/ call.
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component {
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			// Setting parent here keeps localPosition and localRotation as they were, so the world
			// position moves with the new parent. Assigning Transform.parent in Unity keeps the
			// world position and rotation instead.
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 position {
			// Parent scale plays no part here, so a scaled parent leaves child offsets at their
			// unscaled length. Unity applies the parents' scale to localPosition.
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		/// <summary>Turns about the object's own axes.</summary>
		public void Rotate (Vector3 eulers) {
			localRotation = localRotation * Quaternion.Euler(eulers);
		}

		public void LookAt (Transform target) {
			rotation = Quaternion.LookRotation(target.position - position);
		}

		public Vector3 TransformDirection (Vector3 direction) {
			return rotation * direction;
		}

		public Transform GetChild (int index) {
			return children[index];
		}
	}

	public class Collider : Component {
		public bool enabled = true;
		public bool isTrigger;
	}

	/// <summary>An axis-aligned box at its object's position, scaled by its scale.</summary>
	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal bool Contains (Vector3 p) {
			Vector3 min, max;
			Bounds(out min, out max);
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
		}

		internal void Bounds (out Vector3 min, out Vector3 max) {
			Vector3 s = transform.localScale;
			Vector3 c = transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
			Vector3 half = new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), System.Math.Abs(size.z * s.z)) / 2;
			min = c - half;
			max = c + half;
		}

		internal static IEnumerable<BoxCollider> Live () {
			foreach (Component c in Engine.components.ToArray()) {
				var box = c as BoxCollider;
				if (box != null && box.enabled && box.gameObject.activeInHierarchy)
					yield return box;
			}
		}
	}

	/// <summary>Moves its object over a flat floor at y = 0 and sends OnTriggerEnter to the triggers it enters.</summary>
	public class CharacterController : Collider {
		/// <summary>Whether the last Move left it on the floor.</summary>
		public bool isGrounded;

		public void Move (Vector3 motion) {
			var inside = new List<BoxCollider>();
			foreach (BoxCollider box in BoxCollider.Live())
				if (box.isTrigger && box.Contains(transform.position))
					inside.Add(box);
			Vector3 p = transform.position + motion;
			if (p.y < 0)
				p.y = 0;
			transform.position = p;
			isGrounded = p.y <= 0;
			foreach (BoxCollider box in BoxCollider.Live())
				if (box.isTrigger && !inside.Contains(box) && box.Contains(p))
					box.gameObject.SendMessage("OnTriggerEnter", this);
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public float distance;
	}

	public static class Physics {
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity) {
			hit = new RaycastHit { distance = maxDistance };
			foreach (BoxCollider box in BoxCollider.Live()) {
				// near starts at 0, so a box that contains the ray origin is hit at distance 0.
				// Unity's Raycast does not report a collider whose inside holds the origin.
				float near = 0, far = float.PositiveInfinity;
				Vector3 min, max;
				box.Bounds(out min, out max);
				if (Slab(ray.origin.x, ray.direction.x, min.x, max.x, ref near, ref far)
					&& Slab(ray.origin.y, ray.direction.y, min.y, max.y, ref near, ref far)
					&& Slab(ray.origin.z, ray.direction.z, min.z, max.z, ref near, ref far)
					&& near <= hit.distance) {
					hit.collider = box;
					hit.distance = near;
				}
			}
			return hit.collider != null;
		}

		static bool Slab (float origin, float direction, float min, float max, ref float near, ref float far) {
			if (System.Math.Abs(direction) < 1e-6f)
				return origin >= min && origin <= max;
			float t1 = (min - origin) / direction, t2 = (max - origin) / direction;
			near = System.Math.Max(near, System.Math.Min(t1, t2));
			far = System.Math.Min(far, System.Math.Max(t1, t2));
			return near <= far;
		}
	}

	public class Camera : Behaviour {
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;
		public Rect rect = new Rect(0, 0, 1, 1);

		public static Camera main {
			get {
				foreach (GameObject o in Engine.objects)
					if (o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>() != null && o.GetComponent<Camera>().enabled)
						return o.GetComponent<Camera>();
				return null;
			}
		}

		/// <summary>The ray through a pixel: parallel to the camera's forward when orthographic.</summary>
		public Ray ScreenPointToRay (Vector3 pixel) {
			float aspect = (float)Screen.width / Screen.height;
			float nx = pixel.x / Screen.width * 2 - 1, ny = pixel.y / Screen.height * 2 - 1;
			if (orthographic)
				return new Ray(transform.position + transform.right * (nx * orthographicSize * aspect) + transform.up * (ny * orthographicSize), transform.forward);
			float tan = (float)System.Math.Tan(fieldOfView / 2 * Mathf.Deg2Rad);
			return new Ray(transform.position, transform.TransformDirection(new Vector3(nx * tan * aspect, ny * tan, 1)));
		}
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen {
		/// <summary>
		/// The screen is fixed at 960 by 640 pixels. Unity reports the real screen or window size.
		/// The pixel coordinates in the tests are placed against this size.
		/// </summary>
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
		public static ScreenOrientation orientation;
	}
}
