/*
 * Test screen for the recorder: a Start/Stop button drives AudioRecorderManager, and while
 * recording each frame polls the amplitude and shows it, divided by 2700, in a centered box.
 * m_isRecording is copied from the manager after every start or stop, and the escape key stops
 * recording and quits.
 */
using UnityEngine;

public class AudioRecorderTestScript : MonoBehaviour
{
    AudioRecorderManager m_arm;
    bool m_isRecording;

    float m_recordingOutput;

    /* Screen canvas */
    Rect m_outputRect;
    Rect m_toggleBtnRect;

    void Start()
    {
        m_arm = AudioRecorderManager.GetInstance();

        float scale_w;
        float scale_h;
        // Scales from a 320x480 layout, swapped in landscape; on a 640x960 portrait screen both
        // factors are 2, giving a 400x400 output box at (120, 280) and a 200x100 button at (220,
        // 480).
        if(Screen.width < Screen.height)
        {
            scale_w = Screen.width / 320f;
            scale_h = Screen.height / 480f;
        }
        else
        {
            scale_w = Screen.width / 480f;
            scale_h = Screen.height / 320f;
        }

        m_outputRect = new Rect(Screen.width * 0.5f - 100f * scale_w, Screen.height * 0.5f - 100f * scale_h, 200f * scale_w, 200f * scale_h);
        m_toggleBtnRect = new Rect(Screen.width * 0.5f - 50f * scale_w, Screen.height * 0.5f, 100f * scale_w, 50f * scale_h);
    }

    bool DontStop { get; set; }
    float StopTimer { get; set; }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            m_arm.StopRecording();
            m_isRecording = m_arm.isRecording;
            Application.Quit();
        }

        if(m_isRecording)
        {
            m_arm.GetAmplitude();
            m_recordingOutput = m_arm.maxAmplitude / 2700f;
        }
    }

    void OnApplicationPause(bool p_isPause)
    {
        if(p_isPause == false)
        {
            m_arm.StartRecording();
            m_isRecording = m_arm.isRecording;
        }
    }

    void OnGUI()
    {
        GUI.Box(m_outputRect, m_recordingOutput.ToString());

        if(GUI.Button(m_toggleBtnRect, m_isRecording ? "Stop" : "Start"))
        {
            if(m_isRecording)
            {
                m_arm.StopRecording();
            }
            else
            {
                m_arm.StartRecording();
            }

            // Reading back isRecording means a start that the Java side reports as failed leaves
            // the label on Start.
            m_isRecording = m_arm.isRecording;
        }

    }
}
