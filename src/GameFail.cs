/*
 * Handles the fail screen: each button plays the click sound, then loads the main menu or reloads
 * the current level by index to retry. Start must find an object named MainCamera first.
 */
using UnityEngine;

public class GameFail : MonoBehaviour {

	public GameObject MainMenuButton,RetryButton;
	AudioScript mAudioScript;

	void Start () {
		mAudioScript = GameObject.Find ("MainCamera").GetComponent<AudioScript>();
	}	

	public void MainMenuUpClickListener()
	{
		mAudioScript.playButtonClickSound();
		Application.LoadLevel("MainMenuScene");
	}
	
	public void RetryButtonUpClickListener()
	{
		mAudioScript.playButtonClickSound();
		Application.LoadLevel(Application.loadedLevel);
	}	
}
