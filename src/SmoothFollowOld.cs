using UnityEngine;

/// <summary>
/// Follow camera. While enabled it keeps this camera behind and above the object tagged "Player",
/// turned angle_offsetX degrees around it, easing toward that place each LateUpdate and looking at
/// the player.
/// </summary>
public class SmoothFollowOld : MonoBehaviour {

	public float angle_offsetX;
	float distance = 6.0f;
	float height = 3.0f;
	float damping = 3.0f;

	void LateUpdate () {
		GameObject player = GameObject.FindWithTag("Player");
		if (player == null)
			return;
		Transform target = player.transform;
		Quaternion around = Quaternion.Euler(0, target.rotation.eulerAngles.y + angle_offsetX, 0);
		Vector3 wanted = target.position + around * new Vector3(0, height, -distance);
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
		transform.LookAt(target);
	}
}
