using UnityEngine;

/// <summary>
/// Touch joystick steering the tagged Player. The knob follows the watched touch within maxJoyDelta
/// of its rest point, and the drag distance chooses the gait and speed.
/// </summary>
public class PlayerJoyStick : MonoBehaviour {
	
	public Transform player;		// the transform of the character that moves with this joystick
	public Transform MainCamera;		// the transform of the camera that follows the character
	public GameObject Pivot;			// the transform of the pivot point that the player
	private float speed = 1;			// the speed of the player
	public float playerSpeed = 0.5f;	// the speed of the player - this is used with the degree of change
	public float maxJoyDelta = 0.05f;	// clamps the delta in each direction
	bool isonetimeonly;
	private int touchToWatch = -1;
	private CharacterController controller;
	
	bool isMovingBackWard;
	
	Vector3 joystickOrigionalpos;
	Vector3 joyDelta;
	Transform joyTrans;
	bool isJoyStickTouched;
	float distanceSpeed;
	string[] AnimationClipsIdle;
	string[] AnimationClipsWalk;
	int animIndex=3;
	AudioScript mAudioScript;
	void Start()
	{
		joyTrans = transform;
		// Positions are normalized screen coordinates, 0..1 on each axis, matching the touch maths
		// in moveJoyStick.
		joystickOrigionalpos = transform.position;
		AnimationClipsIdle = new string[] {   "Idle","Idle","Idle","Idle","Idle","Idle"};
		AnimationClipsWalk = new string[] { "Trot","Trot","Gallop"};
	}
	void Update()
	{
		player = GameObject.FindWithTag ("Player").transform;
		controller = player.gameObject.GetComponent<CharacterController>();
		// if the joystick is being controlled reference the change in position of the joystick for player input
		if(isJoyStickTouched && !isonetimeonly)
		{	
			// On the first frame of a drag, the player's heading snaps to the camera yaw and the
			// camera's offset resets. isonetimeonly blocks repeats until release.
			if(!StaticVariables.NoSideRotate){
				isonetimeonly =true;
				player.transform.localEulerAngles = new Vector3(0, MainCamera.transform.localEulerAngles.y, 0);
				MainCamera.transform.localEulerAngles = new Vector3(0,player.transform.localEulerAngles.y,0);
				MainCamera.GetComponent<SmoothFollowOld>().angle_offsetX=0;
			}
			
		}
		if(!StaticVariables.game_Pause){
			// The joystick is grabbed only by a touch over its GUITexture, and that touch's fingerId
			// is kept.
			if (Input.touchCount > 0 && isJoyStickTouched == false)
			{
				for (int i=0; i< Input.touchCount; i++)
				{
					if (this.guiTexture != null)
					{
						
						if (this.guiTexture.HitTest (Input.GetTouch (i).position) == true)
						{
							isJoyStickTouched = true;
							touchToWatch = Input.GetTouch (i).fingerId;
							break;
						}
					}
					
				}
			}
			else if (isJoyStickTouched == true && !System.Array.Exists(Input.touches, t => t.fingerId == touchToWatch))
			{
				// The joystick is released once its own touch has lifted.
				isJoyStickTouched = false;
		  		isonetimeonly=false;
				joyTrans.position = joystickOrigionalpos;
				touchToWatch = -1;
				StaticVariables.isHorseMoving=false;
				runIdleAnim();
				
			}
			
			if (isJoyStickTouched == true && Input.touchCount > 0)
			{
				// The whole screen width counts, so any on-screen first touch passes.
				if (Input.GetTouch (0).position.x < Screen.width)
				{
					joyTrans.position = moveJoyStick ();
					moveHorseWithRotation ();
				}
				else
				{
					isJoyStickTouched = false;
					joyTrans.position = joystickOrigionalpos;
					runIdleAnim();
				}
			}
		}
	}
	
	private Vector3 moveJoyStick()
	{
		// get the current position of the touch in screen coordinates
		Touch watched = System.Array.Find(Input.touches, t => t.fingerId == touchToWatch);
		float  x =  watched.position.x /Screen.width;
		// Touch position divided by screen size, e.g. x 640 on a 1280-wide screen gives 0.5.
		float  y =  watched.position.y /Screen.height;
		
		// Caps the knob offset at maxJoyDelta. A touch 0.2 right of rest moves the knob only 0.05
		// with the default.
		Vector3 pos = Vector3.ClampMagnitude(new Vector3(x - joystickOrigionalpos.x, y - joystickOrigionalpos.y, 0), maxJoyDelta) + joystickOrigionalpos;
		// clamp the change in position on each axis and invert the y change
		joyDelta = new Vector3(-1f*(pos.y - joystickOrigionalpos.y), 0 ,(pos.x - joystickOrigionalpos.x));
		// Screen y drives joyDelta.x (forward and back) with its sign flipped, and screen x drives
		// joyDelta.z (turning).
		distanceSpeed = Vector3.Distance (pos, joystickOrigionalpos);
		
		// A knob below 0.11 of the screen height counts as backward and always uses the slow gait.
		if(joyTrans.position.y <0.11)
			isMovingBackWard = true;
		else
			isMovingBackWard = false;
		
		// Bands: under 0.04 gives speed 1 with "Trot", 0.04 to 0.07 gives speed 2 with "Trot", and
		// over 0.07 gives speed 3 with "Gallop". Reaching 0.07 needs maxJoyDelta above it.
		if(distanceSpeed <0.04 || isMovingBackWard)
		{
			speed=1f;
			//for walk
			runWalkAnim (1);
			
		}
		else if(distanceSpeed >=0.04 && distanceSpeed <= 0.07)
		{
			
			speed=2f;
			runWalkAnim (0);
		}
		else if(distanceSpeed >0.07)
		{
			speed=3f;
			runWalkAnim (2);
		}
		
		
		return pos;
	}
	
	public void runIdleAnim()
	{
		if(!StaticVariables.isHorseAnimatingJumporRearUp)
		{
			// animIndex cycles 3, 4, 5, 1, 2, 3 and so on.
			player.animation.Play (AnimationClipsIdle[animIndex]);
			animIndex++;
			if(animIndex>5)
				animIndex=1;
		}
	}
	
	public void runWalkAnim(int animIndexX)
	{
		if(!StaticVariables.isHorseAnimatingJumporRearUp)
		{
			player.animation.Play (AnimationClipsWalk[animIndexX]);
		}
	}
	
	public void moveHorseWithRotation()
	{
		if(!StaticVariables.isStandAnimRunning)
		{
			// Turns by joyDelta.z * speed * 10 degrees each frame, not scaled by time.
			player.Rotate(player.up * joyDelta.z * speed * 10);
			// Knob pushed fully up (joyDelta.x -0.05) at speed 2 with playerSpeed 0.5 gives -0.05
			// * 0.5 * -1 * 2 * 15 = 0.75 units per second forward.
			controller.Move((player.forward*joyDelta.x - player.right*joyDelta.z ) * playerSpeed * Time.deltaTime * -1 * speed*15);
			StaticVariables.isHorseMoving=true;
		}
	}
}
