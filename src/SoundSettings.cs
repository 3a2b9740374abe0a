/*
 * Lazily created singleton holding the BGM and SFX mute flags; the setters change only memory, and
 * SaveSettings writes both as 1 or 0 to PlayerPrefs and flushes.
 */
using UnityEngine;

/*
 * Sound Setting class
 * Handles the load of user's sound settings
 */
public class SoundSettings
{
    static readonly string BGM_KEY = "BGM";
    static readonly string SFX_KEY = "SFX";
    
    static volatile SoundSettings s_instance;
    
    bool m_muteBgm;
    bool m_muteSfx;

    public static SoundSettings GetInstance()
	{
        s_instance = (s_instance == null) ? new SoundSettings() : s_instance;
		return s_instance;
	}

    public void LoadSettings()
    {
        // A missing key defaults to 0, so first launch is unmuted; any stored value other than 1
        // also reads as unmuted.
        m_muteBgm = (PlayerPrefs.GetInt(BGM_KEY, 0) == 1);
        m_muteSfx = (PlayerPrefs.GetInt(SFX_KEY, 0) == 1);
    }

    public void SaveSettings()
    {
        int muteBgm = (m_muteBgm == true) ? 1 : 0;
        PlayerPrefs.SetInt(BGM_KEY, muteBgm);

        int muteSfx = (m_muteSfx == true) ? 1 : 0;
        PlayerPrefs.SetInt(SFX_KEY, muteSfx);

        PlayerPrefs.Save();
    }

    public bool muteBgm
    {
        get { return m_muteBgm; }
        set { m_muteBgm = value; }
    }

    public bool muteSfx
    {
        get { return m_muteSfx; }
        set { m_muteSfx = value; }
    }
}
