/*
 * Runs one maze level. At load it enables the chosen character, resets the shared flags in
 * StaticVariables, and shows the objective for the 1-based StaticVariables.LevelCounter. It also
 * places the player at that level's start point and sets the minimap camera and the time limit.
 * Each frame, Update shows or hides the controls, buttons and minimap depending on whether an
 * overlay panel is up or the level has ended, counts the timer down while play is live, and
 * watches for the end of the level. A win arrives from outside through StaticVariables.GameSuccess
 * and a loss is the timer reaching zero. Either ending runs a chain of delayed Invoke calls that
 * ends with a result panel and an interstitial ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainScript : MonoBehaviour {

    public Transform [] Positions;
    public GameObject []Objectives;
	public GameObject Buttons;
	public GameObject PauseScreen;
	public GameObject ObjFail;
	public GameObject ObjSuccess;
	public GameObject Objective;
	public GameObject jumpbtn;
	public GameObject Rabbit;
	public GameObject Controls;
	public GameObject MapCamera;
	public GameObject Player;
    private float targetTime;
	private AudioScript mAudioScript;
    public Text TimeText;
	public Text ObjText;
	public Text ObjText2;
	public GameObject[] Dinos;
	/// <summary>
	/// Shared by the win and fail endings: whichever clears it first is the only one to show its
	/// end panel. It also gates the unlock save in Update.
	/// </summary>
	private bool oneTime = true;


	void Awake()
	{
		// DinoID is 1-based, so a value of 0 or above Dinos.Length throws here.
		Dinos[StaticVariables.DinoID-1].SetActive(true);
	}

	// Use this for initialization
	void Start () 
	{
		AdMob.StopAdMob();

		// Player must be found before InitializeLevel, which moves it to the level's start point.
		Player = GameObject.FindWithTag("Player");

		// Sets normal speed so that Time.deltaTime, which drives the countdown, is not scaled by
		// an earlier timeScale setting.
		Time.timeScale = 1;

		// Clears GameSuccess, LevelEnd and the animation flags left in these static fields by the
		// last level. Without this, Update would end the new level at once.
		StaticVariables.reset();
		
		InitializeLevel();
		
		mAudioScript = GameObject.Find("MainCamera").GetComponent<AudioScript>();

		mAudioScript.playMusic(-1);
		
	}

	/// <summary>
	/// Everything keys on the 1-based StaticVariables.LevelCounter. Index LevelCounter-1 selects
	/// the objective and the start point, and one of ten branches sets the minimap view, the
	/// objective text and the time limit. A counter outside 1 to 10 matches no branch and leaves
	/// targetTime at 0, so the first Update takes the time-out path.
	/// </summary>
	void InitializeLevel()
	{
		for(int i=0; i<Objectives.Length; i++)
		{
			if (i==StaticVariables.LevelCounter-1)
			{
				Objectives[i].SetActive(true);
			}
            else
            {
				Objectives[i].SetActive(false);
            }
		}
	  
		// Positions is indexed like Objectives. A counter beyond Positions.Length leaves the
		// player where the scene placed it.
		for (int i=0; i<Positions.Length; i++)
		{   
			if (i == StaticVariables.LevelCounter-1)
			{

				Player.transform.position = Positions[i].position;
				Player.transform.rotation = Positions[i].rotation;
				
			}
		}
		
		if(StaticVariables.LevelCounter == 1)
		{
			// Each branch places the top-down map camera and sizes its orthographic view to the
			// maze. It also sets a viewport rect whose negative x and high y push most of it off
			// screen, so only a top-left corner shows.
			MapCamera.transform.position = new  Vector3( 465.6f, 15.3f,  75.5f);
			MapCamera.transform.rotation = Quaternion.Euler(90, 270, 0);
			MapCamera.GetComponent<Camera>().orthographicSize = 85;
			MapCamera.GetComponent<Camera>().rect = new Rect(-0.49f, 0.55f, 0.76f, 1);
			ObjText.text = "Find a way";
			ObjText2.text = "to home!!";
			// Time limit in seconds; 120 shows as 02:00.
			targetTime = 120.0f;

		}

		if(StaticVariables.LevelCounter == 2)
		{
			MapCamera.transform.position = new  Vector3( 477, 15,  102);
			MapCamera.transform.rotation = Quaternion.Euler(90, 90, 0);
			MapCamera.GetComponent<Camera>().orthographicSize = 73;
			MapCamera.GetComponent<Camera>().rect = new Rect(-0.49f, 0.5f, 0.76f, 1);
			ObjText.text = "Cross the maze";
			ObjText2.text = "in 2 minutes!!";
			targetTime = 120.0f;
			
		}

		if(StaticVariables.LevelCounter == 3)
		{
			MapCamera.transform.position = new  Vector3( 477, 15,  102);
			MapCamera.transform.rotation = Quaternion.Euler(90, 90, 0);
			MapCamera.GetComponent<Camera>().orthographicSize = 62;
			MapCamera.GetComponent<Camera>().rect = new Rect(-0.45f, 0.50f, 0.76f, 1);
			ObjText.text = "Cross the amazing maze";
			ObjText2.text = "in 2 minutes !!";
			targetTime = 120.0f;
			
		}

		if(StaticVariables.LevelCounter == 4)
		{
			MapCamera.transform.position = new  Vector3( 480, 15.3f,  73.1f);
			MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
			MapCamera.GetComponent<Camera>().orthographicSize = 100;
			MapCamera.GetComponent<Camera>().rect = new Rect(-0.24f, 0.35f, 0.76f, 1);
			ObjText.text = "Reach to destiny";
			ObjText2.text = "in 3 minutes!!";
			targetTime = 180.0f;
			
		}

		
		if(StaticVariables.LevelCounter == 5)
		{
			MapCamera.transform.position = new  Vector3( 481, 15,  102);
			MapCamera.transform.rotation = Quaternion.Euler(90, 270, 0);
			MapCamera.GetComponent<Camera>().orthographicSize = 105;
			MapCamera.GetComponent<Camera>().rect = new Rect(-0.5f, 0.50f, 0.76f, 1);
			ObjText.text = "Cross the maze";
			ObjText2.text = "in 5 minutes!!";
			targetTime = 300.0f;
			
		}

		
		if(StaticVariables.LevelCounter == 6)
		{
			MapCamera.transform.position = new  Vector3( 480, 15.3f,  73.1f);
			MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
			MapCamera.GetComponent<Camera>().orthographicSize = 143;
			MapCamera.GetComponent<Camera>().rect = new Rect(-0.43f, 0.39f, 0.76f, 1);
			ObjText.text = "Move your player!!";
			ObjText2.text = "and find the home!!";
			targetTime = 300.0f;
			
		}

		
		if(StaticVariables.LevelCounter == 7)
		{
			MapCamera.transform.position = new  Vector3( 481, 15,  102);
			MapCamera.transform.rotation = Quaternion.Euler(90, 270, 0);
			MapCamera.GetComponent<Camera>().orthographicSize = 110;
			MapCamera.GetComponent<Camera>().rect = new Rect(-0.5f, 0.50f, 0.76f, 1);
			ObjText.text = "Find a way to";
			ObjText2.text = "home in 3 minutes!!";
			targetTime = 180.0f;
			
		}

		
		if(StaticVariables.LevelCounter == 8)
		{
			MapCamera.transform.position = new  Vector3( 480, 15.3f,  73.1f);
			MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
			MapCamera.GetComponent<Camera>().orthographicSize = 146;
			MapCamera.GetComponent<Camera>().rect = new Rect(-0.40f, 0.39f, 0.76f, 1);
			ObjText.text = "Move your player!!";
			ObjText2.text = "and find the home!!";
			targetTime = 300.0f;
			
		}
		
		if(StaticVariables.LevelCounter == 9)
		{
			MapCamera.transform.position = new  Vector3( 480, 15.3f,  73.1f);
			MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
			MapCamera.GetComponent<Camera>().orthographicSize = 183;
			MapCamera.GetComponent<Camera>().rect = new Rect(-0.43f, 0.39f, 0.76f, 1);
			ObjText.text = "Move and find home";
			ObjText2.text = "in lost world!!";
            targetTime = 300.0f;
			
		}

		if (StaticVariables.LevelCounter == 10)
		{
			MapCamera.transform.position = new  Vector3( 480, 15.3f,  73.1f);
			MapCamera.transform.rotation = Quaternion.Euler(90, 0, 0);
			MapCamera.GetComponent<Camera>().orthographicSize = 185;
			MapCamera.GetComponent<Camera>().rect = new Rect(-0.40f, 0.39f, 0.76f, 1);
			ObjText.text = "Reach to destiny";
			ObjText2.text = "in 5 minutes!!";
			targetTime = 300.0f;
			
		}

	}

	// Update is called once per frame
	void Update () 
	{

		// Looked up again each frame, so WinAnimPlay and FailAnimPlay act on whichever object
		// carries the Player tag at that moment.
		Player = GameObject.FindWithTag("Player");
		if(Rabbit.activeInHierarchy)
		{
            jumpbtn.SetActive(false);

		}

		// Any end or overlay panel, or LevelEnd, hides the in-game controls and minimap and raises
		// ExitNow for other scripts.
		if(ObjSuccess.activeInHierarchy ||PauseScreen.activeInHierarchy || ObjFail.activeInHierarchy || Objective.activeInHierarchy || StaticVariables.LevelEnd)
		{
			Controls.SetActive(false);

			StaticVariables.ExitNow = true;
			
			Buttons.SetActive(false);

			MapCamera.SetActive(false);

		}

		else if(!ObjSuccess.activeInHierarchy || !PauseScreen.activeInHierarchy || !ObjFail.activeInHierarchy || !Objective.activeInHierarchy || !StaticVariables.LevelEnd)
		{
			// Reached only when the first test failed, that is, with no panel up and LevelEnd
			// false. So the controls return as soon as a panel such as pause closes.
			Controls.SetActive(true);

			StaticVariables.ExitNow = false;
			
			Buttons.SetActive(true);

			MapCamera.SetActive(true);
		}

		// The clock stops for the pause, objective, success and fail screens, after a win, and
		// once an end animation sets isStandAnimRunning.
		if (!PauseScreen.activeInHierarchy && !Objective.activeInHierarchy &&!ObjSuccess.activeInHierarchy && !ObjFail.activeInHierarchy && !StaticVariables.GameSuccess && !StaticVariables.isStandAnimRunning)
		{
			targetTime -= Time.deltaTime;
		}


		// The text is built before the clamp below. On the frame the timer crosses zero, a value
		// just below zero still truncates to 00:00.
		TimeText.text = ToTimerText (targetTime);
		
		if( targetTime <= 0.0f )
		{
			targetTime = 0.0f;
		}


		// Checked before the time-out, so a win on the same frame the clock hits zero counts as a
		// win. This branch runs every frame while GameSuccess stays true and schedules WinAnimPlay
		// each time; the oneTime check inside WinAnimPlay keeps the success panel to one showing.
		if (StaticVariables.GameSuccess == true)
		{

			StaticVariables.ExitNow = true;

			// SelectedLevel is 1-based, so +1 is the next level. It is stored only if it exists
			// and is higher than the saved value, so progress never goes down. Finishing level 10
			// of 10 gives 11, which is not stored. A win after the timer ran out and claimed oneTime
			// stores nothing.
			int selected_level = PlayerPrefs.GetInt("SelectedLevel") + 1;
			int unlockedLevel = PlayerPrefs.GetInt("UnlockedLevels");
			
			if (oneTime && selected_level <= Objectives.Length && unlockedLevel < selected_level)
			{
				PlayerPrefs.SetInt ("UnlockedLevels", selected_level);
			}

			Invoke ("WinAnimPlay",0.2f);

			
		}

		else if( targetTime <= 0.0f )
		{
			StaticVariables.ExitNow = true;

			// oneTime is cleared at once, so the fail sequence is scheduled a single time even
			// though this branch repeats every frame.
			if(oneTime)
			{
				oneTime = false;

				Invoke("FailAnimPlay",1.0f);
			
			}

		}

	}

	/// <summary>
	/// Win sequence, run 0.2 s after GameSuccess. isStandAnimRunning freezes the timer and LevelEnd
	/// keeps the controls hidden. The main camera's follow script is switched off so the camera
	/// stays put and only turns toward the player, and the player's CharacterMovement is enabled.
	/// The first call schedules the success panel eight seconds later.
	/// </summary>
	void WinAnimPlay()
	{
		StaticVariables.isHorseAnimatingJumporRearUp = true; 
		StaticVariables.isStandAnimRunning = true; 
		StaticVariables.LevelEnd = true;
		
		
		GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollowOld>().enabled = false;
		GameObject.FindWithTag("MainCamera").transform.LookAt(Player.transform);

		Player.GetComponent<CharacterMovement>().enabled = true;

		if(oneTime)
		{
			oneTime = false;
			
			Invoke("WaitObjSuccess",8.0f);
		}

	}

	/// <summary>
	/// Fail sequence, run one second after the timer hits zero. It sets the same freeze flags as a
	/// win and plays the Idle clip through the legacy Animation component. It shows the fail panel
	/// 1.5 s later, which is 2.5 s after time ran out.
	/// </summary>
	void FailAnimPlay()
	{
		StaticVariables.isHorseAnimatingJumporRearUp = true; 
		StaticVariables.isStandAnimRunning = true; 
		StaticVariables.LevelEnd = true;
		
		Player.animation.Play("Idle");
		
		Invoke("WaitForFail",1.5f);
	}

	void WaitObjSuccess()
	{
		// Once this panel is active, Update keeps the controls hidden and the clock stopped.
		ObjSuccess.SetActive(true);
		AdMob.showInterstitial();
	}

	void WaitForFail()
	{
		ObjFail.SetActive(true);
		AdMob.showInterstitial();
	}

	/// <summary>
	/// Formats seconds as MM:SS by truncating; 125.7 leaves 5.7 seconds and 2 minutes, so it shows
	/// 02:05. The cast in (int)seconds / 60 happens before the division, which makes it
	/// whole-number division.
	/// </summary>
	string ToTimerText(float seconds)
	{
		float left_sec = seconds % 60;
		int minutes = (int)seconds / 60;
		
		return ToDualDigit(minutes) + ":" + ToDualDigit((int)left_sec);
		
	}
	/// <summary>
	/// Spells out a duration and drops the seconds when they are zero: 125 gives 02Min, 05Sec and
	/// 120 gives 02Minutes.
	/// </summary>
	string ToMinutesSeconds(float seconds)
	{
		float left_sec = seconds % 60;
		int minutes = (int)seconds / 60;
		if (!ToDualDigit((int)left_sec).Equals("00"))
		{
			return  ToDualDigit(minutes) + "Min, " + ToDualDigit((int)left_sec)+ "Sec";
		}
		else
		{
			return ToDualDigit(minutes) + "Minutes";
			
		}
		
	}
	
	/// <summary>
	/// Pads to two digits only below 10, so 7 becomes 07 and 125 stays 125.
	/// </summary>
	string ToDualDigit(int value)
	{
		if(value<10)
		{
			return "0" + value;
		}
		return "" + value;
	}

    
}
