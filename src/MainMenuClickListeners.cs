/*
 * Runs the main menu. On start it requests ads and restarts music, and its buttons play a click
 * sound before opening store pages or loading DinoSelection. Two PlayerPrefs flags zeroed by the
 * loading scene pace the ads: Splash shows a splash ad once per launch, and AlterAd alternates
 * between two ad kinds across menu visits.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;
using System.Collections;


public class MainMenuClickListeners : MonoBehaviour {
	public GameObject Play;
	public GameObject RateUs;
	public GameObject MoreApps;
	public GameObject Sound;	
	AudioScript mAudioScript;
	AndroidJavaClass exitClass;
	AndroidJavaObject exitClassObject;
	private float rotationsPerMinute = 10f; 
	
	private void Start(){
        //Call Admob
        AdMob.StartAdMob();
        Time.timeScale = 1;
        // Because Splash is zeroed at launch, the splash ad appears only on the first menu visit
        // after it.
        if(PlayerPrefs.GetInt("Splash")==0)
        {
            PlayerPrefs.SetInt("Splash",1);
            GameObject.Find("StartAppCaller").GetComponent<StartAppShowScript>().ShowSplash();
        }
		// AlterAd cycles 0, 1, 2, 1, 2 and so on. The first visit only arms it, then later visits
		// alternate a video ad at 1 with an interstitial at 2.
		if(PlayerPrefs.GetInt("AlterAd")==1)
		{
			PlayerPrefs.SetInt("AlterAd",2);
			Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
			StartCoroutine(ShowAdWhenReady());
		}else if(PlayerPrefs.GetInt("AlterAd") == 2)
		{
			PlayerPrefs.SetInt("AlterAd",1);
			GameObject.Find("StartAppCaller").GetComponent<StartAppShowScript>().ShowStartAppInterstitial();
		}
		// Runs after the branches above, which leave only 1 or 2, so it fires only on the first
		// visit.
		if(PlayerPrefs.GetInt("AlterAd")==0)
		{
			PlayerPrefs.SetInt("AlterAd",1);
		}
		mAudioScript = GameObject.Find ("Main Camera").GetComponent<AudioScript> ();
		mAudioScript.playMusic (-1);
	}
	
	public void RateUsUpClickListener(){
		mAudioScript.playButtonClickSound ();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.pets.maze.simulator");
	}
	public void MoreAppsUpClickListener(){
		mAudioScript.playButtonClickSound ();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en");
	}
	/// <summary>
	/// Toggles the shared sound flag, swaps the icon sprite loaded from Resources, and passes -1 or
	/// -2 to playMusic.
	/// </summary>
	void SoundClickListener(){
		StaticVariables.soundsEnabled = !StaticVariables.soundsEnabled;
		if (StaticVariables.soundsEnabled) 
		{	
			Sound.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("volume-on", typeof(Sprite)) as Sprite;
			mAudioScript.playMusic (-1);
		}else
		{	
			Sound.GetComponent<SpriteRenderer> ().sprite = Resources.Load ("volume-off", typeof(Sprite)) as Sprite;
			mAudioScript.playMusic (-2);
		}
	}
	
	public void PlayUpClickListener(){
		mAudioScript.playButtonClickSound ();
		Application.LoadLevel("DinoSelection");
		
	}
	
	void Update () {
		// On Android the back key arrives as Escape, so it quits from the menu.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.Quit();
		}
	}
	
	private IEnumerator ShowAdWhenReady()
    {
        // Polls each frame until an ad is ready and then shows it; if none ever loads, it keeps
        // waiting.
        while (!Advertisement.isReady())
            yield return null;
        
        Advertisement.Show();
    }
}
