using UnityEngine;
using System.Collections;

public class Neutral : GirlState {

	//Randomize the moods, counters
	private int m_sfxCheck;
	private float m_talkSpan;
	private float m_idleTime;
	private float m_blinkTime;
	private bool m_isWait;

	/// <summary>
	/// Minutes until she asks to talk; multiplied by 60 to get seconds.
	/// </summary>
	private static readonly float[] S_TALK_SPAN = { 3.0f, 4.0f, 5.0f };
	private static readonly float S_BLINKTIME = 4.0f;
	private static readonly float S_IDLETIME = 15.0f;

	//Init
	public override void Init (StateMachine p_machine) {
		base.Init(p_machine);

		m_sfxCheck = 0;

		if (UIController.instance != null) {
			UIController.instance.isMic = false;
			UIController.instance.HideMic(false);
		}

		m_idleTime = S_IDLETIME;
		m_blinkTime = S_BLINKTIME;

		// chance2 is never read.
		int chance = Random.Range(0, 20);
		int chance2 = Random.Range(0, 20);
		
		// 3 in 20 entries start listening at once; the rest show an emoticon and wait 3 to 5
		// minutes.
		if (chance < 3) {
			if (UIController.instance != null && !UIController.instance.micToggle) {
				Listen();
			}
			m_isWait = false;
		}
		else {
			RandomMoodEmoticon(m_state.GetCurrentState());
			m_isWait = true;
			m_talkSpan = S_TALK_SPAN[Random.Range(0, 3)] * 60.0f;
		}
	}

	//Girlfriend is in neutral state, play random animations
	public override void Run (int p_depth) {
		// Runs the shared listening logic before the idle animation.
		base.Run(0);
		
		if (m_anim != null) {
			if (m_idleTime > 0.0f) {
				BlinkTimer();
				m_idleTime -= Time.deltaTime;
				m_anim.PlayGirlAnimation(Constants.NEUTRAL_IDLELOOP);
				m_sfxCheck = 0;
			}
			else {
				// Each frame idle time is used up, this restarts the hot animation and sound guard
				// and starts another reset coroutine until one finishes.
				BeginRoutine(m_anim.Blink(false));
				PlayfeelHot();
				m_anim.PlayGirlAnimation(Constants.NEUTRAL_IDLEFEELHOT, WrapMode.ClampForever);
				BeginRoutine(BackToIdleLoop());
			}
		}
		
		//Talk to girlfriend
		if (m_isWait) {
			m_talkSpan -= Time.deltaTime;
			if (m_talkSpan <= 0.0f) {
				m_isWait = false;
				// If the mic is toggled on already, a new 3 to 5 minute wait is rolled and counted
				// down.
				if (!UIController.instance.micToggle) {
					Listen();
				}
				else {
					m_talkSpan = S_TALK_SPAN[Random.Range(0, 3)] * 60.0f;
					m_isWait = true;
				}
			}
		}
	}

	/**
	 * When girlfriend is in neutral state,
	 * play girl voice
	 */
	void PlayfeelHot () {
		// Plays the voice only once per hot phase; the idle branch resets m_sfxCheck.
		if (m_sfxCheck <= 0) {
			m_sfxCheck++;
			GirlSfxHandler.S_INSTANCE.PlayFeelHot();
		}
	}

	/**
	 * Blink timer
	 */
	void BlinkTimer () {
		if (m_blinkTime > 0) {
			m_blinkTime -= Time.deltaTime;
		}
		else {
			BeginRoutine(m_anim.Blink(true));
			m_blinkTime = S_BLINKTIME;
		}
	}

	//Return to loop
	IEnumerator BackToIdleLoop () {
		// Delay before idle time is refilled, roughly the length of the hot clip.
		yield return new WaitForSeconds(1.65f);
		m_idleTime = S_IDLETIME;
	}
}
