/*
 * Shows the current level as four heart children, heart2 to heart5, each switching between a red
 * and a black texture. Start registers the first instance in s_instance, loads both textures,
 * blackens every heart and then applies the level read from GameStats.
 */
using UnityEngine;

public class HeartGroup : MonoBehaviour {

	public static HeartGroup s_instance = null;

	private Transform[] m_hearts;
	private Texture m_redHeart;
	private Texture m_blackHeart;

	// Use this for initialization
	void Start () {
		s_instance = (s_instance != null) ? s_instance : this;

		m_redHeart = Resources.Load("textures/HUD/main panel/Heart") as Texture;
		m_blackHeart = Resources.Load("textures/HUD/main panel/Heart_black") as Texture;

		m_hearts = new Transform[4];
		for(int i = 0; i < 4; i++){
			m_hearts[i] = transform.FindChild("heart" + (i+2));
			m_hearts[i].renderer.material.SetTexture ("_MainTex", m_blackHeart);
		}

		SetHeartLevel (GameStats.GetInstance ().GetCurrentLevel ());
	}

	public void SetHeartLevel(int p_level){
		int start = 0;
		int level = p_level;

		for(; start < 4; start++){
			// Each level above 1 reddens one more heart from the first: level 1 or below leaves
			// all four black, and level 3 reddens the first two.
			if(level > 1){
				m_hearts[start].renderer.material.SetTexture ("_MainTex", m_redHeart);
				level--;
			}else{
				m_hearts[start].renderer.material.SetTexture ("_MainTex", m_blackHeart);
			}
		}


	}
}
