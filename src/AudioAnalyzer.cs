/*
 * Each frame after updates, lights the ten child bars named "1" to "10" up to the index given by
 * the microphone meter level; with no listener or a level of zero every bar is hidden.
 */
using UnityEngine;

public class AudioAnalyzer : MonoBehaviour {

	private GameObject[] bars;

	// Use this for initialization
	void Start () {
		bars = new GameObject[10];
		for(int i = 0; i < 10; i++){
			bars[i] = transform.FindChild ((i + 1) + string.Empty).gameObject;
		}
	}
	
	// Update is called once per frame
	void LateUpdate () {
		int level = MicListener.S_INSTANCE != null ? MicListener.S_INSTANCE.MeterValue () : 0;

		for(int i = 0; i < 10; i++){
			if (level != 0) {
				if (i <= level) {
					bars [i].active = true;
				} else {
					bars [i].active = false;
				}
								
			} else { 
				bars [i].active = false;
			}
		}
		
	}
}
