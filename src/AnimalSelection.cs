/*
 * Drives an animal selection screen where the shared index StaticVariables.DinoID picks one of
 * five camera stops. The forward and backward handlers only step that index. Every frame, Update
 * reads the index, shows or hides the arrow buttons, and eases the camera toward that index's
 * fixed position. The other handlers play the click sound and load another scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AnimalSelection : MonoBehaviour
{
	private AudioScript mAudioScript;
	public GameObject SelectionButton,FarwardBtn,BackwardBtn,previousbtn;
	
	void Start () 
	{
		// Start must run before any handler, since every handler calls mAudioScript; code -1
		// starts the background music, but only while sounds are enabled.
		mAudioScript = GameObject.Find ("Main Camera").GetComponent<AudioScript>();
		mAudioScript.playMusic (-1);

		// Restores normal time so Time.deltaTime in Update is nonzero and the camera actually
		// eases toward its stop.
		Time.timeScale =1;
	}
	IEnumerator Loading()
	{
		yield return new WaitForSeconds(1.2f);
	}
	
	void Update ()
	{
		if(StaticVariables.DinoID == 1)
		{
			BackwardBtn.SetActive(false);
			FarwardBtn.SetActive(true);
			// Using Time.deltaTime as the Lerp factor covers a fraction of the remaining gap each
			// frame; at 60 fps that is about 1/60 of the gap, so the camera slows near the stop
			// and approaches it without landing exactly.
			GameObject.Find("Main Camera").transform.position = Vector3.Lerp(GameObject.Find("Main Camera").transform.position, new Vector3(516.900f,1.830f,89.290f),Time.deltaTime);
		}
		else if(StaticVariables.DinoID == 2)
		{
			BackwardBtn.SetActive(true);
			FarwardBtn.SetActive(true);
			GameObject.Find("Main Camera").transform.position = Vector3.Lerp(GameObject.Find("Main Camera").transform.position, new Vector3(508.007f,1.222f,105.250f),Time.deltaTime);
		}
		else if(StaticVariables.DinoID == 3)
		{
			BackwardBtn.SetActive(true);
			FarwardBtn.SetActive(true);
			GameObject.Find("Main Camera").transform.position = Vector3.Lerp(GameObject.Find("Main Camera").transform.position, new Vector3(525.654f,2.340f,126.957f),Time.deltaTime);
		}
		else if(StaticVariables.DinoID == 4)
		{
			BackwardBtn.SetActive(true);
			FarwardBtn.SetActive(true);
			GameObject.Find("Main Camera").transform.position = Vector3.Lerp(GameObject.Find("Main Camera").transform.position, new Vector3(477.130f,3.320f,207.00f),Time.deltaTime);
		}
		else if(StaticVariables.DinoID == 5)
		{
			BackwardBtn.SetActive(true);
			FarwardBtn.SetActive(false);
			GameObject.Find("Main Camera").transform.position = Vector3.Lerp(GameObject.Find("Main Camera").transform.position, new Vector3(456.258f,2.286f,222.92f),Time.deltaTime);
		}
	}
	
	public void BackwardPressed()
	{
		mAudioScript.playButtonClickSound();
		// The 1 to 5 range is held only because Update hides the backward button at index 1 and
		// the forward button at index 5.
		StaticVariables.DinoID--;
	}
	
	public void FarwardPressed()
	{
		mAudioScript.playButtonClickSound();
		StaticVariables.DinoID++;
	}
	
	public void Nextbutton()
	{
		mAudioScript.playButtonClickSound();
		Application.LoadLevel ("ModeSelection");
	}
	
	public void previousScene()
	{
		mAudioScript.playButtonClickSound();
		Application.LoadLevel ("MainMenuScene");
	}	
}
