/*
 * Shows the frame rate in the attached GUIText: after an initial updateInterval delay it averages
 * per-frame rates over each interval, writes the result with two decimals and colors it red below
 * 10, yellow below 30 and green otherwise.
 */
using System;
using UnityEngine;

public class FPSChecker : MonoBehaviour
{
    public float updateInterval = 0.5f;
    public bool showFPS = true;
    
    private float accum = 0; // FPS accumulated over the interval
    private int frames = 0; // Frames drawn over the interval
    private float timeleft; // Left time for current interval
    
    private float m_timer = 0;
    
    private float m_fps;
    private int m_lowframes = 0;
    
    void Start()
    {
        // Without a GUIText the component disables itself, so Update never runs.
        if( !guiText )
        {
            print ("UtilityFramesPerSecond needs a GUIText component!");
            enabled = false;
            return;
        }
        timeleft = updateInterval;
        
        guiText.text = "0.00 FPS";
        
        m_timer = 0;
    }
    
    void Update()
    {
        guiText.enabled = showFPS;
        
        m_timer += Time.deltaTime;
        // m_timer is only reset in Start, so this gate delays the first measurement and then
        // always passes.
        if(m_timer < updateInterval)
        {
            return;
        }
        
        timeleft -= Time.deltaTime;
        // Averages instantaneous rates rather than dividing frames by time; with timeScale 1 and
        // deltaTime 0.02 each frame adds 50, so 25 frames in 0.5 s give 1250 / 25 = 50 FPS. A
        // timeScale of 0 reads as 0 FPS.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;
        
        // Interval ended - update GUI text and start new interval
        if(timeleft <= 0.0)
        {
            m_fps = accum / frames;
            
            if(showFPS)
            {
                string format = String.Format("{0:F2} FPS", m_fps);
                guiText.text = format;
            }
            
            if(m_fps < 10.0)
            {
                if(showFPS)
                {
                    guiText.material.color = Color.red;
                }
                
                // Counts consecutive intervals below 10 FPS; any faster interval clears it, and it
                // wraps to 0 at 30.
                ++m_lowframes;
            }
            else if(m_fps < 30.0)
            {
                if(showFPS)
                {
                    guiText.material.color = Color.yellow;
                }
                
                m_lowframes = 0;
            }
            else
            {
                if(showFPS)
                {
                    guiText.material.color = Color.green;
                }
                
                m_lowframes = 0;
            }
            
            if(m_lowframes >= 30)
            {
                m_lowframes = 0;
            }
            
            // Reset Timer
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
}
