/*
 * Level-select menu. It reads the saved unlocked count, animates the highest unlocked button and
 * removes the lock cover from every unlocked level. Each frame it raycasts from the HUD camera
 * under the pointer. On a release over an unlocked level button, it saves that level as
 * SelectedLevel and loads the Levels scene. Escape and the back button return to ModeSelection.
 */
using UnityEngine.SocialPlatforms;

using UnityEngine;


public class MissionSelection : MonoBehaviour {
  
	public Camera HudCamera;
	public GameObject Loading;
	private RaycastHit hit;
	private Ray myRay;
	public GameObject[] Buttons;
	public GameObject [] LevelImages;
	private AudioScript mAudioScript;
	public int unlocking_no;
	public GameObject BackButton;


	// Use this for initialization
	void Start () 
	{
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		mAudioScript.playMusic(-1);
		// GetInt returns 0 for a missing key, so a first run starts with one level unlocked.
		if(PlayerPrefs.GetInt("UnlockedLevels")==0)
		{
			PlayerPrefs.SetInt ("UnlockedLevels",1);
			unlocking_no = PlayerPrefs.GetInt("UnlockedLevels");
			
		}
		else
		{
			unlocking_no = PlayerPrefs.GetInt("UnlockedLevels");
		}

		StaticVariables.LevelCounter = unlocking_no;
		
		// unlocking_no must lie between 1 and Buttons.Length.
		Buttons[unlocking_no-1].animation.Play("ButtonAnim");
		
		unlockLevels(unlocking_no);

		BackButton.GetComponent<DialogButton>().TouchDown_Click_Event += BackButtonClickListener;
		BackButton.GetComponent<DialogButton>().TouchUp_Click_Event += BackButtonUpClickListener;

		
	}

	// Update is called once per frame
	void Update () 
	{
		Debug.Log(unlocking_no);
		myRay = HudCamera.ScreenPointToRay (Input.mousePosition);
		if (Physics.Raycast (myRay, out hit))
		{
			if (Input.GetMouseButtonUp (0))
			{
				myBtnUpFunctions(hit);
			}

			if (Input.GetMouseButtonDown (0)) 
			{
				myBtnDownFunctions(hit);
			}
		}
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("ModeSelection");
		}
	}
	
	/// <summary>
	/// A button's array index plus one is its level number. LevelCounter changes even for a locked
	/// level, but the save and the scene load happen only within the unlocked count.
	/// </summary>
	void myBtnUpFunctions(RaycastHit mhit)
	{
		for(int i=0; i<Buttons.Length;i++)
		{
			if (mhit.collider.gameObject == Buttons[i])
			{
				
				levelSelect(i);

				if(PlayerPrefs.GetInt("UnlockedLevels") >= StaticVariables.LevelCounter)
				{
					mAudioScript.playButtonClickSound();

					PlayerPrefs.SetInt ("SelectedLevel", StaticVariables.LevelCounter);
					
					PlayerPrefs.Save();

					Loading.SetActive(true);

					Application.LoadLevel("Levels");
				}
			
			}

		}

	}

	void myBtnDownFunctions(RaycastHit mhit)
	{
		
	}

	void levelSelect(int level)
	{
		StaticVariables.LevelCounter = level + 1;
		
		MonoBehaviour.print(StaticVariables.LevelCounter);
		
	}

	/// <summary>
	/// Levels 1 to num are unlocked. Child 0 of each image is its lock cover, which is hidden and
	/// has its BoxCollider turned off so the raycast stops hitting it.
	/// </summary>
	void unlockLevels(int num)
	{
		for(int i=0; i<num;i++)
		{
			LevelImages[i].transform.GetChild(0).gameObject.SetActive(false);
			LevelImages[i].transform.GetChild(0).gameObject.GetComponent<BoxCollider>().enabled = false;
		}

	}

	

	/// <summary>
	/// Touch down only plays the click; the scene change happens on touch up below.
	/// </summary>
	void BackButtonClickListener (GameObject sender)  
	{
		
		mAudioScript.playButtonClickSound();
		
	}

	void BackButtonUpClickListener (GameObject sender)  
	{

		Application.LoadLevel("ModeSelection");
		
		
	}
}
