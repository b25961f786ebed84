/*
 * Runs the level selection screen. On start it requests ads, plays menu music, reads the saved
 * UnlockedLevels count, hides that many locks and enables only unlocked level buttons. Each level
 * handler rechecks the saved count, stores its number as SelectedLevel and in
 * StaticVariables.LevelCounter, shows the loading image and loads the Levels scene through a
 * coroutine.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour
{
	AudioScript mAudioScript;
	public GameObject[] LevelButtons;
	public GameObject[] Locks;
	int LevelsUnlocked;
	
	public GameObject loadingIMG;
	
	void Start ()
	{
		// Both ad requests are made before the menu music starts.
		AdMob.StartAdMob();
		ChartboostSDK.CBExternal.showInterstitial(ChartboostSDK.CBLocation.Default);
		mAudioScript = GameObject.Find ("Main Camera").GetComponent<AudioScript> ();
		mAudioScript.playMusic (-1);
		
		Time.timeScale = 1;
		// GetInt returns 0 for a missing key, so a first run counts as one unlocked level and
		// saves that back.
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		 if(UnlockedLevels == 0)
		{
			UnlockedLevels =1;
			PlayerPrefs.SetInt("UnlockedLevels",UnlockedLevels);
		}
		// Hides Locks[0] through Locks[UnlockedLevels-1]; with 3 unlocked, Locks[0..2] vanish and
		// the rest keep their scene state. Locks needs at least that many entries.
		for (int i=0; i<UnlockedLevels; i++) {
			if (i < UnlockedLevels) {
				
				Locks [i].SetActive (false);
			}
		}
		// Applies the same rule across StaticVariables.MaxLevels buttons; with 3 unlocked, buttons
		// 0 to 2 respond and the others are disabled.
		for(int i=0;i<StaticVariables.MaxLevels;i++)
		{
			if (i < UnlockedLevels) {
				LevelButtons[i].GetComponent<UnityEngine.UI.Button>().enabled = true;
			} else {
				LevelButtons[i].GetComponent<UnityEngine.UI.Button>().enabled = false;
			}
		}
	}
	/// <summary>
	/// A zero wait still yields for a frame, so the loading image can be drawn before the scene
	/// load starts.
	/// </summary>
	IEnumerator Loading()
	{
		yield return new WaitForSeconds(0);
		Application.LoadLevel("Levels");
	}
	/// <summary>
	/// LevelOne through LevelTen share one routine and differ only in the level number they check
	/// and store.
	/// </summary>
	public void LevelOne() {
		mAudioScript.playButtonClickSound ();
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		// Returns before storing anything when the level is locked; here the click sound has
		// already played.
		if(UnlockedLevels<1){return;}
		// SelectedLevel persists across sessions, while LevelCounter is the in-memory copy other
		// scenes read.
		PlayerPrefs.SetInt ("SelectedLevel", 1);
		StaticVariables.LevelCounter = 1;
		loadingIMG.SetActive(true);
		StartCoroutine(Loading());
	}
	public void LevelTwo() {
		mAudioScript.playButtonClickSound ();
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		if(UnlockedLevels<2){return;}
		PlayerPrefs.SetInt ("SelectedLevel", 2);
		StaticVariables.LevelCounter = 2;
		loadingIMG.SetActive(true);
		StartCoroutine(Loading());
	}
	public void LevelThree() {
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		
		if(UnlockedLevels<3){return;}
		mAudioScript.playButtonClickSound ();
		PlayerPrefs.SetInt ("SelectedLevel", 3);
		StaticVariables.LevelCounter = 3;
		loadingIMG.SetActive(true);
		StartCoroutine(Loading());
	}
	
	public void LevelFour() {
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		if(UnlockedLevels<4){return;}
		mAudioScript.playButtonClickSound ();
		PlayerPrefs.SetInt ("SelectedLevel", 4);
		StaticVariables.LevelCounter = 4;
		loadingIMG.SetActive(true);
		StartCoroutine(Loading());
	}
	
	public void LevelFive() {
		mAudioScript.playButtonClickSound ();
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		if(UnlockedLevels<5){return;}
		PlayerPrefs.SetInt ("SelectedLevel", 5);
		StaticVariables.LevelCounter = 5;
		loadingIMG.SetActive(true);
		StartCoroutine(Loading());
	}
	
	public void LevelSix() {
		mAudioScript.playButtonClickSound ();
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		if(UnlockedLevels<6){return;}
		PlayerPrefs.SetInt ("SelectedLevel", 6);
		StaticVariables.LevelCounter = 6;
		loadingIMG.SetActive(true);
		StartCoroutine(Loading());
	}
	
	public void LevelSeven() {
		mAudioScript.playButtonClickSound ();
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		if(UnlockedLevels<7){return;}
		PlayerPrefs.SetInt ("SelectedLevel", 7);
		StaticVariables.LevelCounter = 7;
		loadingIMG.SetActive(true);
		StartCoroutine(Loading());
	}
	
	public void LevelEight() {
		mAudioScript.playButtonClickSound ();
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		if(UnlockedLevels<8){return;}
		PlayerPrefs.SetInt ("SelectedLevel", 8);
		StaticVariables.LevelCounter = 8;
		loadingIMG.SetActive(true);
		StartCoroutine(Loading());
	}
	
	public void LevelNine() {
		mAudioScript.playButtonClickSound ();
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		if(UnlockedLevels<9){return;}
		PlayerPrefs.SetInt ("SelectedLevel", 9);
		StaticVariables.LevelCounter = 9;
		loadingIMG.SetActive(true);
		StartCoroutine(Loading());
	}
	
	public void LevelTen() {
		mAudioScript.playButtonClickSound ();
		int UnlockedLevels = PlayerPrefs.GetInt ("UnlockedLevels");
		if(UnlockedLevels<10){return;}
		PlayerPrefs.SetInt ("SelectedLevel", 10);
		StaticVariables.LevelCounter = 10;
		loadingIMG.SetActive(true);
		StartCoroutine(Loading());
	}
	
	 IEnumerator LoadingBack ()
	{
		yield return new WaitForSeconds (0.2f);
		Application.LoadLevel ("MainMenuScene");
	}
	/// <summary>
	/// Returns to ModeSelection immediately, with no loading image or delay.
	/// </summary>
	public void backbtnfun() {
		mAudioScript.playButtonClickSound ();
		Application.LoadLevel("ModeSelection");
	}
}
