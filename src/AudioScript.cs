/*
 * Creates one AudioSource per clip on this object in Awake and plays them by integer code, so
 * callers never touch the sources. When StaticVariables.soundsEnabled is false, playMusic ignores
 * every code except -2, which stops the background music. For most effect codes it also skips Play
 * while that source is already playing, so a call repeated every frame does not restart the sound.
 * Sources exist once Awake has run, which comes before the callers' Start in Unity.
 */
using UnityEngine;

public class AudioScript : MonoBehaviour 
{
	public AudioClip ElementGetClip;
	public AudioClip DogSoundClip;
	public AudioClip bgMusic;
	public AudioClip PonySoundClip;
	public AudioClip WoodCollisionClip;
	public AudioClip kickGroundClip;
	public AudioClip lookAroundClip;
	public AudioClip eatingClip;
	public AudioClip buttonClick;
    public AudioClip trotClip;
	public AudioClip walkClip;
	public AudioClip runClip;
	public AudioClip singleWheenClip;
	public AudioClip crashClip;

	private  AudioSource ElementGetSource;
	private  AudioSource DogSoundSource;
	private  AudioSource bgMusicAudioSource;
	private  AudioSource PonySoundSource;
	private  AudioSource WoodCollisionSource;
	private  AudioSource kickGroundSource;
	private  AudioSource lookAroundSource;
	private  AudioSource eatingSource;
	private  AudioSource buttonClickSource;
    private  AudioSource trotClipSource;
	private  AudioSource walkSource;
	private  AudioSource runSource;
	private  AudioSource crashSource;
	private  AudioSource singleWheenSource;

	void Start () 
	{
        
    }
    //CreateSource function
    private AudioSource getAudioSource(AudioClip clip,bool loop,bool playAwake,float vol)
    {
        // Each call adds another AudioSource to this object; its clip, looping, play-on-awake and
        // volume are set here and not changed anywhere else in this class.
        AudioSource newSource = (AudioSource)gameObject.AddComponent("AudioSource");
        newSource.clip = clip;
        newSource.loop = loop;
        newSource.playOnAwake = playAwake;
        newSource.volume = vol;
        return newSource;
    }

	void Awake()
	{
		// Only the background source loops and plays on awake, at half volume; effect volumes
		// range from 0.1 for the trot, walk and run clips up to 1.
		bgMusicAudioSource = getAudioSource(bgMusic,true,true,0.5f);
        PonySoundSource = getAudioSource(PonySoundClip,false,false, 1f);
        WoodCollisionSource = getAudioSource(WoodCollisionClip, false, false,1f);
        kickGroundSource = getAudioSource(kickGroundClip, false, false, 0.3f);
        lookAroundSource = getAudioSource(lookAroundClip, false, false, 1f);
		eatingSource = getAudioSource(eatingClip, false, false, 0.5f);
		trotClipSource = getAudioSource(trotClip, false, false, 0.1f); 
        walkSource= getAudioSource(walkClip, false, false, 0.1f); 
		crashSource = getAudioSource (crashClip, false, false, 1f);
		runSource = getAudioSource (runClip, false, false, 0.1f);
		singleWheenSource = getAudioSource (singleWheenClip, false, false, 0.5f);
		ElementGetSource = getAudioSource (ElementGetClip, false, false, 1f);
		DogSoundSource = getAudioSource (DogSoundClip, false, false, 1f);
		buttonClickSource= getAudioSource (buttonClick, false, false, 1f);
	}

	public void playMusic(int code)
	{
		if(StaticVariables.soundsEnabled)
		{
			// Codes 2, 3, 4, -1 and 8 call Play without checking, which restarts a clip that is
			// already playing; codes with no branch, such as 10, play nothing.
			if(code == 0)
			{
				if(!PonySoundSource.isPlaying)
				{
					PonySoundSource.Play();
				}
			}
			else if(code == 1 )
			{
				if(!WoodCollisionSource.isPlaying)
				{
					WoodCollisionSource.Play();
				}
			}
			else if(code == 3)
			{
				kickGroundSource.Play();
			}
			else if(code == 4)
			{
				lookAroundSource.Play();
			}
			else if(code == 2)
			{
				eatingSource.Play();
			}
			else if(code == -1)
			{
				bgMusicAudioSource.Play();
			}
			else if(code == 5)
			{
				if(!trotClipSource.isPlaying)
				{
					trotClipSource.Play();
				}
			}
			else if(code == 6)
			{
				if(!walkSource.isPlaying)
				{
					walkSource.Play();
				}
			}
			else if(code == 7)
			{
				if(!runSource.isPlaying)
				{
					runSource.Play();
				}
			}
			else if(code == 8)
			{
				singleWheenSource.Play();
			}
			else if(code == 9)
			{
				if(!crashSource.isPlaying)
				{
					crashSource.Play();
				}
			}
			else if(code == 11)
			{
				if(!ElementGetSource.isPlaying)
				{
					ElementGetSource.Play();
				}
			}
			else if(code == 12)
			{
				if(!DogSoundSource.isPlaying)
				{
					DogSoundSource.Play();
				}
			}
			
		}
		else
		{
			// With sound disabled, code -2 is the only one with an effect, and it stops the
			// background music.
			if(code == -2)
			{
				bgMusicAudioSource.Stop();
			}
		}
	}
	public void playButtonClickSound()
	{
		if(StaticVariables.soundsEnabled)
			buttonClickSource.Play();
	}
	public void stopWalkingSound()
	{

		// Stops all three movement sounds together, whether or not sound is enabled, so the caller
		// does not need to know which gait was playing.
		trotClipSource.Stop ();
		walkSource.Stop ();
		runSource.Stop ();
	}
}
