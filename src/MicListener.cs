using UnityEngine;

public class MicListener : MonoBehaviour {

	public static volatile MicListener S_INSTANCE;

	private AudioRecorderManager m_audioManager;
	private int m_amp;
	private int m_timer;
	
	private bool m_isListen;
	private bool m_isListening;

	public bool isListen {
		set { m_isListen = value; }
		get { return m_isListen; }
	}

	public bool isListening {
		get { return m_isListening; }
	}

	void Awake () {
		S_INSTANCE = (S_INSTANCE != null) ? S_INSTANCE : this;
		
		m_audioManager = AudioRecorderManager.GetInstance();
	}

	void Update () {
		Listening();
	}

	//For bgm, start recording, set timer to 0
	public void StartMicListener () {

		// Music is paused so it does not feed the microphone.
		BGMHandler.S_INSTANCE.BGMPause();

		m_audioManager.StartRecording();
		m_isListen = true;
		
		m_timer = 0;
	}

	//Check if the user is speaking
	public void Listening () {
		if (m_audioManager.isRecording) {
			m_isListening = true;
			// Refreshes maxAmplitude before it is read.
			m_audioManager.GetAmplitude();
			
			// Scales amplitude to steps; above 5 (amplitude 16200 or more) counts as speech.
			m_amp = m_audioManager.maxAmplitude / 2700;
			
			if (m_amp > 5) {
				Constants.S_SPEAKING = EnumSpeaking.SPEAKING;
				m_timer = 0;
			}
			else if (Constants.S_SPEAKING == EnumSpeaking.SPEAKING) {
				m_timer++;
				// Speech ends after more than 10 quiet frames in a row, so short pauses do not
				// break it.
				if (m_timer > 10) {
					m_timer = 0;
					Constants.S_SPEAKING = EnumSpeaking.NOT_SPEAKING;
				}
			}
		}
	}

	//Stop recording, reset status
	public void StopMicListener () {
		m_isListen = false;
		m_isListening = false;
		m_audioManager.StopRecording();
		// Clears the shared speaking flag so the next session starts silent.
		Constants.S_SPEAKING = EnumSpeaking.NOT_SPEAKING;
		m_amp = 0;
		BGMHandler.S_INSTANCE.BGMResume();
		UIController.instance.micToggle = false;
		UIController.instance.ToggleMic(false);
	}

	// Calculate mic meter value for animation
	public int MeterValue () {
		int val = 0;
		if (Constants.S_SPEAKING == EnumSpeaking.SPEAKING) {
			// Gives 5 to 10 while speaking, otherwise 0; for example m_amp 9 gives 7.
			val = Mathf.Clamp(m_amp - 2, 5, 10);
		}
		return val;
	}

	//Check if the application has been hibernated. If recording is stopped from hibernation, start recording
	void OnApplicationPause (bool p_isPause) {
		if (m_audioManager != null && 
		    !p_isPause && 
		    m_audioManager.isRecording == true) {
			// Restarts recording after resume when it still reports recording, since a pause can
			// interrupt capture.
			m_audioManager.StartRecording();
		}
	}
}
