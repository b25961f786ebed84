/*
 * Runs the mode menu: each button plays the click sound and loads the free-mode, level-selection
 * or animal-selection scene, and Escape also returns to animal selection. Update spins the camera
 * tagged MainCamera about its own up axis at 20 degrees per second.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour
{
	AudioScript mAudioScript;
	public GameObject FreeMode,Challenge, Back;
	
	void Start () 
	{
		mAudioScript = GameObject.Find ("MainCamera").GetComponent<AudioScript>();	
		mAudioScript.playMusic (-1);	
	}
	
	public void FreeModeUpClickListener()
	{
		mAudioScript.playButtonClickSound();
		Application.LoadLevel("FreeModeScene");
	}
	
	public void ChallengeUpClickListener()
	{
		mAudioScript.playButtonClickSound();
		Application.LoadLevel("LevelSelection");
	}
	
	public void BackUpClickListener()
	{
		mAudioScript.playButtonClickSound();
		Application.LoadLevel("DinoSelection");
	}
	
	void Update ()
	{
		GameObject.FindWithTag ("MainCamera").transform.Rotate (Vector3.up * 20 * Time.deltaTime);
		
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			Application.LoadLevel("DinoSelection");
		}
	}
}
