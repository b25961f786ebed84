/*
 * Runs the creature selection screen. The arrow buttons step the shared StaticVariables.DinoID,
 * and Update shows only the matching Dino entry while hiding the arrow at either end. Back and
 * Select play a click sound and load other scenes.
 */
using UnityEngine;

public class DinoSelection : MonoBehaviour {
	public GameObject Back;
	public GameObject Select;
	public GameObject Forward;
	public GameObject Backward;
	public GameObject[] Dino;
	AudioScript mAudioScript;
	bool isOneTime = true;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		GameObject mainCamera = GameObject.Find ("Main Camera");
		if (mainCamera != null) {
			mAudioScript = mainCamera.GetComponent<AudioScript> ();
		}
	}
	
	public void BackClickListener(){
		mAudioScript.playButtonClickSound();
		Application.LoadLevel("MainMenuScene");
	}
	public void SelectClickListener(){
		mAudioScript.playButtonClickSound();
		Application.LoadLevel("ModeSelection");
	}
	public void ForwardClickListener(){
		mAudioScript.playButtonClickSound();
		StaticVariables.DinoID++;
		isOneTime = true;
	}
	public void BackwardUsUpClickListener(){
		mAudioScript.playButtonClickSound();
		StaticVariables.DinoID--;
		isOneTime = true;
	}
	
	void Update () {
		for(int i=0;i<Dino.Length;i++)
		{
			// DinoID counts from 1, so ID 3 activates Dino[2].
			if(i==StaticVariables.DinoID-1)
			{
				Dino[i].SetActive(true);
			}
			else
			{
				Dino[i].SetActive(false);
			}
		}
		
		// ID 1 hides the backward arrow and ID 5 hides the forward one, so these buttons step only
		// through 1 to 5.
		if(StaticVariables.DinoID == 1)
		{
			Forward.SetActive(true);
			Backward.SetActive(false);
		}
		else if(StaticVariables.DinoID == 5)
		{
			Forward.SetActive(false);
			Backward.SetActive(true);
		}
		else
		{
			Forward.SetActive(true);
			Backward.SetActive(true);
		}
	}
}
