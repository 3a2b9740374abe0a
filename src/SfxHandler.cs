using UnityEngine;

public class SfxHandler : MonoBehaviour
{
    public static volatile SfxHandler S_INSTANCE = null; // Volatile makes read and write to memory directly.

	SoundSettings m_sound;

	AudioSource m_audioSource;
	AudioClip m_buttonClick;
    AudioClip m_popSound;

	void Awake()
	{
        // The first instance is kept, and later Awakes do not replace it.
        S_INSTANCE = (S_INSTANCE == null) ? this : S_INSTANCE;

		m_sound = SoundSettings.GetInstance();
	}

	private void InitAudioClips()
	{
		/*
		 * Game BGM & SFX
		 */
		m_buttonClick = Resources.Load("audio/sfx/buttonClick") as AudioClip;
        m_popSound = Resources.Load("audio/sfx/popSound") as AudioClip;
	}
	
	// Use this for initialization
	void Start()
	{
		m_audioSource = gameObject.AddComponent(typeof(AudioSource)) as AudioSource; // We create audiosource that can be used to output audio.
        InitAudioClips();
	}

    /// <summary>
    /// The change is saved at once and applies to GirlSfxHandler as well.
    /// </summary>
    public void SfxOn()
    {
        m_sound.muteSfx = false;
        m_sound.SaveSettings();
    }

    public void SfxOff()
    {
        m_sound.muteSfx = true;
        m_sound.SaveSettings();
    }

    /// <summary>
    /// Clicks are silent while muteSfx is true. That flag reflects saved prefs only after
    /// BGMHandler loads them.
    /// </summary>
    public void PlayClickSound()
    {
        if (m_sound.muteSfx == false)
        {
            m_audioSource.PlayOneShot(m_buttonClick);
        }
    }

    public void PlayPopSound()
    {
        if (m_sound.muteSfx == false)
        {
            m_audioSource.PlayOneShot(m_popSound);
        }
    }
}
