/*
 * Relationship-level state that runs the shared setup, then passes straight to the neutral mood
 * state.
 */
using UnityEngine;

public class Lovers : GirlState {

	public override void Init (StateMachine p_machine) {
		base.Init(p_machine);
		ChangeState(Constants.NEUTRAL_STATE);
	}

	public override void Run (int p_depth) {
		
	}

}
