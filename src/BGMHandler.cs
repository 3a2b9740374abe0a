using UnityEngine;

public class BGMHandler : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites the instance, so the last one wins, unlike the SFX handlers.
    /// </summary>
    public static volatile BGMHandler S_INSTANCE = null; // declare S_INSTANCE variable. Volatile makes read and write to memory directly.

    SoundSettings m_sound;

    AudioSource m_audioSource;
    AudioClip m_bgmDefault;

    void Awake()
    {
        S_INSTANCE = this; // S_Instance is initialised here, see on top.
        m_sound = SoundSettings.GetInstance();
    }

    private void InitAudioSource()
    {
        // The source is created in Start, so no public method may be called before Start has run.
        m_audioSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource; // We create audiosource that can be used to output audio.
        m_audioSource.enabled = true;
        m_audioSource.loop = true; // === BGM loops
        m_audioSource.priority = 128;
        // Unity clamps volume to 0..1, so this plays at full volume.
        m_audioSource.volume = 10f;

        // The mute flags must be loaded before PlayBGMDefault reads them in Start.
        m_sound.LoadSettings();
    }

    private void InitAudioClips()
    {
        /*
         * Game BGM & SFX
         */
        m_bgmDefault = Resources.Load("audio/bgm/gameBgm") as AudioClip;
    }

    // Use this for initialization
    void Start()
    {
        InitAudioSource();
        InitAudioClips();

        /*
         * Game BGM & SFX
         */
        PlayBGMDefault();
    }

    public void BGMOn()
    {
        // Music does not start while the microphone is listening, but the unmute is still saved.
        if (m_audioSource.isPlaying == false && !MicListener.S_INSTANCE.isListening)
        {
            m_audioSource.Play(); // Play BGM audio
        }

        m_sound.muteBgm = false;
        m_sound.SaveSettings();
    }

    public void BGMOff()
    {
        if (m_audioSource.isPlaying == true)
        {
            m_audioSource.Stop(); // Stop BGM audio
        }

        m_sound.muteBgm = true;
        m_sound.SaveSettings();
    }

    public void BGMPause()
    {
        if (m_audioSource.isPlaying == true)
        {
            m_audioSource.Pause();
        }
    }

    /// <summary>
    /// Pause and resume leave the saved mute flag alone. Resume plays only when music is not muted.
    /// </summary>
    public void BGMResume()
    {
        if (m_audioSource.isPlaying == false && m_sound.muteBgm == false)
        {
            m_audioSource.Play();
        }
    }

    public void PlayBGMDefault()
    {
        m_audioSource.clip = m_bgmDefault;
        if (m_sound.muteBgm == false)
        {
            if (m_audioSource.isPlaying == false && !MicListener.S_INSTANCE.isListening)
            {
                m_audioSource.Play();
            }
        }
    }
}
