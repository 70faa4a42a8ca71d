using UnityEngine;

/// <summary>
/// Persistent menu audio: one music source with fade-out, a fixed pool of sound channels with
/// priority stealing, and one looping channel.
/// </summary>
public class AudioManager : MonoBehaviour
{
  private const int MAXIMUM_SOUND_CHANNELS = 3; // We only have three sound channels at the moment (can be increased)

  public AudioSource musicSource; // source of the music
  public AudioClip[] songs;       // list of songs
  public AudioClip[] sounds;      // list of sounds

  // wrapper class for the sound channels, each channel
  // will hold one instance of AudioSource at a time, and the priority
  private class AudioChannel
  {
    public AudioSource source;
    public int soundId;
    public float priority;
  }

  private class VolumeEntry
  {
    public string assetName;
    public float volume;

    public VolumeEntry(string name, float v)
    {
      assetName = name;
      volume = v;
    }
  }

  // sound indices
  // UI clips
  public const int SOUND_Accept = 0;
  public const int SOUND_Cancel = 1;
  public const int SOUND_Cursor = 2;
  public const int SOUND_Radio = 3;
  public const int SOUND_Setting = 4;
  public const int SOUND_Switch = 5;
  public const int SOUND_Transition = 6;

  // song indices
  public const int SONG_TitleMusic = 0;

  private GameControl gc;
  private GameControl.GameData gd;

  /// <summary>
  /// Indexed by sound ID; every sound ID passed to GetChannel or PlayLoopedSound must be below this
  /// length (7), or the lookup throws.
  /// </summary>
  private float[] soundPriorities = new float[] {0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.0f, 0.5f};

  // sound channels
  private AudioChannel[] channels = new AudioChannel[MAXIMUM_SOUND_CHANNELS];

  // looping playback channel
  private AudioChannel loopChannel = new AudioChannel();

  // music
  private int lastPlayedsongId = -1;
  private int pendingsongId = -1;
  private float fadeTimer;
  private bool isMusicFadingOut;

  private bool soundIsEnabled = true;
  private bool musicIsEnabled = true;
  public bool isReady;

  //------------------------------------------------------------------
  //------------------------------------------------------------------
  // Awake
  //------------------------------------------------------------------
  //------------------------------------------------------------------
  void Awake()
  {
    // Survives scene loads, so channels and music continue across menus.
    DontDestroyOnLoad(gameObject);
  }

  //------------------------------------------------------------------
  //------------------------------------------------------------------
  // Initialize
  //------------------------------------------------------------------
  //------------------------------------------------------------------
  void Initialize()
  {
    // find the game control, we do this in initialize in hopes that the game control
    // is awake and ready before we do, otherwise bad things might happen.
    gc = GameControl.control;
    // Initialize runs only from Update once GameControl reports ready, so gc and gd are null
    // before isReady is set.
    gd = gc.gameData;

    // create audio channels
    for (int i = 0; i < MAXIMUM_SOUND_CHANNELS; ++i)
    {
      channels[i] = new AudioChannel();
      channels[i].source = gameObject.AddComponent<AudioSource>();
      channels[i].soundId = -1;
      channels[i].priority = 0;
    }
    // The looping channel sits outside channels, so GetChannel never hands it out or steals it.
    loopChannel.source = gameObject.AddComponent<AudioSource>();
    loopChannel.source.loop = true;
    loopChannel.soundId = -1;
    loopChannel.priority = 0;
  }

  //------------------------------------------------------------------
  //------------------------------------------------------------------
  // Update
  //------------------------------------------------------------------
  //------------------------------------------------------------------
  void Update()
  {
    // wait until Game Control has been initialized
    if (!isReady)
    {
      if (GameControl.control.isReady())
      {
        Initialize();
        isReady = true;
      }
      return;
    }

    // ensure the emptying of channels once the sound is finished
    for (int i = 0; i < channels.Length; i++)
    {
      // A finished source frees its channel, marking it with -1 for GetChannel.
      if (!channels[i].source.isPlaying)
      {
        channels[i].soundId = -1;
      }
    }

    // check if there is a pending music fade
    if (isMusicFadingOut)
    {
      fadeTimer -= Time.deltaTime;

      // when we run out of time ensure a full fade out of menu music (Done with the music)
      if (fadeTimer <= 0)
      {
        isMusicFadingOut = false;
        musicSource.Pause();
        // Volume is restored after pausing, so a later resume or PlayUISong plays at full menu
        // volume.
        musicSource.volume = gc.gameData.gameOptions.menuMusicVolume;
      }
      else
      {
        // calculate the percentage of the fade, based on the total time
        float clampedTimer = fadeTimer / 0.7f;
        musicSource.volume = clampedTimer * gc.gameData.gameOptions.menuMusicVolume;
      }
    }
  }

  //------------------------------------------------------------------
  //------------------------------------------------------------------
  // Public Methods
  //------------------------------------------------------------------
  //------------------------------------------------------------------
  public void PlayUISong(int songId)
  {
    if (musicIsEnabled)
    {
      // An ID at or past songs.Length plays nothing, but the pending song is still cleared.
      if (songId < songs.Length)
      {
        // load and play pending song
        if ((pendingsongId != -1) || (lastPlayedsongId != songId))
        {
          musicSource.Stop();
          musicSource.loop = true;
          musicSource.clip = songs[songId];
          musicSource.volume = gd.gameOptions.menuMusicVolume;
          musicSource.Play();
          lastPlayedsongId = songId;
        }
        // resume music
        else
        {
          musicSource.UnPause();
        }
      }
      pendingsongId = -1;
    }
    else
    {
      // While music is disabled the request is kept and replayed by SetMusicEnable.
      pendingsongId = songId;
    }
  }

  public void FadeUIMusic()
  {
    fadeTimer = 0.7f;
    isMusicFadingOut = true;
  }

  public void SetUIMusicVolume(float volume)
  {
    // This volume is lost when a fade ends or a song starts, since both reset it to
    // menuMusicVolume.
    musicSource.volume = Mathf.Clamp(volume, 0f, 1f);
  }

  // Returns a channel that has low priority or not playing
  private AudioChannel GetChannel(int soundId)
  {
    // search for a free channel
    AudioChannel channel = null;
    for (int i = 0; (channel == null) && (i < channels.Length); ++i)
    {
      if (channels[i].soundId == -1)
      {
        channel = channels[i];
      }
    }

    // if no channels are free, look for a channel with a lower priority
    for (int i = 0; (channel == null) && (i < channels.Length); ++i)
    {
      // in the case where multiple channels are in the lowest priority level, will find the first one
      if ((channels[i].priority <= soundPriorities[soundId]) && (!channels[i].source.loop))
      {
        channel = channels[i];
      }
    }

    return channel;
  }

  // check if a sound is currently playing
  public bool IsSoundPlaying(int soundId)
  {
    AudioChannel channel = null;
    bool result = false;
    for (int i = 0; (channel == null) && (i < channels.Length); ++i)
    {
      if (channels[i].soundId == soundId)
      {
        result = true;
        break;
      }
    }

    return result;
  }

  // for the time being I am not sure if the looped sound will get stopped by audio channels
  public void PlayLoopedSound(int soundId)
  {
    if (loopChannel.soundId >= 0)
    {
      loopChannel.source.Stop();
    }
    loopChannel.soundId = soundId;
    loopChannel.priority = soundPriorities[soundId];
    loopChannel.source.loop = true;
    // PlaySound clears loop, so it is set again after the call.
    PlaySound(loopChannel.source, sounds[soundId], 0, 1, 1);
    loopChannel.source.loop = true;
  }

  public void StopLoopedSound(int soundId)
  {
    loopChannel.source.loop = false;
    loopChannel.source.Stop();
    loopChannel.soundId = -1;
  }

  // this calls the overloaded method
  public void PlayUISound(int soundId)
  {
    if (soundIsEnabled && (soundId < sounds.Length))
    {
      AudioChannel channel = GetChannel(soundId);
      if (channel != null)
      {
        channel.soundId = soundId;
        channel.priority = soundPriorities[soundId];
        channel.source.loop = false;
        // Clears loop so a stolen channel cannot keep repeating.
        PlaySound(channel.source, sounds[soundId], gd.gameOptions.menuSFXVolume);
      }
    }
  }

  // this calls the overloaded method with a pitch factor
  public void PlaySound(int soundId, double timeDelay, float pitch)
  {
    if (soundIsEnabled && (soundId < sounds.Length))
    {
      AudioChannel channel = GetChannel(soundId);
      if (channel != null)
      {
        channel.soundId = soundId;
        channel.priority = soundPriorities[soundId];
        // Plays at volume 1 rather than the menu SFX volume.
        PlaySound(channel.source, sounds[soundId], timeDelay, pitch, 1);
      }
    }
  }

  // this calls the overloaded method with default pitch and volume
  public void PlaySound(AudioSource source, AudioClip audioClip)
  {
    PlaySound(source, audioClip, 0, 1, 1);
  }

  // this calls the overloaded method with default pitch and the given volume
  public void PlaySound(AudioSource source, AudioClip audioClip, float volume)
  {
    PlaySound(source, audioClip, 0, 1, Mathf.Clamp(volume, 0f, 1f));
  }

  // overloaded method
  public void PlaySound(AudioSource source, AudioClip audioClip, double timeDelay, float pitch, float volume)
  {
    if (soundIsEnabled)
    {
      source.Stop();
      source.loop = false;
      source.clip = audioClip;
      source.pitch = pitch;
      source.volume = volume;
      // Scheduled on the DSP clock; a delay of 0 starts at once.
      source.PlayScheduled(AudioSettings.dspTime + timeDelay);
    }
  }

  public void SetMusicEnable(bool isEnabled)
  {
    musicIsEnabled = isEnabled;
    if (!isEnabled)
    {
      musicSource.Pause();
    }
    else
    {
      if (pendingsongId != -1)
      {
        // A pending request wins over resuming the last song.
        PlayUISong(pendingsongId);
      }
      else
      {
        if (lastPlayedsongId != -1)
        {
          PlayUISong(lastPlayedsongId);
        }
      }
    }
  }

  public void SetSoundEnable(bool isEnabled)
  {
    if (!isEnabled)
    {
      // Disabling frees every channel; the looping channel is left playing.
      for (int i = 0; i < channels.Length; ++i)
      {
        channels[i].source.Stop();
        channels[i].soundId = -1;
        channels[i].priority = 0;
      }
    }
    soundIsEnabled = isEnabled;
  }
}
