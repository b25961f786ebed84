/*
 * Loads the ad network, zeroes the AlterAd and Splash flags for this launch, then opens
 * MainMenuScene after 1.5 seconds.
 */
using UnityEngine;
using ChartboostSDK;

public class LoadingScene : MonoBehaviour {
	
	private void Start(){
		AdNetwork.loadAdNetwork();
		//Initialize showAds be 0
		PlayerPrefs.SetInt("AlterAd",0);
        //Set Splash 0
        PlayerPrefs.SetInt("Splash", 0);
		Invoke("LoadingUp",1.5f);
	}
	
	void LoadingUp()
	{
		Application.LoadLevel("MainMenuScene");
	}
	
}
