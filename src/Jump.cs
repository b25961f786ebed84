/*
 * Runs the player's jump and hides the on-screen controls while paused or at level end. A jump
 * lowers CharacterMotor gravity to 10, plays the Jump clip, and lifts the controller 3 units per
 * second each frame while isJumped is set. After the clip's length, a coroutine clears the flag,
 * sets gravity to 500 for a quarter second, then sets it back to 10. On phones, a first touch that
 * hits an object tagged JumpBtn starts the jump.
 */
using UnityEngine;
using System.Collections;

public class Jump : MonoBehaviour 
{
	AudioScript mAudioScript;
	private bool isJumped ;
	public Transform Player;
	CharacterController controller;

	public GameObject Controls,Buttons,PauseScreen;
	
	RaycastHit hit;
	Ray ray;

	void Start () 
	{
		Player = GameObject.FindWithTag ("Player").transform;
		controller = Player.GetComponent<CharacterController>();
		mAudioScript = GameObject.Find ("MainCamera").GetComponent<AudioScript>();
		mAudioScript.playMusic (-1);
	}

	void Update () 
	{
		// The player is looked up by tag every frame, so the animation and motor calls act on
		// whichever object currently holds the Player tag.
		Player = GameObject.FindWithTag ("Player").transform;

		if(PauseScreen.activeInHierarchy || StaticVariables.LevelEnd)
		{
			Controls.SetActive(false);
			// ExitNow mirrors the hidden-controls state: true while paused or at level end, false
			// otherwise.
			StaticVariables.ExitNow=true;
			Buttons.SetActive(false);
		}
		else if(! PauseScreen.activeInHierarchy || ! StaticVariables.LevelEnd)
		{
			Controls.SetActive(true);
			StaticVariables.ExitNow=false;
			Buttons.SetActive(true);
		}

		if(isJumped)
			controller.Move(Vector3.up * 3 * Time.deltaTime);
		if(Application.platform == RuntimePlatform.IPhonePlayer  ||  Application.platform == RuntimePlatform.Android)
		{	
			if (Input.touchCount > 0)
			{				
				// Only touches[0] is examined, and only its Began phase triggers the raycast.
				Touch touch = Input.touches[0];				
				if (touch.phase == TouchPhase.Began)
				{
					OnTouchBegan(touch.position);							
				}
			}
		}
	}

	private void OnTouchBegan (Vector3 screenPos)
	{
		Ray ray = Camera.main.ScreenPointToRay(screenPos);
		
		RaycastHit hit;
		if ( Physics.Raycast(ray, out hit)){
			if ( hit.collider.gameObject.tag=="JumpBtn" ){
				JumpAnimation();
			}
		}
	}

	public void JumpAnimation()
	{
		isJumped = true;
		Player.GetComponent<CharacterMotor>().inputJump = true;
		Player.GetComponent<CharacterMotor>().movement.gravity = 10f;
		// Other scripts read this shared flag and skip their own idle and walk clips while it is
		// set, so the jump clip is not overridden.
		StaticVariables.isHorseAnimatingJumporRearUp = true;
		Player.animation.Play ("Jump");
		
		StartCoroutine (IdleAnimation ());
	}
	IEnumerator IdleAnimation()
	{
		yield return new WaitForSeconds (Player.animation ["Jump"].length); // needed jumping time according to Animation length.
		isJumped = false;
		StaticVariables.isHorseAnimatingJumporRearUp = false;
		Player.GetComponent<CharacterMotor>().inputJump = false;
		// The short burst of 500 gravity ends the rise quickly; GravityRoutine sets it back to 10
		// after 0.25 seconds.
		Player.GetComponent<CharacterMotor>().movement.gravity = 500f;

		StartCoroutine (GravityRoutine());

		Player.animation.Play ("Idle");
	}

	IEnumerator GravityRoutine()
	{
		yield return new WaitForSeconds (.25f);
		Player.GetComponent<CharacterMotor>().movement.gravity = 10f;
	}
}
