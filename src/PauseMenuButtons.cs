/*
 * Handles the pause menu: Pausebutton shows an interstitial ad and opens PauseObj, NotNow restores
 * time and closes it, and the other buttons restart the level or load the main menu.
 */
using UnityEngine;

public class PauseMenuButtons : MonoBehaviour {

	public GameObject MainMenuButton,NotNowButton,PauseObj,Restart;
	AudioScript mAudioScript;

	void Start () 
	{
		mAudioScript = GameObject.Find ("MainCamera").GetComponent<AudioScript>();
		mAudioScript.playMusic (-1);
	}	

	public void MainMenuUpClickListener()
	{
		mAudioScript.playButtonClickSound();
		Application.LoadLevel("MainMenuScene");
	}

	public void NotNowUpClickListener()
	{
		// Restores normal time before closing the panel, so motion driven by Time.deltaTime
		// resumes.
		Time.timeScale = 1f;
		mAudioScript.playButtonClickSound();
		PauseObj.SetActive(false);
	}	

	public void RestartUpClickListener()
	{
		mAudioScript.playButtonClickSound();
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Pausebutton()
	{
		// The free mode scene uses the AdMob interstitial; every other scene calls a
		// StartAppShowScript found on an object named StartAppCaller, so that object must exist
		// there.
		if(Application.loadedLevelName == "FreeModeScene")
		{
			AdMob.showInterstitial();
		}
		else
		{
			GameObject.Find ("StartAppCaller").GetComponent<StartAppShowScript> ().ShowStartAppInterstitial ();
		}

		mAudioScript.playButtonClickSound();
		PauseObj.SetActive(true);
	}
}
