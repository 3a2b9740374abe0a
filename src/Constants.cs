/*
 * Shared string and integer constants: relationship tier names, mood states, animation clip names,
 * PlayerPrefs keys and deduction reaction codes.
 */
using UnityEngine;

public class Constants : MonoBehaviour
{
    /// <summary>
    /// Returned by GameStats.GetRelationshipStatus for levels 1 to 5 and passed to
    /// GirlBase.SetState, alongside the mood states below.
    /// </summary>
    public const string STRANGERS = "Strangers";
    public const string ACQUAINTANCE = "Acquaintances";
    public const string FRIENDS = "Friends";
    public const string SWEETHEARTS = "Sweethearts";
    public const string LOVERS = "Lovers";

    public const string SAD_STATE = "Sad";
    public const string ANGRY_STATE = "ANGRY";
    public const string NEUTRAL_STATE = "Neutral";
    public const string HAPPY_STATE = "Happy";
    public const string DISGUST_STATE = "Disgust";
	
	
	public static readonly string NEUTRAL_IDLELOOP = "idle";
	public static readonly string NEUTRAL_IDLEFEELHOT = "feelhot";
	public static readonly string ANGRY = "angry";
	public static readonly string ANGRY_LOOP = "angryloop";
	public static readonly string HAPPY = "happy";
	public static readonly string HAPPY_LOOP = "happyloop";
	public static readonly string SAD = "sad";
	public static readonly string SAD_LOOP = "sadloop";
    public static readonly string DISGUST = "disgust";
    public static readonly string DISGUST_LOOP = "disgustloop";
	public static readonly string GIGGLE = "giggle";
	public static readonly string BLINK = "blink";
	
    /// <summary>
    /// Default and starting intimacy; one point gives level ceil(1^0.909 / 75) = 1, which is
    /// Strangers.
    /// </summary>
    public const int MIN_POINTS = 1;

    public const string FIRST_OPEN = "id_1stopen";
    public const string OPEN_COUNTER = "id_opn_cntr";
	
    /// <summary>
    /// Values GameStats.checkAnim takes after a deduction; its initial -1 matches neither.
    /// </summary>
    public const int DO_SAD = 0;
    public const int DO_DISGUST = 1;
	
	public static int S_SPEAKING = 0;
}
