/*
 * Drives the legacy Animation on its object: PlayGirlAnimation cross-fades to a named clip unless
 * it is already playing, and Blink toggles an additive blink layer. Start must have run before
 * either is called, since it fetches the Animation.
 */
using UnityEngine;
using System.Collections;

public class GirlAnimation : MonoBehaviour
{
	public static volatile GirlAnimation S_INSTANCE = null; // Volatile makes read and write to memory directly.

	Animation m_anim;

	void Awake()
	{
        S_INSTANCE = (S_INSTANCE == null) ? this : S_INSTANCE;
	}

	// Use this for initialization
	void Start () 
	{
		m_anim = gameObject.animation;
		
		// Initialization of blink animation
		m_anim[Constants.BLINK].layer = 1;
		// Additive on layer 1 with zero weight, the blink overlays the base clip without affecting
		// it until Blink raises the weight.
		m_anim[Constants.BLINK].blendMode = AnimationBlendMode.Additive;
		m_anim[Constants.BLINK].weight = 0;
		m_anim[Constants.BLINK].wrapMode = WrapMode.ClampForever;
	}
	
	/// <summary>
	/// Run as a coroutine; after one second it restarts the blink at full weight only if it is
	/// still enabled and some clip is playing, and otherwise zeroes its weight.
	/// </summary>
	public IEnumerator Blink(bool p_isEnable)
	{		
		m_anim[Constants.BLINK].enabled = p_isEnable;
		
		yield return new WaitForSeconds(1f);
		
		if(m_anim[Constants.BLINK].enabled == true)
		{
			if(m_anim.isPlaying == true)
			{
				m_anim[Constants.BLINK].weight = 1;
				m_anim[Constants.BLINK].normalizedTime = 0;
			}
			
		}
		else
		{
			m_anim[Constants.BLINK].weight = 0;
		}
	}
	
	/*
	 * Call this to play an animation
	 */
	public void PlayGirlAnimation(string p_anim)
	{
		if(m_anim.IsPlaying(p_anim) == false)
		{
			m_anim[p_anim].wrapMode = WrapMode.Default;
			m_anim.CrossFade(p_anim);
		}
	}
	
	public void PlayGirlAnimation(string p_anim, WrapMode p_wrapMode)
	{
		if(m_anim.IsPlaying(p_anim) == false)
		{
			m_anim[p_anim].wrapMode = p_wrapMode;
			m_anim.CrossFade(p_anim);
		}
	}

	void OnDestroy()
	{
		S_INSTANCE = null;
	}
}
