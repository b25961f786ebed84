/*
 * Plays level 1 and free mode through the host. It steers by mouse, touch and keys, jumps, reaches
 * the goal, runs out of time and pauses, then checks the animation, ad and scene lines and the
 * positions printed by show. Most tests enter through PlayLevelOne and cut the output into parts
 * at each "scene " line to inspect one listing at a time.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The play scenes, run from the host.</summary>
public class PlayTests : HostTest {
	/// <summary>From the level picker into level 1, through its intro, with the Objective panel closed.</summary>
	const string PlayLevelOne = "wait 0.1;click Level1;wait 4;click OK;";

	/// <summary>The n-th part of the output that starts with "scene ": show prints one each.</summary>
	static string Part (string output, int n) {
		// Splitting drops the marker, so element 0 is the empty text before the first scene line
		// and n counts scene lines from 1.
		return output.Split("scene ")[n];
	}

	[Fact]
	public void LevelStartsAtItsSpawnAndTheIntroHandsOverToTheFollowCameraAndObjective () {
		string output = Run("wait 0.1;click Level1;wait 0.2;show;wait 4;show;click OK;wait 2;show", "LevelSelection");
		// Part 1 is the picker, part 2 is the loaded Levels scene, and parts 3 to 5 are the three
		// listings.
		string start = Part(output, 3), intro = Part(output, 4), played = Part(output, 5);
		Assert.Contains("MainCamera 38.", start);
		Assert.Contains("Dino1 10.00,0.00,0.00", start);
		Assert.DoesNotContain("Dino2", start);
		Assert.Contains("Goal1 10.00,0.00,5.00", start);
		Assert.DoesNotContain("Goal2", start);
		// The map camera hangs over the maze pitched 90 degrees down.
		Assert.Contains("MapCamera 465.60,15.30,75.50 rot=90.00,270.00,0.00\n", start);
		// The clock reads 01:59 at 0.2 seconds, 01:56 during the intro and 01:54 after OK, so it
		// keeps counting through the intro.
		Assert.Contains("TimeText 0.00,0.00,0.00 \"01:59\"\nObjText 0.00,0.00,0.00 \"Find a way\"\nObjText2 0.00,0.00,0.00 \"to home!!\"", start);
		Assert.Equal(85, GameObject.Find("MapCamera").GetComponent<Camera>().orthographicSize);
		Assert.Contains("Objective ", intro);
		Assert.DoesNotContain("Controls", intro);
		Assert.Contains("TimeText 0.00,0.00,0.00 \"01:56\"", intro);
		Assert.DoesNotContain("Objective", played);
		Assert.Contains("Controls", played);
		Assert.Contains("Jump ", played);
		Assert.Contains("\"01:54\"", played);
		// After OK the follow camera sits 3 up and 6 behind the dinosaur at its spawn (10, 0, 0).
		Assert.Contains("MainCamera 10.00,3.00,-6.00", played);
	}

	[Fact]
	public void MouseJoystickMovesAndTurnsTheDinosaurWhileTheCameraFollows () {
		// A drag from (144, 160) to (170, 200) pushes the stick up and right. The dinosaur trots
		// forward in z and right in x, with its yaw between 10 and 180 degrees.
		string output = Run(PlayLevelOne + "mouse 144 160;down;mouse 170 200;wait 2", "LevelSelection");
		Assert.EndsWith("anim Dino1 Trot\n", output);
		Vector3 dino = Find("Dino1").position;
		Assert.True(dino.z > 0.5f && dino.x > 10, dino.ToString());
		Assert.InRange(GameObject.Find("Dino1").transform.localEulerAngles.y, 10, 180);
		Assert.True(Vector3.Distance(Find("MainCamera").position, dino) < 8);
		// Releasing after a straight-up drag ends the trot with Idle.
		Assert.EndsWith("anim Dino1 Idle\n", Run(PlayLevelOne + "mouse 144 160;down;mouse 144 200;wait 1;up", "LevelSelection"));
	}

	[Fact]
	public void TouchJoysticksSteerInLevelsAndInFreeMode () {
		// A touch held at (144, 200) without a Moved phase still steers. Ending it switches to
		// Idle and clears isHorseMoving.
		string levels = Run(PlayLevelOne + "touch 0 144 200 Began;wait 2;touch 0 144 200 Ended;wait 0.1", "android", "LevelSelection");
		Assert.EndsWith("anim Dino1 Trot\nanim Dino1 Idle\n", levels);
		Assert.True(Find("Dino1").position.z > 1, Find("Dino1").position.ToString());
		Assert.False(StaticVariables.isHorseMoving);
		string free = Run("touch 0 144 160 Began;wait 0.1;touch 0 144 200 Moved;wait 2;touch 0 144 200 Ended;wait 0.1", "android", "FreeModeScene");
		Assert.EndsWith("anim Dino1 Trot\nanim Dino1 Idle\n", free);
		Assert.True(Find("Dino1").position.z > 1, Find("Dino1").position.ToString());
		// The joystick grabbed as the second touch keeps steering after the first finger lifts.
		Run("touch 1 500 300 Began;wait 0.1;touch 0 144 160 Began;wait 0.1;touch 0 144 200 Moved;touch 1 500 300 Ended;wait 2", "android", "FreeModeScene");
		Assert.True(Find("Dino1").position.z > 1, Find("Dino1").position.ToString());
	}

	[Fact]
	public void JumpButtonLiftsTheDinosaurInLevelsAndItLandsAfter () {
		Run(PlayLevelOne + "click Jump;wait 0.5", "LevelSelection");
		Assert.InRange(Find("Dino1").position.y, 1, 2);
		// On Android, a touch at (757, 181) jumps. After two seconds the dinosaur is back at y 0
		// and idle.
		string output = Run(PlayLevelOne + "touch 0 757 181 Began;wait 2", "android", "LevelSelection");
		Assert.EndsWith("anim Dino1 Jump\nanim Dino1 Idle\n", output);
		Assert.Equal(0, Find("Dino1").position.y);
	}

	[Fact]
	public void SpaceAndTheJumpSpriteJumpInFreeMode () {
		Assert.EndsWith("anim Dino1 Jump\nanim Dino1 Idle\n", Run("key Space;wait 1", "FreeModeScene"));
		// A press on the jump sprite at (800, 128) jumps as well, and the sprite's collider stays
		// off while the dinosaur is in the air.
		string output = Run("mouse 800 128;down;wait 0.3", "FreeModeScene");
		Assert.EndsWith("anim Dino1 Jump\n", output);
		Assert.True(Find("Dino1").position.y > 0.5f);
		Assert.False(GameObject.Find("JumpButton").GetComponent<BoxCollider>().enabled);
		// Six presses 0.3 seconds apart keep the height under 2, so repeated presses do not lift
		// it further.
		Run(string.Concat(System.Linq.Enumerable.Repeat("key Space;wait 0.3;", 6)), "FreeModeScene");
		Assert.True(Find("Dino1").position.y < 2, Find("Dino1").position.ToString());
	}

	[Fact]
	public void ATexturedSpriteButtonShowsItsNormalTextureAgainOnReleaseByMouseOrTouch () {
		Run("", "FreeModeScene");
		DialogButton button = GameObject.Find("JumpButton").GetComponent<DialogButton>();
		button.hasTexture = true;
		button.texture1 = new Sprite("normal");
		button.texture2 = new Sprite("pressed");
		Input.mousePosition = new Vector3(800, 128, 0);
		foreach (bool down in new[] { true, false }) {
			Input.SetMouseButton(down);
			Engine.Step(0.1f);
		}
		Assert.Equal("normal", button.GetComponent<SpriteRenderer>().sprite.name);
		// The jump that the press started ends, and with it the button's collider is back.
		for (int frame = 0; frame < 10; frame++)
			Engine.Step(0.1f);
		// With the platform set to Android, a touch at the same point shows the pressed sprite on
		// Began and the normal one on Ended.
		Application.platform = RuntimePlatform.Android;
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended }) {
			Input.SetTouch(0, new Vector2(800, 128), phase);
			Engine.Step(0.1f);
			Assert.Equal(phase == TouchPhase.Began ? "pressed" : "normal", button.GetComponent<SpriteRenderer>().sprite.name);
		}
	}

	[Fact]
	public void TheRabbitHasNoJumpButton () {
		StaticVariables.DinoID = 5;
		// DinoID 5 gets no Jump object in the level listing and no JumpButton in free mode.
		Assert.DoesNotContain("Jump ", Part(Run(PlayLevelOne + "show", "LevelSelection"), 3));
		Assert.DoesNotContain("JumpButton", Run("wait 0.1;show", "FreeModeScene"));
	}

	[Fact]
	public void WalkingIntoTheGoalWinsAndOpensTheNextLevel () {
		string output = Run(PlayLevelOne + "mouse 144 160;down;mouse 144 200;wait 6;show;wait 9;show;click Next;wait 0.1;show", "LevelSelection");
		// Part 3 is the listing at the moment of the win, part 4 is nine seconds later, and part 6
		// is the picker's listing after Next.
		string won = Part(output, 3), success = Part(output, 4), next = Part(output, 6);
		// Right after the win the arrow, ring and controls are gone and the success panel is not
		// yet shown. Only the Idle and interstitial lines have been printed.
		Assert.DoesNotContain("Arrow", won);
		Assert.DoesNotContain("Ring", won);
		Assert.DoesNotContain("Controls", won);
		Assert.DoesNotContain("ObjSuccess", won);
		Assert.Contains("anim Dino1 Idle\nad AdMob showInterstitial\n", won);
		Assert.Contains("ObjSuccess", success);
		// The dinosaur stops at x 12 or 13 and z 8 or 9, starting from (10, 0, 0) with the goal at
		// (10, 0, 5).
		Assert.Matches(@"Dino1 1[23]\.\d\d,0\.00,[89]\.", success);
		Assert.DoesNotContain("Lock2", next);
		Assert.Contains("Lock3", next);
		Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
		Assert.Contains("sound buttonClick\nscene MainMenuScene", Run(PlayLevelOne + "mouse 144 160;down;mouse 144 200;wait 15;click SuccessMainMenu", "LevelSelection"));
	}

	[Fact]
	public void WinningAnEarlierLevelKeepsTheProgress () {
		// Five levels are already saved, so winning level 1 leaves UnlockedLevels at 5 instead of
		// lowering it.
		File.WriteAllText("playerprefs.txt", "UnlockedLevels=5\n");
		Run(PlayLevelOne + "mouse 144 160;down;mouse 144 200;wait 7", "LevelSelection");
		Assert.True(StaticVariables.GameSuccess);
		Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevels"));
	}

	[Fact]
	public void RunningOutOfTimeFailsAndRetryReplaysTheLevel () {
		// The clock reaches 00:00, but the fail panel appears only in the listing 2.5 seconds
		// later. Retry restores the spawn and 01:59.
		string output = Run(PlayLevelOne + "wait 117;show;wait 2.5;show;click Retry;wait 0.1;show", "LevelSelection");
		string timeUp = Part(output, 3), failed = Part(output, 4), retried = Part(output, 6);
		Assert.Contains("\"00:00\"", timeUp);
		Assert.DoesNotContain("ObjFail", timeUp);
		Assert.Contains("anim Dino1 Idle\nad AdMob showInterstitial\n", timeUp);
		Assert.Contains("ObjFail", failed);
		Assert.Contains("Dino1 10.00,0.00,0.00", retried);
		Assert.Contains("\"01:59\"", retried);
		Assert.EndsWith("scene MainMenuScene\nad AdMob StartAdMob\nad StartApp ShowSplash\nsound bgMusic\n", Run(PlayLevelOne + "wait 125;click FailMainMenu", "LevelSelection"));
	}

	[Fact]
	public void PauseStopsTheTimeUntilNotNowAndOffersRestartAndTheMenu () {
		string output = Run(PlayLevelOne + "click Pause;show;wait 3;show;click NotNow;wait 1;show", "LevelSelection");
		string paused = Part(output, 3), later = Part(output, 4), resumed = Part(output, 5);
		// Part 2 runs up to the first listing, so it ends with the Pause button's interstitial and
		// click lines.
		Assert.EndsWith("ad StartApp ShowStartAppInterstitial\nsound buttonClick\n", Part(output, 2));
		Assert.Contains("PauseScreen", paused);
		Assert.DoesNotContain("Controls", paused);
		// The 30 characters from TimeText on are unchanged three seconds later, so the clock stops
		// while paused.
		Assert.Contains(paused.Substring(paused.IndexOf("TimeText"), 30), later);
		Assert.DoesNotContain("PauseScreen", resumed);
		Assert.Contains("Controls", resumed);
		Assert.EndsWith("sound buttonClick\nscene Levels\nsound bgMusic\nad AdMob StopAdMob\nsound bgMusic\nsound bgMusic\n", Run(PlayLevelOne + "click Pause;click Restart", "LevelSelection"));
		Assert.Contains("scene MainMenuScene", Run(PlayLevelOne + "click Pause;click MainMenu", "LevelSelection"));
	}

	[Fact]
	public void FreeModeShowsTheChosenDinosaurWithoutTimerAndPausesThreeWays () {
		StaticVariables.DinoID = 3;
		string escape = Run("wait 0.1;key Escape;show", "FreeModeScene");
		Assert.Contains("Dino3 ", escape);
		Assert.DoesNotContain("Dino1", escape);
		Assert.DoesNotContain("TimeText", escape);
		Assert.Contains("PauseScreen", escape);
		Assert.DoesNotContain("Controls", escape);
		// A mouse press and release at (800, 512) opens the pause screen as well.
		Assert.Contains("PauseScreen", Run("mouse 800 512;down;up;show", "FreeModeScene"));
		string button = Run("click Pause;show", "FreeModeScene");
		Assert.Contains("ad AdMob showInterstitial\nsound buttonClick\n", button);
		Assert.Contains("PauseScreen", button);
	}

	[Fact]
	public void SoldierWalksItsWaypointsInOrderAndStopsAtTheLast () {
		Run("wait 1", "Levels");
		// Each run waits longer. After 1 second the soldier is on z 20 with x between 1 and 3.
		// After 3 seconds it is on x 4 with z between 21 and 23. After 10 seconds it rests at its
		// last point (4, 0, 24).
		Assert.Equal(20, Find("Soldier").position.z, 2);
		Assert.InRange(Find("Soldier").position.x, 1, 3);
		Run("wait 3", "Levels");
		Assert.Equal(4, Find("Soldier").position.x, 2);
		Assert.InRange(Find("Soldier").position.z, 21, 23);
		Run("wait 10", "Levels");
		Assert.Equal("4.00,0.00,24.00", Find("Soldier").position.ToString());
	}

	[Fact]
	public void GoalRingGrowsAndFadesOverOneAndAHalfSecondsAgainAndAgain () {
		StaticVariables.LevelCounter = 1;
		// At 0.75 seconds, half of the 1.5 second cycle, the ring's scale is about 8 and its alpha
		// about 0.5.
		Run("wait 0.75", "Levels");
		GameObject ring = GameObject.Find("Ring");
		Assert.Equal(8, ring.transform.localScale.x, 0);
		Assert.Equal(0.5f, ring.GetComponent<SpriteRenderer>().color.a, 1);
		Run("wait 3.75", "Levels");
		// The wide 5 to 11 range only shows that the ring keeps cycling instead of stopping at its
		// end size.
		Assert.InRange(GameObject.Find("Ring").transform.localScale.x, 5, 11);
	}
}
