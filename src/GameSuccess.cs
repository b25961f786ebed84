/*
 * Handles the success screen: each button plays the click sound, then loads level selection or the
 * main menu. Start must find an object named MainCamera first.
 */
using UnityEngine;

public class GameSuccess : MonoBehaviour 
{
	public GameObject NextButton,MainMenuButton;
	AudioScript mAudioScript;
	
	
	void Start () 
	{
		mAudioScript = GameObject.Find ("MainCamera").GetComponent<AudioScript>();
	}	

	public void NextButtonUpClickListener()
	{
		mAudioScript.playButtonClickSound();
		Application.LoadLevel("LevelSelection");
	}

	public void MainMenuUpClickListener()
	{
		mAudioScript.playButtonClickSound();
		Application.LoadLevel("MainMenuScene");
	}
}
