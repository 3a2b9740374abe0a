/*
 * Bridges recording to the Android activity: a lazily created, scene-persistent component calls
 * startRecording, stopRecording and getAmplitude on the current activity and mirrors the results
 * in isRecording and maxAmplitude. GetInstance builds the host object and relies on Awake to
 * register the instance.
 */
using UnityEngine;

public class AudioRecorderManager : MonoBehaviour
{
    AndroidJavaClass m_javaClass;
    AndroidJavaObject m_javaObject;

    static AudioRecorderManager s_instance = null;

    public bool isRecording { get; private set; }
    public int maxAmplitude { get; private set; }

    public static AudioRecorderManager GetInstance()
    {
        if(s_instance == null)
        {
            //Create a gameobject
            GameObject arObject = new GameObject("Audio Recorder Manager", typeof(AudioRecorderManager));

            //any _Game Persistent objects
            GameObject _g = GameObject.Find("_Game");

            if(_g == null)
            {
                _g = new GameObject("_Game");
            }

            //parent audio recorder to _Game
            arObject.transform.parent = _g.transform;

            //dont destroy
            DontDestroyOnLoad(_g);
        }
        // Adding the component in the GameObject constructor runs Awake at once, which sets
        // s_instance, so the new instance is returned here.
        return s_instance;
    }

    void Awake()
    {
        m_javaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        m_javaObject = m_javaClass.GetStatic<AndroidJavaObject>("currentActivity");

        isRecording = false;

        s_instance = this;
    }

    public void StartRecording()
    {
        isRecording = m_javaObject.Call<bool>("startRecording");
    }

    public void StopRecording()
    {
        m_javaObject.Call("stopRecording");
        isRecording = false;
    }

    public void GetAmplitude()
    {
        m_javaObject.Call("getAmplitude");
        // The amplitude field is read right after the getAmplitude call, so the value is whatever
        // that call left in it.
        maxAmplitude = m_javaObject.Get<int>("amplitude");
    }
}
