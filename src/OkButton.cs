/*
 * Closes the objective panel by deactivating Objective when the OK handler runs; no sound is
 * played.
 */
using UnityEngine;

public class OkButton : MonoBehaviour 
{
	public GameObject OKbutton,Objective;
	AudioScript mAudioScript;
	
	void Start () 
	{	
	}

	public void OKbuttonUpClickListener()
	{
		Objective.SetActive(false);
	}
}
