/*
 * Disgust mood state, built like Angry. On entry it sets the UI mic flag, then starts one
 * coroutine for the disgust sound, animations and emoticon. A second coroutine switches to the
 * relationship-status state after eight seconds.
 */
using UnityEngine;
using System.Collections;

public class Disgust : GirlState {

	//Run Girl Animations
	public override void Init (StateMachine p_machine) {
		base.Init(p_machine);
		
		if (UIController.instance != null) {
			UIController.instance.isMic = true;
			UIController.instance.HideMic(true);
		}
		BeginRoutine(PlayDisgustAnimation());
		BeginRoutine(UpdateRelationship());
	}

	public override void Run (int p_depth) {
		
	}

	/// <summary>
	/// The looping clip starts at 1.5 s, and the emoticon appears at 2.5 s (1.0 + 0.5 + 1.0).
	/// </summary>
	IEnumerator PlayDisgustAnimation () {
		yield return new WaitForSeconds(1.0f);
		GirlSfxHandler.S_INSTANCE.PlayDisgust();
		m_anim.PlayGirlAnimation(Constants.DISGUST);
		yield return new WaitForSeconds(0.5f);
		m_anim.PlayGirlAnimation(Constants.DISGUST_LOOP, WrapMode.Loop);
		yield return new WaitForSeconds(1.0f);
		RandomMoodEmoticon(m_state.GetCurrentState());
	}

}
