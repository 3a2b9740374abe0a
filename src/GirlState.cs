using UnityEngine;
using System.Collections;

/**
 * States for the girlfriend are in this file. States include:
 * a. Neutral
 * b. Happy
 * c. Sad
 * d. Angry
 * e. Disgust
 * f. Stranger
 * g. Acquaintance
 * h. Friends
 * i. Sweethearts
 * j. Lovers
 */

public class GirlState : StateMachine.State
{
	/// <summary>
	/// Seconds of continuous speech needed before the player is rewarded.
	/// </summary>
	private const float TALK_TIME = 5.0f; // How long the user has to keep speaking
	private const float WAIT_TIME = 30.0f; // Time the girlfriend waits for the user to speak
	
	private GirlBase m_girlBase;
	private MicListener m_mic;
	protected StateMachine m_state;
	protected GameStats m_stats;
	protected GirlAnimation m_anim;
	
	private float m_time;
	private float m_waitTime;
	private bool m_isSpeaking;

	//Call other scripts' methods
	public override void Init (StateMachine p_machine) {
		base.Init(p_machine);
		m_state = p_machine;
		
		m_stats = GameStats.GetInstance();
		m_girlBase = GirlBase.S_INSTANCE;
		m_mic = MicListener.S_INSTANCE;
		m_anim = GirlAnimation.S_INSTANCE;
		
		// Both countdowns restart whenever a state is entered, since Init runs on each entry.
		m_time = TALK_TIME;
		m_waitTime = WAIT_TIME;
		
		BeginRoutine(m_anim.Blink(false));
		// Recolours the heart using the current state name; mood names match no colour case and
		// leave it unchanged.
		ChangeBackground(m_state.GetCurrentState());
	}

	//Start mic listener
	protected void Listen () {
		BeginRoutine(StartListen());
	}

	//Stop mic listener
	protected void StopListen () {
		m_mic.StopMicListener();
		GirlEmoticon.S_INSTANCE.ShowMic(false);
		UIController.instance.HideMic(false);
	}

	//Add intimacy
	protected void AddIntimacyPts (int p_points) {
		m_stats.AddIntimacyPts(p_points);
	}

	//Decrease intimacy
	protected void DecreaseIntimacyPts (int p_points) {
		m_stats.DecreaseIntimacyPts(p_points);
	}

	protected void ChangeState (string p_state) {
		m_state.GoToState(p_state);
	}
	
	protected void ChangeBackground (string p_state) {
		m_girlBase.SwitchBackground(p_state);
	}

	protected void RandomMoodEmoticon (string p_mood) {
		m_girlBase.RandomMoodEmoticon(p_mood);
	}

	//Start coroutine
	protected void BeginRoutine (IEnumerator p_method) {
		m_girlBase.StartCoroutine(p_method);
	}

	//Show mic
	protected IEnumerator StartListen () {
		UIController.instance.HideMic(true);
		// Gives the mic button time to hide before the mic emoticon appears and recording starts.
		yield return new WaitForSeconds(1.0f);
		GirlEmoticon.S_INSTANCE.ShowMic(true);
		m_mic.StartMicListener();
	}

	//Check relationship after a few seconds
	protected IEnumerator UpdateRelationship () {
		// Lets the mood animation finish before returning to the relationship state that matches
		// the stats.
		yield return new WaitForSeconds(8.0f);
		ChangeState(m_stats.GetRelationshipStatus());
	}

	//Girlfriend is listening
	private void Listening () {
		m_isSpeaking = Constants.S_SPEAKING == EnumSpeaking.SPEAKING;
		
		if (m_isSpeaking) {
			if (m_time > 0.0f) {
				// Counts down only while the player is speaking; silent frames run the wait timer
				// instead.
				m_time -= Time.deltaTime;
			}
			else {
				// Success path: stop listening, grant 10 points, reset both timers, then switch to
				// Happy.
				UIController.instance.isMic = false;
				
				StopListen();
				AddIntimacyPts(10);
				m_time = TALK_TIME;
				m_waitTime = WAIT_TIME;
				
				ChangeState(Constants.HAPPY_STATE);
			}
		}
		else {
			WaitToTalk();
		}
	}
	
	/**
	 * If user does not speak in 30 seconds,
	 * change state to a sad or disgusted animation
	 */
	private void WaitToTalk () {
		if (m_waitTime > 0) {
			m_waitTime -= Time.deltaTime;
		}
		else {
			UIController.instance.isMic = false;
			
			StopListen();
			// Timeout path costs 10 points; the reaction depends on checkAnim, and any value other
			// than 0 or 1 leaves the state unchanged.
			DecreaseIntimacyPts(10);
			m_time = TALK_TIME;
			m_waitTime = WAIT_TIME;
			
			switch (m_stats.checkAnim) {
			case Constants.DO_SAD:
				ChangeState(Constants.SAD_STATE);
				break;
			case Constants.DO_DISGUST:
				ChangeState(Constants.DISGUST_STATE);
				break;
			}
		}
	}

	public override void Run (int p_depth) {
		// Listening runs only while the mic listener reports an active session.
		if (m_mic != null && m_mic.isListen) {
			Listening();
		}
	}

}
