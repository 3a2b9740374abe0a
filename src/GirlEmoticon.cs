/*
 * Drives the emoticon bubble above the girl, found by the tag Emoticon and hidden at start.
 * ShowMic swaps in the mic material and stops the sprite animator. The Show*Emoticon calls route
 * through SetSpriteIndex, which restores the emoticon material and animator and then loads a mood
 * texture by folder and index. Both paths reuse the same child named Emoticons.
 */
using UnityEngine;

public class GirlEmoticon : MonoBehaviour {

	public static volatile GirlEmoticon S_INSTANCE = null;

	/// <summary>
	/// Private codes used only to pick the texture folder in SetSpriteIndex.
	/// </summary>
	private const int SAD = 0;
	private const int HAPPY = 1;
	private const int NEUTRAL = 2;
	private const int ANGRY = 3;
	private const int DISGUST = 4;

	private Material m_micMat;
	private Material m_emoMat;
	private GameObject m_emoticon;
	private EmoticonAnimation m_script;

	void Awake () {
		// Keeps the first live instance as the shared one.
		S_INSTANCE = (S_INSTANCE != null) ? S_INSTANCE : this;
	}

	// Use this for initialization
	void Start () {
		m_micMat = Resources.Load("materials/mic material") as Material;
		m_emoMat = Resources.Load("materials/emoticons") as Material;
		// Start depends on exactly this tagged object existing; FindWithTag returns only active
		// objects, so it must be active when the scene starts.
		m_emoticon = GameObject.FindWithTag("Emoticon");
		m_emoticon.SetActiveRecursively(false);
		// The sprite animator lives on the Emoticons child; it is turned off for the mic and back
		// on for emoticons.
		m_script = m_emoticon.transform.FindChild("Emoticons").GetComponent<EmoticonAnimation>();
	}

	/// <summary>
	/// true activates the bubble, plays the pop-out clip, freezes the sprite offset animation and
	/// shows the mic material. false only plays the pop-in clip and leaves the object active.
	/// </summary>
	public void ShowMic (bool p_show) {
		if (p_show) {
			m_emoticon.SetActiveRecursively(true);
			m_emoticon.animation.Play("emot_popout2_anim");
			m_script.enabled = false;
			m_emoticon.transform.FindChild("Emoticons").renderer.material = m_micMat;
		}
		else {
			m_emoticon.animation.Play("emot_popin_anim");
		}
	}

	//Show emoticons
	public void ShowHappyEmoticon (int p_rowNum) {
		SetSpriteIndex(HAPPY, p_rowNum);
	}
	
	public void ShowSadEmoticon (int p_rowNum) {
		SetSpriteIndex(SAD, p_rowNum);
	}
	
	public void ShowNeutralEmoticon (int p_rowNum) {
		SetSpriteIndex(NEUTRAL, p_rowNum);
	}
	
	public void ShowAngryEmoticon (int p_rowNum) {
		SetSpriteIndex(ANGRY, p_rowNum);
	}
	
	public void ShowDisgustEmoticon (int p_rowNum) {
		SetSpriteIndex(DISGUST, p_rowNum);
	}

	//Show appropriate emoticon
	void SetSpriteIndex (int p_emoType, int p_index) {
		m_script.enabled = true;
		m_emoticon.SetActiveRecursively(true);
		m_emoticon.transform.FindChild("Emoticons").renderer.material = m_emoMat;

		switch (p_emoType) {
		case SAD:
			m_emoticon.transform.FindChild("Emoticons").renderer.material.SetTexture("_MainTex", Resources.Load("textures/emoticons/sad/sad" + p_index) as Texture);
			break;

		case HAPPY:
			m_emoticon.transform.FindChild("Emoticons").renderer.material.SetTexture("_MainTex", Resources.Load("textures/emoticons/happy/happy" + p_index) as Texture);
			break;

		case NEUTRAL:
			m_emoticon.transform.FindChild("Emoticons").renderer.material.SetTexture("_MainTex", Resources.Load("textures/emoticons/neutral/neutral" + p_index) as Texture);
			break;

		case ANGRY:
			m_emoticon.transform.FindChild("Emoticons").renderer.material.SetTexture("_MainTex", Resources.Load("textures/emoticons/angry/angry" + p_index) as Texture);
			break;

		case DISGUST:
			m_emoticon.transform.FindChild("Emoticons").renderer.material.SetTexture("_MainTex", Resources.Load("textures/emoticons/disgust/disgust" + p_index) as Texture);
			break;

		default:
			break;
		}
		// Plays the object's default animation clip to pop the bubble in.
		m_emoticon.animation.Play();
	}
}
