using UnityEngine;

public class GraphicsChecker : MonoBehaviour {
	// Attach this to a GUIText to make a frames/second indicator.
	//
	// It calculates frames/second over each updateInterval,
	// so the display does not keep changing wildly.
	//
	// It is also fairly accurate at very low FPS counts (<10).
	// We do this not by simply counting frames per interval, but
	// by accumulating FPS for each frame. This way we end up with
	// correct overall FPS even if the interval renders something like
	// 5.5 frames.
	public float updateInterval = 0.5f;
	
	public bool showFPS = true;

	private float accum = 0f; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	private float m_timer;
	private float m_fps;
	private int m_lowframes;

	void Start()
	{
		if( !guiText )
		{
			Debug.Log ("UtilityFramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}
		timeleft = updateInterval; 

		guiText.text = "0.00 FPS";
		m_timer = 0.0f;
	}

	void Update()
	{
		guiText.enabled = showFPS;

		m_timer += Time.deltaTime;

		// Nothing is measured until the first updateInterval of running time has passed.
		if (m_timer < updateInterval) {
			return;
		}

		timeleft -= Time.deltaTime;
		// Adds this frame's instant FPS scaled by timeScale; averaging these handles fractional
		// frames per interval.
		accum += Time.timeScale/Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0 )
		{
			// display two fractional digits (f2 format)
			m_fps = accum / frames;

			if (showFPS) {

				string format = System.String.Format("{0:F2} FPS", m_fps) + 
								"\n\n graphicsDevice \n\n Name " + SystemInfo.graphicsDeviceName +
								"\n\n Version " + SystemInfo.graphicsDeviceVersion +
								"\n\n ShaderLevel " + SystemInfo.graphicsShaderLevel;
				
				guiText.text = format;
				
			}
			
			// Under 10 is red and counts a low interval; under 30 is yellow; otherwise green; both
			// reset the count.
			if (m_fps < 10.0f) {
				if (showFPS) {
					guiText.material.color = Color.red;
				}
				m_lowframes++;
			}
			else if (m_fps < 30.0f) {
				if (showFPS) {
					guiText.material.color = Color.yellow;
				}
				m_lowframes = 0;
			}
			else {
				if (showFPS) {
					guiText.material.color = Color.green;
				}
				m_lowframes = 0;
			}
			
			// The counter wraps after 30 low intervals without further effect.
			if (m_lowframes >= 30) {
				m_lowframes = 0;
			}
			
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
