/*
 * Keeps named states in a dictionary and forwards Run to whichever one is current. Add must be
 * called before GoToState, which stores the chosen state and calls its Init again on every switch,
 * so a state sets itself up afresh each time it is entered. Unknown or duplicate names are logged
 * as errors and otherwise ignored.
 */
using System.Collections.Generic;
using UnityEngine;

public class StateMachine {
	
	private Dictionary<string, State > m_mapOfStates = null;
	private State m_currState = null;
	private string m_currStateName = null;
	
	public class State {
		
		
		protected StateMachine m_machine = null;
		
		virtual public void Init(StateMachine p_machine) {
			m_machine = p_machine;
		}
		
		virtual public void Run(int depth) {}
	}
	
	public string GetCurrentState() {
		// Before any GoToState succeeds, the type name of the machine is returned in place of a
		// state key.
		if ( null == m_currState ) {
			return GetType ().Name;
		}
		else {
			return m_currStateName;
		}
	}
	
	public void GoToState(string p_stateName) {
		if ( null != m_mapOfStates ) {
			if ( m_mapOfStates.ContainsKey( p_stateName ) ) {
				m_currState = m_mapOfStates[ p_stateName ];
				m_currStateName = p_stateName;
				m_currState.Init( this );
			} else {
				Debug.LogError( "<StateMachine>State: " + p_stateName + " is not added!" );
			}
		}
		else {
			Debug.LogError("<StateMachine>State map is missing. Please use Add method to add the state map!");
		}
	}
	
	public void Add(string p_stateName, State p_state) {
		if ( null == m_mapOfStates ) {
			m_mapOfStates = new Dictionary< string, State >();
		}
		
		if ( !m_mapOfStates.ContainsKey( p_stateName ) ) {
			m_mapOfStates.Add( p_stateName, p_state );
		} else {
			Debug.LogError( "<StateMachine>Duplicate state! The State(" + p_stateName + " - "+ p_state + ") has been added " );
		}
	}
	
	public void Remove(string p_stateName) {
		if ( null != m_mapOfStates ) {
			if ( m_mapOfStates.ContainsKey( p_stateName ) ) {
				m_mapOfStates.Remove( p_stateName );
			} else {
				Debug.LogError( "<StateMachine> Unknown state " + p_stateName + " in state machine!" );
			}
		}
		else {
			Debug.LogError("State map is missing. Please use Add method to add the state map!");
		}
	}
	
	public void Run(int p_depth) {
		// Does nothing until a state is current; the depth is passed through unchanged.
		if ( null != m_currState ) {
			m_currState.Run( p_depth );
		}
	}
}
