/*
 * Drives a heart material's cutoff: zero at start, then SetIntimacy maps a percent, so 50 gives
 * 50*0.01*52 = 26 and a cutoff of 0.26.
 */
using UnityEngine;

public class HeartBar : MonoBehaviour {

	// Use this for initialization
	void Start () {
		transform.renderer.material.SetFloat ("_Cutoff", 0);
	}

	void SetIntimacy(float percent){
		float percValue = percent*0.01f*52f;
		transform.renderer.material.SetFloat ("_Cutoff", Mathf.InverseLerp(0, 100, percValue) );
	}
}
