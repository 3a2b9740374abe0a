/*
 * Plays the girl's voice clips: Start adds an AudioSource and loads five clips from Resources, and
 * each Play method fires its clip as a one-shot unless the shared SoundSettings has SFX muted.
 */
using UnityEngine;

public class GirlSfxHandler : MonoBehaviour
{
    public static volatile GirlSfxHandler S_INSTANCE = null; // Volatile makes read and write to memory directly.

    SoundSettings m_sound;

    AudioSource m_audioSource;
    AudioClip m_sfxSmallLaugh;
    AudioClip m_sfxFeelHot;
    AudioClip m_sfxAngry;
    AudioClip m_sfxSad;
    AudioClip m_sfxDisgust;

    void Awake()
    {
        S_INSTANCE = (S_INSTANCE == null) ? this : S_INSTANCE;

        // Shared with SfxHandler and BGMHandler, so their mute toggles and BGMHandler's
        // LoadSettings call change what this handler plays; muteSfx is checked on every call.
        m_sound = SoundSettings.GetInstance();
    }

    private void InitAudioClips()
    {
        // A missing resource path leaves the clip null through the as cast.
        m_sfxSmallLaugh = Resources.Load("audio/sfx/girl/laugh") as AudioClip;
        m_sfxFeelHot = Resources.Load("audio/sfx/girl/feelHot") as AudioClip;
        m_sfxAngry = Resources.Load("audio/sfx/girl/angry") as AudioClip;
        m_sfxSad = Resources.Load("audio/sfx/girl/sad") as AudioClip;
        m_sfxDisgust = Resources.Load("audio/sfx/girl/disgust") as AudioClip;
    }

    // Use this for initialization
    void Start()
    {
        // PlayOneShot lets clips overlap on this single source instead of cutting each other off.
        m_audioSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource; // We create audiosource that can be used to output audio.
	    InitAudioClips();
    }

    public void PlaySfxLaugh()
    {
        if (m_sound.muteSfx == false)
        {
            m_audioSource.PlayOneShot(m_sfxSmallLaugh);
        }
    }

    public void PlayFeelHot()
    {
        if (m_sound.muteSfx == false)
        {
            m_audioSource.PlayOneShot(m_sfxFeelHot);
        }
    }

    public void PlayAngry()
    {
        if (m_sound.muteSfx == false)
        {
            m_audioSource.PlayOneShot(m_sfxAngry);
        }
    }

    public void PlayDisgust()
    {
        if (m_sound.muteSfx == false)
        {
            m_audioSource.PlayOneShot(m_sfxDisgust);
        }
    }

    public void PlaySad()
    {
        if (m_sound.muteSfx == false)
        {
            m_audioSource.PlayOneShot(m_sfxSad);
        }
    }
}
