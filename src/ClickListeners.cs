using UnityEngine;
using System.Collections;
using ChartboostSDK;

public class ClickListeners : MonoBehaviour {
	
	bool isjumped;
	public bool isJoyStickTouched;
	public float speed;
	public GameObject JumpButton;
	public GameObject Controls;
	public GameObject Pause;
	public GameObject PauseObj;
	public GameObject MainCamera;
	CharacterController controller;
	private bool shouldMove;
	float gravity = 1000;
	// Use this for initialization
	void Start () {
		// Resets time scale in case the previous scene left the game paused.
		Time.timeScale = 1;
		controller = GetComponent<CharacterController>();
		if(Application.loadedLevelName == "FreeModeScene")
		{
			StaticVariables.reset();
		}
	}
	
	public void JumpAnimStop()
	{
		StaticVariables.isHorseAnimatingJumporRearUp = false;
		JumpButton.GetComponent<BoxCollider>().enabled = true;
		gameObject.animation.Play("Idle");
	}

	IEnumerator JumpContinue()
	{			
		// Ends the jump 0.4 s before the clip length; the clip runs at speed 1.5, so this is in
		// clip time, not real time.
		yield return new WaitForSeconds(animation["Jump"].length-0.4f);
		Invoke("JumpAnimStop",0);
		// CharacterMotor is off during the jump so its gravity does not fight the upward Move.
		GetComponent<CharacterMotor>().enabled = true;
		isjumped = false;
	}
	
	public void JumpButtonClickListener(GameObject Sender)
	{
		// A jump starts only from the ground, so neither the space key nor the button jumps again mid-air.
		if(!controller.isGrounded)
			return;
		StaticVariables.isHorseAnimatingJumporRearUp = true;
		animation.Stop();
		animation.Play("Jump");
		isjumped = true;
		GetComponent<CharacterMotor>().enabled = false;
		// Collider off blocks re-entry while jumping; space key still calls the listener directly.
		JumpButton.GetComponent<BoxCollider>().enabled = false;
		StartCoroutine(JumpContinue());
	}
	private void PauseClickListener(GameObject sender)
	{
	}
	private void PauseUpClickListener (GameObject sender)
	{
		PauseObj.SetActive(true);
	}

	void Update () {
		//To check if PC Escape Key pressed
		if (Input.GetKeyDown(KeyCode.Escape) && !StaticVariables.ExitNow) {
			PauseUpClickListener(Pause);
		}
		//To add jump motion
		if(isjumped){
			// Rises at speed units/s for the whole jump with no fall; CharacterMotor brings it
			// down once re-enabled.
			controller.Move(Vector3.up * speed * Time.deltaTime);
		}
		//Check if space key pressed
		if(Input.GetKeyDown("space"))
		{
			JumpButtonClickListener(JumpButton);
			isJoyStickTouched = true;
		}
		//To sec Jumping speed Else is too Fast on PC
		if(gameObject.animation.IsPlaying("Jump"))
		{
			// Set every frame while playing so the clip always runs at 1.5x.
			animation["Jump"].speed = 1.5f;
		}
		//PauseSection when any window is open to off the touchable items UI
		if(PauseObj.activeInHierarchy )
		{
			Controls.SetActive(false);
			Pause.SetActive(false);
			JumpButton.SetActive(false);
		}else if(!PauseObj.activeInHierarchy)
		{
			Controls.SetActive(true);
			Pause.SetActive(true);
			JumpButton.SetActive(true);
		}

	}

	void Awake () {
		JumpButton.GetComponent<DialogButton>().TouchDown_Click_Event += JumpButtonClickListener;
		Pause.GetComponent<DialogButton>().TouchDown_Click_Event += PauseClickListener;
		Pause.GetComponent<DialogButton>().TouchUp_Click_Event += PauseUpClickListener;
	}
}
