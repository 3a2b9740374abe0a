/*
 * Hides the child named Emoticons on wake and shows it again each time this component is enabled.
 */
using UnityEngine;

public class EmoticonTest : MonoBehaviour {

	void Awake () {
		transform.FindChild("Emoticons").gameObject.active = false;
	}
	
	void OnEnable () {
		transform.FindChild("Emoticons").gameObject.active = true;
	}
	
	void Update () {
	
	}
}
