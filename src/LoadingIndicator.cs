using UnityEngine;

public class LoadingIndicator : MonoBehaviour {

	/// <summary>
	/// Spins the indicator clockwise by spinSpeed degrees per second.
	/// </summary>
	public float spinSpeed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
		transform.RotateAround (Vector3.forward, -spinSpeed * Mathf.Deg2Rad * Time.deltaTime);
	}
}
