/*
 * Drives the menu scenes through the console host and checks the printed lines, PlayerPrefs and
 * the game's statics. Each test writes playerprefs.txt to seed saved values before a run. It then
 * compares whole printed lines, so the order of scene, ad, sound and anim lines matters. Statics
 * set by one Run carry into the next Run of the same test, because HostTest resets them only in
 * its constructor.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The menu scenes, run from the host.</summary>
public class MenuTests : HostTest {
	[Fact]
	public void StartUpResetsTheAdCountersAndOpensTheMenuAfterOneAndAHalfSeconds () {
		// Both counters start non-zero, so reading 0 after the first run shows that start-up
		// writes them back.
		File.WriteAllText("playerprefs.txt", "AlterAd=2\nSplash=1\n");
		// At 1.4 seconds the menu has not loaded yet. A run waiting 1.6 seconds passes the 1.5
		// second delay.
		string early = Run("wait 1.4");
		Assert.Equal("scene Loading\nad AdNetwork loadAdNetwork\n", early);
		Assert.Equal(0, PlayerPrefs.GetInt("AlterAd"));
		Assert.Equal(0, PlayerPrefs.GetInt("Splash"));
		Assert.Contains("scene MainMenuScene", Run("wait 1.6"));
	}

	[Fact]
	public void MenuVisitsShowTheSplashOnceAndAlternateUnityAndStartAppAds () {
		string output = Run("wait 2;click Play;click Back;click Play;click Back");
		// Wait, Play, Back, Play and Back reach the menu three times. Splitting on the scene line
		// gives 4 parts: part 0 is the loading output and parts 1 to 3 are the visits.
		string[] visits = output.Split("scene MainMenuScene");
		Assert.Equal(4, visits.Length);
		Assert.Contains("ad StartApp ShowSplash", visits[1]);
		Assert.DoesNotContain("UnityAds", visits[1]);
		Assert.DoesNotContain("ShowStartAppInterstitial", visits[1]);
		// After the splash on the first visit, later visits alternate between the Unity Ads line
		// and the other network's interstitial.
		Assert.Contains("ad UnityAds Show", visits[2]);
		Assert.DoesNotContain("ShowSplash", visits[2]);
		Assert.Contains("ad StartApp ShowStartAppInterstitial", visits[3]);
		Assert.DoesNotContain("UnityAds", visits[3]);
		Assert.Contains("sound bgMusic", visits[3]);
		Assert.Equal(1, PlayerPrefs.GetInt("AlterAd"));
	}

	[Fact]
	public void PlayClicksAndOpensTheDinosaurPicker () {
		Assert.EndsWith("sound buttonClick\nscene DinoSelection\n", Run("click Play", "MainMenuScene"));
	}

	[Fact]
	public void RateUsAndMoreAppsOpenTheStoreAddresses () {
		string output = Run("click RateUs;click MoreApps", "MainMenuScene");
		Assert.Contains("url https://play.google.com/store/apps/details?id=com.example.pets.maze.simulator\n", output);
		Assert.Contains("url https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en\n", output);
	}

	[Fact]
	public void SoundToggleSilencesTheGameAndBringsTheMusicBack () {
		// The marker is the menu scene line followed straight by the show listing, so no music
		// line comes between them.
		string off = From(Run("click Sound;show;click RateUs", "MainMenuScene"), "scene MainMenuScene\nMain");
		Assert.Contains("Sound 0.00,0.00,0.00 sprite=volume-off", off);
		Assert.DoesNotContain("sound", off);
		Assert.False(GameObject.Find("Main Camera").GetComponent<AudioSource>().isPlaying);
		// soundsEnabled carries over from the previous run, so this run starts silent and the
		// click turns sound back on.
		string on = Run("click Sound;show", "MainMenuScene");
		Assert.EndsWith("sound bgMusic\nscene MainMenuScene\n", on.Split("Main Camera")[0]);
		Assert.Contains("sprite=volume-on", on);
	}

	[Fact]
	public void EscapeOnTheMainMenuQuits () {
		Assert.EndsWith("quit\n", Run("key Escape;wait 1;show", "MainMenuScene"));
	}

	[Fact]
	public void DinosaurPickerStepsThroughFiveAndShowsOnlyTheChosenOne () {
		// A Backward press at the first dinosaur finds no button, and a Forward press after four
		// steps to the fifth finds none either, so the picker does not wrap.
		string output = Run("wait 0.1;click Backward;click Forward;click Forward;click Forward;click Forward;show;click Forward;click Select", "DinoSelection");
		Assert.StartsWith("scene DinoSelection\nno button Backward\n", output);
		// Cutting at the next "no button" line keeps only the listing taken at dinosaur 5.
		string shown = From(output, "scene DinoSelection\nMain").Split("no button")[0];
		Assert.Contains("Dino5", shown);
		Assert.DoesNotContain("Dino4", shown);
		Assert.DoesNotContain("Forward", shown);
		Assert.Contains("no button Forward\nsound buttonClick\nscene ModeSelection", output);
		Assert.EndsWith("scene MainMenuScene\nad AdMob StartAdMob\nad StartApp ShowSplash\nsound bgMusic\n", Run("click Back", "DinoSelection"));
	}

	[Fact]
	public void OneFingerDragTurnsThePickerCamera () {
		// A 50-pixel drag to the right, eased over two seconds, leaves a yaw of 300 degrees. With
		// a second finger down, the same drag is ignored.
		Run("touch 0 100 100 Began;wait 0.1;touch 0 150 100 Moved;wait 2", "android", "DinoSelection");
		Assert.Equal(300, GameObject.Find("Main Camera").transform.localEulerAngles.y, 0);
		Run("touch 0 100 100 Began;wait 0.1;touch 1 150 100 Began;touch 0 150 100 Moved;wait 2", "android", "DinoSelection");
		Assert.Equal(0, GameObject.Find("Main Camera").transform.localEulerAngles.y, 0);
	}

	[Fact]
	public void CameraPickerEasesTowardTheChosenDinosaur () {
		Run("click Forward;wait 10", "AnimalSelection");
		Vector3 camera = GameObject.Find("Main Camera").transform.position;
		Assert.True(Vector3.Distance(camera, new Vector3(508.007f, 1.222f, 105.250f)) < 0.1f, camera.ToString());
		// DinoID kept the value the first run chose, so it is set back to 1 before the steps are
		// checked again.
		StaticVariables.DinoID = 1;
		string output = Run("wait 0.1;click Backward;click Forward;click Forward;click Forward;click Forward;click Forward;click Select", "AnimalSelection");
		Assert.StartsWith("scene AnimalSelection\nsound bgMusic\nno button Backward\n", output);
		Assert.EndsWith("no button Forward\nsound buttonClick\nscene ModeSelection\nsound bgMusic\n", output);
		Assert.Contains("scene MainMenuScene", Run("click Back", "AnimalSelection"));
	}

	[Fact]
	public void ModeSelectionLeadsToEachModeAndBackWhileTheCameraTurns () {
		Run("wait 1", "ModeSelection");
		// One second into mode selection, the camera's yaw reads 20 degrees.
		Assert.Equal(20, GameObject.Find("MainCamera").transform.localEulerAngles.y, 0);
		Assert.EndsWith("scene FreeModeScene\nsound bgMusic\n", Run("click FreeMode", "ModeSelection"));
		Assert.Contains("scene LevelSelection", Run("click Challenge", "ModeSelection"));
		Assert.EndsWith("scene DinoSelection\n", Run("click Back", "ModeSelection"));
		Assert.EndsWith("sound bgMusic\nscene DinoSelection\n", Run("key Escape", "ModeSelection"));
	}

	[Fact]
	public void LevelPickerOpensOnlyLevelOneWithoutProgress () {
		string output = Run("show;click Level2;click Level1;show;wait 0.1", "LevelSelection");
		// Without saved progress, only Level1 answers: the Level2 click finds no button.
		Assert.StartsWith("scene LevelSelection\nad AdMob StartAdMob\nad Chartboost showInterstitial Default\nsound bgMusic\n", output);
		Assert.DoesNotContain("Lock1 ", output);
		Assert.Contains("Lock2 ", output);
		Assert.Contains("no button Level2\nsound buttonClick\n", output);
		Assert.Contains("Loading 0.00,0.00,0.00\n", output);
		Assert.Contains("scene Levels", output);
		Assert.Equal(1, StaticVariables.LevelCounter);
		Assert.EndsWith("scene ModeSelection\nsound bgMusic\n", Run("click Back", "LevelSelection"));
	}

	[Fact]
	public void LockedLevelsCannotBeChosenEvenWhenTheirListenerRuns () {
		Run("", "LevelSelection");
		// The listener is called directly, so the lock is checked inside the handler and not only
		// by hiding the button.
		Find("LevelPicker").GetComponent<LevelSelection>().LevelThree();
		Assert.Equal(0, StaticVariables.LevelCounter);
	}

	[Fact]
	public void MissionPickerOpensSavedLevelsAndLoadsOnlyThose () {
		File.WriteAllText("playerprefs.txt", "UnlockedLevels=3\n");
		// Only mission 3 reacts. Its animation, the click and the Levels scene follow the music
		// line with nothing between, and LevelCounter becomes 3.
		string output = Run("mouse 672 448;down;up;mouse 480 448;down;up", "MissionSelection");
		Assert.StartsWith("scene MissionSelection\nsound bgMusic\nanim Mission3 ButtonAnim\nsound buttonClick\nscene Levels", output);
		Assert.Equal(3, StaticVariables.LevelCounter);
		Run("", "MissionSelection");
		// With three levels unlocked, the first child of image 3 is inactive and that of image 4
		// active.
		Assert.False(Find("LevelImage3").GetChild(0).gameObject.activeSelf);
		Assert.True(Find("LevelImage4").GetChild(0).gameObject.activeSelf);
	}

	[Fact]
	public void MissionPickerBackButtonClicksAndShrinksOnPressAndLeavesOnRelease () {
		// The press alone clicks and shrinks the back button to about half its x scale. The scene
		// changes only on release.
		string pressed = Run("mouse 864 64;down;wait 0.5", "MissionSelection");
		Assert.EndsWith("sound buttonClick\n", pressed);
		Assert.Equal(0.5f, GameObject.Find("BackButton").transform.localScale.x, 1);
		Assert.EndsWith("scene ModeSelection\nsound bgMusic\n", Run("mouse 864 64;down;up", "MissionSelection"));
		Assert.EndsWith("scene ModeSelection\nsound bgMusic\n", Run("key Escape", "MissionSelection"));
	}
}
