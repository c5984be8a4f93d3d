/*
 * Routes game audio through one scene-wide component with five AudioSources: one looping music
 * channel and four effect channels. Static helpers look the component up and either index the
 * clips or tracks arrays by enum value or take a clip directly. Music and effect volumes are kept
 * in two fields. Awake loads them from PlayerPrefs, and SetMusicVolume and SetSoundVolume write
 * them back and push them onto every source through Apply. When no SoundManager is in the scene,
 * the static helpers do nothing, and the volume getters return 1.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
	private static SoundManager instance = null;
	public static EMusicTrack.eTrackType? LastMusicTrack;
	public static bool MusicActive = false;
	
	public AudioClip[] clips;
	public AudioClip[] tracks;
	
	public int sound = 1;
	
	private float musicVolume = 1.0f;
	private float soundVolume = 1.0f;
	
	public int playingTrack = 0;
	
	public AudioSource sourceMusic;
	public AudioSource sourceSound;
	public AudioSource sourceSound2;
	public AudioSource sourceSound3;
	public AudioSource sourceSound4;
	
	
	public int soundLevel=1;
	//=========================================================================

	public static SoundManager Instance()
	{
		if (instance==null)
		{
			// The first component found is cached. While none exists the result stays null, so the
			// search runs again on every call.
			instance=FindObjectOfType(typeof(SoundManager))as SoundManager;
		}
        return instance;
    }
	
	/// <summary>
	/// The enum value is cast to an int and used as an index into tracks, so the array order must
	/// follow the enum order.
	/// </summary>
	public static void PlayMusic(EMusicTrack.eTrackType track)
	{
		SoundManager s = Instance();
		if (s != null)
			PlayMusic (s.tracks [(int)track]);
	}
	
	/// <summary>
	/// The same enum-to-index rule applies here to clips, and Play2 to Play4 follow it on their own
	/// channels.
	/// </summary>
	public static void Play(Sound.eSoundType soundType, bool loop=false)
	{
	  	SoundManager s = Instance();
		if(s)
		Play(s.clips[(int)soundType], loop);
		
	}
	
	public static void Play2(Sound.eSoundType soundType, bool loop=false)
	{
	  	SoundManager s = Instance();
		if(s)
		Play2(s.clips[(int)soundType], loop);
		
	}
	
	public static void Play3(Sound.eSoundType soundType, bool loop=false)
	{
	  	SoundManager s = Instance();
		if(s)
		Play3(s.clips[(int)soundType], loop);
		
	}
	
	public static void Play4(Sound.eSoundType soundType, bool loop=false)
	{
	  	SoundManager s = Instance();
		if(s)
		Play4(s.clips[(int)soundType], loop);
		
	}
	
	/// <summary>
	/// A new clip replaces whatever this channel was playing and starts from the beginning. Sounds
	/// that must overlap need the other channels.
	/// </summary>
	public static void Play(AudioClip clip, bool loop=false)
	{
		SoundManager soundManager = Instance();
		if (soundManager)
		{
			soundManager.sourceSound.loop = loop;
			soundManager.sourceSound.clip = clip;
			// Volume is read once when playback starts, so a later volume change only reaches this
			// source through Apply or the fade.
			soundManager.sourceSound.volume = soundManager.GetSoundVolume();
	        soundManager.sourceSound.Play();
		}
	}
	
	public static void Play2(AudioClip clip, bool loop=false)
	{
		SoundManager soundManager = Instance();
		if (soundManager)
		{
			soundManager.sourceSound2.loop = loop;
			soundManager.sourceSound2.clip = clip;
			soundManager.sourceSound2.volume = soundManager.GetSoundVolume();
	        soundManager.sourceSound2.Play();
		}
	}
	
	public static void Play3(AudioClip clip, bool loop=false)
	{
		SoundManager soundManager = Instance();
		if (soundManager)
		{
			soundManager.sourceSound3.loop = loop;
			soundManager.sourceSound3.clip = clip;
			soundManager.sourceSound3.volume = soundManager.GetSoundVolume();
	        soundManager.sourceSound3.Play();
		}
	}
	
	public static void Play4(AudioClip clip, bool loop=false)
	{
		SoundManager soundManager = Instance();
		if (soundManager)
		{
			soundManager.sourceSound4.loop = loop;
			soundManager.sourceSound4.clip = clip;
			soundManager.sourceSound4.volume = soundManager.GetSoundVolume();
	        soundManager.sourceSound4.Play();
		}
	}
	
	public static void PlayMusic(AudioClip clip)
	{
		SoundManager soundManager = Instance();
		if (soundManager)
		{
			// Music always loops, whatever the clip.
			soundManager.sourceMusic.loop = true;
			soundManager.sourceMusic.clip = clip;
			soundManager.sourceMusic.volume = soundManager.GetMusicVolume();
	        soundManager.sourceMusic.Play();
			MusicActive = true;
		}
	}

    public static void PlayMusicTrackOnEnabled(EMusicTrack.eTrackType track, bool enabledVolume)
    {
        if( enabledVolume )
        {
            // The track restarts only when it differs from the last one, so re-enabling sound
            // keeps the current music running. The track field starts empty, so any first track
            // starts.
            if( track != LastMusicTrack )
            {
                PlayMusic(track);
                LastMusicTrack = track;
            }
            // The volume change goes through SetMusicVolume and Apply, so muting here also stores
            // 0 as the saved music volume.
            SafeSetMusicVolume(1);
        }
        else
        {
            SafeSetMusicVolume(0);
        }
	}
	
	public static void StopAll()
	{
		SoundManager soundManager = Instance();
		if (soundManager)
		{
			soundManager.sourceMusic.Stop();
			soundManager.sourceSound.Stop();
			soundManager.sourceSound2.Stop();
			soundManager.sourceSound3.Stop();
			soundManager.sourceSound4.Stop();
		}
	}
	
	
	/// <summary>
	/// Only the first effect channel is stopped.
	/// </summary>
	public static void StopAllClips()
	{
		SoundManager soundManager = Instance();
		if (soundManager)
		{
			soundManager.sourceSound.Stop();
		}
	}
	
	public static void StopAllClips2()
	{
		SoundManager soundManager = Instance();
		if (soundManager)
		{
			soundManager.sourceSound2.Stop();
		}
	}
	
	public static void SetFadeVolumeWeight(float weight)
	{
		SoundManager soundManager = Instance();
		if (soundManager)
		{
			// The weight is clamped to 0..1 and inverted, so 0 keeps full volume and 1 silences
			// every channel. For example, weight 0.25 with music volume 0.7 gives 0.7 × 0.75 =
			// 0.525.
			weight = 1 - Mathf.Clamp01(weight);
			// The stored volume fields are left untouched, so Apply or a weight of 0 restores the
			// full levels.
			soundManager.sourceMusic.volume = soundManager.GetMusicVolume() * weight;
			soundManager.sourceSound.volume = soundManager.GetSoundVolume() * weight;
			soundManager.sourceSound2.volume = soundManager.GetSoundVolume() * weight;
			soundManager.sourceSound3.volume = soundManager.GetSoundVolume() * weight;
			soundManager.sourceSound4.volume = soundManager.GetSoundVolume() * weight;
		}
	}
	

	public static void SafeSetMusicVolume(float volume)
	{
		SoundManager s = Instance();
		if (s != null)
			s.SetMusicVolume(volume);
	}
	
	public static void SafeSetSoundVolume(float volume)
	{
		SoundManager s = Instance();
		if (s != null)
			s.SetSoundVolume(volume);
	}

	public static float SafeGetMusicVolume()
	{
		SoundManager s = Instance();
		if (s != null)
			return s.GetMusicVolume();
		// With no manager in the scene, 1 is returned as the volume.
		return 1;
	}
	
	public static float SafeGetSoundVolume()
	{
		SoundManager s = Instance();
		if (s != null)
			return s.GetSoundVolume();
		return 1;
	}
	
	
	// Use this for initialization.
	void Awake()
	{		
		// 0.7 is used when no value has been saved under the key.
		musicVolume = PlayerPrefs.GetFloat("musicVolume", 0.7f);
		soundVolume = PlayerPrefs.GetFloat("soundVolume", 0.7f);
		
		// Each setter calls Apply, which pushes the loaded values onto the sources and writes them
		// back to PlayerPrefs.
		SetMusicVolume(musicVolume);
		SetSoundVolume(soundVolume);
	}
	
	void Start()
	{
		// The object survives scene loads, so the cached instance and any playing music carry
		// over.
		DontDestroyOnLoad(gameObject);
	}
	
	// Update is called once per frame.
	void Update()
	{
	}
    //=========================================================================
	
	public void Apply()
	{
		// Both keys are always written, even when only one volume changed.
		PlayerPrefs.SetFloat("musicVolume", musicVolume);
		PlayerPrefs.SetFloat("soundVolume", soundVolume);
		
		sourceSound.volume = soundVolume;
		sourceSound2.volume = soundVolume;
		sourceSound3.volume = soundVolume;
		sourceSound4.volume = soundVolume;
		// Apply also overrides any level set by SetFadeVolumeWeight or SetVolumeAll.
		sourceMusic.volume = musicVolume;
	}
	
	public void SetVolumeAll(bool enabled)
	{
		// Levels are set directly on the sources without changing the stored fields or
		// PlayerPrefs. A later Apply brings back the stored volumes.
		float volume = 0f;
		if(enabled) volume = 0.7f;
		sourceSound.volume = volume;
		sourceSound2.volume = volume;
		sourceSound3.volume = volume;
		sourceSound4.volume = volume;
		sourceMusic.volume = volume;
	}
	
	public void SetMusicVolume(float volume)
	{
		musicVolume = volume;
		Apply();
	}
	
	public void SetSoundVolume(float volume)
	{
		soundVolume = volume;
		Apply();
	}

	public float GetMusicVolume()
	{
		return musicVolume;
	}
	
	public float GetSoundVolume()
	{
		return soundVolume;
	}
}
