/*
 * Drives the ModeSelection camera's AudioScript with Engine.Out captured, checking which clip each
 * playMusic code prints, that stopping walking sounds lets a clip replay, and what still prints
 * with sound off.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The AudioScript of a scene's camera, after its Awake, turned into sound lines.</summary>
public class SoundTests : HostTest {
	[Fact]
	public void PlayMusicCodesPlayTheirClipsAndWithSoundOffOnlyMinusTwoStopsTheMusic () {
		Run("", "ModeSelection");
		AudioScript audio = GameObject.Find("MainCamera").GetComponent<AudioScript>();
		var output = new StringWriter();
		Engine.Out = output;
		// Fifteen codes give thirteen clip names, so two codes print nothing.
		for (int code = -2; code <= 12; code++)
			audio.playMusic(code);
		audio.playButtonClickSound();
		Assert.Equal("bgMusic PonySoundClip WoodCollisionClip eatingClip kickGroundClip lookAroundClip trotClip walkClip runClip singleWheenClip crashClip ElementGetClip DogSoundClip buttonClick ",
			output.ToString().Replace("sound ", "").Replace("\n", " "));

		output.GetStringBuilder().Clear();
		// Prints nothing here, yet after the three stops the same code plays trotClip.
		audio.playMusic(5);
		audio.stopWalkingSound();
		audio.playMusic(5);
		audio.playMusic(0);
		Assert.Equal("stop trotClip\nstop walkClip\nstop runClip\nsound trotClip\n", output.ToString());

		output.GetStringBuilder().Clear();
		// With sound off, only -2 prints, stopping bgMusic.
		StaticVariables.soundsEnabled = false;
		audio.playMusic(-1);
		audio.playMusic(3);
		audio.playButtonClickSound();
		audio.playMusic(-2);
		Assert.Equal("stop bgMusic\n", output.ToString());
	}
}
