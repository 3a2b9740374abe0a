/*
 * Sad mood state. On entry it sets the UI mic flag, then plays the sad sound and animations
 * followed by an emoticon. After eight seconds it moves to the relationship-status state.
 */
using UnityEngine;
using System.Collections;

public class Sad : GirlState {

	public override void Init (StateMachine p_machine) {
		base.Init(p_machine);

		if (UIController.instance != null) {
			UIController.instance.isMic = true;
			UIController.instance.HideMic(true);
		}
		BeginRoutine(PlaySadAnimation());
		BeginRoutine(UpdateRelationship());
	}

	public override void Run (int p_depth) {
		
	}
	
	/// <summary>
	/// The loop starts at 1.5 s and the emoticon appears at 3 s after entry.
	/// </summary>
	IEnumerator PlaySadAnimation () {
		yield return new WaitForSeconds(1.0f);
		GirlSfxHandler.S_INSTANCE.PlaySad();
		m_anim.PlayGirlAnimation(Constants.SAD);
		yield return new WaitForSeconds(0.5f);
		m_anim.PlayGirlAnimation(Constants.SAD_LOOP, WrapMode.Loop);
		yield return new WaitForSeconds(1.5f);
		RandomMoodEmoticon(m_state.GetCurrentState());
	}

}
