/*
 * Holds the string keys under which UIController registers each screen state in its StateMachine
 * and by which the states switch to one another.
 */
using UnityEngine;

public class ScreenStates {
	
	public const string TORDAFEN_STATE_MAIN_SCREEN = "mainpanel";
	public const string TORDAFEN_STATE_FEEDBACK_SCREEN = "feedbackpanel";
	public const string TORDAFEN_STATE_OPTIONS_SCREEN = "optionspanel";
	public const string TORDAFEN_STATE_EXIT_SCREEN = "exitpanel";
	public const string TORDAFEN_STATE_HELP_SCREEN = "helppanel";
	public const string TORDAFEN_STATE_POPUP_SCREEN = "popuppanel";
	
}
