/*
 * Scene root for the girl. On wake it loads the GUI scene additively, claims the shared instance
 * and loads saved stats. On start it builds the state machine that maps every mood and
 * relationship key to its state object. Each frame it runs the current state and tints the heart
 * background from the stored relationship status. The states call back into it for background
 * colours and random mood emoticons.
 */
using UnityEngine;

public class GirlBase : MonoBehaviour {

	/// <summary>
	/// Shared entry point that GirlState reads in its Init, so it must be set before any state is
	/// entered.
	/// </summary>
	public static volatile GirlBase S_INSTANCE = null;

	private GameStats m_stats;
	private StateMachine m_girlState;

	private Color m_orange = new Color();
	private Color m_blue = new Color();

	void Awake () {
		//Load GUI Screen additively
		Application.LoadLevelAdditiveAsync("GUIScreen");

		// Only the first instance to wake becomes the shared instance; later copies leave it
		// unchanged while it lives.
		S_INSTANCE = (S_INSTANCE != null) ? S_INSTANCE : this;

		// Stats are loaded here in Awake, ahead of Start, because state Init and
		// UpdateRelationship read them.
		m_stats = GameStats.GetInstance();
		m_stats.LoadStats();
	}

	// Use this for initialization
	void Start () {
		// Keeps the device screen from sleeping while the app runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

		//Assign color for heart background
		m_orange = new Color(3.0f, 0.8f, 0.2f);
		m_blue = new Color(0.0f, 0.9f, 1.2f);

		//Initialize statemachine
		m_girlState = new StateMachine();
		m_girlState.Add(Constants.NEUTRAL_STATE, new Neutral());
		m_girlState.Add(Constants.ANGRY_STATE, new Angry());
		m_girlState.Add(Constants.HAPPY_STATE, new Happy());
		m_girlState.Add(Constants.SAD_STATE, new Sad());
		m_girlState.Add(Constants.DISGUST_STATE, new Disgust());
		m_girlState.Add(Constants.STRANGERS, new Strangers());
		m_girlState.Add(Constants.ACQUAINTANCE, new Acquaintance());
		m_girlState.Add(Constants.FRIENDS, new Friends());
		m_girlState.Add(Constants.SWEETHEARTS, new Sweethearts());
		m_girlState.Add(Constants.LOVERS, new Lovers());
	}

	public void SetState (string p_state) {
		m_girlState.GoToState(p_state);
	}

	// Update is called once per frame
	void Update () {
		// The active state's Run is where timers, mic listening and transitions advance each
		// frame.
		m_girlState.Run(0);

		// The tint is reapplied every frame from the stored status, so it follows status changes
		// without any extra call.
		SwitchBackground(m_stats.GetRelationshipStatus());
	}

	public void SwitchBackground (string p_state) {

		// Nothing happens when no heart object exists. A status outside the five relationship
		// keys, such as a mood key, leaves the colour as it is.
		if (HeartObject.GetInstance() != null) {
			switch (p_state) {
			case Constants.STRANGERS:
				HeartObject.GetInstance().GetTargetHeartObject().renderer.sharedMaterial.color = m_blue;
				break;
			case Constants.ACQUAINTANCE:
				HeartObject.GetInstance().GetTargetHeartObject().renderer.sharedMaterial.color = Color.green;
				break;
			case Constants.FRIENDS:
				HeartObject.GetInstance().GetTargetHeartObject().renderer.sharedMaterial.color = Color.yellow;
				break;
			case Constants.SWEETHEARTS:
				HeartObject.GetInstance().GetTargetHeartObject().renderer.sharedMaterial.color = m_orange;
				break;
			case Constants.LOVERS:
				HeartObject.GetInstance().GetTargetHeartObject().renderer.sharedMaterial.color = Color.red;
				break;
			}
		}
	}

	public void RandomMoodEmoticon (string p_mood) {
		// The integer form of Random.Range excludes its upper bound, so count is 0, 1 or 2. This
		// picks one of three textures per mood, for example angry0 to angry2.
		int count = Random.Range(0, 3);

		switch (p_mood) {
		case Constants.NEUTRAL_STATE:
			GirlEmoticon.S_INSTANCE.ShowNeutralEmoticon(count);
			break;
			
		case Constants.ANGRY_STATE:
			GirlEmoticon.S_INSTANCE.ShowAngryEmoticon(count);
			break;
			
		case Constants.HAPPY_STATE:
			GirlEmoticon.S_INSTANCE.ShowHappyEmoticon(count);
			break;
			
		case Constants.SAD_STATE:
			GirlEmoticon.S_INSTANCE.ShowSadEmoticon(count);
			break;
			
		case Constants.DISGUST_STATE:
			GirlEmoticon.S_INSTANCE.ShowDisgustEmoticon(count);
			break;
			
		// Relationship keys and any unknown text show no emoticon.
		default:
			break;
		}
	}

}
