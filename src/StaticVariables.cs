using UnityEngine;

/// <summary>
/// Process-wide static state that carries the level choice and game flags between scenes and
/// scripts, for example from MissionSelection to MainScript.
/// </summary>
public class StaticVariables
{

    public static bool soundsEnabled = true;
	public static bool isHorseMoving;
	public static int LevelCounter;
	public static bool GameSuccess;
	public static bool LevelEnd;
	public static bool game_Pause;
	public static bool isHorseAnimatingJumporRearUp;
	public static bool isStandAnimRunning;
	public static bool NoSideRotate;
	public static bool ExitNow;
    public static bool isTouch;
	public static int DinoID = 1;
    public static int MaxLevels = 10;

    /// <summary>
    /// Clears only the per-level flags. LevelCounter, DinoID, soundsEnabled, game_Pause and isTouch
    /// keep their values.
    /// </summary>
    public static void reset()
    {
		GameSuccess = false;
		isHorseMoving = false;
		isHorseAnimatingJumporRearUp = false;
		isStandAnimRunning = false;
		LevelEnd = false;
		NoSideRotate = false;
		ExitNow = false;

        
    }
	
	
}
