using UnityEngine;

/// <summary>
/// Loading screen: shows ads, then plays an 8 by 8 sprite sheet over a full-screen background.
/// </summary>
public class LoadingScript : MonoBehaviour {
	
	private const int BASE_WIDTH = 320;
	private const int BASE_HEIGHT = 480;
	private const int BASE_RATIO = 2;

	AdManager am;
	private float m_normRatioX;
	private float m_normRatioY;
	private bool m_hiRes {get; set;}

	public Texture2D bgTexture;
	public Texture2D smokeAndGlowTexture;

	private int m_ctr;
	private Rect m_animationRect = new Rect ();
	private Rect m_bgRect = new Rect ();

	void GetDisplayDimensions(){
		m_normRatioX = Screen.width/(float) BASE_WIDTH;
		m_normRatioY = Screen.height/(float) BASE_HEIGHT;
		
		// At 320x480 both ratios are 1, summing to exactly 2, which is not hi-res.
		m_hiRes = m_normRatioX + m_normRatioY > BASE_RATIO; // the screen is hi res if the sum of both scale ratios exceeds BASE_RATIO
		
	}
	// Use this for initialization
	void Awake () {
		am = NetworkManager.GetInstance().GetAdManager();
		am.DisplayAds();

		m_normRatioX = m_normRatioY = 0f;
		m_ctr = 0;
		m_hiRes = false;
		GetDisplayDimensions ();
	}
	
	// Use this for initialization
	void Start () {
		// The sheet is drawn eight screens wide and tall, so one frame fills the screen and
		// offsets select frames.
		m_animationRect = new Rect (0, 0, Screen.width * 8, Screen.height * 8);
		m_bgRect = new Rect (0, 0, Screen.width, Screen.height);
	}
	
	void OnGUI () {

		GUI.DrawTexture(m_bgRect, bgTexture);
		GUI.DrawTexture(m_animationRect, smokeAndGlowTexture);

	}

	void LateUpdate () {
		// Each frame moves one column left; after eight columns it moves down a row.
		m_animationRect.x -= Screen.width;
		if(m_animationRect.x <= -Screen.width * 8 && m_animationRect.y <= 0){
			m_animationRect.x = 0;
			m_animationRect.y -= Screen.height;
			m_ctr ++;
		}

		// After eight row changes the animation wraps to the first frame.
		if(m_ctr == 8){
			m_ctr = 0;
			m_animationRect.x = 0;
			m_animationRect.y = 0;
		} 
	}
}
