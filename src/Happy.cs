/*
 * Happy mood state. On entry it sets the UI mic flag, then starts a coroutine that plays either a
 * happy or a giggle animation and then shows an emoticon. A second coroutine switches to the
 * relationship-status state after eight seconds.
 */
using UnityEngine;
using System.Collections;

public class Happy : GirlState {

	//Run Girl Animations
	public override void Init (StateMachine p_machine) {
		base.Init(p_machine);
		
		if (UIController.instance != null) {
			UIController.instance.isMic = true;
			UIController.instance.HideMic(true);
		}
		BeginRoutine(PlayHappyAnimation());
		BeginRoutine(UpdateRelationship());
	}

	public override void Run (int p_depth) {
		
	}
	
	IEnumerator PlayHappyAnimation () {
		// The value falls in 0 to 19, so each branch has a 10 in 20 chance. Both branches reach
		// the looping clip at 2.5 s, and the emoticon appears at 4 s.
		int maxChance = Random.Range(0, 20);

		if (maxChance < 10) {
			yield return new WaitForSeconds(1.0f);
			m_anim.PlayGirlAnimation(Constants.HAPPY);
			yield return new WaitForSeconds(1.5f);
			m_anim.PlayGirlAnimation(Constants.HAPPY_LOOP, WrapMode.Loop);
		}
		else {
			yield return new WaitForSeconds(1.0f);
			// Only the giggle branch plays a sound.
			GirlSfxHandler.S_INSTANCE.PlaySfxLaugh();
			m_anim.PlayGirlAnimation(Constants.GIGGLE);
			yield return new WaitForSeconds(1.5f);
			m_anim.PlayGirlAnimation(Constants.HAPPY_LOOP, WrapMode.Loop);
		}
		yield return new WaitForSeconds(1.5f);
		RandomMoodEmoticon(m_state.GetCurrentState());
	}
}
