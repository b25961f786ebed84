// Stand-in for the character-motor script that the game's scripts switch on and off: while enabled
// and not jumping, it pulls its CharacterController down by movement.gravity each second.
using UnityEngine;

public class CharacterMotor : MonoBehaviour {
	public bool inputJump;
	public Movement movement = new Movement();

	public class Movement {
		public float gravity = 10;
	}

	void Update () {
		if (!inputJump)
			GetComponent<CharacterController>().Move(Vector3.up * -movement.gravity * Time.deltaTime);
	}
}
