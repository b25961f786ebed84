using UnityEngine;

/// <summary>
/// Joystick UI element that steers the object tagged "Player"; the joystick's own position is in
/// viewport units (0..1), so offsets compare directly to maxJoyDelta.
/// </summary>
public class PlayerJoyStickMouse : MonoBehaviour {
	public Transform player;
	public Transform MainCamera;
	public GameObject Pivot;
	public bool isMovingBackWard;
	private Vector3 joystickOrigionalpos;
	private Vector3 joyDelta;
	private Transform joyTrans;
	private bool isJoyStickTouched;
	private bool isonetimeonly;
	private float distanceSpeed;
	string[] AnimationClipsIdle;
	string[] AnimationClipsWalk;
	Vector3 TouchPosition;
	CharacterController controller;
	int fingerId;
	AudioScript mAudioScript;
	private float speed = 1f;
	public float playerSpeed = 0.5f;
	
	/// The max Offset of joystick
	public float maxJoyDelta = 0.05f; 

	void Start () { 
		//To Align Top Down POV Arrow etc
		Pivot = GameObject.FindWithTag("Pivot");
		// set joyTrans the current transform
		joyTrans = transform;
		// set joystickOrigionalpos joystick's Origional pos
		joystickOrigionalpos = transform.position;
		AnimationClipsIdle = new string[] {"Idle", "Idle", "Idle", "Idle", "Idle","Idle"};
		AnimationClipsWalk = new string[] {"Trot", "Trot", "Gallop"};
 	}	
	/// <summary>
	/// Starts at 3 and cycles 3,4,5,1,2,... so index 0 of AnimationClipsIdle is never played after
	/// wrap.
	/// </summary>
	int animIndex = 3;
	void Update () {
		// Find player
		player = GameObject.FindWithTag("Player").transform;
		controller = player.GetComponent<CharacterController>();
		// handle Touch Input
		if ((Application.platform == RuntimePlatform.Android) ||(Application.platform == RuntimePlatform.IPhonePlayer)) {
			// set isJoyStickTouched "false" by default
			isJoyStickTouched = false;
			// Only the first touch landing on the joystick is taken; its fingerId identifies which
			// touch release resets the stick.
			for (int i = 0; i < Input.touchCount; i++) {
				// if there is a GUI element
				if (guiTexture != null) {
					// check Existent touch is firstTouch
					if (guiTexture.HitTest(Input.GetTouch(i).position) && !isJoyStickTouched) {
						// set TouchPosition
						TouchPosition = Input.GetTouch(i).position;
						isJoyStickTouched = true;
						fingerId = Input.GetTouch(i).fingerId;
					}
				}

				// check if the touch has ended
				if (Input.GetTouch(i).phase == TouchPhase.Ended ) {
					// Releases of other fingers (e.g. the jump button) must not reset the
					// joystick.
					if (Input.GetTouch(i).fingerId == fingerId) {
						//If not touched on joystick
						isJoyStickTouched = false;
						//After Touch is end the joystick will reset
						joyTrans.position = joystickOrigionalpos;
						// -1 never matches a real fingerId, so stale releases are ignored until a
						// new touch grabs the stick.
						fingerId = -1;
						StaticVariables.isHorseMoving = false;
						runIdleAnim();
					}
				}
			}
		} else {
			// Mouse Click
			if(Input.GetMouseButtonDown(0))
			{
				if(guiTexture != null && guiTexture.HitTest(Input.mousePosition))
				{
					isJoyStickTouched = true;
					// The player/camera yaw alignment runs once per press; isonetimeonly is
					// cleared on mouse up.
					if(isJoyStickTouched && !isonetimeonly && !StaticVariables.NoSideRotate)
					{
						isonetimeonly = true;
						// This is to Rotate model and cam in the sides to align with joystick
						player.transform.localEulerAngles = new Vector3(0, MainCamera.transform.localEulerAngles.y, 0);
						MainCamera.transform.localEulerAngles = new Vector3(0, player.transform.localEulerAngles.y, 0);
						MainCamera.GetComponent<SmoothFollowOld>().angle_offsetX = 0;
					}
				}
			}
			else if (Input.GetMouseButtonUp(0))
			{
				isJoyStickTouched = false;
				isonetimeonly = false;
				//After Touch is end the joystick will reset
				joyTrans.position = joystickOrigionalpos;
				StaticVariables.isHorseMoving = false;
				runIdleAnim();
			}
		}
		// move joystick
		if(isJoyStickTouched){
			joyTrans.position = moveJoyStick();
			moveHorseWithRotation();
		}
	}
	
	//moveJoyStick: Move Joystick obj and calculate joyDelta
	Vector3 moveJoyStick( ) {
		//returns joystick new position Depending on platform
		float joycoordx = Input.mousePosition.x / Screen.width;
		// Mouse position divided by screen size gives viewport coordinates matching
		// joystickOrigionalpos.
		float joycoordy = Input.mousePosition.y /Screen.height;		
		if ((Application.platform == RuntimePlatform.Android) ||(Application.platform == RuntimePlatform.IPhonePlayer)) {
			// On touch platforms TouchPosition is only set when the touch began, so the stick
			// holds its first offset while the finger drags.
			joycoordx = TouchPosition.x / Screen.width;
			joycoordy = TouchPosition.y / Screen.height;
 		}		
		//Set joystick new Pos clamped by max joyDelta
		Vector3 newjoyPos = Vector3.ClampMagnitude( new Vector3((joycoordx - joystickOrigionalpos.x), (joycoordy - joystickOrigionalpos.y), 0),maxJoyDelta) + joystickOrigionalpos;
		//calculate joyDelta to use player motion
		joyDelta = new Vector3(-1.0f * (newjoyPos.y - joystickOrigionalpos.y), 0, (newjoyPos.x - joystickOrigionalpos.x));
		
		// Offset length after clamping, so it never exceeds maxJoyDelta (0.05 by default).
		distanceSpeed = Vector3.Distance(newjoyPos,joystickOrigionalpos);
		// Stick pulled below viewport height 0.11 counts as backward; with the default maxJoyDelta
		// that needs an origin within 0.16 of the bottom.
		if(joyTrans.position.y<0.11)
		{
			isMovingBackWard = true;
		}
		else
		{
			isMovingBackWard = false;
		}
		// With maxJoyDelta 0.05 the gallop branch (>0.07) is unreachable; 0.04..0.05 gives trot at
		// 1.5, below 0.04 gives the walk clip at 0.5.
		if(distanceSpeed<0.04||isMovingBackWard)
		{
			speed = 0.5f;
			runWalkAnim(1);
		}
		else if(distanceSpeed>=0.04&&distanceSpeed<=0.07)
		{
			speed = 1.5f;
			runWalkAnim(0);
		}
		else if(distanceSpeed>0.07)
		{
			speed = 3f;
			runWalkAnim(2);
		}
		return newjoyPos;
	}
	
	public void runIdleAnim()
	{
		if(!StaticVariables.isHorseAnimatingJumporRearUp)
		{
			// Skipped while jumping or rearing so those clips are not cut off.
			player.animation.Play(AnimationClipsIdle[animIndex]);
			animIndex++;
			if(animIndex>5)
			{
				animIndex = 1;
			}
		}
	 }
	public void runWalkAnim(int animIndexX)
	{
		if(!StaticVariables.isHorseAnimatingJumporRearUp)
		{
			player.animation.Play(AnimationClipsWalk[animIndexX]);
		}
	 }
	
	// move player with rotation
	public void moveHorseWithRotation () {
		if (!StaticVariables.isStandAnimRunning) {
			// Turn rate scales with both stick sideways offset and speed tier, e.g. 0.05 * 3 * 10
			// = 1.5 degrees per frame.
			player.Rotate(player.up * joyDelta.z * speed * 10);		
			if (isMovingBackWard) {
				// Backward motion uses a fixed 10 units/s, ignoring playerSpeed and the speed
				// tier.
				controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * 10 * -1)); 
			} else {
				controller.Move(player.TransformDirection(Vector3.forward * Time.deltaTime * playerSpeed * speed)); 
			}
		
			// Shared flag read elsewhere; cleared on mouse or touch release.
			StaticVariables.isHorseMoving = true;
		}
	}
}
